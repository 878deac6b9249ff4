/*
 * Maps a progress value through one of 31 easing curves and uses the result to interpolate
 * numbers, points, sizes, rectangles and colors. Each curve exists twice, in float in EaseF and in
 * double in EaseD, and two static delegate tables built when the class is initialized hold one
 * shared instance of each. GetEasingFunctionF and GetEasingFunctionD turn an Easing value into one
 * of those shared delegates, and every Ease, EaseClamp and EaseInterval overload fetches its
 * delegate that way before applying it. EaseLine, EaseRectangle and EaseColor split their inputs
 * into components and ease each one through an EaseInterval overload independently. AllEasingInfo
 * pairs each curve with its display name and description from the English string tables.
 */
namespace Velberex;

/// <summary>
/// Utility for getting and performing different easing/interpolation functions.
/// </summary>
public static class EasingUtility
{
    /// <summary>
    /// Float delegates, one per EaseF method, created once at class initialization;
    /// GetEasingFunctionF hands out these same instances, so no delegate is allocated on each
    /// easing call.
    /// </summary>
    private static EasingF easeLinearF         = new EasingF(EaseF.EaseLinearF);
    private static EasingF easeQuadraticInF    = new EasingF(EaseF.EaseQuadraticInF);
    private static EasingF easeQuadraticOutF   = new EasingF(EaseF.EaseQuadraticOutF);
    private static EasingF easeQuadraticBothF  = new EasingF(EaseF.EaseQuadraticBothF);
    private static EasingF easeCubicInF        = new EasingF(EaseF.EaseCubicInF);
    private static EasingF easeCubicOutF       = new EasingF(EaseF.EaseCubicOutF);
    private static EasingF easeCubicBothF      = new EasingF(EaseF.EaseCubicBothF);
    private static EasingF easeQuarticInF      = new EasingF(EaseF.EaseQuarticInF);
    private static EasingF easeQuarticOutF     = new EasingF(EaseF.EaseQuarticOutF);
    private static EasingF easeQuarticBothF    = new EasingF(EaseF.EaseQuarticBothF);
    private static EasingF easeQuinticInF      = new EasingF(EaseF.EaseQuinticInF);
    private static EasingF easeQuinticOutF     = new EasingF(EaseF.EaseQuinticOutF);
    private static EasingF easeQuinticBothF    = new EasingF(EaseF.EaseQuinticBothF);
    private static EasingF easeElasticInF      = new EasingF(EaseF.EaseElasticInF);
    private static EasingF easeElasticOutF     = new EasingF(EaseF.EaseElasticOutF);
    private static EasingF easeElasticBothF    = new EasingF(EaseF.EaseElasticBothF);
    private static EasingF easeBackInF         = new EasingF(EaseF.EaseBackInF);
    private static EasingF easeBackOutF        = new EasingF(EaseF.EaseBackOutF);
    private static EasingF easeBackBothF       = new EasingF(EaseF.EaseBackBothF);
    private static EasingF easeBounceInF       = new EasingF(EaseF.EaseBounceInF);
    private static EasingF easeBounceOutF      = new EasingF(EaseF.EaseBounceOutF);
    private static EasingF easeBounceBothF     = new EasingF(EaseF.EaseBounceBothF);
    private static EasingF easeExponentialInF  = new EasingF(EaseF.EaseExponentialInF);
    private static EasingF easeExponentialOutF = new EasingF(EaseF.EaseExponentialOutF);
    private static EasingF easeExponentialBothF = new EasingF(EaseF.EaseExponentialBothF);
    private static EasingF easeSineInF         = new EasingF(EaseF.EaseSineInF);
    private static EasingF easeSineOutF        = new EasingF(EaseF.EaseSineOutF);
    private static EasingF easeSineBothF       = new EasingF(EaseF.EaseSineBothF);
    private static EasingF easeCircleInF       = new EasingF(EaseF.EaseCircleInF);
    private static EasingF easeCircleOutF      = new EasingF(EaseF.EaseCircleOutF);
    private static EasingF easeCircleBothF     = new EasingF(EaseF.EaseCircleBothF);
    
    /// <summary>
    /// Double counterparts of the float table above, returned by GetEasingFunctionD. Adding a curve
    /// means adding a method to both EaseF and EaseD, an entry to both tables, a case to both
    /// switch statements and a record in AllEasingInfo.
    /// </summary>
    private static EasingD easeLinearD          = new EasingD(EaseD.EaseLinearD);
    private static EasingD easeQuadraticInD     = new EasingD(EaseD.EaseQuadraticInD);
    private static EasingD easeQuadraticOutD    = new EasingD(EaseD.EaseQuadraticOutD);
    private static EasingD easeQuadraticBothD   = new EasingD(EaseD.EaseQuadraticBothD);
    private static EasingD easeCubicInD         = new EasingD(EaseD.EaseCubicInD);
    private static EasingD easeCubicOutD        = new EasingD(EaseD.EaseCubicOutD);
    private static EasingD easeCubicBothD       = new EasingD(EaseD.EaseCubicBothD);
    private static EasingD easeQuarticInD       = new EasingD(EaseD.EaseQuarticInD);
    private static EasingD easeQuarticOutD      = new EasingD(EaseD.EaseQuarticOutD);
    private static EasingD easeQuarticBothD     = new EasingD(EaseD.EaseQuarticBothD);
    private static EasingD easeQuinticInD       = new EasingD(EaseD.EaseQuinticInD);
    private static EasingD easeQuinticOutD      = new EasingD(EaseD.EaseQuinticOutD);
    private static EasingD easeQuinticBothD     = new EasingD(EaseD.EaseQuinticBothD);
    private static EasingD easeElasticInD       = new EasingD(EaseD.EaseElasticInD);
    private static EasingD easeElasticOutD      = new EasingD(EaseD.EaseElasticOutD);
    private static EasingD easeElasticBothD     = new EasingD(EaseD.EaseElasticBothD);
    private static EasingD easeBackInD          = new EasingD(EaseD.EaseBackInD);
    private static EasingD easeBackOutD         = new EasingD(EaseD.EaseBackOutD);
    private static EasingD easeBackBothD        = new EasingD(EaseD.EaseBackBothD);
    private static EasingD easeBounceInD        = new EasingD(EaseD.EaseBounceInD);
    private static EasingD easeBounceOutD       = new EasingD(EaseD.EaseBounceOutD);
    private static EasingD easeBounceBothD      = new EasingD(EaseD.EaseBounceBothD);
    private static EasingD easeExponentialInD   = new EasingD(EaseD.EaseExponentialInD);
    private static EasingD easeExponentialOutD  = new EasingD(EaseD.EaseExponentialOutD);
    private static EasingD easeExponentialBothD = new EasingD(EaseD.EaseExponentialBothD);
    private static EasingD easeSineInD          = new EasingD(EaseD.EaseSineInD);
    private static EasingD easeSineOutD         = new EasingD(EaseD.EaseSineOutD);
    private static EasingD easeSineBothD        = new EasingD(EaseD.EaseSineBothD);
    private static EasingD easeCircleInD        = new EasingD(EaseD.EaseCircleInD);
    private static EasingD easeCircleOutD       = new EasingD(EaseD.EaseCircleOutD);
    private static EasingD easeCircleBothD      = new EasingD(EaseD.EaseCircleBothD);

