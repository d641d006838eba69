using System.Drawing;

namespace AlveNia.Charts.Core.WireFrameObjects
{
    /// <summary>
    /// Real-time line drawing, editing, moving & resizing.
    /// </summary>
    public class LineWireFrame : WireFrame 
    {
        public LineWireFrame(ChartPanel pnl) : base(pnl)
        { }

        public LineWireFrame(ChartPanel pnl, Point pt1, Point pt2) : base(pnl)
        {
            // Base construction may add points, so the list is cleared before the two ends are
            // added.
            m_Points.Clear();
            m_Points.Add(pt1);
            m_Points.Add(pt2);
        }

        /// <summary> Erases the old end draws the line with new points pt1, pt2. </summary>
        public void SetPoints(Point pt1, Point pt2)
        {
            Erase();

            m_Points.Clear();
            m_Points.Add(pt1);
            m_Points.Add(pt2);

            DrawFull();
        }

        /// <summary> 
        /// Specific drawing engine for line. 
        /// </summary>
        protected override void Draw(Rectangle r)
        {
            // Uses the raw points, not the snapped ones, and needs at least two points.
            m_Canvas.DrawLine_XOR(m_Points[0], m_Points[1]);
        }
    }
}
