/*
 * Draws a Fibonacci fan from two anchor points. For each visible level, a ray runs from the
 * leftmost anchor through the point at the other anchor's X whose Y lies that fraction of the way
 * between the two anchors' Y values, and is extended to the right edge of the drawing area. Draw
 * and HitTest both get these rays from GetLines. Editing goes through a FibonacciFanWF wireframe,
 * and UpdateFromWireFrame copies back only the anchors. The level set and the price fuzziness are
 * saved with the tool.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using AlveNia.Charts.Core.WireFrameObjects;
using AlveNia.Charts.Core.Fuzziness;
using AlveNia.Charts.GraphicsEngine;
using ReadWriteLib;

namespace AlveNia.Charts.Core.DrawingTools.Fibonacci
{
    class FibonacciFanDO: DrawingTool, IFibonacciDT, IFuzzyLooking
    {
        /// <summary>
        /// Replaced in the constructor by the fan's default set.
        /// </summary>
        FibonacciLevels m_Levels = new FibonacciLevels();
        /// <summary>
        /// Average-true-range price fuzziness with 1.0 as its parameter; it is exposed through
        /// IFuzzyLooking and saved, while TimeFuzziness is always null.
        /// </summary>
        PriceFuzziness m_Fuzziness = new PriceFuzziness( PriceFuzziness.Method.AvgTrueRange, 1.0 );

        //constructor
        public FibonacciFanDO()
        {
            // The fan defaults hide the 0, 23.6 and 100 levels, leaving 38.2, 50 and 61.8 visible.
            m_Levels = FibonacciLevels.Default( DrawingToolType.FibonacciFan );
        }

        public FibonacciLevels FibonacciLevels
        {
            get { return m_Levels; }
            set { m_Levels = value; }
        }

        public override string ToolName { get { return "Fibonacci Fan"; } }

        #region IFuzzyLooking Members

        public PriceFuzziness PriceFuzziness
        {
            get { return m_Fuzziness; }
        }

        public TimeFuzziness TimeFuzziness
        {
            get { return null; }
        }

        #endregion

        public override bool CanBeSavedInWorkspace { get { return true; } }

        public override void Draw( Rectangle drawRect )
        {
            Line[] lines = GetLines( drawRect );

            foreach( Line line in lines )
            {
                FibLevelInfo fli = line.FibLevelInfo;

                Pen p = Canvas.Pen;
                // Each level is drawn with a clone of its own pen, so the color change below
                // leaves the stored level pen untouched; the previous canvas pen is put back after
                // each line.
                Canvas.Pen = ( Pen ) fli.Pen.Clone();

                // While the tool is being moved or resized its state is Dynamic, and every ray
                // takes the tool's draw color instead of its level color.
                if( m_State == DrawingTool.State.Dynamic )
                    Canvas.Pen.Color = DrawColor;

                DrawLine( line.Point1, line.Point2,Canvas.Pen.Color );
                Canvas.Pen = p;
            }

            DrawSelection( drawRect );
        }

        public override bool HitTest( Rectangle rect, Rectangle drawRect, out HitTestResult htr )
        {
            DrawingToolHTR htr1 = ResizePointHitTest( rect );
            htr = htr1;
            if( htr1.ResizePointHit )
                return true;

            Line[] lines = GetLines( drawRect );

            // When the tool is selected, the anchor-to-anchor base line that DrawSelection adds
            // also counts as a hit, not just the rays.
            if( Selected &&
                IntersectionCheck.LineAndRectangle( PlaneToScreen( m_Points[0], drawRect ),
                                                    PlaneToScreen( m_Points[1], drawRect ),
                                                    rect ) )
            {
                return true;
            }

            foreach( Line line in lines )
            {
                if( IntersectionCheck.LineAndRectangle( line.Point1, line.Point2, rect ) )
                    return true;
            }

            return false;
        }

        public override AbstractAxis.Range GetPriceRange()
        {
            return AbstractAxis.Range.Empty;
        }

        public override WireFrame CreateWireFrame()
        {
            Point pt1 = PlaneToScreen( m_Points[0] );
            Point pt2 = PlaneToScreen( m_Points[1] );

            return new FibonacciFanWF( m_ChartPanel, pt1, pt2, m_Levels );
        }

        public override void UpdateFromWireFrame( WireFrame wf )
        {
            FibonacciFanWF wf1 = wf as FibonacciFanWF;
            if( wf1 == null )
                return;

            // Only the two anchors are replaced, converted from screen to plane coordinates; the
            // level set is not read back from the wireframe.
            m_Points.Clear();
            m_Points.Add( ScreenToPane( wf1.Point1 ) );
            m_Points.Add( ScreenToPane( wf1.Point2 ) );
        }

        protected override void DrawSelection( Rectangle drawRect )
        {
            base.DrawSelection( drawRect );

            if( Selected && m_Points.Count == 2 )
            {
                Canvas.Pen.Width = 1;
                Canvas.DrawLine_XOR( PlaneToScreen( m_Points[0] ), PlaneToScreen( m_Points[1] ) );
            }
        }

        protected Line[] GetLines( Rectangle drawRect )
        {
            Point pt1 = PlaneToScreen( m_Points[0] );
            Point pt2 = PlaneToScreen( m_Points[1] );
            Point temp;

            // Ordering by X makes the rays start at the left anchor and run right, whichever
            // anchor was placed first.
            if( pt1.X > pt2.X ) //swap pt1 and pt2
            {
                temp = pt1;
                pt1 = pt2;
                pt2 = temp;
            }

            // Example: pt1.Y = 100 and pt2.Y = 300 give the 38.2 level 100 + 200 * 0.382 = 176.4,
            // truncated to 176 below, so that ray passes through (pt2.X, 176).
            FibonacciLevels.Value[] values = m_Levels.CalculateValues( pt1.Y, pt2.Y );

            List<Line> lines = new List<Line>();
            for( int i = 0; i < values.Length; i++ )
            {
                FibLevelInfo fl = values[i].Info;
                if( fl.Checked )
                {
                    Line l = new Line();
                    int tempNum = ( int )values[i].Number;
                    l.Point1 = pt1;
                    l.Point2 = GraphUtils.ExtendLineToRectangleRight( pt1, new Point( pt2.X, tempNum ), drawRect );
                    l.FibLevelInfo = fl;
                    lines.Add( l );
                }
            }

            return lines.ToArray();
        }

        protected class Line
        {
            public Point Point1;
            public Point Point2;
            public FibLevelInfo FibLevelInfo;
        }

        ReadWriteHelper m_RW = null;

        #region IReadWritable
        public override ReadWriteHelper RW_Helper
        {
            get
            {
                if( m_RW == null )
                {
                    m_RW = new ReadWriteHelper( Write, Read_v1 );
                }
                return m_RW;
            }
        }

        public override RW_Version RW_Version { get { return new RW_Version( 1 ); } }

        public void Read_v1( ReadWriter rw )
        {
            // Reads the version that Write stored with base.RW_Version and passes it to the base
            // reader before the fan's own fields; these reads must stay in the same order as in
            // Write.
            RW_Version version = rw.ReadVersion();
            base.RW_Helper.Read( rw, version );
            rw.Read<FibonacciLevels>( "Levels", ref m_Levels );
            rw.Read<PriceFuzziness>( "Fuzziness", ref m_Fuzziness );
        }

        public void Write( ReadWriter rw )
        {
            rw.WriteVersion( base.RW_Version );
            base.RW_Helper.Write( rw );
            rw.Write( "Levels", m_Levels );
            rw.Write( "Fuzziness", m_Fuzziness );
        }
        #endregion
    }
}
