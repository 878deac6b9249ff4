/*
 * Lists the integer grid points of a straight segment between two points using Bresenham's
 * algorithm, produced lazily through an iterator. Steep lines are walked with their axes swapped,
 * so each step advances one unit along the longer axis, and each point is swapped back before it
 * is yielded.
 */
using System.Drawing;

namespace Velberex
{

    public class BresenhamLine : IEnumerable<Point>
    {
        internal Point _start;
        internal Point _end;

        public BresenhamLine()
        {
        }

        public BresenhamLine(Point start, Point end)
        {
            _start = start;
            _end = end;
        }

        public Point Start
        {
            get { return _start; }
            set { _start = value; }
        }

        public Point End
        {
            get { return _end; }
            set { _end = value; }
        }

        /// <summary>
        /// Yields Start, then one point per unit step along the longer axis, so a segment gives
        /// max(|dx|,|dy|)+1 points. Equal endpoints give only Start.
        /// </summary>
        public IEnumerator<Point> GetEnumerator()
        {
            yield return Start;

            var p0 = _start;
            var p1 = _end;

            bool steep = Math.Abs(p1.Y - p0.Y) > Math.Abs(p1.X - p0.X);
            int deltaX, deltaY;

            // Swap x and y
            if (steep)
            {
                var t = new Point(p0.X, p0.Y);

                p0 = new Point(t.Y, t.X);
                t = p1;
                p1 = new Point(t.Y, t.X);
            }

            deltaX = Math.Abs(p1.X - p0.X);
            deltaY = Math.Abs(p1.Y - p0.Y);
            // The error grows by deltaY on each x step. Once twice the error exceeds deltaX, y
            // moves one step and deltaX is taken back, which keeps y within half a cell of the
            // true line.
            int error = 0;
            int deltaError = deltaY;
            int yStep;
            int xStep;
            int y = p0.Y;
            int x = p0.X;

            if (p0.Y < p1.Y)
            {
                yStep = 1;
            }
            else
            {
                yStep = -1;
            }

            if (p0.X < p1.X)
            {
                xStep = 1;
            }
            else
            {
                xStep = -1;
            }

            int pointX;
            int pointY;
            // Example (0,0) to (4,2): errors 2, 4, 2, 4 give (1,0), (2,1), (3,1) and (4,2) after
            // Start.
            while (x != p1.X)
            {
                x += xStep;
                error += deltaError;
                if (2 * error > deltaX)
                {
                    y += yStep;
                    error -= deltaX;
                }
                // Swaps the axes back for steep lines.
                if (steep)
                {
                    pointX = y;
                    pointY = x;
                }
                else
                {
                    pointX = x;
                    pointY = y;
                }
                yield return new Point(pointX, pointY);
            }
        }

        /// <summary>
        /// Enumerating through the non-generic IEnumerable interface throws, so only the generic
        /// enumerator produces points.
        /// </summary>
        [Obsolete("Use the generic version.", true)]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            throw new NotSupportedException("Use the generic version.");
        }
    }
}