    /// <summary>
    /// Float versions of the curves, each mapping a progress value i to an eased value. None of
    /// them clamps its input, so values outside 0 to 1 extrapolate the polynomial or trigonometric
    /// formula.
    /// </summary>
    public static class EaseF
    {
        /// <summary>
        /// Overshoot amount of the Back curves; a larger value deepens the dip below 0 in the In
        /// form and the rise above 1 in the Out form.
        /// </summary>
        private const float backQt  = 1.70158f;
        /// <summary>
        /// Larger overshoot used only by EaseBackBothF, equal to 1.70158 × 1.525 = 2.5949095, the
        /// same value EaseD writes out as a literal.
        /// </summary>
        private const float backQtM = backQt * 1.525f;
        /// <summary>
        /// End of the first of four quadratic pieces in EaseBounceOutF; 7.5625 is 2.75², so 7.5625
        /// × bounceA² is exactly 1 and the first piece rises from 0 to 1 over this span.
        /// </summary>
        private const float bounceA = 1f / 2.75f;           // 0.3636
        /// <summary>
        /// End of the second piece; at bounceA the second piece gives 9.075/7.5625 - 9.9/2.75 + 3.4
        /// = 1.2 - 3.6 + 3.4 = 1, so the curve is continuous where the first two pieces meet.
        /// </summary>
        private const float bounceB = 2f * bounceA;         // 0.7272
        /// <summary>
        /// End of the third piece; from here to 1 the fourth polynomial applies, which gives 10.8 -
        /// 20.52 + 10.72 = 1 at i = 1.
        /// </summary>
        private const float bounceC = 0.9f;
        /// <summary>
        /// Coefficients of the third piece, used as bounceCa·i² - bounceCb·i + bounceCc for bounceB
        /// ≤ i &lt; bounceC; EaseD holds longer-digit forms of the same three.
        /// </summary>
        private const float bounceCa = 12.066482f;
        private const float bounceCb = 19.635458f;
        private const float bounceCc = 8.898061f;
        
