/*
 * Draws Fibonacci time retracement: vertical lines across the full height of the drawing area, at
 * levels computed between the X positions of two anchors, each with an optional rotated percentage
 * label at the bottom. GetLines builds the lines for Draw and HitTest from both anchors' screen
 * points, ordered left to right, and keeps only checked levels. The tool reports no price range
 * and tolerates an empty price axis. It saves its level set, but no fuzziness, through the
 * read/write helper.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

using ReadWriteLib;
using AlveNia.Charts.GraphicsEngine;
using AlveNia.Charts.Core.WireFrameObjects;

namespace AlveNia.Charts.Core.DrawingTools.Fibonacci
{
    #region TimeRetracement
    class TimeRetracementDO : DrawingTool, IFibonacciDT
    {
        #region Helper Classes
        public class Line
        {
            public double PlaneX;
            public Point Point1;
            public Point Point2;
            public FibLevelInfo FibLevelInfo;
        }
        #endregion

        public TimeRetracementDO()
        {
            // Field initializers run first, so this replaces the empty FibonacciLevels with the
            // defaults for the time retracement type.
            m_Levels = FibonacciLevels.Default( DrawingToolType.TimeRetracement );
        }

        //---------------------------------------------------
        override public PriceAxis PriceAxis
        {
            get
            {
                return base.PriceAxis;
            }
            set
            {
                // Line positions come from the time axis only, so the setter swallows an
                // EmptyPriceAxisException from the base setter.
                try
                {
                    base.PriceAxis = value;
                }
                catch (EmptyPriceAxisException)
                {
                    // DO Nothing
                }
            }
        }

        #region IFibonacciDT Members
        public FibonacciLevels FibonacciLevels
        {
            get { return m_Levels; }
            set { m_Levels = value;}
        }

        #endregion

        #region DrawingTool Members
        //---------------------------------------------------
        override public string ToolName
        {
            get { return "Time Retracement"; }
        }

        //---------------------------------------------------
        override public bool CanBeSavedInWorkspace
        {
            get { return true; }
        }

        //---------------------------------------------------
        public override void Draw(Rectangle drawRect)
        {
            Line[] lines = GetLines(drawRect);
            foreach (Line line in lines)
            {
                FibLevelInfo levelInfo = line.FibLevelInfo;

                // Draw vertical line
                Pen oldPen = Canvas.Pen;
                // Cloning the level pen keeps the Dynamic-state override from changing the stored
                // level.
                Canvas.Pen = (Pen)levelInfo.Pen.Clone();
                // In Dynamic state every line uses DrawColor instead of its level colour.
                if (m_State == State.Dynamic)
                    Canvas.Pen.Color = DrawColor;
                Canvas.DrawLine(line.Point1, line.Point2);
                Canvas.Pen = oldPen;
            
                // Draw label
                if ( levelInfo.bShowLabel )
                {
                    NumberFormatInfo numFormat = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
                    numFormat.NumberDecimalDigits = 2;
                    // Only the percentage is shown: level 38.2 gives "38.20%", using the culture's
                    // decimal separator.
                    string level = String.Format( numFormat, "{0:F}%", levelInfo.Value );

                    Font labelFont = Canvas.Font;
                    Canvas.Font = new Font( labelFont.FontFamily, 7.0f );

                    SizeF textBlockSize = Canvas.MeasureString( level );

                    // Rotated by -90 degrees the text runs upward, so its height is its on-screen
                    // width. The label sits just left of the line, starting 2 pixels above the
                    // bottom.
                    int x = line.Point1.X - (int)textBlockSize.Height;
                    int y = drawRect.Bottom - 2 ;

                    // Unlike the price tool, the static state uses the tool pen colour, not the
                    // level pen colour.
                    Color textColor = (m_State == State.Static)?  Pen.Color : DrawColor;
                    Canvas.DrawStringRotated(level, new Point(x, y),
                       textColor , -90.0f);

                    Canvas.Font = labelFont; // restore font
                }
            } // end for

            DrawSelection( drawRect );
        }

        //---------------------------------------------------
        public override bool HitTest(Rectangle rect, Rectangle drawRect, out HitTestResult htr)
        {
            // Resize points are tested first, then the anchor-to-anchor line while selected, then
            // each level line.
            DrawingToolHTR drawToolHTR = ResizePointHitTest( rect );
            htr = drawToolHTR;
            
            if ( drawToolHTR.ResizePointHit )
                return true;
            
            Line[] lines = GetLines( drawRect );
            if (
                Selected &&
                IntersectionCheck.LineAndRectangle(
                    PlaneToScreen( m_Points[0], drawRect ),
                    PlaneToScreen( m_Points[1], drawRect ),
                    rect))
            {
                return true;
            }

            foreach( Line line in lines)
            {
                if ( IntersectionCheck.LineAndRectangle(line.Point1, line.Point2, rect) )
                    return true;
            }

            return false;
        }
        //---------------------------------------------------
        public override AbstractAxis.Range GetPriceRange()
        {
            // The lines depend on time only, so there are no prices to contribute.
            return AbstractAxis.Range.Empty;
        }

        //---------------------------------------------------
        public override WireFrame CreateWireFrame()
        {
            Point pt1 = PlaneToScreen(m_Points[0]);
            Point pt2 = PlaneToScreen(m_Points[1]);

            // The wireframe gets both anchors as screen points together with the level set.
            return new TimeRetracementWF(m_ChartPanel, pt1, pt2, m_Levels);
        }

        public override void UpdateFromWireFrame(WireFrame wf)
        {
            TimeRetracementWF trWF = wf as TimeRetracementWF;
            if (trWF == null)
                return;

            m_Points.Clear();
            // Both anchors are replaced, converted back from the wireframe's screen points.
            m_Points.Add(ScreenToPane(trWF.Point1));
            m_Points.Add(ScreenToPane(trWF.Point2));
        }
        //---------------------------------------------------
        protected override void DrawSelection(Rectangle drawRect)
        {
            base.DrawSelection( drawRect );
            if (Selected && m_Points.Count == 2)
            {
                // While selected, a 1-pixel XOR line joins the anchors; drawing it again erases
                // it.
                Canvas.Pen.Width = 1.0f;
                Canvas.DrawLine_XOR(PlaneToScreen(m_Points[0]), PlaneToScreen(m_Points[1]));
            }
        }
        //---------------------------------------------------
        protected Line[] GetLines(Rectangle drawRect, Point pt1, Point pt2)
        {
            // After the swap, CalculateValues always receives the left X first.
            if (pt1.X > pt2.X)
            {
                Point tmp = pt1;
                pt1 = pt2;
                pt2 = tmp;
            }
            FibonacciLevels.Value[] values = m_Levels.CalculateValues(pt1.X, pt2.X);
            List<Line> lines = new List<Line>();
            for (int i=0; i<values.Length;++i)
            {
                FibLevelInfo fli = values[i].Info;
                if (!fli.Checked)
                    continue;

                Line line = new Line();
                int x = (int)values[i].Number;
                // The truncated pixel is converted back to a time coordinate.
                line.PlaneX = TimeAxis.Pixels_To_Coord( x, drawRect );
                line.Point1 = new Point(x, drawRect.Top);
                // Each line runs from the top to the bottom of the drawing rectangle.
                line.Point2 = new Point(x, drawRect.Bottom);

                line.FibLevelInfo = fli;
                lines.Add(line);
            }

            return lines.ToArray();
        }
        //---------------------------------------------------
        protected Line[] GetLines(Rectangle drawRect)
        {
            return GetLines(drawRect, PlaneToScreen(m_Points[0]), PlaneToScreen(m_Points[1]));
        }
        //--------------------------------------------------------
        #endregion



        #region IReadWritableSupport Members
        public override ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                {
                    // Created once, on first use, binding Write and Read_v1.
                    m_RW = new ReadWriteHelper(
                        new WriteDelegate(Write),
                        new ReadDelegate(Read_v1)
                        );
                }
                return m_RW;
            }
        }
        //-------------------------------------------------------------
        public override RW_Version RW_Version
        {
            get
            {
                return new RW_Version(1);
            }
        }
        //-------------------------------------------------------------
        public void Read_v1(ReadWriter rw)
        {
            // The read order mirrors Write: version, base fields, then Levels. Unlike the price
            // tool, no fuzziness is stored.
            RW_Version ver = rw.ReadVersion();

            base.RW_Helper.Read(rw, ver);
            rw.Read<FibonacciLevels>("Levels", ref m_Levels);
        }
        //-------------------------------------------------------------
        public void Write(ReadWriter rw)
        {
            rw.WriteVersion(base.RW_Version);

            base.RW_Helper.Write(rw);
            rw.Write("Levels",m_Levels);
        } 

        #endregion

        /// <summary>
        /// Replaced in the constructor by the default levels.
        /// </summary>
        private FibonacciLevels m_Levels = new FibonacciLevels();
        
        private ReadWriteHelper m_RW = null;
    } 
    #endregion



}
