using System;
using System.Drawing;
using System.Windows.Forms;
using AlveNia.CommonTypes.Controls;

namespace AlveNia.Charts.UI
{
	/// <summary>
	/// Flat button under the chart legend. Less (the full legend is shown) draws a minus to
	/// collapse it; More (only the main title is shown) draws a plus to expand it.
	/// </summary>
	public class LegendFlatButton : FlatButton
	{
		public enum Types { Less, More }

		private Types m_Type = Types.Less;

		public Types Type
		{
			get { return m_Type; }
			set { m_Type = value; Invalidate(); }
		}

		public LegendFlatButton()
		{
			Text = "";
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);

			Graphics g = pe.Graphics;
			int l = 3, t = 3, r = Width - 5, b = Height - 5;
			int cx = Width / 2 - 1, cy = Height / 2 - 1;
			using (Pen pen = new Pen(Color.Black))
			{
				g.DrawRectangle(pen, 1, 1, Width - 4, Height - 4);
				g.DrawLine(pen, l, cy, r, cy);
				if (m_Type == Types.More)
					g.DrawLine(pen, cx, t, cx, b);
			}
		}
	}
}
