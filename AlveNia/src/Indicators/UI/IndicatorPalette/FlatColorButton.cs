using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.Indicators.UI.IndicatorPalette
{
	/// <summary>
	/// A flat button filled with its colour; a click picks another one in the colour dialog.
	/// Every assignment of Color raises ColorChanged.
	/// </summary>
	public class FlatColorButton : Button
	{
		private Color m_Color = Color.Black;

		public event EventHandler ColorChanged;

		public Color Color
		{
			get { return m_Color; }
			set
			{
				m_Color = value;
				Invalidate();
				if (ColorChanged != null)
					ColorChanged(this, EventArgs.Empty);
			}
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (ColorDialog dlg = new ColorDialog())
			{
				dlg.Color = m_Color;
				if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
					Color = dlg.Color;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle r = ClientRectangle;
			r.Inflate(-3, -3);
			using (SolidBrush brush = new SolidBrush(m_Color))
				e.Graphics.FillRectangle(brush, r);
		}
	}
}
