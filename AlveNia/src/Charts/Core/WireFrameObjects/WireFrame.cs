using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AlveNia.Charts.GraphicsEngine;
using AlveNia.CommonTypes;

namespace AlveNia.Charts.Core.WireFrameObjects
{
    /// <summary>
    /// Wizards with WireFrame types
    /// </summary>
    public abstract class WireFrame : IDisposable
    {

        #region Member variables
        // common props
        protected ChartPanel m_ChartPanel = null;
        /// <summary>
        /// Taken from the panel; null when constructed without a panel.
        /// </summary>
        protected Canvas m_Canvas = null;
        protected ModeType m_Mode = ModeType.Static;

        protected List<Point> m_Points = new List<Point>();
        /// <summary>
        /// True while the XOR image is on screen; each DrawFull flips it, since XOR drawing twice
        /// erases.
        /// </summary>
        protected bool m_bDrawn = false;

        protected Point m_BasePoint;
        protected Pen m_Pen = new Pen(new SolidBrush(Color.White)); // for simple draw
        /// <summary>
        /// Index of the point being dragged in Resize mode; -1 when not resizing.
        /// </summary>
        protected int m_ResizePointNum = -1; // num of point in MasRegs for resizeding

        /// <summary>
        /// When true, snapped points and moves are kept inside the panel.
        /// </summary>
        protected bool m_bLimitToVisibleArea = true; // for unbounded areas - line, e.t.c.
        #endregion

        #region Public enums
        public enum ModeType
        {
            Static,
            Move,
            Resize
        }

        #endregion

        #region Public methods

        #region Dispose methods
        private bool disposed = false;

        public virtual void Dispose()
        {
            DisposeMy(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only unhooks the Paint handler; the pen is not disposed here.
        /// </summary>
        protected void DisposeMy(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // std clear (delete, e.t.c)
                    if (m_ChartPanel != null)
                        m_ChartPanel.Paint -= new PaintEventHandler(m_ChartPanel_Paint);
                }
            }
            disposed = true;
        }

        ~WireFrame()
        {
            DisposeMy(false);
        }
        #endregion

        /// <summary> Constructor. Attaches the object to the chart panel, and creates graphics object. </summary>
        /// <param name="pnl">Chart panel to draw on. </param>
        protected WireFrame(ChartPanel pnl) {
            // Hooks the panel's Paint event before the canvas is taken from the panel.
            InitCommon(pnl);
            if (pnl != null)
                m_Canvas = m_ChartPanel.Canvas;
        }

        /// <summary> Constructor. Attaches the object to the chart panel, and creates graphics object. 
        ///  Generates control points.</summary>
        /// <param name="pnl">Chart panel to draw on. </param>
        /// <param name="points">Control points.</param>
        protected WireFrame(ChartPanel pnl, List<Point> points)
        {
            InitCommon(pnl);
            // Unlike the other constructor this requires a non-null panel.
            m_Canvas = m_ChartPanel.Canvas;
            m_Points = points;
        }

        /// <summary> 
        /// Common initializations for construcors.
        /// </summary>
        protected void InitCommon(ChartPanel pnl)
        {
            // Resets every field, so a pen or points set before this call are replaced.
            m_Pen = new Pen(new SolidBrush(Color.White));
            m_Points = new List<Point>();
            m_ResizePointNum = -1;
            m_bDrawn = false;
            m_Mode = ModeType.Static;

            m_ChartPanel = pnl;
            if (m_ChartPanel != null)
                m_ChartPanel.Paint += new PaintEventHandler(m_ChartPanel_Paint);

        }

        #region Accessors

        /// <summary>
        /// Pen to use for drawing.
        /// </summary>
        public Pen Pen
        {
            get
            {
                return m_Pen;
            }
            set
            {
                // Stores a copy, so later changes to the caller's pen do not affect this frame.
                m_Pen = (Pen)value.Clone();
            }
        }