        /// <summary>
        /// Identity curve, also the fallback GetEasingFunctionF returns for Easing values without
        /// their own case.
        /// </summary>
        public static float EaseLinearF(float i) => i;
        /// <summary>
        /// Starts flat and steepens; i = 0.5 gives 0.25.
        /// </summary>
        public static float EaseQuadraticInF   (float i) => i * i;
        /// <summary>
        /// Equals 1 - (1 - i)², the quadratic In curve mirrored end to end; i = 0.5 gives 0.5 × 1.5
        /// = 0.75.
        /// </summary>
        public static float EaseQuadraticOutF  (float i) => i * (2 - i);
        /// <summary>
        /// Below 0.5 this is the In curve scaled by 2, and from 0.5 up it is the expanded form of 1
        /// - 2(1 - i)²; both halves give 0.5 at i = 0.5, and i = 0.25 and 0.75 give 0.125 and
        /// 0.875.
        /// </summary>
        public static float EaseQuadraticBothF (float i) => i < 0.5f ? 2 * i * i : -1 + (4 - 2 * i) * i;
        public static float EaseCubicInF       (float i) => i * i * i;
        /// <summary>
        /// Decrementing the local copy of i turns the In cube into (i - 1)³ + 1; the caller's value
        /// is unaffected because i is passed by value. i = 0.5 gives -0.125 + 1 = 0.875.
        /// </summary>
        public static float EaseCubicOutF      (float i) { i--; return i * i * i + 1; }
        /// <summary>
        /// (i - 1)(2i - 2)(2i - 2) equals 4(i - 1)³, so the upper half mirrors 4i³; both halves
        /// give 0.5 at i = 0.5.
        /// </summary>
        public static float EaseCubicBothF     (float i) => i < 0.5f ? 4 * i * i * i : (i - 1) * (2 * i - 2) * (2 * i - 2) + 1;
        public static float EaseQuarticInF     (float i) => i * i * i * i;
        /// <summary>
        /// Returns 1 - (i - 1)⁴ after the same in-place shift as the cubic Out form; the even power
        /// needs the subtraction from 1 to end rising.
        /// </summary>
        public static float EaseQuarticOutF    (float i) { i--; return 1 - i * i * i * i; }
        /// <summary>
        /// The assignment inside the expression runs first because C# evaluates operands left to
        /// right, so every later i in that product already holds i - 1 and the result is 1 - 8(i -
        /// 1)⁴. At i = 0.5 the lower branch gives 8 × 0.0625 = 0.5 and the upper gives 1 - 0.5 =
        /// 0.5.
        /// </summary>
        public static float EaseQuarticBothF   (float i) { return i < 0.5f ? 8 * i * i * i * i : (i = i - 1) * i * i * i * -8 + 1; }
        public static float EaseQuinticInF     (float i) => i * i * i * i * i;
        /// <summary>
        /// Returns 1 + (i - 1)⁵; the odd power keeps the sign of i - 1, so the value is added to 1
        /// rather than subtracted as in the quartic form.
        /// </summary>
        public static float EaseQuinticOutF    (float i) { i--; return 1 + i * i * i * i * i; }
        /// <summary>
        /// Same left-to-right reassignment as the quartic Both form, yielding 16(i - 1)⁵ + 1; i =
        /// 0.5 gives 0.5 from either branch.
        /// </summary>
        public static float EaseQuinticBothF   (float i) { return i < 0.5f ? 16 * i * i * i * i * i : (i = i - 1) * i * i * i * i * 16 + 1; }
        /// <summary>
        /// Computed in double through Math.Sin and Math.Pow and narrowed to float. At i = 0 the
        /// sine is 0, and at i = 1 sin(6.5π) is 1 and the exponential factor 2^(10(i - 1)) is 1, so
        /// the result runs from 0 to 1 with oscillation scaled by that factor in between.
        /// </summary>
        public static float EaseElasticInF     (float i) => (float)(Math.Sin(13d * i * Math.PI / 2) * Math.Pow(2, 10 * (i - 1d)));
        /// <summary>
        /// Oscillation around 1 damped by 2^(-10i), which is 1 at i = 0, where sin(-6.5π) = -1
        /// makes the result 0, and falls to 2^-10 by i = 1.
        /// </summary>
        public static float EaseElasticOutF    (float i) => (float)(Math.Sin(-13 * (i + 1d) * Math.PI / 2) * Math.Pow(2, -10d * i) + 1);
        /// <summary>
        /// The lower half is the In curve evaluated at 2i and scaled by 0.5, the upper half the Out
        /// curve at 2i - 1 scaled by 0.5 and raised by 0.5; at i = 0.5 both give 0.5 because
        /// sin(6.5π) = 1 and sin(-6.5π) = -1.
        /// </summary>
        public static float EaseElasticBothF   (float i) => (float)(i < 0.5f ? 0.5f * Math.Sin((13 * Math.PI) * i) * Math.Pow(2, 10 * ((2d * i) - 1)) : 0.5f * Math.Sin((-13f * Math.PI) / 2 * ((2d * i - 1) + 1)) * Math.Pow(2, -10 * (2d * i - 1)) + 1);
        /// <summary>
        /// Equals i³ + backQt·i²(i - 1); the second term is negative between 0 and 1, so the curve
        /// dips below zero before reaching 1 at i = 1, e.g. i = 0.5 gives 0.25 × (1.35079 -
        /// 1.70158) ≈ -0.0877.
        /// </summary>
        public static float EaseBackInF        (float i) => i * i * ((backQt + 1) * i - backQt);
        /// <summary>
        /// The In formula reflected: with i shifted by -1 and the sign of backQt flipped inside,
        /// the curve rises above 1 before settling at 1 when i = 1.
        /// </summary>
        public static float EaseBackOutF       (float i) { i--; return i * i * ((backQt + 1) * i + backQt) + 1; }
        /// <summary>
        /// i is doubled in place, so the test and the first branch work on 2i; the second branch
        /// then subtracts 2 in place, leaving 2i - 2. For i = 0.25 the doubled value 0.5 gives 0.5
        /// × 0.25 × (3.5949095 × 0.5 - 2.5949095) ≈ -0.0997, an undershoot below 0.
        /// </summary>
        public static float EaseBackBothF      (float i) { return (i *= 2) < 1 ? 0.5f * (i * i * ((backQtM + 1) * i - backQtM)) : 0.5f * ((i -= 2) * i * ((backQtM + 1) * i + backQtM) + 2); }
        /// <summary>
        /// Defined by reflecting both input and output of the Out form, so any change to
        /// EaseBounceOutF changes this curve and the Both form too.
        /// </summary>
        public static float EaseBounceInF      (float i) => 1 - EaseBounceOutF(1 - i);
        /// <summary>
        /// Four quadratic pieces selected by the thresholds above, written in expanded polynomial
        /// form. For i = 0.5, which lies between bounceA and bounceB, the second piece gives 9.075
        /// × 0.25 - 9.9 × 0.5 + 3.4 = 0.71875.
        /// </summary>
        public static float EaseBounceOutF     (float i) { return i < bounceA ? 7.5625f * i * i : i < bounceB ? 9.075f * i * i - 9.9f * i + 3.4f : i < bounceC ? bounceCa * i * i - bounceCb * i + bounceCc : (10.8f * i * i - 20.52f * i + 10.72f); }
        /// <summary>
        /// The lower half is the In form on 2i and the upper half the Out form on 2i - 1, each
        /// scaled to half height; i = 0.25 evaluates EaseBounceOutF(0.5) = 0.71875 and returns 0.5
        /// × 0.28125 = 0.140625.
        /// </summary>
        public static float EaseBounceBothF    (float i) => i < 0.5f ? 0.5f * (1 - EaseBounceOutF(1 - i * 2f)) : 0.5f * EaseBounceOutF(i * 2 - 1) + 0.5f;
        /// <summary>
        /// The formula alone would give 2^-10 ≈ 0.000977 at i = 0, so zero is returned directly to
        /// start exactly at 0; at i = 1 the power is 2^0 = 1.
        /// </summary>
        public static float EaseExponentialInF (float i) => (float)(i == 0 ? i : Math.Pow(2, 10 * (i - 1d)));
        /// <summary>
        /// Mirrors the In form: without the special case t = 1 would give 1 - 2^-10 ≈ 0.999, so 1
        /// is returned as it is.
        /// </summary>
        public static float EaseExponentialOutF(float t) => (float)(t == 1 ? t : 1 - Math.Pow(2, -10d * t));
        /// <summary>
        /// Both ends are returned unchanged for the same reason as the In and Out forms. Otherwise
        /// the lower half is 0.5 × 2^(20i - 10), e.g. i = 0.25 gives 0.5 × 2^-5 = 0.015625, and the
        /// upper half mirrors it, giving -0.5 × 2^0 + 1 = 0.5 at i = 0.5.
        /// </summary>
        public static float EaseExponentialBothF(float i) => (float)((i == 0 || i == 1) ? i : i < 0.5 ? 0.5 * Math.Pow(2, (20d * i) - 10) : -0.5 * Math.Pow(2, 10 - (i * 20d)) + 1);
        /// <summary>
        /// Math.Cos(π/2) yields a tiny nonzero value rather than 0, so when the cosine is within
        /// 1e-14 of zero the result snaps to exactly 1 instead of 1 minus that residue.
        /// </summary>
        public static float EaseSineInF(float i) { double a = Math.Cos(i * Math.PI / 2); return (float)(Math.Abs(a) < 1e-14 ? 1 : 1 - a); }
        /// <summary>
        /// Quarter sine wave from 0 at i = 0 to 1 at i = 1.
        /// </summary>
        public static float EaseSineOutF       (float i) => (float)Math.Sin(i * Math.PI / 2);
        /// <summary>
        /// Computes (1 - cos(πi)) / 2, which is 0 at i = 0, 0.5 at i = 0.5 and 1 at i = 1.
        /// </summary>
        public static float EaseSineBothF      (float i) => (float)(-0.5 * (Math.Cos(Math.PI * i) - 1));
        /// <summary>
        /// Quarter circle; for |i| greater than 1 the argument of Math.Sqrt is negative and the
        /// result is NaN.
        /// </summary>
        public static float EaseCircleInF      (float i) => (float)(1 - Math.Sqrt(1d - i * i));
        /// <summary>
        /// Shifts i by -1 so the quarter circle is traced from its other end; inputs outside 0 to 2
        /// likewise give NaN.
        /// </summary>
        public static float EaseCircleOutF     (float i) { i = i - 1; return (float)Math.Sqrt(1 - i * i); }
        /// <summary>
        /// Doubles i in place for the test and lower branch, then the upper branch subtracts 2 in
        /// place from the same local. For i = 0.25 the doubled value 0.5 gives -0.5 × (√0.75 - 1) ≈
        /// 0.067.
        /// </summary>
        public static float EaseCircleBothF    (float i) => (float)((i *= 2) < 1 ? -.5 * (Math.Sqrt(1 - i * i) - 1) : .5 * (Math.Sqrt(1 - (i -= 2) * i) + 1));
    }
    
    /// <summary>
    /// Double-precision copies of the EaseF curves with the same formulas and branch points, used
    /// by the double overloads and, through them, by EaseColor. A formula change has to be made in
    /// both classes to keep float and double results in step.
    /// </summary>
    public static class EaseD
    {
        private const double backQt  = 1.70158;
        /// <summary>
        /// Written as the literal product 1.70158 × 1.525, the value EaseF computes from its own
        /// constants.
        /// </summary>
        private const double backQtM = 2.5949095;
        private const double bounceA = 1 / 2.75;
        private const double bounceB = 2 * bounceA;
        private const double bounceC = 0.9;
        /// <summary>
        /// Third bounce piece coefficients at double precision; EaseF holds the same values rounded
        /// to float.
        /// </summary>
        private const double bounceCa = 12.066481994459833;
        private const double bounceCb = 19.63545706371191;
        private const double bounceCc = 8.898060941828255;
        
