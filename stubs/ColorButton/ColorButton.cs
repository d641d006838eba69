// Stands in for ColorButton.ColorButton, a control of an outside library that can't be had:
// a button that shows a colour; a click opens a colour picker (here the standard ColorDialog),
// and a colour chosen there becomes Color and raises Changed.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ColorButton
{
    public class ColorButton : Button
    {
        Color m_Color = Color.Black;
        bool m_PanelVisible;

        /// <summary>Raised when the user has chosen a colour; setting Color from code does not raise it.</summary>
        public event EventHandler Changed;

        public Color Color
        {
            get { return m_Color; }
            set
            {
                m_Color = value;
                Invalidate();
            }
        }

        /// <summary>Caption of the picker's choice of the automatic colour; the standard dialog has no place for it.</summary>
        public string Automatic { get; set; }

        /// <summary>Caption of the picker's choice of further colours; the standard dialog has no place for it.</summary>
        public string MoreColors { get; set; }

        /// <summary>True while the picker is open.</summary>
        public bool PanelVisible
        {
            get { return m_PanelVisible; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = m_Color;
                dialog.FullOpen = true;
                DialogResult result;
                m_PanelVisible = true;
                try
                {
                    result = dialog.ShowDialog(FindForm());
                }
                finally
                {
                    m_PanelVisible = false;
                }
                if (result != DialogResult.OK)
                    return;
                Color = dialog.Color;
            }
            EventHandler handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Rectangle swatch = ClientRectangle;
            swatch.Inflate(-6, -6);
            if (swatch.Width <= 0 || swatch.Height <= 0)
                return;
            using (SolidBrush brush = new SolidBrush(Enabled ? m_Color : SystemColors.Control))
                pevent.Graphics.FillRectangle(brush, swatch);
            pevent.Graphics.DrawRectangle(SystemPens.ControlDark, swatch);
        }
    }
}
