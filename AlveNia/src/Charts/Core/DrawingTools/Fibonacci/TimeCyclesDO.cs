/*
 * Draws a Fibonacci time-cycles tool: vertical lines spanning the drawing rectangle at the
 * anchored time coordinate and at each Fibonacci number of time units after it. GetLines builds
 * these lines from the single stored point, and Draw, HitTest and DrawSelection all call it, so
 * all three use the same positions. The tool has no price dimension, and its wireframe edits only
 * the anchor's x.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AlveNia.Charts.Core.WireFrameObjects;
using AlveNia.Charts.GraphicsEngine;

namespace AlveNia.Charts.Core.DrawingTools.Fibonacci
{
    internal class TimeCyclesDO : DrawingTool, ILineBasedDT
    {
        #region Public Members

        /// <summary>
        /// One vertical line of the tool, held both as a time-axis coordinate (PlaneX) and as
        /// screen pixels from the top to the bottom of the drawing rectangle.
        /// </summary>
        public class Line
        {
            public double PlaneX;
            public Point Point1;
            public Point Point2;

            /// <summary>
            /// Non-zero if the line corresponds to a certain
            /// Fibonacci number.
            /// </summary>
            public int iFibNumber;
        }

        #endregion

        #region Overrides

        public override PriceAxis PriceAxis
        {
            get
            {
                return base.PriceAxis;
            }
            set
            {
                try
                {
                    // The base setter's empty-price-axis exception is swallowed, so the tool can
                    // be attached without a usable price axis, in line with GetPriceRange
                    // returning an empty range.
                    base.PriceAxis = value;
                }
                catch (AlveNia.Charts.Core.DrawingTools.EmptyPriceAxisException) { }
            }
        }

        public override string ToolName => "Fibonacci Time Cycles";

        public override bool CanBeSavedInWorkspace => true;

        /// <summary>
        /// Loops n times with f3 = max(1, f1 + f2); the max seeds the sequence because f1 and f2
        /// start at 0. Trace: n=0 gives 0, n=1 gives 1, n=2 gives 1, n=3 gives 2, n=4 gives 3, n=5
        /// gives 5. Negative n skips the loop and returns 0.
        /// </summary>
        public static int GetFibonacciNumber(int n)
        {
            int f1 = 0;
            int f2 = 0;
            int f3 = 0;

            for (int i = 0; i < n; ++i)
            {
                f3 = Math.Max(1, f1 + f2);
                f2 = f1;
                f1 = f3;
            }

            return f3;
        }

        public override void Draw(Rectangle drawRect)
        {
            if ((ChartSet == null) ||
                (!ChartSet.ChartProperties.MainBarSeriesExists()) ||
                (ChartSet.ChartProperties.MainBarSeriesDO.Bars == null) ||
                (ChartSet.ChartProperties.MainBarSeriesDO.Bars.Count == 0))
                return;

            Line[] lines = GetLines(drawRect);

            Pen oldPen = Canvas.Pen;
            // The pen is cloned so that the dash-style and color changes below leave m_Pen
            // untouched; the previous canvas pen is restored at the end.
            Canvas.Pen = (Pen)m_Pen.Clone();
            Canvas.Pen.Color = DrawColor;

            foreach (Line line in lines)
            {
                // The anchor line (Fibonacci number 0) is dashed and all others are solid.
                Canvas.Pen.DashStyle = (line.iFibNumber != 0)
                    ? System.Drawing.Drawing2D.DashStyle.Solid
                    : System.Drawing.Drawing2D.DashStyle.Dash;

                DrawLine(line.Point1, line.Point2);

                //
                // Write out the Fibonacci number if defined:
                //
                if (line.iFibNumber > 0)
                {
                    string sFibNumber = line.iFibNumber.ToString();
                    Font oldFont = Canvas.Font;
                    Canvas.Font = new Font(oldFont.FontFamily, 7.0f);
                    SizeF size = Canvas.MeasureString(sFibNumber);
                    // The label is shifted left of the line by its text height, placed 2 pixels
                    // above the bottom, and drawn rotated by -90 degrees.
                    int nX = line.Point1.X - (int)size.Height;
                    int nY = drawRect.Bottom - 2;
                    Canvas.DrawStringRotated(sFibNumber, new Point(nX, nY), 
                        m_Pen.Color, -90.0f);
                    Canvas.Font = oldFont;
                }
            }

            // DrawSelection recolors Canvas.Pen, so it runs while the cloned pen is still set.
            DrawSelection(drawRect);
            Canvas.Pen = oldPen;
        }

        public override bool HitTest(Rectangle rect, Rectangle drawRect, out HitTestResult htr)
        {
            // The result object is the same whether or not a line is hit; only the return value
            // tells whether rect touches a line.
            htr = new DrawingToolHTR(false, -1);

            Line[] lines = GetLines(drawRect);

            foreach (Line line in lines)
            {
                if (IntersectionCheck.LineAndRectangle(line.Point1, line.Point2, rect))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Indicates no requirement for a price axis.
        /// </summary>
        public override AbstractAxis.Range GetPriceRange()
        {
            return AbstractAxis.Range.Empty;
        }

        public override WireFrame CreateWireFrame()
        {
            // Needs at least one stored point; the wireframe gets only the anchor in screen
            // coordinates.
            return new TimeCyclesWF(m_ChartPanel,
                            PlaneToScreen(m_Points[0], m_ChartPanel.ClientRectangle));
        }

        public override void UpdateFromWireFrame(WireFrame wf)
        {
            TimeCyclesWF twf = wf as TimeCyclesWF;
            if (twf == null)
                return;

            // The points are replaced by a single anchor built from the wireframe's x; y is 0
            // because only time matters.
            m_Points.Clear();
            m_Points.Add(ScreenToPane(new Point(twf.X, 0)));
        }

        #endregion
        ///////////////////////////////////////////////////////////////
        #region Protected Methods

        /// <summary>
        /// This Drawing Tool effectively just has Point1
        /// because it just needs a Time Coordinate.
        /// </summary>
        protected int GetScreenX(Rectangle r)
        {
            return TimeAxis.Coord_To_Pixels(m_Points[0].X, r);
        }

        /// <summary>
        /// Overridden because the selection marks every line.
        /// </summary>
        protected override void DrawSelection(Rectangle drawRect)
        {
            if (!Selected)
                return;

            Line[] lines = GetLines(drawRect);

            foreach (Line line in lines)
            {

                // Each mark is a 6 by 6 square starting 3 pixels left of its line, at the vertical
                // middle of the rectangle.
                int x = line.Point1.X - 3;
                int y = (drawRect.Top + drawRect.Bottom) / 2;

                Rectangle r = new Rectangle(x, y, 6, 6);
                Canvas.Pen.Color = Color.White;
                Canvas.BrushColor = Color.White;
                Canvas.DrawRectangle_XOR(r);
            }
        }

        protected Line[] GetLines(Rectangle drawRect)
        {
            List<Line> lines = new List<Line>();

            if ((ChartSet == null) ||
                (!ChartSet.ChartProperties.MainBarSeriesExists()) ||
                (ChartSet.ChartProperties.MainBarSeriesDO.Bars == null) ||
                (ChartSet.ChartProperties.MainBarSeriesDO.Bars.Count == 0))
                return lines.ToArray();

            int f = 0;
            int dScreenX;

            do
            {
                // f = 1 and f = 2 both yield 1, so two lines are produced at the same position.
                int fn = GetFibonacciNumber(f);
                double dPlaneX = m_Points[0].X + (double)fn;

                dScreenX = TimeAxis.Coord_To_Pixels(dPlaneX, drawRect);

                // Lines left of the rectangle are skipped, but the loop continues because larger
                // offsets move further right.
                if ((dScreenX >= drawRect.Left) && (dScreenX <= drawRect.Right))
                {
                    Line line = new Line();
                    line.PlaneX = dPlaneX;
                    line.Point1 = new Point(dScreenX, drawRect.Top);
                    line.Point2 = new Point(dScreenX, drawRect.Bottom);
                    line.iFibNumber = fn;
                    lines.Add(line);
                }

                // The loop stops after the first line at or beyond the right edge.
                ++f;

            } while (dScreenX < drawRect.Right);

            return lines.ToArray();
        }

        #endregion
    }
}