        public static double EaseLinearD(double i) => i;
        public static double EaseQuadraticInD   (double i) => i * i;
        public static double EaseQuadraticOutD  (double i) => i * (2 - i);
        public static double EaseQuadraticBothD (double i) => i < 0.5 ? 2 * i * i : -1 + (4 - 2 * i) * i;
        public static double EaseCubicInD       (double i) => i * i * i;
        public static double EaseCubicOutD      (double i) { i--; return i * i * i + 1; }
        public static double EaseCubicBothD     (double i) => i < 0.5 ? 4 * i * i * i : (i - 1) * (2 * i - 2) * (2 * i - 2) + 1;
        public static double EaseQuarticInD     (double i) => i * i * i * i;
        public static double EaseQuarticOutD    (double i) { i--; return 1 - i * i * i * i; }
        /// <summary>
        /// As in the float form, the assignment runs before the remaining factors are read, giving
        /// 1 - 8(i - 1)⁴.
        /// </summary>
        public static double EaseQuarticBothD   (double i) { return i < 0.5 ? 8 * i * i * i * i : (i = i - 1) * i * i * i * -8 + 1; }
        public static double EaseQuinticInD     (double i) => i * i * i * i * i;
        public static double EaseQuinticOutD    (double i) { i--; return 1 + i * i * i * i * i; }
        public static double EaseQuinticBothD   (double i) { return i < 0.5 ? 16 * i * i * i * i * i : (i = i - 1) * i * i * i * i * 16 + 1; }
        public static double EaseElasticInD     (double i) => Math.Sin(13 * i * Math.PI / 2) * Math.Pow(2, 10 * (i - 1));
        public static double EaseElasticOutD    (double i) => Math.Sin(-13 * (i + 1) * Math.PI / 2) * Math.Pow(2, -10 * i) + 1;
        public static double EaseElasticBothD   (double i) => i < 0.5 ? 0.5 * Math.Sin((13 * Math.PI) * i) * Math.Pow(2, 10 * ((2 * i) - 1)) : 0.5 * Math.Sin((-13 * Math.PI) / 2 * ((2 * i - 1) + 1)) * Math.Pow(2, -10 * (2 * i - 1)) + 1;
        public static double EaseBackInD        (double i) => i * i * ((backQt + 1) * i - backQt);
        public static double EaseBackOutD       (double i) { i--; return i * i * ((backQt + 1) * i + backQt) + 1; }
        /// <summary>
        /// Same in-place doubling and shift by 2 as EaseBackBothF, with the same 2.5949095
        /// overshoot.
        /// </summary>
        public static double EaseBackBothD      (double i) { return (i *= 2) < 1 ? 0.5 * (i * i * ((backQtM + 1) * i - backQtM)) : 0.5 * ((i -= 2) * i * ((backQtM + 1) * i + backQtM) + 2); }
        public static double EaseBounceInD      (double i) => 1 - EaseBounceOutD(1 - i);
        public static double EaseBounceOutD     (double i) { return i < bounceA ? 7.5625 * i * i : i < bounceB ? 9.075 * i * i - 9.9 * i + 3.4 : i < bounceC ? bounceCa * i * i - bounceCb * i + bounceCc : (10.8 * i * i - 20.52 * i + 10.72); }
        public static double EaseBounceBothD    (double i) => i < 0.5 ? 0.5 * (1 - EaseBounceOutD(1 - i * 2)) : 0.5 * EaseBounceOutD(i * 2 - 1) + 0.5;
        /// <summary>
        /// Zero is returned directly because 2^(10(0 - 1)) would be 2^-10 rather than 0.
        /// </summary>
        public static double EaseExponentialInD (double i) => (i == 0 ? i : Math.Pow(2, 10 * (i - 1)));
        public static double EaseExponentialOutD(double t) => (t == 1 ? t : 1 - Math.Pow(2, -10 * t));
        /// <summary>
        /// The threshold is written as the float literal 0.5f, which converts to exactly 0.5 as a
        /// double, so the branch point matches the float version.
        /// </summary>
        public static double EaseExponentialBothD(double i) => (i == 0 || i == 1) ? i : i < 0.5f ? 0.5 * Math.Pow(2, (20 * i) - 10) : -0.5 * Math.Pow(2, 10 - (i * 20)) + 1;
        /// <summary>
        /// The cosine is kept in double and compared against 1e-14 so that i = 1 yields exactly 1.
        /// </summary>
        public static double EaseSineInD        (double i) { double a = Math.Cos(i * Math.PI / 2); return Math.Abs(a) < 1e-14 ? 1 : 1 - a; }
        public static double EaseSineOutD       (double i) => Math.Sin(i * Math.PI / 2);
        public static double EaseSineBothD      (double i) => -0.5 * (Math.Cos(Math.PI * i) - 1);
        public static double EaseCircleInD      (double i) => 1 - Math.Sqrt(1 - i * i);
        public static double EaseCircleOutD     (double i) { i = i - 1; return Math.Sqrt(1 - i * i); }
        /// <summary>
        /// i is reassigned inside the expression, doubled for the test and lower branch and reduced
        /// by 2 for the upper one.
        /// </summary>
        public static double EaseCircleBothD    (double i) => ((i *= 2) < 1 ? -.5 * (Math.Sqrt(1 - i * i) - 1) : .5 * (Math.Sqrt(1 - (i -= 2) * i) + 1));
    }

    /// <summary>
    /// Ease float value within range by specified easing/interpolation method.
    /// </summary>
    /// <param name="value">Value to ease.</param>
    /// <param name="min">Minimum boundary of range.</param>
    /// <param name="max">Maximum boundary of range.</param>
    /// <param name="easing">Easing/interpolation type to use.</param>
    /// <returns>Float value within range, proportional to specified type and amount to ease.</returns>
    public static float Ease(float value, float min, float max, Easing easing)
    {
        // Fetched before the range checks, so an Easing value with no case of its own still
        // resolves to the linear curve through the switch default.
        EasingF easingF = GetEasingFunctionF(easing);
        // Only the input is bounded: a value below min or above max returns that bound without
        // easing, but a value inside the range is eased and may land outside it for curves that
        // overshoot, such as Back or Elastic.
        if (value < min)
            return min;
        if (value > max)
            return max;
        // Normalizes value to 0..1, eases it and maps it back. With min 10, max 20, value 15 and
        // QuadraticIn, t = 0.5 is eased to 0.25 and the result is 0.25 × 10 + 10 = 12.5; with
        // BackIn the same input gives about -0.0877 × 10 + 10 ≈ 9.12.
        float dif = max - min;
        return (easingF(((value - min) / dif)) * dif) + min;
    }

    /// <summary>
    /// Ease double value within range by specified easing/interpolation method.
    /// </summary>
    /// <param name="value">Value to ease.</param>
    /// <param name="min">Minimum boundary of range.</param>
    /// <param name="max">Maximum boundary of range.</param>
    /// <param name="easing">Easing/interpolation type to use.</param>
    /// <returns>Double value within range, proportional to specified type and amount to ease.</returns>
    public static double Ease(double value, double min, double max, Easing easing)
    {
        // Same steps as the float overload but through the double delegate table, so the result
        // keeps double precision throughout.
        EasingD easingF = GetEasingFunctionD(easing);
        if (value < min)
            return min;
        if (value > max)
            return max;
        double dif = max - min;
        return (easingF(((value - min) / dif)) * dif) + min;
    }

