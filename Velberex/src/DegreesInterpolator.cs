/*
 * Interpolates an angle in degrees from one heading to another along the shorter arc. A 0 to 1
 * progress value drives it, and Update advances that value and clamps it to the range. Value
 * applies the easing and passes the result through Maths.Wrap with 0 and 360.
 */
namespace Velberex
{
    public class DegreesInterpolator
    {
        float speed;
        float amount;
        float amountStart;
        readonly RangeF range = new();

        public DegreesInterpolator(Easing method, float from, float to, float speed)
        {
            this.amount = 0;
            this.speed = speed;
            Adjust(from, to, method);
        }

        public DegreesInterpolator(Easing method, float from, float to, float speed, float amountStart)
        {
            Adjust(from, to, method);
            this.amountStart = this.amount = amountStart;
            this.speed = speed;
        }

        public float Value
        {
            get { return Maths.Wrap(range.Interpolate(amount, this.Easing), 0, 360); }
        }

        public float Amount { get; private set; }

        public Easing Easing { get; set; }

        public void Adjust(float from, float to, Easing method)
        {
            this.Easing = method;
            // When the gap exceeds 180, the smaller end gains 360. For example, 350 to 10 becomes
            // 350 to 370, a 20-degree turn instead of 340.
            if (Math.Abs(to - from) > 180)
            {
                if (to > from)
                {
                    from += 360;
                }
                else
                {
                    to += 360;
                }
            }
            range.From = from;
            range.To = to;
        }

        public void Reset()
        {
            amount = amountStart;
        }

        public void Update(float multiplier = 1)
        {
            float spd = speed * multiplier;
            this.amount += spd;
            // Clamps without reversing, so the progress stops at either end.
            if (amount > 1)
            {
                amount = 1;
            }
            if (amount < 0)
            {
                amount = 0;
            }
        }
    }
}
