using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;



namespace AlveNia.Charts.Core.WireFrameObjects
{
    /// <summary>
    /// Wraper class for multiple WireFrames
    /// </summary>
    public class CompositeWireFrame : WireFrame
    {
        #region Member variables
        protected List<WireFrame> m_Parts;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public CompositeWireFrame() : base(null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parts"></param>
        public CompositeWireFrame(List<WireFrame> parts) : base(null)
        {
            m_Parts = parts;
        }
        #endregion

        #region Accessors
        /// <summary>
        /// CompositeWireFrame.Parts (prop)
        /// </summary>
        public List<WireFrame> Parts
        {
            get
            {
                return m_Parts;
            }
            set
            {
                m_Parts = value;
            }
        }

        #endregion

        #region WireFrame method implementations
        /// <summary> 
        /// Draw fully line (+ regions line)
        /// </summary>
        public override void DrawFull()
        {
            // Each part flips its own drawn state; this frame's own flag is not used.
            foreach (WireFrame wf in m_Parts)
                wf.DrawFull();
        }

        public override void DrawInvalidated(PaintEventArgs e)
        {
            // Nothing to do - Paint events are handled by the contained wireframes
        }


        /// <summary>
        /// Calculate and update line attributes (points)
        /// </summary>
        public override void UpdatePoints(Point newBasePt)
        {
            foreach (WireFrame wf in m_Parts)
                wf.UpdatePoints(newBasePt);
        }

        
        /// <summary> 
        /// Action after MoveEventHandler receive (for realtime drawing)
        /// </summary>
        public override void OnCursorMove(ChartPanel cp, MouseEventArgs e)
        {
            foreach (WireFrame wf in m_Parts)
                wf.OnCursorMove(m_ChartPanel, e);
        }



        /// <summary> 
        /// Set move mode for line.
        /// </summary>
        /// <param name="basePt">Base point on the stat of dragging</param>
        public override void SetMoveMode(Point basePt)
        {
            foreach (WireFrame wf in m_Parts)
                wf.SetMoveMode(basePt);
        }

        /// <summary> 
        /// Set resize mode for line 
        /// </summary>
        /// <param name="iBasePointNum"> base point number on the stat of dragging </param>
        public override void SetResizeMode(int iBasePointNum)
        {
            foreach (WireFrame wf in m_Parts)
                wf.SetResizeMode(iBasePointNum);
        }

        /// <summary> 
        /// Set static mode for line 
        /// </summary>
        public override void SetStaticMode()
        {
            foreach (WireFrame wf in m_Parts)
                wf.SetStaticMode();
        }
        #endregion

        #region Private members
        /// <summary> 
        /// Heart of WireFrame type. Draw Invlidated Full line( region). 
        /// </summary>
        protected override void Draw(Rectangle r)
        {
            // serves no practical purpose - all drawing is done by heirs' Draw functions
        }
        #endregion
        #region Disposeing
        private bool disposed = false;

        /// <summary>
        /// Base dispose unhooks nothing here since no panel was given; the parts are disposed next.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            DisposeMy(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Hides the base method and disposes every part; needs m_Parts to be set.
        /// </summary>
        protected new void DisposeMy(bool disposing)
        {
            if (!disposed) 
            {
                if (disposing) 
                {
                    foreach (WireFrame wf in m_Parts) 
                    {
                        wf.Dispose();
                    }                                  
                }  
            }   
            disposed = true;                        
        }

        ~CompositeWireFrame()
        {
            DisposeMy(false);
        }
        #endregion
    }
}