    /// <summary>
    /// Ease float value within range by specified easing/interpolation method. This method clamps the values.
    /// </summary>
    /// <param name="value">Value to ease.</param>
    /// <param name="min">Minimum boundary of range.</param>
    /// <param name="max">Maximum boundary of range.</param>
    /// <param name="easing">Easing/interpolation type to use.</param>
    /// <returns>Float value within range, proportional to specified type and amount to ease. Values closest to zero are clamped.</returns>
    public static float EaseClamp(float value, float min, float max, Easing easing)
    {
        // Unlike Ease, the input is not range-checked first; a value outside min..max produces a
        // progress below 0 or above 1 that the curve extrapolates, and only the eased result is
        // clamped afterwards.
        EasingF easingF = GetEasingFunctionF(easing);
        float dif = max - min;
        float ease = (easingF(((value - min) / dif)) * dif) + min;
        // Clamping the output catches overshoot: BackIn on value 15 in 10..20 computes about 9.12
        // and returns 10.
        if (ease < min) return min;
        if (ease > max) return max;
        return ease;
    }

    /// <summary>
    /// Ease double value within range by specified easing/interpolation method. This method clamps the values.
    /// </summary>
    /// <param name="value">Value to ease.</param>
    /// <param name="min">Minimum boundary of range.</param>
    /// <param name="max">Maximum boundary of range.</param>
    /// <param name="easing">Easing/interpolation type to use.</param>
    /// <returns>Double value within range, proportional to specified type and amount to ease. Values closest to zero are clamped.</returns>
    public static double EaseClamp(double value, double min, double max, Easing easing)
    {
        // Double counterpart of the float EaseClamp, in the same order: ease first, then clamp the
        // result.
        EasingD easingF = GetEasingFunctionD(easing);
        double dif = max - min;
        double ease = easingF(((value - min) / dif)) * dif + min;
        if (ease < min) return min;
        if (ease > max) return max;
        return ease;
    }
    
    /// <summary>
    /// Ease interval based on start and end colors.
    /// </summary>
    /// <param name="start">Start color.</param>
    /// <param name="end">End color.</param>
    /// <param name="interval">The value of the interval.</param>
    /// <param name="easing">The method of easing to use.</param>
    /// <returns>A color that is eased towards the end color in the inverval using a specified easing method.</returns>
    public static System.Drawing.Color EaseColor(this System.Drawing.Color start, System.Drawing.Color end, float interval, Easing easing = Easing.Linear)
    {
        // Channels are normalized to 0..1 doubles so the easing works in the same units as the
        // curves, and interval is widened to double by the EaseInterval(double, double, double,
        // Easing) overload.
        double endR, endG, endB, endA, startR, startG, startB, startA;
        endR = end.R / 255d;
        endG = end.G / 255d;
        endB = end.B / 255d;
        endA = end.A / 255d;
        startR = start.R / 255d;
        startG = start.G / 255d;
        startB = start.B / 255d;
        startA = start.A / 255d;
        // Each channel is clamped to 0..1 after easing because overshooting curves such as Back or
        // Elastic can leave that range, and the later byte cast must receive a value from 0 to
        // 255.
        double 
        red = EaseInterval(startR, endR, interval, easing);
        if (red < 0) red = 0;
        if (red > 1) red = 1;
        double 
        green = EaseInterval(startG, endG, interval, easing);
        if (green < 0) green = 0;
        if (green > 1) green = 1;
        double 
        blue = EaseInterval(startB, endB, interval, easing);
        if (blue < 0) blue = 0;
        if (blue > 1) blue = 1;
        // Alpha goes through the same curve and interval as the color channels, so a change in
        // transparency follows the same timing as the color change.
        double 
        alpha = EaseInterval(startA, endA, interval, easing);
        if (alpha < 0) alpha = 0;
        if (alpha > 1) alpha = 1;
        // The byte cast truncates rather than rounds: red from 0 to 255 at interval 0.5 with
        // Linear gives 127.5, stored as 127. FromArgb takes alpha first, then red, green and blue.
        return System.Drawing.Color.FromArgb((byte)(alpha * 255), (byte)(red * 255), (byte)(green * 255), (byte)(blue * 255));
    }
    
    /// <summary>
    /// Ease a line within specified interval.
    /// </summary>
    /// <param name="start">Start of line.</param>
    /// <param name="end">End of line.</param>
    /// <param name="interval">Interval of line to map and ease to.</param>
    /// <param name="easing">Easing function to use.</param>
    /// <returns>PointF on interval with eased value applied.</returns>
    public static System.Drawing.PointF EaseLine(System.Drawing.PointF start, System.Drawing.PointF end, float interval, Easing easing)
    {
        // Both axes use the same eased progress f, so the result is start + f·(end - start) and
        // stays on the line through start and end, going past an endpoint when f overshoots.
        float x = EaseInterval(start.X, end.X, interval, easing);
        float y = EaseInterval(start.Y, end.Y, interval, easing);
        return new System.Drawing.PointF(x, y);
    }

    /// <summary>
    /// Ease a line within specified interval.
    /// </summary>
    /// <param name="start">Start of line.</param>
    /// <param name="end">End of line.</param>
    /// <param name="interval">Interval of line to map and ease to.</param>
    /// <param name="easing">Easing function to use.</param>
    /// <returns>Size on interval with eased value applied.</returns>
    public static System.Drawing.Size EaseLine(System.Drawing.Size start, System.Drawing.Size end, float interval, Easing easing)
    {
        // Width and Height take the int overload of EaseInterval, which truncates each eased size
        // toward zero.
        int x = EaseInterval(start.Width, end.Width, interval, easing);
        int y = EaseInterval(start.Height, end.Height, interval, easing);
        return new System.Drawing.Size(x, y);
    }

    /// <summary>
    /// Ease a line within specified interval.
    /// </summary>
    /// <param name="start">Start of line.</param>
    /// <param name="end">End of line.</param>
    /// <param name="interval">Interval of line to map and ease to.</param>
    /// <param name="easing">Easing function to use.</param>
    /// <returns>Point on interval with eased value applied.</returns>
    public static System.Drawing.Point EaseLine(System.Drawing.Point start, System.Drawing.Point end, float interval, Easing easing)
    {
        // Coordinates go through the int overload, so fractional positions are truncated toward
        // zero, e.g. X from 0 to 10 at Linear interval 0.37 gives 3.
        int x = EaseInterval(start.X, end.X, interval, easing);
        int y = EaseInterval(start.Y, end.Y, interval, easing);
        return new System.Drawing.Point(x, y);
    }

    /// <summary>
    /// Ease a line within specified interval.
    /// </summary>
    /// <param name="start">Start of line.</param>
    /// <param name="end">End of line.</param>
    /// <param name="interval">Interval of line to map and ease to.</param>
    /// <param name="easing">Easing function to use.</param>
    /// <returns>Vector2 on interval with eased value applied.</returns>
    public static Vector2 EaseLine(Vector2 start, Vector2 end, float interval, Easing easing)
    {
        // Each component is eased separately with the same progress, keeping the result on the
        // line through start and end.
        float x = EaseInterval(start.X, end.X, interval, easing);
        float y = EaseInterval(start.Y, end.Y, interval, easing);
        return new Vector2(x, y);
    }
    
    /// <summary>
    /// Ease to interval specified.
    /// </summary>
    /// <param name="interval">Value of interval.</param>
    /// <param name="easing">The method of easing to use.</param>
    /// <returns>Float value based on the specified easing method of the value at the specified interval.</returns>
    public static float EaseInterval(float interval, Easing easing)
    {
        // Applies the curve directly to interval with no scaling or clamping; values outside 0 to
        // 1 reach the formula unchanged.
        EasingF easingF = GetEasingFunctionF(easing);
        return easingF(interval);
    }