        /// <summary>
        /// WireFrame.Mode (prop)
        /// </summary>
        public ModeType Mode
        {
            get
            {
                return m_Mode;
            }
            set
            {
                m_Mode = value;
            }
        }

        /// <summary>
        /// WireFrame.Point1 (prop)
        /// </summary>
        public Point Point1 {
            get
            {
                if (m_Points.Count < 1)
                    return new Point();
                else
                    return SnappedPoints[0];
            }
        }

        /// <summary>
        /// WireFrame.Point2 (prop)
        /// </summary>
        public Point Point2
        {
            get
            {
                if (m_Points.Count < 2)
                    return new Point();
                else
                    return SnappedPoints[1];
            }
        }

        /// <summary>
        /// WireFrame.Points (prop)
        /// </summary>
        public List<Point> Points
        {
            get
            {
                return m_Points;
            }
        }

        /// <summary>
        /// WireFrame.SnappedPoints (prop)
        /// </summary>
        public Point[] SnappedPoints {
            get {
                Point[] snapedPoints = new Point[m_Points.Count];

                for (int i = 0; i < m_Points.Count; i++)
                {  
               
                    int x = m_Points[i].X;
                    
                    // Find closest time coordinate
                    TimeAxis ta = m_ChartPanel.TimeAxis;
                    // Rounds the x pixel to the nearest bar index so each point sits on a bar.
                    int dtPos = (int)Math.Round(ta.Pixels_To_Coord(x, m_ChartPanel.ClientRectangle));
                    
                    // Limit
                    if (m_bLimitToVisibleArea)
                        dtPos = Math.Max((int)ta.VisibleRange.Min + 1, Math.Min((int)ta.VisibleRange.Max - 1, dtPos));

                    int coord = ta.Coord_To_Pixels(dtPos, m_ChartPanel.ClientRectangle);

                    // Assign
                    snapedPoints[i] = new Point(coord, m_Points[i].Y);
                }

                return snapedPoints;
            }
        }

        /// <summary>
        /// WireFrame.VerticalInfinity (prop)
        /// </summary>
        public virtual bool VerticalInfinity
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// WireFrame.HorizontalInfinity (prop)
        /// </summary>
        public virtual bool HorizontalInfinity
        {
            get
            {
                return false;
            }
        }

        #endregion

        /// <summary> Sets control points (should be cleared first). Used for selected WireFrame stuff. </summary>
        /// <param name="points">New control points</param>
        public void SetPoints(List<Point> points)
        {
            // Erase before replacing points, or the old XOR image would stay on screen.
            Erase();

            m_Points = points;

            DrawFull(); // redraw
        }

        /// <summary> 
        /// Virtual method draw fully line (+ regions line)
        /// </summary>
        public virtual void DrawFull()
        {
            // Update graphics draw mode
            m_Canvas.Graphics = m_ChartPanel.CreateGraphics();
            m_Canvas.Pen = m_Pen;


            // Flipped before drawing because XOR drawing both shows and hides: a first call draws,
            // a second erases.
            m_bDrawn = !m_bDrawn;

            Draw(m_ChartPanel.ClientRectangle);
        }

        /// <summary> 
        /// Virtual method draw part line (+ regions line) after Invalidate(); 
        /// </summary>
        public virtual void DrawInvalidated(PaintEventArgs e)
        {
            m_Canvas.Graphics = e.Graphics;
            m_Canvas.Pen = m_Pen;

            // Repaints only while drawn, so a hidden frame does not reappear after invalidation.
            if (m_bDrawn)
                Draw(e.ClipRectangle);
        }

		
        /// <summary> erase full line [in editMode]. Only if previousy drawn </summary>
        public void Erase()
        {
            if (m_bDrawn && !GDI.XorDrawing)
            {
                // Without XOR a second draw can't take the frame away: the panel is painted
                // again without it.
                m_bDrawn = false;
                m_ChartPanel.Invalidate();
                m_ChartPanel.Update();
            }
            else if (m_bDrawn)
                DrawFull();
		
        }

