/*
 * Owner-drawn drop-down list whose items are Pen objects, each shown as a horizontal line so the
 * user can pick a line width and dash style. The constructor adds five preset pens and selects the
 * first. The draw handler paints each list entry and OnPaint paints the closed box. Callers read
 * the choice through LineWidth and DashStyle, or preselect one with FromPen or SetLineStyle, which
 * only select a matching preset and never add one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AlveNia.CommonTypes.Controls
{
    /// <summary>
    /// Presents a list of same width pen line styles
    /// </summary>
	public class LineStyleCombo : ComboBox
	{
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stored pens stay black; the drawing code clones them before recoloring for the enabled
        /// or disabled state.
        /// </summary>
        Pen CreatePen( int width, DashStyle ds )
        {
            Pen pen= new Pen(Color.Black);
            pen.Width = width ;
            pen.DashStyle = ds ;
            return pen ;
        }


		public LineStyleCombo()
		{
			InitializeComponent();
            // Items and owner drawing are set up only at run time, so the list stays empty in the
            // designer.
            if (false == DesignerDetector.IsComponentInDesignMode(this))
            {
                DropDownStyle = ComboBoxStyle.DropDownList;
                DrawMode = DrawMode.OwnerDrawFixed;
                    DrawItem += new DrawItemEventHandler(LineStyleCombo_DrawItem);

                    // SetLineStyle selects by position in this list: widths 1 to 3 solid, then
                    // width 1 dash and dot.
                    Items.Add(CreatePen(1, DashStyle.Solid));
                    Items.Add(CreatePen(2, DashStyle.Solid));
                    Items.Add(CreatePen(3, DashStyle.Solid));

                    Items.Add(CreatePen(1, DashStyle.Dash));
                    Items.Add(CreatePen(1, DashStyle.Dot));

                    this.SelectedIndex = 0;
            }
		}

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Pen selected = SelectedItem as Pen;
            if (selected != null)
            {
                // The clone is recolored, so the stored item keeps its black colour.
                Pen pen = (Pen)selected.Clone();
                pen.Color = (this.Enabled ? Color.Black : SystemColors.GrayText);

                Graphics g = e.Graphics;
                Rectangle bounds = e.ClipRectangle;
                // The line runs through the vertical middle of the clip rectangle, inset 2 pixels
                // at each end.
                int yCenter = (bounds.Top + bounds.Bottom) / 2;

                g.DrawLine(pen, bounds.Left + 2, yCenter, bounds.Right - 2, yCenter);
            }
        }

        private void LineStyleCombo_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 means there is no item to draw, as with an empty list.
            if (e.Index < 0)
                return;
            DrawMode = DrawMode.OwnerDrawFixed;
            e.DrawBackground();

            // Each entry is drawn from a clone, so changing its colour leaves the list item
            // untouched.
            Pen pen = (Pen)(Items[e.Index] as Pen).Clone();

            if (pen != null)
            {
                Color saveClr = pen.Color;
                pen.Color = (this.Enabled ? e.ForeColor : Color.Gray);

                Graphics g = e.Graphics;
                int yCenter = (e.Bounds.Top + e.Bounds.Bottom) / 2;

                g.DrawLine(pen, e.Bounds.Left + 2, yCenter, e.Bounds.Right - 2, yCenter);
                pen.Color = saveClr;
            }
            e.DrawFocusRectangle();
        }

        public void FromPen( Pen pen )
        {
            SetLineStyle( pen.Width, pen.DashStyle ) ;
        }

        public void SetLineStyle(float width, DashStyle ds)
        {
            int index = 0;
            Pen pen;
            foreach (object obj in Items)
            {
                pen = obj as Pen;
                // Widths are compared after truncation to int, so 2.7 matches the 2-pixel pen. If
                // nothing matches, the current selection is left as it is.
                if( (int)pen.Width == (int)width && pen.DashStyle == ds )
                {
                    SelectedIndex = index;
                    break ;
                }
                index++ ;
            }
        }

        public int LineWidth
        {
            get 
            {
                Pen pen = (SelectedItem as Pen);
                if( pen != null )
                    return (int) pen.Width; 
                // -1 tells callers that nothing is selected.
                return -1;
            }
        }

        public DashStyle DashStyle
        {
            get 
            {
                Pen pen = (SelectedItem as Pen);
                if( pen != null )
                    return pen.DashStyle; 
                // With nothing selected this falls back to Solid, the style of the first preset.
                return DashStyle.Solid;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