    /// <summary>
    /// Ease to interval specified.
    /// </summary>
    /// <param name="interval">Value of interval.</param>
    /// <param name="easing">The method of easing to use.</param>
    /// <returns>Float value based on the specified easing method of the value at the specified interval.</returns>
    public static double EaseInterval(double interval, Easing easing)
    {
        // Same as the float form, through the double delegate table.
        EasingD easingF = GetEasingFunctionD(easing);
        return easingF(interval);
    }

    /// <summary>
    /// Smoothly ease within interval.
    /// </summary>
    /// <param name="min">The minimum interval value.</param>
    /// <param name="max">The maximum interval value.</param>
    /// <param name="interval">The value of the interval.</param>
    /// <param name="easing">The easing method to use.</param>
    /// <returns>A float value based on the easing method specified.</returns>
    public static float EaseInterval(float min, float max, float interval, Easing easing)
    {
        // The eased progress f scales the distance max - min and is added to min, so f = 0 gives
        // min and f = 1 gives max; if min exceeds max the result moves downward. With min 2, max
        // 6, interval 0.5 and Sine, f = 0.5 and the result is 4.
        EasingF easingF = GetEasingFunctionF(easing);
        float lerp = easingF(interval);
        return (max - min) * lerp + min;
    }
    
    /// <summary>
    /// Smoothly ease within interval.
    /// </summary>
    /// <param name="min">The minimum interval value.</param>
    /// <param name="max">The maximum interval value.</param>
    /// <param name="interval">The value of the interval.</param>
    /// <param name="easing">The easing method to use.</param>
    /// <returns>An integer value based on the easing method specified.</returns>
    public static int EaseInterval(int min, int max, float interval, Easing easing)
    {
        // The product is computed in float and the cast truncates toward zero: 0 to 10 with
        // QuadraticIn at interval 0.25 gives 10 × 0.0625 = 0.625, returned as 0.
        EasingF easingF = GetEasingFunctionF(easing);
        float lerp = easingF(interval);
        return (int)((max - min) * lerp + min);
    }

    /// <summary>
    /// Smoothly ease within interval.
    /// </summary>
    /// <param name="min">The minimum interval value.</param>
    /// <param name="max">The maximum interval value.</param>
    /// <param name="interval">The value of the interval.</param>
    /// <param name="easing">The easing method to use.</param>
    /// <returns>A double value based on the easing method specified.</returns>
    public static double EaseInterval(double min, double max, double interval, Easing easing)
    {
        // Same interpolation as the float form, with no clamping of interval or result.
        EasingD easingF = GetEasingFunctionD(easing);
        double lerp = easingF(interval);
        return (max - min) * lerp + min;
    }

    /// <summary>
    /// Smoothly ease rectangular interval.
    /// </summary>
    /// <param name="start">Start of interval.</param>
    /// <param name="end">End of interval.</param>
    /// <param name="interval">The value of the interval.</param>
    /// <param name="easing">The method of easing to use.</param>
    /// <returns>A rectangle consisting of eased values using the specified easing method within the specified interval</returns>
    public static System.Drawing.Rectangle EaseRectangle(System.Drawing.Rectangle start, System.Drawing.Rectangle end, float interval, Easing easing)
    {
        // Left and Top move the origin while Width and Height are eased separately, so the right
        // and bottom edges follow from left plus width rather than being eased themselves; each
        // part is truncated by the int overload.
        var left = EaseInterval(start.Left, end.Left, interval, easing);
        var top = EaseInterval(start.Top, end.Top, interval, easing);
        var width = EaseInterval(start.Width, end.Width, interval, easing);
        var height = EaseInterval(start.Height, end.Height, interval, easing);
        return new System.Drawing.Rectangle(left, top, width, height);
    }
    
    /// <summary>
    /// Gets easing function of float from Easing.
    /// </summary>
    /// <param name="ease">The easing/interpolation type.</param>
    /// <returns>Float easing function delegate corresponding to type.</returns>
    public static EasingF GetEasingFunctionF(Easing ease)
    {
        // Unprefixed Easing values map to the combined In/Out curves, while the In and Out names
        // map to their one-sided forms. The default label shares the Linear case, so any Easing
        // value not listed here, including an integer cast to Easing, yields the linear curve
        // instead of throwing.
        switch (ease)
        {
            default:
            case Easing.Linear:
                return easeLinearF;
            case Easing.Cubic:
                return easeCubicBothF;
            case Easing.Quadratic:
                return easeQuadraticBothF;
            case Easing.Quartic:
                return easeQuarticBothF;
            case Easing.Quintic:
                return easeQuinticBothF;
            case Easing.Elastic:
                return easeElasticBothF;
            case Easing.Back:
                return easeBackBothF;
            case Easing.Bounce:
                return easeBounceBothF;
            case Easing.Exponential:
                return easeExponentialBothF;
            case Easing.Sine:
                return easeSineBothF;
            case Easing.Circle:
                return easeCircleBothF;
            case Easing.QuadraticIn:
                return easeQuadraticInF;
            case Easing.QuadraticOut:
                return easeQuadraticOutF;
            case Easing.CubicIn:
                return easeCubicInF;
            case Easing.CubicOut:
                return easeCubicOutF;
            case Easing.QuarticIn:
                return easeQuarticInF;
            case Easing.QuarticOut:
                return easeQuarticOutF;
            case Easing.QuinticIn:
                return easeQuinticInF;
            case Easing.QuinticOut:
                return easeQuinticOutF;
            case Easing.ElasticIn:
                return easeElasticInF;
            case Easing.ElasticOut:
                return easeElasticOutF;
            case Easing.BackIn:
                return easeBackInF;
            case Easing.BackOut:
                return easeBackOutF;
            case Easing.BounceIn:
                return easeBounceInF;
            case Easing.BounceOut:
                return easeBounceOutF;
            case Easing.ExponentialIn:
                return easeExponentialInF;
            case Easing.ExponentialOut:
                return easeExponentialOutF;
            case Easing.SineIn:
                return easeSineInF;
            case Easing.SineOut:
                return easeSineOutF;
            case Easing.CircleIn:
                return easeCircleInF;
            case Easing.CircleOut:
                return easeCircleOutF;
        }
    }