        /// <summary> Action after MoveEventHandler receive (for realtime drawing)</summary>
        /// <param name="cp">ChartPanel</param>
        /// <param name="e">Cursor coordinates</param>
        public virtual void OnCursorMove(ChartPanel cp, MouseEventArgs e)
        {
            Point basePt = e.Location;

            // Check whether draw needed
            if (cp != m_ChartPanel || !NeedRedraw(basePt))
                return;

            // Erase full line if previosy drawn
            Erase();

            UpdatePoints(basePt);

            // Draw full line with new params
            DrawFull();
        }

        /// <summary> 
        /// Virtual set move mode for line 
        /// </summary>
        /// <param name="basePt"> base point on the stat of dragging </param>
        public virtual void SetMoveMode(Point basePt)
        {			
            m_BasePoint = basePt;
            m_Mode = ModeType.Move;
        }

        /// <summary> 
        /// Virtual set resize mode for line 
        /// </summary>
        /// <param name="iBasePointNum"> base point number on the stat of dragging </param>
        public virtual void SetResizeMode(int iBasePointNum)
        {
            m_ResizePointNum = iBasePointNum;
            // Throws if the index is outside the point list.
            m_BasePoint = m_Points[iBasePointNum];
            m_Mode = ModeType.Resize;
        }

        /// <summary> 
        /// Virtual set static mode for line 
        /// </summary>
        public virtual void SetStaticMode()
        {
            m_Mode = ModeType.Static;
        }

        /// <summary> 
        /// Virtual calculate and update line attributes (points).
        /// </summary>
        public virtual void UpdatePoints(Point newBasePt)
        {
            if (m_Mode == ModeType.Move)
            {
                int dx = newBasePt.X - m_BasePoint.X;
                int dy = newBasePt.Y - m_BasePoint.Y;

                if (dx != 0 || dy != 0)
                {
                    List<Point> mpPointsNew = new List<Point>();
                    // If any point would leave the panel, the whole move is dropped so the shape
                    // keeps its form.
                    bool bNewPointIsOut = false;

                    foreach (Point p in m_Points)
                    {
                        int x = p.X + dx;
                        int y = p.Y + dy;

                        // Control boundaries [if bounded areas - figures]
                        if (m_bLimitToVisibleArea && 
                            (!HorizontalInfinity 
                                && (x < 1 || x > m_ChartPanel.Width - 1) 
                            || !VerticalInfinity 
                                && (y < 1 || y > m_ChartPanel.Height - 1)))
                        {
                            bNewPointIsOut = true;
                            break;
                        }
                        mpPointsNew.Add(new Point(x, y));
                    }

                    // The base point advances even when the move is rejected, so the drag does not
                    // build up offset.
                    m_BasePoint = newBasePt;
                    if (!bNewPointIsOut)
                        m_Points = mpPointsNew;
                }
            }
            else if (m_Mode == ModeType.Resize)
            {
                m_Points[m_ResizePointNum] = newBasePt;
            }
            else if (m_Mode == ModeType.Static)
            {
                //     // called from WireFrameLine.OnCursorMove
                //     // no resize - no update points
            }
        }
        #endregion


        #region Private
        /// <summary> Heart of WireFrame type. Draw")Invlidated")Full line"( region). </summary>
        /// <param name="r">RectAngle for exculude</param>
        protected abstract void Draw(Rectangle r);

        private void m_ChartPanel_Paint(object sender, PaintEventArgs e)
        {
            DrawInvalidated(e);
        }


        /// <summary> Check eed to redraw line </summary>
        protected bool NeedRedraw(Point pt)  // + resize checking
        {
            bool res = true;

            if (m_Mode == ModeType.Move)
            {
                // Redraw only when the cursor moved; in Static mode it always redraws.
                res = (m_BasePoint != pt);
            }
            else if (m_Mode == ModeType.Resize)
            {
                res = (m_Points[m_ResizePointNum] != pt);
            }

            return res;
        }

		
        #endregion
    }
}
