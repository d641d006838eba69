/*
 * Static helpers for chart geometry: they extend the line through two points to the left or right
 * edge of a rectangle, and give the straight distance between two points.
 */
namespace AlveNia.Charts.GraphicsEngine
{
    using System.Drawing;

    using AlveNia.Charts.Core;

    internal class GraphUtils
    {
        #region Constructors

        public GraphUtils()
        {
        }

        #endregion

        #region Public Methods
        #region Basic functions

        public static Point ExtendLineToRectangleRight(Line line, Rectangle rect)
        {
            return ExtendLineToRectangleRight(line.Point1, line.Point2, rect);
        }


        public static Point ExtendLineToRectangleRight(Point pt1, Point pt2, Rectangle rect)
        {
            // Points are ordered by X so the slope a and intercept b of y = a*x + b don't depend
            // on argument order; y is then taken at rect.Right and truncated to int. Example:
            // (0,0) and (10,5) give a = 0.5 and b = 0, and with rect.Right 100 the result is
            // (100,50).
            Point p1, p2;
            if (pt1.X < pt2.X)
            {
                p1 = pt1;
                p2 = pt2;
            }
            else
            {
                p1 = pt2;
                p2 = pt1;
            }

            // With equal X the else branch runs, so p1 is pt2; the result is at rect.Top when
            // pt1.Y > pt2.Y and at rect.Bottom otherwise.
            if (p1.X - p2.X == 0) return new Point(p1.X, (p2.Y > p1.Y) ? rect.Top : rect.Bottom);

            double a = (double)(p2.Y - p1.Y)/(double)(p2.X - p1.X);
            double b = (double)p1.Y - a*(double)p1.X;

            int x = rect.Right;
            int y = (int)(a*x + b);

            return new Point(x, y);
        }


        public static Point ExtendLineToRectangleLeft(Line line, Rectangle rect)
        {
            return ExtendLineToRectangleLeft(line.Point1, line.Point2, rect);
        }

        public static Point ExtendLineToRectangleLeft(Point pt1, 
            Point pt2, Rectangle rect)
        {
            Point p1, p2;

            if (pt1.X < pt2.X)
            {
                p1 = pt1;
                p2 = pt2;
            }
            else
            {
                p1 = pt2;
                p2 = pt1;
            }

            // Mirror of the right-hand vertical case: rect.Bottom when pt1.Y > pt2.Y, rect.Top
            // otherwise.
            if(p1.X - p2.X == 0) return new Point(p1.X, 
                (p2.Y>p1.Y) ? rect.Bottom : rect.Top);

            double a = (double) (p2.Y - p1.Y) / (double) (p2.X - p1.X);
            double b = (double) p1.Y - a * (double) p1.X;

            int x = rect.Left;
            int y = (int) (a * x + b);

            return new Point(x,y);
        }

        public static double Distance(Point pt1, Point pt2)
        {
            // Example: (0,0) and (3,4) give sqrt(9 + 16) = 5.
            return System.Math.Sqrt(
                (pt2.X-pt1.X)*(pt2.X-pt1.X)+
                (pt2.Y-pt1.Y)*(pt2.Y-pt1.Y));
        }

        #endregion
        #endregion
    }
}