    /// <summary>
    /// Gets easing function of double from Easing.
    /// </summary>
    /// <param name="ease">The easing/interpolation type.</param>
    /// <returns>Double easing function delegate corresponding to type.</returns>
    public static EasingD GetEasingFunctionD(Easing ease)
    {
        // Same mapping as GetEasingFunctionF, returning entries from the double table; the two
        // switches must stay in step so float and double calls pick the same curve.
        switch (ease)
        {
            default:
            case Easing.Linear:
                return easeLinearD;
            case Easing.Cubic:
                return easeCubicBothD;
            case Easing.Quadratic:
                return easeQuadraticBothD;
            case Easing.Quartic:
                return easeQuarticBothD;
            case Easing.Quintic:
                return easeQuinticBothD;
            case Easing.Elastic:
                return easeElasticBothD;
            case Easing.Back:
                return easeBackBothD;
            case Easing.Bounce:
                return easeBounceBothD;
            case Easing.Exponential:
                return easeExponentialBothD;
            case Easing.Sine:
                return easeSineBothD;
            case Easing.Circle:
                return easeCircleBothD;
            case Easing.QuadraticIn:
                return easeQuadraticInD;
            case Easing.QuadraticOut:
                return easeQuadraticOutD;
            case Easing.CubicIn:
                return easeCubicInD;
            case Easing.CubicOut:
                return easeCubicOutD;
            case Easing.QuarticIn:
                return easeQuarticInD;
            case Easing.QuarticOut:
                return easeQuarticOutD;
            case Easing.QuinticIn:
                return easeQuinticInD;
            case Easing.QuinticOut:
                return easeQuinticOutD;
            case Easing.ElasticIn:
                return easeElasticInD;
            case Easing.ElasticOut:
                return easeElasticOutD;
            case Easing.BackIn:
                return easeBackInD;
            case Easing.BackOut:
                return easeBackOutD;
            case Easing.BounceIn:
                return easeBounceInD;
            case Easing.BounceOut:
                return easeBounceOutD;
            case Easing.ExponentialIn:
                return easeExponentialInD;
            case Easing.ExponentialOut:
                return easeExponentialOutD;
            case Easing.SineIn:
                return easeSineInD;
            case Easing.SineOut:
                return easeSineOutD;
            case Easing.CircleIn:
                return easeCircleInD;
            case Easing.CircleOut:
                return easeCircleOutD;
        }
    }

    /// <summary>
    /// An IEnumerable collection of all EasingInfo records, which include the name and description of each easing function, both as a delegate and with its associated Easing enum type.
    /// </summary>
    public static IEnumerable<EasingInfo> AllEasingInfo
    {
        // An iterator: each enumeration reruns this body and builds fresh EasingInfo instances, 31
        // in all, one per curve. The order is Linear, then Quadratic, Cubic, Quintic, Quartic,
        // Elastic, Back, Bounce, Exponential, Sine and Circle, each as In, Out and In/Out, with
        // the unprefixed Easing value paired to the In/Out form.
        get
        {
            yield return new EasingInfo(EaseNamesEnglish.EaseLinear, EaseDescriptionsEnglish.EaseLinear, Easing.Linear, EaseF.EaseLinearF, EaseD.EaseLinearD);
            yield return new EasingInfo(EaseNamesEnglish.EaseQuadraticIn, EaseDescriptionsEnglish.EaseQuadraticIn, Easing.QuadraticIn, EaseF.EaseQuadraticInF, EaseD.EaseQuadraticInD);
            yield return new EasingInfo(EaseNamesEnglish.EaseQuadraticOut, EaseDescriptionsEnglish.EaseQuadraticOut, Easing.QuadraticOut, EaseF.EaseQuadraticOutF, EaseD.EaseQuadraticOutD);
            yield return new EasingInfo(EaseNamesEnglish.EaseQuadraticBoth, EaseDescriptionsEnglish.EaseQuadraticBoth, Easing.Quadratic, EaseF.EaseQuadraticBothF, EaseD.EaseQuadraticBothD);
            yield return new EasingInfo(EaseNamesEnglish.EaseCubicIn, EaseDescriptionsEnglish.EaseCubicIn, Easing.CubicIn, EaseF.EaseCubicInF, EaseD.EaseCubicInD);
            yield return new EasingInfo(EaseNamesEnglish.EaseCubicOut, EaseDescriptionsEnglish.EaseCubicOut, Easing.CubicOut, EaseF.EaseCubicOutF, EaseD.EaseCubicOutD);
            yield return new EasingInfo(EaseNamesEnglish.EaseCubicBoth, EaseDescriptionsEnglish.EaseCubicBoth, Easing.Cubic, EaseF.EaseCubicBothF, EaseD.EaseCubicBothD);
            yield return new EasingInfo(EaseNamesEnglish.EaseQuinticIn, EaseDescriptionsEnglish.EaseQuinticIn, Easing.QuinticIn, EaseF.EaseQuinticInF, EaseD.EaseQuinticInD);
            yield return new EasingInfo(EaseNamesEnglish.EaseQuinticOut, EaseDescriptionsEnglish.EaseQuinticOut, Easing.QuinticOut, EaseF.EaseQuinticOutF, EaseD.EaseQuinticOutD);
            yield return new EasingInfo(EaseNamesEnglish.EaseQuinticBoth, EaseDescriptionsEnglish.EaseQuinticBoth, Easing.Quintic, EaseF.EaseQuinticBothF, EaseD.EaseQuinticBothD);
            yield return new EasingInfo(EaseNamesEnglish.EaseQuarticIn, EaseDescriptionsEnglish.EaseQuarticIn, Easing.QuarticIn, EaseF.EaseQuarticInF, EaseD.EaseQuarticInD);
            yield return new EasingInfo(EaseNamesEnglish.EaseQuarticOut, EaseDescriptionsEnglish.EaseQuarticOut, Easing.QuarticOut, EaseF.EaseQuarticOutF, EaseD.EaseQuarticOutD);
            yield return new EasingInfo(EaseNamesEnglish.EaseQuarticBoth, EaseDescriptionsEnglish.EaseQuarticBoth, Easing.Quartic, EaseF.EaseQuarticBothF, EaseD.EaseQuarticBothD);
            yield return new EasingInfo(EaseNamesEnglish.EaseElasticIn, EaseDescriptionsEnglish.EaseElasticIn, Easing.ElasticIn, EaseF.EaseElasticInF, EaseD.EaseElasticInD);
            yield return new EasingInfo(EaseNamesEnglish.EaseElasticOut, EaseDescriptionsEnglish.EaseElasticOut, Easing.ElasticOut, EaseF.EaseElasticOutF, EaseD.EaseElasticOutD);
            yield return new EasingInfo(EaseNamesEnglish.EaseElasticBoth, EaseDescriptionsEnglish.EaseElasticBoth, Easing.Elastic, EaseF.EaseElasticBothF, EaseD.EaseElasticBothD);
            yield return new EasingInfo(EaseNamesEnglish.EaseBackIn, EaseDescriptionsEnglish.EaseBackIn, Easing.BackIn, EaseF.EaseBackInF, EaseD.EaseBackInD);
            yield return new EasingInfo(EaseNamesEnglish.EaseBackOut, EaseDescriptionsEnglish.EaseBackOut, Easing.BackOut, EaseF.EaseBackOutF, EaseD.EaseBackOutD);
            yield return new EasingInfo(EaseNamesEnglish.EaseBackBoth, EaseDescriptionsEnglish.EaseBackBoth, Easing.Back, EaseF.EaseBackBothF, EaseD.EaseBackBothD);
            yield return new EasingInfo(EaseNamesEnglish.EaseBounceIn, EaseDescriptionsEnglish.EaseBounceIn, Easing.BounceIn, EaseF.EaseBounceInF, EaseD.EaseBounceInD);
            yield return new EasingInfo(EaseNamesEnglish.EaseBounceOut, EaseDescriptionsEnglish.EaseBounceOut, Easing.BounceOut, EaseF.EaseBounceOutF, EaseD.EaseBounceOutD);
            yield return new EasingInfo(EaseNamesEnglish.EaseBounceBoth, EaseDescriptionsEnglish.EaseBounceBoth, Easing.Bounce, EaseF.EaseBounceBothF, EaseD.EaseBounceBothD);
            yield return new EasingInfo(EaseNamesEnglish.EaseExponentialIn, EaseDescriptionsEnglish.EaseExponentialIn, Easing.ExponentialIn, EaseF.EaseExponentialInF, EaseD.EaseExponentialInD);
            yield return new EasingInfo(EaseNamesEnglish.EaseExponentialOut, EaseDescriptionsEnglish.EaseExponentialOut, Easing.ExponentialOut, EaseF.EaseExponentialOutF, EaseD.EaseExponentialOutD);
            yield return new EasingInfo(EaseNamesEnglish.EaseExponentialBoth, EaseDescriptionsEnglish.EaseExponentialBoth, Easing.Exponential, EaseF.EaseExponentialBothF, EaseD.EaseExponentialBothD);
            yield return new EasingInfo(EaseNamesEnglish.EaseSineIn, EaseDescriptionsEnglish.EaseSineIn, Easing.SineIn, EaseF.EaseSineInF, EaseD.EaseSineInD);
            yield return new EasingInfo(EaseNamesEnglish.EaseSineOut, EaseDescriptionsEnglish.EaseSineOut, Easing.SineOut, EaseF.EaseSineOutF, EaseD.EaseSineOutD);
            yield return new EasingInfo(EaseNamesEnglish.EaseSineBoth, EaseDescriptionsEnglish.EaseSineBoth, Easing.Sine, EaseF.EaseSineBothF, EaseD.EaseSineBothD);
            yield return new EasingInfo(EaseNamesEnglish.EaseCircleIn, EaseDescriptionsEnglish.EaseCircleIn, Easing.CircleIn, EaseF.EaseCircleInF, EaseD.EaseCircleInD);
            yield return new EasingInfo(EaseNamesEnglish.EaseCircleOut, EaseDescriptionsEnglish.EaseCircleOut, Easing.CircleOut, EaseF.EaseCircleOutF, EaseD.EaseCircleOutD);
            yield return new EasingInfo(EaseNamesEnglish.EaseCircleBoth, EaseDescriptionsEnglish.EaseCircleBoth, Easing.Circle, EaseF.EaseCircleBothF, EaseD.EaseCircleBothD);
        }
    }

