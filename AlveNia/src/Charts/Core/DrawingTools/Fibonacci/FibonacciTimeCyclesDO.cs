/*
 * Draws vertical lines on the time axis at Fibonacci offsets from one anchored time, and numbers
 * each line except the anchor. GetLines does the layout: it walks the sequence from
 * GetFibonacciNumber, adds each offset to the anchor's X, converts the result to pixels and keeps
 * the lines that land inside the drawing rectangle. Draw, HitTest and DrawSelection each rebuild
 * the lines from GetLines on every call. Only the X of m_Points[0] is used, and the wireframe
 * round trip stores a screen X with Y reset to 0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ReadWriteLib;
using AlveNia.Charts.Core.DrawingTools;
using AlveNia.Charts.GraphicsEngine;
using AlveNia.Charts.Core.WireFrameObjects;


namespace AlveNia.Charts.Core.DrawingTools.Fibonacci
{
    #region FibonacciTimeCycles
    class FibonacciTimeCyclesDO : DrawingTool, ILineBasedDT
    {
        /// <summary>
        /// The price axis plays no part in placing the lines, so the setter swallows an
        /// EmptyPriceAxisException from the base setter and never fails for that reason.
        /// </summary>
        public override PriceAxis PriceAxis
        {
            get { return base.PriceAxis; }
            set
            {
                try
                {
                    base.PriceAxis = value;
                }
                catch( EmptyPriceAxisException )
                {
                }
            }
        }
        //--------------------------------------------
        public override string ToolName
        {
            get { return "Fibonacci Time Cycles"; }
        }

        //--------------------------------------------
        public override bool CanBeSavedInWorkspace
        {
            get { return true; }
        }

        //--------------------------------------------
        static public int GetFibonacciNumber(int n)
        {
            // Returns the n-th term of 0, 1, 1, 2, 3, 5, 8 and so on. For n = 0 the loop is
            // skipped and 0 comes back. Math.Max forces the first pass to 1 even though both seeds
            // are 0. Trace for n = 4: current goes 1, 1, 2, 3, so 3 is returned. prevPrev holds
            // the latest term and prev the one before it. A negative n also returns 0.
            int prevPrev = 0;
            int prev = 0;
            int current = 0;

            for (int i = 0; i < n; ++i)
            {
                current = Math.Max(1, prevPrev + prev);
                prev = prevPrev;
                prevPrev = current;
            }

            return current;
        }

        //--------------------------------------------
        public override void Draw(Rectangle drawRect)
        {
            // Nothing is drawn until the main bar series has bars; GetLines checks the same
            // condition and returns no lines.
            if (ChartSet == null || 
                !ChartSet.ChartProperties.MainBarSeriesExists() ||
                ChartSet.ChartProperties.MainBarSeriesDO.Bars == null ||
                ChartSet.ChartProperties.MainBarSeriesDO.Bars.Count == 0)
            {
                return;
            }

            //////////////////////////////////////////////////////////////////////////
            Line[] lines = GetLines(drawRect);
            Pen oldPen=Canvas.Pen;
            // The tool pen is cloned, so the per-line colour and dash changes leave m_Pen
            // untouched; the canvas pen is put back at the end.
            Canvas.Pen = (Pen)m_Pen.Clone();
            Canvas.Pen.Color = DrawColor;

            foreach (Line line in lines)
            {
                // Offset 0 is the anchor itself and is drawn dashed; every cycle line is solid.
                Canvas.Pen.DashStyle= 
                    line.iFibNumber==0 ? 
                    System.Drawing.Drawing2D.DashStyle.Dash 
                    :System.Drawing.Drawing2D.DashStyle.Solid;
                DrawLine(line.Point1, line.Point2);
                //////////////////////////////////////////////////////////////////////////
                // Draw label

                if ( line.iFibNumber > 0 )
                {
                    // The anchor line (offset 0) gets no label; every other line shows its offset
                    // from the anchor as text.
                    string level = line.iFibNumber.ToString();

                    Font labelFont = Canvas.Font;
                    Canvas.Font = new Font( labelFont.FontFamily, 7.0f );

                    SizeF textBlockSize = Canvas.MeasureString( level );

                    // Text rotated by -90 degrees runs from bottom to top, so its height becomes
                    // its horizontal extent. Shifting left by that height puts the label beside
                    // the line, starting 2 pixels above the bottom edge.
                    int x = line.Point1.X - (int)textBlockSize.Height;
                    int y = drawRect.Bottom - 2 ;

                    // Labels use m_Pen's colour, not DrawColor.
                    Canvas.DrawStringRotated(level, new Point(x, y),
                        m_Pen.Color, -90.0f);

                    Canvas.Font = labelFont; // restore font
                }
            }

            DrawSelection( drawRect );

            Canvas.Pen=oldPen;
        }
        //--------------------------------------------
        public override bool HitTest(Rectangle rect, Rectangle drawRect, out HitTestResult htr)
        {
            // No resize point is reported; touching any cycle line counts as a hit on the tool.
            htr = new DrawingToolHTR(false,-1);

            Line[] lines = GetLines( drawRect );
            foreach( Line line in lines)
            {
                if ( IntersectionCheck.LineAndRectangle(line.Point1, line.Point2, rect) )
                    return true;
            }

            return false;
        }
        //--------------------------------------------
        public override AbstractAxis.Range GetPriceRange()
        {
            // Returns Empty, so the tool adds no prices to a range.
            return AbstractAxis.Range.Empty;
        }
        //--------------------------------------------
        public override WireFrame CreateWireFrame()
        {
            // Only the anchor goes to the wireframe, as a screen point in the panel's client
            // rectangle.
            return new FibonacciTimeCyclesWF( m_ChartPanel, PlaneToScreen(m_Points[0], m_ChartPanel.ClientRectangle) );
        }
        //--------------------------------------------
        public override void UpdateFromWireFrame(WireFrame wf)
        {
            FibonacciTimeCyclesWF hlWF = wf as FibonacciTimeCyclesWF;
            if (hlWF == null)
                return;

            // The anchor is rebuilt from the wireframe's X alone, with screen Y 0, because the
            // lines span the full height whatever the price.
            m_Points.Clear();
            m_Points.Add(
                ScreenToPane(new Point(hlWF.X, 0))
                );
        }
        //--------------------------------------------
        protected int GetScreenX(Rectangle r)
        {
            return TimeAxis.Coord_To_Pixels(m_Points[0].X, r);
        }
        //--------------------------------------------
        protected override void DrawSelection(Rectangle drawRect)
        {
            if (!Selected)
                return;
            Line[] lines = GetLines(drawRect);

            foreach (Line line in lines)
            {
                // Each line gets a 6x6 marker centred horizontally on it, starting at the
                // rectangle's vertical middle. XOR drawing means a second pass erases it.
                int x1 = line.Point1.X - 3;
                int y1 = (drawRect.Top + drawRect.Bottom) / 2;
                Rectangle r = new Rectangle(x1, y1, 6, 6 );
                Canvas.Pen.Color=Color.White;
                Canvas.BrushColor=Color.White;
                Canvas.DrawRectangle_XOR(r);
            }
        }
        //---------------------------------------------------
        protected Line[] GetLines(Rectangle drawRect)
        {
            List<Line> lines = new List<Line>();

            if(ChartSet == null || 
                !ChartSet.ChartProperties.MainBarSeriesExists() ||
                ChartSet.ChartProperties.MainBarSeriesDO.Bars == null ||
                ChartSet.ChartProperties.MainBarSeriesDO.Bars.Count == 0)
            {
                return lines.ToArray();
            }

            // i indexes the sequence, starting at offset 0 (the anchor). The loop runs while the
            // last x is left of the right edge, so lines left of the view are skipped but still
            // advance it, and the first line at or past the right edge ends it. Offset 1 comes up
            // twice (i = 1 and 2), which gives two lines at the same x.
            int i = 0;
            int x;
            do 
            {
                int number = GetFibonacciNumber(i);
                // Example: an anchor at 100 gives time positions 100, 101, 101, 102, 103, 105, 108
                // and so on.
                double timePos = m_Points[0].X + number;

                x = TimeAxis.Coord_To_Pixels(timePos, drawRect);

                if ( x >= drawRect.Left && x <= drawRect.Right )
                {
                    Line line = new Line();
                    line.PlaneX = timePos;
                    line.Point1 = new Point(x, drawRect.Top);
                    line.Point2 = new Point(x,drawRect.Bottom);
                    line.iFibNumber = number;
                    lines.Add(line);
                }
                ++i;
            } while ( x < drawRect.Right );            
            return lines.ToArray();
        }
        //--------------------------------------------
        #region Helper Classes
        public class Line
        {
            /// <summary>
            /// Time-axis coordinate of the line. Point1 and Point2 are its top and bottom screen
            /// points, and iFibNumber is its offset from the anchor, 0 for the anchor itself.
            /// </summary>
            public double		PlaneX;
            public Point Point1;
            public Point Point2;
            public int iFibNumber;
        }
        #endregion
    }
    #endregion
}
