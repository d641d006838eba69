/*
 * Previews Fibonacci time retracement. The levels object maps the horizontal span between the two
 * snapped points to pixel columns. A full-height line is drawn at each column, and the segment
 * joining the points is drawn as well.
 */
using System.Drawing;

using AlveNia.Charts.GraphicsEngine;
using AlveNia.Charts.Core.DrawingTools.Fibonacci;


namespace AlveNia.Charts.Core.WireFrameObjects
{
    class TimeRetracementWF : WireFrame
    {
        private FibonacciLevels m_Levels = null;
        public TimeRetracementWF(ChartPanel cp, Point pt1, Point pt2, FibonacciLevels levels)
            : base(cp)
        {
            m_Points.Clear();
            m_Levels = levels;
            m_Points.Add(pt1);
            m_Points.Add(pt2);
        }

        protected override void Draw(Rectangle r)
        {
            Point[] points = SnappedPoints;

            int fromX;
            int toX;
            // Ordering the X values gives CalculateValues the left edge first, whichever way the
            // user dragged.
            if (points[0].X < points[1].X)
            {
                fromX = points[0].X;
                toX = points[1].X;
            }
            else
            {
                fromX = points[1].X;
                toX = points[0].X;
            }

            var levels = m_Levels.CalculateValues(fromX, toX);

            m_Canvas.Pen.Color = Color.White;
            foreach (FibonacciLevels.Value level in levels)
            {
                // The level value is used directly as a pixel column, truncated to int.
                int x = (int)level.Number;

                m_Canvas.DrawLine_XOR(new Point(x, r.Top), new Point(x, r.Bottom));
            }

            m_Canvas.DrawLine_XOR(points[0], points[1]);
        }
    }
}
