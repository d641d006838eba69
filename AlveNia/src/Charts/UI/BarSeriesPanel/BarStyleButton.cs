/*
 * Draws a small preview of the series' up and down bars in their colours, and on click opens a
 * BarStylePopup below itself so the user can change them. UpColor and DownColor read and write the
 * DrawingInfo of the bound object, and each write is followed by NotifyDrawingPropertiesChanged.
 * Without a bound object the getters return green and red and the setters do nothing. Painting
 * uses the object's transparency-adjusted colours rather than these two properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlveNia.Charts.Core;

namespace AlveNia.Charts.UI.BarSeriesPanel
{
    /// <summary>
    /// Summary description for BarStyleButton.
    /// </summary>
    public class BarStyleButton : BSFlatButton
    {
        #region Properties

        #region UpColor

        [Browsable(false)]
        public Color UpColor
        {
            // Green is returned only while unbound, the same default the popup's up colour button
            // starts with.
            get { return DrawingObject != null ? DrawingObject.DrawingInfo.UpColor : Color.Green; }
            set
            {
                // Without a bound object the assigned colour is dropped, not stored.
                if (DrawingObject != null)
                {
                    DrawingObject.DrawingInfo.UpColor = value;
                    // Writing DrawingInfo alone announces nothing; this call lets the object's
                    // listeners learn of the change.
                    DrawingObject.NotifyDrawingPropertiesChanged();
                }
            }
        }

        #endregion // UpColor

        #region DownColor

        [Browsable(false)]
        public Color DownColor
        {
            get { return DrawingObject != null ? DrawingObject.DrawingInfo.DownColor : Color.Red; }
            set
            {
                if (DrawingObject != null)
                {
                    DrawingObject.DrawingInfo.DownColor = value;
                    DrawingObject.NotifyDrawingPropertiesChanged();
                }
            }
        }
        #endregion // DownColor

        #endregion //Properties
        #region Ctor/Dctor

        public BarStyleButton()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // With empty text the base paint leaves only background and border under the bars.
            Text = "";

            FlatStyle = FlatStyle.Flat;

        }
        #endregion // Ctor/Dctor
        #region Protected Implementation
        
        protected override void OnPaint(PaintEventArgs pe)
        {
            // The base paints first so the bars end up on top of the button background.
            base.OnPaint(pe);
            if (DrawingObject == null)
                return;
            // The left bar (barNum 1) has a 3-pixel top tick and a 5-pixel bottom tick, and the
            // right bar the reverse, so the two bars sit at different heights.
            DrawBar(pe.Graphics, DrawingObject.UpColorWithTransparency, 1, 3, 5);
            DrawBar(pe.Graphics, DrawingObject.DownColorWithTransparency, 2, 5, 3);
        }

        protected void DrawBar(Graphics g, Color color, int barNum, int upperLine, int bottomLine)
        {
            int offsetFromEdges = 2;
            int upTickLength = upperLine;
            int downTickLength = bottomLine;
            // With the 21x21 size and 2-pixel margin, barWidth is (21-8)/2 = 6, and bar 1 gets
            // height 21-4-3-5 = 9, running from y=5 to y=14.
            int barWidth = (Width - 4 * offsetFromEdges) / 2;
            int barHeight = Height - 2 * offsetFromEdges - upTickLength - downTickLength;
            Pen pen = new Pen(color);
            // barNum 1 centres on the left (x = 2+3 = 5 at width 21); any other value centres on
            // the right (x = 21-2-3 = 16).
            int horizontalLineCoord = barNum == 1 ?
                offsetFromEdges + barWidth / 2 : Width - offsetFromEdges - barWidth / 2;
            g.DrawLine(pen,
                new Point(horizontalLineCoord, offsetFromEdges),
                new Point(horizontalLineCoord, offsetFromEdges + upTickLength));
            Rectangle rect = new Rectangle(
                new Point(horizontalLineCoord - barWidth / 2, offsetFromEdges + upTickLength),
                new Size(barWidth, barHeight));
            // The outline and the fill use the same colour, so the bar appears solid.
            g.DrawRectangle(pen, rect);
            g.FillRectangle(new SolidBrush(color), rect);
            // The bottom tick runs up from the lower margin and meets the rectangle's bottom edge,
            // since barHeight already subtracted both ticks.
            g.DrawLine(pen,
                new Point(horizontalLineCoord, Height - offsetFromEdges),
                new Point(horizontalLineCoord, Height - offsetFromEdges - downTickLength));
        }

        protected override void OnClick(EventArgs e)
        {
            // Converts the button's bottom-left corner from the parent's client coordinates to the
            // screen so the popup opens right below the button; this requires a Parent.
            Point location = Parent.PointToScreen(new Point(Left, Bottom));
            BarStylePopup popup = new BarStylePopup(location, this);
            // Shown modeless; the popup hides itself on deactivation or Escape.
            popup.Show();
        }
        #endregion
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
        #endregion //Private Implementation

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Designer Generated Method

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion
    }
}
