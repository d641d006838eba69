/*
 * Base class for chart drawing tools, which are shapes defined by a list of PlanePoint values in
 * plane coordinates (X as a time-axis coordinate, plus Y and Time). A tool can produce a
 * rectangular wire frame from its points and then move its points to follow an edited frame. It
 * draws its selection handles and hit-tests them, redraws lines as plain or fuzzy, and keeps its
 * points in step with the time axis. Time is the lasting coordinate: when the axis is recomputed,
 * X is looked up again from each point's Time. Saving writes the base object's data first, then
 * points, pen and state, and reading follows the same order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AlveNia.Charts.Core.WireFrameObjects;
using AlveNia.Charts.GraphicsEngine;
using AlveNia.Charts.Core.Fuzziness;
using ReadWriteLib;
using static AlveNia.CommonTypes.Forms;
using AlveNia.Symbols.Data;

namespace AlveNia.Charts.Core
{
    namespace DrawingTools
    {
        public abstract class DrawingTool : DrawingObject
        {
            //Construction

            protected DrawingTool()
            {
                m_Points = new List<PlanePoint>();
                m_Pen = new Pen( new SolidBrush( DefaultColor ) );
                m_Pen.Color = DefaultColor;
            }

            /// <summary>
            /// this() runs first so that m_Points and m_Pen exist before UpdateFromWireFrame. That
            /// method is virtual, so a derived override runs here before the derived constructor's
            /// own body.
            /// </summary>
            protected DrawingTool( WireFrame wf )
                : this()
            {
                UpdateFromWireFrame( wf );
            }

            public enum State
            {
                Static,
                Dynamic
            };

            //Members

            protected static Color DefaultColor = Color.Blue;

            /// <summary>
            /// Static draws with the pen colour. Dynamic draws with translucent black (alpha 80).
            /// </summary>
            protected State m_State = State.Static;
            protected List<PlanePoint> m_Points;
            protected Pen m_Pen;

            public abstract string ToolName
            {
                get;
            }

            public List<PlanePoint> Points
            {
                get { return m_Points; }
            }

            public virtual Pen Pen
            {
                get { return m_Pen; }
                set
                {
                    // Keeps a clone, so later changes to the caller's pen do not reach the tool. A
                    // null value throws.
                    m_Pen = ( Pen ) value.Clone();
                }
            }

            public Color DrawColor
            {
                get
                {
                    // Blue is returned only if the state is neither Static nor Dynamic.
                    Color res = Color.Blue;

                    if ( m_State == State.Static )
                        res = Pen.Color;

                    if ( m_State == State.Dynamic )
                        res = Color.FromArgb( 80, Color.Black );

                    return res;
                }
            }

            /// <summary>
            /// False if the time map is empty or there are no points. Otherwise true only when
            /// every point's Time lies between the map's first and last entries. An empty list of
            /// points gives true.
            /// </summary>
            protected bool AllTimeCoordinatesValid
            {
                get
                {
                    if ( TimeAxis.TimeMap.Count == 0 || m_Points == null ) return false;
                    for ( int i = 0; i < m_Points.Count; i++ )
                    {
                        PlanePoint p = m_Points[i];
                        if ( p.Time < TimeAxis.TimeMap[0] || p.Time > TimeAxis.TimeMap[TimeAxis.TimeMap.Count - 1] )
                        {
                            return false;
                        }
                    }

                    return true;
                }
            }

            public State CurrentState
            {
                get { return m_State; }
                set { m_State = value; }
            }

            /// <summary>
            /// Time of the point with the smallest X, keeping the earliest such point on ties. For
            /// example, X values 5, 2, 2 pick index 1. With no points this returns
            /// default(DateTime).
            /// </summary>
            public DateTime StartDate
            {
                get
                {
                    int leftPtIndex = -1;
                    int i = 0;
                    foreach ( PlanePoint pt in m_Points )
                    {
                        if ( leftPtIndex == -1 || pt.X < m_Points[leftPtIndex].X )
                            leftPtIndex = i;
                        i++;
                    }
                    if ( leftPtIndex <= -1 ) return new DateTime();
                    return m_Points[leftPtIndex].Time;
                }
            }

            /// <summary>
            /// Same as StartDate but for the largest X.
            /// </summary>
            public DateTime EndDate
            {
                get
                {
                    int rightPtIndex = -1;
                    int i = 0;
                    foreach ( PlanePoint pt in m_Points )
                    {
                        if ( rightPtIndex == -1 || pt.X > m_Points[rightPtIndex].X )
                            rightPtIndex = i;
                        i++;
                    }
                    if ( rightPtIndex <= -1 ) return new DateTime();
                    return m_Points[rightPtIndex].Time;
                }
            }

            /// <summary>
            /// Builds a bounding box in plane coordinates and converts its corners to screen
            /// points. With no points the box sits at plane (0,0).
            /// </summary>
            public virtual WireFrame CreateWireFrame()
            {
                if ( m_Points == null ) return null;

                double left = 0;
                double right = 0;
                double top = 0;
                double bottom = 0;
                for ( int i = 0; i < m_Points.Count; i++ )
                {
                    PlanePoint pt = m_Points[i];
                    if ( i == 0 )
                    {
                        left = right = pt.X;
                        top = bottom = pt.Y;
                    }
                    else
                    {
                        if ( pt.X < left ) left = pt.X;
                        if ( pt.X > right ) right = pt.X;
                        if ( pt.Y < top ) top = pt.Y;
                        if ( pt.Y > bottom ) bottom = pt.Y;
                    }
                }

                Point ptLeftTop = PlaneToScreen( left, top );
                Point ptBottomRight = PlaneToScreen( right, bottom );

                return new RectangleWireFrame( m_ChartPanel, ptLeftTop, ptBottomRight );
            }

            /// <summary>
            /// Moves the tool without resizing it. Each point keeps its screen offset from the
            /// current box's Point1 and is re-anchored at wf.Point1. For example, box (100,50),
            /// point (130,70) and new anchor (200,80) give (230,100). Only wf.Point1 is used, so
            /// the frame's size is ignored.
            /// </summary>
            public virtual void UpdateFromWireFrame( WireFrame wf )
            {
                if ( m_Points == null ) return;

                // Built once before the loop, so every offset is measured from the box as it was
                // before any point moved.
                WireFrame rectWF = CreateWireFrame();

                for ( int i = 0; i < m_Points.Count; i++ )
                {
                    PlanePoint pointToMove = m_Points[i];
                    Point pt = PlaneToScreen( pointToMove );

                    // move point to bounding rect
                    Point u = rectWF.Point1;
                    Point moveOffset = new Point( pt.X - u.X, pt.Y - u.Y );

                    Point p = wf.Point1;

                    p.Offset( moveOffset );

                    PlanePoint planePt = ScreenToPane( p );

                    m_Points[i] = planePt;
                }
            }

            /// <summary>
            /// true unless it is a vertical line or Fibonacci time cycles, 
            /// which means these dtools are not based on price values.
            /// </summary>
            /// <param name="dtool"></param>
            /// <returns></returns>
            public static bool IsPriceBased( DrawingTool dtool )
            {
                // The instance check also excludes VerticalLinePartDO, which the DrawingToolType
                // overload has no case for.
                return !( ( dtool is VerticalLineDO ) || ( dtool is VerticalLinePartDO ) || ( dtool is Fibonacci.FibonacciTimeCyclesDO ) );
            }

            public static bool IsPriceBased( DrawingToolType dtoolType )
            {
                return dtoolType != DrawingToolType.VerticalLine && dtoolType != DrawingToolType.FibonacciTimeCycles;
            }

            /// <summary>
            /// Replaces the contents but keeps the same list, so anyone holding the Points list
            /// sees the change. If points is that same list, Clear empties it first and nothing is
            /// added back.
            /// </summary>
            public virtual void SetUpBasePoints( List<PlanePoint> points )
            {
                m_Points.Clear();
                m_Points.AddRange( points );
            }

            /// <summary>
            /// Draws a 6 by 6 white XOR square centred on each selection point, and only while the
            /// tool is selected.
            /// </summary>
            protected virtual void DrawSelection( Rectangle drawRect )
            {
                if ( Selected && m_Points != null )
                {
                    foreach ( PlanePoint pt in SelectionPoints )
                    {
                        Point scrPoint = PlaneToScreen( pt );
                        Rectangle ptLoc = new Rectangle( scrPoint.X - 3, scrPoint.Y - 3, 6, 6 );
                        Canvas.Pen.Color = Color.White;
                        Canvas.BrushColor = Color.White;
                        Canvas.DrawRectangle_XOR( ptLoc );
                    }
                }
            }

            /// <summary>
            /// Derived tools can override this to change both the handles drawn and the index
            /// numbers reported by ResizePointHitTest.
            /// </summary>
            protected virtual List<PlanePoint> SelectionPoints
            {
                get { return m_Points; }
            }

            /// <summary>
            /// Reports the first handle whose 6 by 6 square meets rect, as an index into
            /// SelectionPoints. It reports false and -1 when the tool is not selected or no handle
            /// is hit.
            /// </summary>
            protected DrawingToolHTR ResizePointHitTest( Rectangle rect )
            {
                DrawingToolHTR htr = new DrawingToolHTR( false, -1 );

                if ( Selected )
                {
                    for ( int i = 0; i < SelectionPoints.Count; i++ )
                    {
                        Point pt = PlaneToScreen( SelectionPoints[i] );
                        Rectangle ptLoc = new Rectangle( pt.X - 3, pt.Y - 3, 6, 6 );

                        if ( IntersectionCheck.RectangleAndRectangle( ptLoc, rect ) )
                        {
                            htr.ResizePointHit = true;
                            htr.ResizePointNumber = i;
                            break;
                        }
                    }
                }
                return htr;
            }

            /// <summary>
            /// After the time axis is recomputed, each X is looked up again from its stored Time. Y
            /// is left unchanged.
            /// </summary>
            protected override void TimeAxis_CoordinatesUpdated( object sender, EventArgs e )
            {
                if ( m_Points != null )
                {
                    foreach ( PlanePoint pt in m_Points )
                        pt.X = TimeAxis.FindClosestCoordinate( pt.Time );
                }
            }

            public override void EditProperties_Execute( object sender, EventArgs e )
            {
                DrawingToolProperties.SetDrawingTool( this );
                DrawingToolProperties.ShowDialog();
            }

            /// <summary>
            /// Uses the fuzzy drawing only when the tool implements IFuzzyLooking and its fuzziness
            /// is enabled. Otherwise it draws a plain line in the given colour.
            /// </summary>
            public void DrawLine( Point pt1, Point pt2, Color color )
            {
                // draw fuzzy line
                IFuzzyLooking fli = this as IFuzzyLooking;

                if ( fli != null && fli.PriceFuzziness != null && fli.PriceFuzziness.Enabled )
                {
                    PriceFuzziness fuzz = fli.PriceFuzziness;

                    if ( ChartSet.ChartProperties.MainBarSeriesInfo != null )
                    {
                        // Gives the fuzziness a Clone() of the main series info, with its price
                        // range limited to this tool's StartDate through EndDate.
                        BarSeriesInfo bsInfo = ( BarSeriesInfo ) ChartSet.ChartProperties.MainBarSeriesInfo.Clone();
                        bsInfo.PriceRange = new PriceRange(
                            PriceRange.RangeType.DateToDate, StartDate, EndDate );

                        fuzz.BarSeriesInfo = bsInfo;
                    }

                    fuzz.DrawFuzzyLine( pt1, pt2, color, Canvas, ChartPanel.ClientRectangle, PriceAxis );
                }
                else
                {
                    Canvas.Pen.Color = color;
                    Canvas.DrawLine( pt1, pt2 );
                }
            }

            /// <summary>
            /// Uses DrawColor, so a tool in the Dynamic state draws translucent black.
            /// </summary>
            public void DrawLine( Point pt1, Point pt2 )
            {
                DrawLine( pt1, pt2, DrawColor );
            }

            private ReadWriteHelper m_RW = null;

            public override ReadWriteHelper RW_Helper
            {
                get
                {
                    if ( m_RW == null )
                    {
                        m_RW = new ReadWriteHelper( Write, Read_v1 );
                    }
                    return m_RW;
                }
            }

            public override RW_Version RW_Version
            {
                get { return new RW_Version( 1 ); }
            }

            /// <summary>
            /// Reads in the same order Write writes: version, base data, points, pen, state. The
            /// pen goes through the Pen setter, which stores a clone.
            /// </summary>
            public void Read_v1( ReadWriter rw )
            {
                RW_Version ver = rw.ReadVersion();
                base.RW_Helper.Read( rw, ver );
                rw.ReadListRW( "Points", m_Points );
                
                Pen = ReadWriteLib.Adapters.PenReadWriteAdapter.Read( rw, "Pen" );
                m_State = ( State ) rw.ReadEnum( "State" );                    
            }

            public void Write( ReadWriter rw )
            {
                // Writes the base class version so that Read_v1 can pass it to the base reader.
                rw.WriteVersion( base.RW_Version );

                base.RW_Helper.Write( rw );

                rw.WriteListRW( "Points", m_Points );
                // Writes every pen field, colour included, because a tool's colour lives only in
                // its pen.
                ReadWriteLib.Adapters.PenReadWriteAdapter.Write( rw, "Pen", Pen,
                    ReadWriteLib.Adapters.PenReadWriteAdapter.FieldsToWrite.All );
                rw.WriteEnum( "State", m_State );
            }
        }
    }
}