    /// <summary>
    /// Names of all easing functions in English.
    /// </summary>
    public static class EaseNamesEnglish
    {
        /// <summary>
        /// Display labels read by AllEasingInfo; because they are const, their text is copied into
        /// every assembly that reads them, so those callers must be rebuilt after a change.
        /// </summary>
        public const string
            EaseLinear          = "Linear",
            EaseQuadraticIn     = "Quadratic (In)",
            EaseQuadraticOut    = "Quadratic (Out)",
            EaseQuadraticBoth   = "Quadratic (In/Out)",
            EaseCubicIn         =   "Cubic (In)",
            EaseCubicOut        =   "Cubic (Out)",
            EaseCubicBoth       =   "Cubic (In/Out)",
            EaseQuarticIn       =   "Quartic (In)",
            EaseQuarticOut      =   "Quartic (Out)",
            EaseQuarticBoth     =   "Quartic (In/Out)",
            EaseQuinticIn       =   "Quintic (In)",
            EaseQuinticOut      =   "Quintic (Out)",
            EaseQuinticBoth     =   "Quintic (In/Out)",
            EaseElasticIn       =   "Elastic (In)",
            EaseElasticOut      =   "Elastic (Out)",
            EaseElasticBoth     =   "Elastic (In/Out)",
            EaseBackIn          =   "Back (In)",
            EaseBackOut         =   "Back (Out)",
            EaseBackBoth        =   "Back (In/Out)",
            EaseBounceIn        =   "Bounce (In)",
            EaseBounceOut       =   "Bounce (Out)",
            EaseBounceBoth      =   "Bounce (In/Out)",
            EaseExponentialIn   =   "Exponential (In)",
            EaseExponentialOut  =   "Exponential (Out)",
            EaseExponentialBoth =   "Exponential (In/Out)",
            EaseSineIn          =   "Sine (In)",
            EaseSineOut         =   "Sine (Out)",
            EaseSineBoth        =   "Sine (In/Out)",
            EaseCircleIn        =   "Circle (In)",
            EaseCircleOut       =   "Circle (Out)",
            EaseCircleBoth      =   "Circle (In/Out)";
    }

    /// <summary>
    /// Descriptions of all easing functions in English.
    /// </summary>
    public static class EaseDescriptionsEnglish
    {
        /// <summary>
        /// Descriptions paired one-to-one with the names above by AllEasingInfo, through matching
        /// member names.
        /// </summary>
        public const string
            EaseLinear          = "Simple linear easing. No acceleration.",
            EaseQuadraticIn     = "Quadratic easing in with acceleration from zero velocity.",
            EaseQuadraticOut    = "Quadratic easing out with deceleration from zero velocity.",
            EaseQuadraticBoth   = "Quadratic easing in and out with acceleration until midpoint and then deceleration.",
            EaseCubicIn         = "Cubic (circular) easing in with acceleration from zero velocity.",
            EaseCubicOut        = "Cubic (circular) easing out with deceleration from zero velocity.",
            EaseCubicBoth       = "Cubic (circular) easing in and out with acceleration until midpoint and then deceleration.",
            EaseQuarticIn       = "Quartic (harsh curve) easing in with acceleration from zero velocity.",
            EaseQuarticOut      = "Quartic (harsh curve) easing out with deceleration from zero velocity.",
            EaseQuarticBoth     = "Quartic (harsh curve) easing in and out with acceleration until midpoint and then deceleration.",
            EaseQuinticIn       = "Quintic (sharp curve) easing in with acceleration from zero velocity.",
            EaseQuinticOut      = "Quintic (sharp curve) easing out with deceleration from zero velocity.",
            EaseQuinticBoth     = "Quintic (sharp curve) easing in and out with acceleration until midpoint and then deceleration.",
            EaseElasticIn       = "Elastic (rubber band) easing in with acceleration from zero velocity.",
            EaseElasticOut      = "Elastic (rubber band) easing out with deceleration from zero velocity.",
            EaseElasticBoth     = "Elastic (rubber band) easing in and out with acceleration until midpoint and then deceleration.",
            EaseBackIn          = "Back easing in with acceleration from zero velocity.",
            EaseBackOut         = "Back easing out with deceleration from zero velocity.",
            EaseBackBoth        = "Back easing in and out with acceleration until midpoint and then deceleration.",
            EaseBounceIn        = "Bounce easing in with acceleration from zero velocity.",
            EaseBounceOut       = "Bounce easing out with deceleration from zero velocity.",
            EaseBounceBoth      = "Bounce easing in and out with acceleration until midpoint and then deceleration.",
            EaseExponentialIn   = "Exponential easing in with acceleration from zero velocity.",
            EaseExponentialOut  = "Exponential easing out with deceleration from zero velocity.",
            EaseExponentialBoth = "Exponential easing in and out with acceleration until midpoint and then deceleration.",
            EaseSineIn          = "Sine easing in with acceleration from zero velocity.",
            EaseSineOut         = "Sine easing out with deceleration from zero velocity.",
            EaseSineBoth        = "Sine easing in and out with acceleration until midpoint and then deceleration.",
            EaseCircleIn        = "Circle easing in with acceleration from zero velocity.",
            EaseCircleOut       = "Circle easing out with deceleration from zero velocity.",
            EaseCircleBoth      = "Circle easing in and out with acceleration until midpoint and then deceleration.";
    }
}
