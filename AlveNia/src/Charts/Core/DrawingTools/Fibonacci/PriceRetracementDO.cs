/*
 * Draws Fibonacci price retracement: horizontal lines at levels computed between two anchor
 * points, each running from the left anchor to the right edge of the drawing area, with optional
 * percentage and price labels. GetLines is the layout step shared by Draw, HitTest and
 * GetPriceRange. It converts both anchors to screen points, orders them left to right, asks
 * m_Levels for pixel positions and keeps only checked levels. The level settings and price
 * fuzziness are saved with the tool through the read/write helper, and a wireframe round trip
 * replaces both anchors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;


using ReadWriteLib;
using AlveNia.Charts.Core.Fuzziness;
using AlveNia.Charts.GraphicsEngine;
using AlveNia.Charts.Core.WireFrameObjects;


namespace AlveNia.Charts.Core.DrawingTools.Fibonacci
{
    #region PriceRetracement
    class PriceRetracementDO : DrawingTool, IFibonacciDT, IFuzzyLooking
    {
        #region Helper Classes
        public class Line
        {
            public double PlaneY;
            public Point Point1;
            public Point Point2;
            public FibLevelInfo FibLevelInfo;
        }
        #endregion

        public PriceRetracementDO()
        {
            // Field initializers run before the constructor body, so the empty FibonacciLevels
            // from the field is replaced here by this tool type's defaults.
            m_Levels = FibonacciLevels.Default( DrawingToolType.PriceRetracement );
        }

        #region IFibonacciDT Members
        public FibonacciLevels FibonacciLevels
        {
            get { return m_Levels; }
            set { m_Levels = value; }
        }

        #endregion

        #region DrawingTool Members
        //---------------------------------------------------
        override public string ToolName
        {
            get { return "Price Retracement"; }
        }
        //---------------------------------------------------
        public PriceFuzziness PriceFuzziness
        {
            get { return m_Fuzziness; }
        }
        //---------------------------------------------------
        public TimeFuzziness TimeFuzziness
        {
            // No time fuzziness is offered; only price fuzziness applies.
            get { return null; }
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

                // Draw horisontal line
                Pen oldPen = Canvas.Pen;
                // The level's pen is cloned so that the Dynamic-state colour override does not
                // alter the stored level.
                Canvas.Pen = (Pen)levelInfo.Pen.Clone();
                // In Dynamic state every line uses DrawColor instead of its level colour.
                if (m_State == State.Dynamic)
                    Canvas.Pen.Color = DrawColor;
                DrawLine(line.Point1, line.Point2, Canvas.Pen.Color);
                Canvas.Pen = oldPen;
            
                // Draw label
                if ( levelInfo.bShowLabel )
                {
                    // The culture's separators are kept but decimals are fixed at 2. For example,
                    // level 61.8 at price 1234.5 gives "61.80% (1234.50)".
                    NumberFormatInfo numFormat = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
                    numFormat.NumberDecimalDigits = 2;
                    string level = String.Format( numFormat, "{0:F}% ({1:F})", levelInfo.Value, line.PlaneY  );

                    Font labelFont = Canvas.Font;
                    Canvas.Font = new Font( labelFont.FontFamily, 7.0f );

                    SizeF textBlockSize = Canvas.MeasureString( level );

                    // The label is right-aligned 3 pixels inside the right edge and sits 2 pixels
                    // above its line.
                    int x = drawRect.Right - (int)textBlockSize.Width - 3;
                    int y = line.Point1.Y - (int)textBlockSize.Height - 2;

                    // A semi-transparent white box (alpha 100) is drawn behind the text.
                    Canvas.BrushColor = Color.FromArgb( 100, Color.White ); 
                    Canvas.Pen.Color = Canvas.BrushColor;
                    Canvas.DrawRectangle(new Rectangle(
                        x,
                        y,
                        (int)textBlockSize.Width,
                        (int)textBlockSize.Height));


                    // In Static state the text keeps the level colour; in every other state it
                    // uses DrawColor.
                    Color textColor = (m_State == State.Static)?levelInfo.Pen.Color:DrawColor;
                    Canvas.DrawString( level, new Point(x, y), textColor);

                    Canvas.Font = labelFont; // restore font
                }
            } // end for

            DrawSelection( drawRect );
        }
        //---------------------------------------------------
        public override bool HitTest(Rectangle rect, Rectangle drawRect, out HitTestResult htr)
        {
            // The tests run in order: resize points first (their result stays in htr), then the
            // anchor-to-anchor line while selected, then each level line.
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
            if ( m_Points.Count == 0 || TimeAxis == null )
                return AbstractAxis.Range.Empty;

            Line[] lines = GetLines(m_ChartPanel.ClientRectangle);
            AbstractAxis.Range range = AbstractAxis.Range.Empty;

            // With no lines (every level unchecked) the result is Empty. Otherwise the range spans
            // the first and last lines' prices, e.g. PlaneY 120 and 95 give 95 to 120, but only
            // while the first line's left-end time lies in the visible time range.
            if ( lines.Length > 0 )
            {
                double leftTime = ScreenToPane(lines[0].Point1).X;
                if (leftTime >= TimeAxis.VisibleRange.Min && leftTime <= TimeAxis.VisibleRange.Max)
                {
                    double val1 = lines[0].PlaneY;
                    double val2 = lines[lines.Length - 1].PlaneY;
                    return new AbstractAxis.Range(Math.Min(val1, val2), Math.Max(val1, val2));
                }
            }

            return range;
        }

        //---------------------------------------------------
        protected override void DrawSelection(Rectangle drawRect)
        {
            base.DrawSelection( drawRect );
            if (Selected && m_Points.Count == 2)
            {
                // While selected, the two anchors are joined by a 1-pixel XOR line, which a
                // repeated draw erases.
                Canvas.Pen.Width = 1.0f;
                Canvas.DrawLine_XOR(PlaneToScreen(m_Points[0]), PlaneToScreen(m_Points[1]));
            }
        }

        public override WireFrame CreateWireFrame()
        {
            Point pt1 = PlaneToScreen(m_Points[0]);
            Point pt2 = PlaneToScreen(m_Points[1]);

            // The wireframe gets both anchors in screen coordinates together with the level set.
            return new PriceRetracementWF(m_ChartPanel,pt1, pt2, m_Levels);
        }

        public override void UpdateFromWireFrame(WireFrame wf)
        {
            PriceRetracementWF prWF = wf as PriceRetracementWF;
            if ( prWF == null )
                return;

            // Both anchors are replaced, converted back from the wireframe's screen points.
            m_Points.Clear();
            m_Points.Add(ScreenToPane(prWF.Point1));
            m_Points.Add(ScreenToPane(prWF.Point2));
        }
        //---------------------------------------------------
        protected Line[] GetLines(Rectangle drawRect, Point pt1, Point pt2)
        {
            // The swap makes pt1 the left anchor, so lines always start at the leftmost point and
            // its Y is passed to CalculateValues first.
            if (pt1.X > pt2.X)
            {
                Point tmp = pt1;
                pt1 = pt2;
                pt2 = tmp;
            }
            FibonacciLevels.Value[] values = m_Levels.CalculateValues(pt1.Y, pt2.Y);
            List<Line> lines = new List<Line>();
            for (int i=0; i<values.Length;++i)
            {
                FibLevelInfo fli = values[i].Info;
                if (!fli.Checked)
                    continue;

                Line line = new Line();
                // The level values are pixel Ys. The truncated pixel is also converted back into a
                // price, which the label and GetPriceRange use.
                int y = (int)values[i].Number;
                line.PlaneY = PriceAxis.Pixels_To_Coord( y, drawRect );
                line.Point1 = new Point(pt1.X, y);
                // Lines extend to the right edge whatever the right anchor's X is.
                line.Point2 = new Point(drawRect.Right, y);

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
                // The helper is created once, on first use, and binds Write and Read_v1.
                if (m_RW == null)
                {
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
            // The read order must mirror Write: version, base fields, Levels, then Fuzziness.
            RW_Version ver = rw.ReadVersion();

            base.RW_Helper.Read(rw, ver);
            rw.Read<FibonacciLevels>("Levels", ref m_Levels);
            rw.Read<PriceFuzziness>("Fuzziness", ref m_Fuzziness);
        }
        //-------------------------------------------------------------
        public void Write(ReadWriter rw)
        {
            // The version written is base.RW_Version, and Read_v1 hands the version it reads to
            // the base reader.
            rw.WriteVersion(base.RW_Version);

            base.RW_Helper.Write(rw);
            rw.Write("Levels",m_Levels);
            rw.Write("Fuzziness", m_Fuzziness);
        } 
        #endregion

        /// <summary>
        /// Replaced in the constructor by the tool's default levels.
        /// </summary>
        private FibonacciLevels m_Levels = new FibonacciLevels();
        /// <summary>
        /// Default fuzziness: the average true range method with factor 1.0.
        /// </summary>
        private PriceFuzziness  m_Fuzziness
            = new PriceFuzziness( PriceFuzziness.Method.AvgTrueRange, 1.0);

        private ReadWriteHelper m_RW = null;
    } 
    #endregion
}
