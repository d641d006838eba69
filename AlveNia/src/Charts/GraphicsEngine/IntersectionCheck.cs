/*
 * Static tests for whether a segment crosses a rectangle's border or two rectangles overlap.
 * LineAndRectangle walks the rectangle's four edges. It counts a hit only when the segment and an
 * edge straddle each other's lines, calling StraightLineAndSegment in both directions.
 */
namespace AlveNia.Charts.GraphicsEngine
{
    using System;
    using System.Drawing;

    using AlveNia.Charts.Core;

    internal class IntersectionCheck
    {
        #region Public Methods

        public static bool LineAndRectangle(Point pt1, Point pt2, Rectangle rect)
        {
            Rectangle lineBounds = new Rectangle(
                Math.Min(pt1.X,pt2.X), Math.Min(pt1.Y,pt2.Y),
                Math.Abs(pt1.X-pt2.X), Math.Abs(pt1.Y-pt2.Y)
                );

            Point[] rp = {
                             new Point(rect.X, rect.Y),
                             new Point(rect.X + rect.Width, rect.Y),
                             new Point(rect.X + rect.Width, rect.Y + rect.Height),
                             new Point(rect.X, rect.Y + rect.Height)
                         };

            // Straddling is strict, so a segment that only touches an edge at an end point, runs
            // along an edge, or lies wholly inside the rectangle gives false.
            for (int i = 0; i < 4; ++i)
            {
                Point p1 = rp[i];
                Point p2 = rp[(i+1)%4];

                if (StraightLineAndSegment(pt1, pt2, p1, p2) &&
                     StraightLineAndSegment(p1, p2, pt1, pt2)) return true;
            }
            return false;
        }

        public static bool LineAndRectangle(Line line, Rectangle rect)
        {
            return LineAndRectangle(line.Point1, line.Point2, rect);
        }
        #endregion

        #region Private Methods

        public static bool StraightLineAndSegment(Point slPt1, Point slPt2, 
            Point segPt1, Point segPt2)
        {
            int x1 = slPt1.X;
            int x2 = slPt2.X;
            int y1 = slPt1.Y;
            int y2 = slPt2.Y;

            // a*x + b*y + c = 0 is the line through slPt1 and slPt2, and the sign of the
            // expression tells which side a point lies on. Example: the line (0,0)-(10,0) gives a
            // = 0, b = -10, c = 0; the segment (5,-3)-(5,4) gives 30 and -40, whose product is
            // negative, so the result is true.
            double a = (double)(y2 - y1);
            double b = (double)(x1 - x2);
            double c = (double)(-1*x1*(y2-y1) + y1*(x2-x1));

            // If the segment's end points lie on opposite sides of the line, they intersect
            if ((a * segPt1.X + b * segPt1.Y + c) * (a * segPt2.X + b * segPt2.Y + c) < 0) return true;

            return false;
        }


        public static bool RectangleAndRectangle(Rectangle r1, Rectangle r2)
        {
            return r1.IntersectsWith(r2);
        }
        #endregion
    }
}
