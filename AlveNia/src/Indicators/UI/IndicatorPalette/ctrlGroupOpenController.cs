/*
 * Draws a tree-style plus/minus box for its owning ctrlItemGroup, and toggles the owner's Opened
 * flag when the box is left-clicked. Paint and hit testing centre the same 10x10 square in the
 * client area, so the two calculations must stay in step. Nothing is drawn without an owner or
 * when the owner is empty.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace AlveNia.Indicators.UI.IndicatorPalette
{
    public class ctrlGroupOpenController : UserControl
    {
        private Pen m_NormalPen;
        private Pen m_DashedPen;
        private Size m_SquareWithCrossSize = new Size(10, 10);
        private ctrlItemGroup m_Owner;
        //----------------
        public ctrlGroupOpenController()
        {

            // Both pens use the tree colour. The dotted one draws the connector line below an
            // opened box.
            m_NormalPen = new Pen(ctrlItemGroup.TreeControlColor);
            m_DashedPen = new Pen(ctrlItemGroup.TreeControlColor);
            m_DashedPen.DashStyle = DashStyle.Dot;
        }

        //----------------
        public ctrlItemGroup Owner
        {
            get { return m_Owner; }
            // Invalidate repaints at once so the box reflects the new owner.
            set
            {
                m_Owner = value;
                Invalidate();
            }
        }

        //----------------
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Owner == null || m_Owner.IsEmpty)
                return;
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;

            // With a 20x20 client area, left = (20 - 10) / 2 = 5 and top = 5, so right = 15 and
            // bottom = 15.
            int left = (int)((r.Width - m_SquareWithCrossSize.Width) / 2.0F);
            int top = (int)((r.Height - m_SquareWithCrossSize.Height) / 2.0F);

            int right = left + m_SquareWithCrossSize.Width;
            int bottom = top + m_SquareWithCrossSize.Height;

            // rectangle
            g.DrawRectangle(m_NormalPen, left, top, m_SquareWithCrossSize.Width, m_SquareWithCrossSize.Height);
            // horizontal
            float cX = (int)(r.Width/2.0F);
            float cY = (int)(r.Height/2.0F);            
            // The 2-pixel inset keeps the bar inside the border. In the 20x20 case it runs from x
            // = 7 to 13 at y = 10.
            g.DrawLine(m_NormalPen, left+2, cY,right-2, cY);

            // vertical
            if(m_Owner.Opened)
            {
                // When opened, no vertical bar is drawn, so the box shows a minus. A dotted line
                // runs from the box down to the control's bottom edge.
                g.DrawLine(m_DashedPen, cX, bottom, cX, r.Height-1);
            }
            else
            {
                // The vertical bar turns the minus into a plus for the closed state.
                g.DrawLine(m_NormalPen, cX, top+2, cX, bottom-2);
            }
        }

        //----------------
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Forces the control to stay square, with the width following the height.
            if (this.Width != this.Height)
                this.Width = this.Height;
        }

        //----------------
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (m_Owner == null)
                return;

            if (e.Button == MouseButtons.Left)
            {
                if (SquareContainsPoint(e.Location))
                    m_Owner.Opened = !m_Owner.Opened;
            }
        }

        //
        private bool SquareContainsPoint(Point p)
        {
            Rectangle r = ClientRectangle;
            // Must match the square placement in OnPaint, or clicks would miss the drawn box.
            int left = (int)((r.Width - m_SquareWithCrossSize.Width) / 2.0F);
            int top = (int)((r.Height - m_SquareWithCrossSize.Height) / 2.0F);
            Rectangle squareRect = new Rectangle(new Point(left, top), m_SquareWithCrossSize);
            return squareRect.Contains(p);
        }
    }
}
