/*
 * Moves a progress value back and forth between 0 and 1 by a fixed step on each Update, reversing
 * direction at each end, and maps that progress onto a from-to range for Value. Reset returns the
 * progress to its starting amount, which is 0 when the shorter constructor is used.
 */
namespace Velberex
{
    public class BounceInterpolator
    {
        /// <summary>
        /// Signed step per Update. Its sign flips at each end, and Reset does not restore it.
        /// </summary>
        float speed;
        float amount;
        Easing easing;
        float amountStart;
        RangeF range = new();

        public BounceInterpolator(Easing easing, float from, float to, float speed)
        {
            this.amount = 0;
            this.speed = speed;
            this.easing = easing;
            range.From = from;
            range.To = to;
        }

        public BounceInterpolator(Easing easing, float from, float to, float speed, float amountStart)
        {
            this.amount = amountStart;
            this.speed = speed;
            this.easing = easing;
            range.From = from;
            range.To = to;
            
            this.amountStart = amountStart;
        }

        public float Value
        {
            get { return range.Interpolate(this.amount, Easing.Linear); }
        }

        public void Reset()
        {
            amount = amountStart;
        }

        public void Update(float multiplier = 1)
        {
            float spd = speed * multiplier;
            this.amount += spd;
            // Example: speed 0.4 at amount 0.8 gives 1.2, which is clamped to 1 with speed now
            // -0.4, so the next call gives 0.6.
            if (amount > 1)
            {
                amount = 1;
                speed = -speed;
            }
            if (amount < 0)
            {
                amount = 0;
                speed = -speed;
            }
        }
    }
}
