/*
 * Maps a DrawingToolType to what is needed to place a new tool. CreateObject builds the lasting
 * drawing object, CreateWireFrame builds the outline that follows the cursor while the tool is
 * being placed, and GetSetupType tells whether placement is click-drag-click or three separate
 * clicks. The mode each wireframe starts in matches that setup type, so all three methods must
 * agree when a tool type is added. Callers reach the factory through one shared instance.
 */
using System.Drawing;

using AlveNia.Charts.Core.DrawingTools.Fibonacci;
using AlveNia.Charts.Core.WireFrameObjects;

namespace AlveNia.Charts.Core.DrawingTools
{
    /// <summary>
    /// A factory class for creating drawing tool objects and wireframes.
    /// </summary>
    public class DrawingToolFactory
    {
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static DrawingToolFactory m_Instance = null;

        public static DrawingToolFactory Instance
        {
            get
            {
                // Nothing else assigns m_Instance, so every caller gets the same factory.
                if( m_Instance == null )
                    m_Instance = new DrawingToolFactory();

                return m_Instance;
            }
        }

        /// <summary>
        /// Returns null for any type without a case below; each call makes a fresh object with its
        /// own default state.
        /// </summary>
        public DrawingTool CreateObject( DrawingToolType type )
        {
            DrawingTool ret = null;

            switch( type )
            {
                case DrawingToolType.TrendLine:	                ret = new TrendLineDO();            break;
                case DrawingToolType.VerticalLine:              ret = new VerticalLineDO();         break;
                case DrawingToolType.PriceRetracement:          ret = new PriceRetracementDO();     break;
                case DrawingToolType.TimeRetracement:	        ret = new TimeRetracementDO();      break;
                case DrawingToolType.FibonacciTimeCycles:       ret = new FibonacciTimeCyclesDO();  break;
				case DrawingToolType.FibonacciFan:			    ret = new FibonacciFanDO();         break;
                case DrawingToolType.Rectangle:				    ret = new RectangleDO();            break;
                case DrawingToolType.TimeCycles:			    ret = new TimeCyclesDO();           break;
                case DrawingToolType.SpeedResistance:			ret = new SpeedResistanceDO();      break;
                case DrawingToolType.TextLabel:				    ret = new TextLabelDO();            break;
                case DrawingToolType.Triangle:                  ret = new TriangleDO();             break;
                case DrawingToolType.Pichfork:                  ret = new PichforkDO();             break;
            }

            return ret;
        }

        /// <summary>
        /// Builds the placement outline at the first click position pos; returns null for types not
        /// listed.
        /// </summary>
        public WireFrame CreateWireFrame( DrawingToolType type, ChartPanel cp, Point pos )
        {
            WireFrame ret = null;

            switch( type )
            {
                // Both end points start at the click position, and the wireframe goes straight
                // into resize mode on point 1, so cursor movement after the click stretches the
                // shape out from there; the other two-point tools below work the same way.
                case DrawingToolType.TrendLine:
                {
                    ret = new TrendLineWireFrame( cp, pos, pos );
                    ret.SetResizeMode( 1 );
                }
                break;
                case DrawingToolType.VerticalLine:
                {
                    // A vertical line needs only the X coordinate; it is built on the panel's
                    // chart set rather than on the panel, and then moved as a whole.
                    ret = new VerticalLineWF( cp.Subwindow.ChartSet, pos.X );
                    ret.SetMoveMode( pos );
                }
                break;
                case DrawingToolType.PriceRetracement:
                {
                    // Each Fibonacci wireframe gets a fresh default level set for its own type, so
                    // placing a tool shares no level objects with another tool.
                    ret = new PriceRetracementWF( cp, pos, pos, FibonacciLevels.Default( DrawingToolType.PriceRetracement ) );
                    ret.SetResizeMode( 1 );
                }
                break;
                case DrawingToolType.TimeRetracement:
                {
                    ret = new TimeRetracementWF( cp, pos, pos, FibonacciLevels.Default( DrawingToolType.TimeRetracement ) );
                    ret.SetResizeMode( 1 );
                }
                break;
                case DrawingToolType.FibonacciTimeCycles:
                {
                    // Single-anchor tools start in move mode, so the whole shape follows the
                    // cursor until the placing click.
                    ret = new FibonacciTimeCyclesWF( cp, pos );
                    ret.SetMoveMode( pos );
                }
                break;
                case DrawingToolType.FibonacciFan:
                {
                    ret = new FibonacciFanWF( cp, pos, pos, FibonacciLevels.Default(DrawingToolType.FibonacciFan) );
                    ret.SetResizeMode( 1 );
                }
                break;
                case DrawingToolType.Rectangle:
                {
                    ret = new RectangleWireFrame( cp, pos, pos );
                    ret.SetResizeMode( 1 );
                }
                break;
                case DrawingToolType.TimeCycles:
                {
                    ret = new TimeCyclesWF(cp, pos, pos);
                    ret.SetResizeMode( 1 );
                }
                break;
                case DrawingToolType.SpeedResistance:
                {
                    ret = new SpeedResistanceWF( cp, pos, pos );
                    ret.SetResizeMode( 1 );
                }
                break;
                case DrawingToolType.TextLabel:
                {
                    ret = new TextLabelWF( cp, pos );
                    ret.SetMoveMode( pos );
                }
                break;
                // These two are the ThreeClicks tools in GetSetupType; their wireframe is only a
                // static setup point at the click, and their shape comes from three clicks rather
                // than a drag.
                case DrawingToolType.Pichfork:
                case DrawingToolType.Triangle:
                {
                    ret = new SetupPointWF( cp, pos );
                    ret.SetStaticMode();
                }
                break;
            }

            return ret;
        }

        /// <summary>
        /// Only Pichfork and Triangle use three clicks; every other type, including ones
        /// CreateObject does not handle, reports ClickDragClick.
        /// </summary>
        public DrawingToolSetupType GetSetupType( DrawingToolType type )
        {
            switch( type )
            {
                case DrawingToolType.Pichfork:
                case DrawingToolType.Triangle:
                    return DrawingToolSetupType.ThreeClicks;
                default:
                    return DrawingToolSetupType.ClickDragClick;
            }
        }
    }
}
