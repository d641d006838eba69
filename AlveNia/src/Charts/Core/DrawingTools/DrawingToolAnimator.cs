using System;
using System.Drawing;
using System.Windows.Forms;

using AlveNia.Charts.Core.WireFrameObjects;

namespace AlveNia.Charts.Core.DrawingTools
{
    /// <summary>
    /// This class is responsible for creation and animaition of a wireframe
    /// and communication with a drawing tool.
    /// </summary>
    class DrawingToolAnimator
    {
        /// <summary>
        /// Move shifts the whole wireframe; Resize drags one anchor point.
        /// </summary>
        public enum Action
        {
            None    = 0,
            Move    = 1,
            Resize  = 2
        }

        //fields
        //---------------------
        WireFrame       m_WireFrame   = null; // wf being animated
        DrawingTool     m_DrawingTool = null; // associated drawing tool
        Point           m_InitialPos  = new Point();    // the initial position indicated by the user
        DrawingToolHTR  m_HTR         = null; // hit testing results
        Action          m_Action      = Action.None;

        //constructor
        //---------------------
        public DrawingToolAnimator( DrawingTool dt, DrawingToolHTR htr, Point pos)
        {
            m_DrawingTool = dt;
            m_HTR = htr;
            m_InitialPos = pos;
        }
       
        //properties
        //---------------------
        public Action CurrentAction { get { return m_Action; } }

        //methods
        //---------------------
        public bool StartAction() // NOTE: the action is detected automatically by the drawing tool hit testing results
        {
            if( m_DrawingTool == null )
                return false;

            // A hit on a resize point starts a resize of that point, any other hit starts a move
            // from the click position.
            if( m_HTR.ResizePointHit )
                StartResize( m_HTR.ResizePointNumber );
            else
                StartMove( m_InitialPos );

            return true;
        }

        public void StartMove( Point startPt )
        {
            // Each action gets a fresh wireframe built from the tool's current points;
            // FinishAction disposes it.
            m_WireFrame = m_DrawingTool.CreateWireFrame();
            m_WireFrame.SetMoveMode( startPt );

            ApplyVisualStyle();

            m_Action = Action.Move;
        }

        public void StartResize( int basePtNum )
        {
            m_WireFrame = m_DrawingTool.CreateWireFrame();
            m_WireFrame.SetResizeMode( basePtNum );

            ApplyVisualStyle();

            m_Action = Action.Resize;
        }

        /// <summary>
        /// Calling this with no action in progress does nothing, so a second finish from a double
        /// click is ignored.
        /// </summary>
        public void FinishAction()
        {
            // work around for double clicking
            if( this.m_Action == Action.None )
                return;

            // The tool takes its new points from the wireframe before the wireframe is disposed.
            m_DrawingTool.UpdateFromWireFrame( m_WireFrame );

            m_WireFrame.Dispose();
            m_WireFrame = null;

            RestoreVisualStyle();
            m_Action = Action.None;
        }

        public void OnCursorMove( ChartPanel cp, MouseEventArgs e )
        {
            if( m_WireFrame != null )
                m_WireFrame.OnCursorMove( cp, e );
        }

        /// <summary>
        /// The tool is shown in its dynamic style while dragged and switched back to static when
        /// done.
        /// </summary>
        protected void ApplyVisualStyle()
        {
            m_DrawingTool.CurrentState = DrawingTool.State.Dynamic;
            m_DrawingTool.RedrawChartset();
        }

        protected void RestoreVisualStyle()
        {
            m_DrawingTool.CurrentState = DrawingTool.State.Static;
            m_DrawingTool.RedrawChartset();
        }
    }
}
