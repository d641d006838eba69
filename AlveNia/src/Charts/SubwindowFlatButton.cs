using System;
using System.Drawing;
using System.Windows.Forms;
using AlveNia.CommonTypes.Controls;

namespace AlveNia.Charts
{
	/// <summary>
	/// Small flat button on a subwindow's edge that draws its glyph by Type: a cross to close, an
	/// arrow to move the subwindow up or down, a plus to add a subwindow.
	/// </summary>
	public class SubwindowFlatButton : FlatButton
	{
		public enum Types { Close, Up, Down, Add }

		private Types m_Type = Types.Close;

		public Types Type
		{
			get { return m_Type; }
			set { m_Type = value; Invalidate(); }
		}

		public SubwindowFlatButton()
		{
			Text = "";
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);

			Graphics g = pe.Graphics;
			int l = 2, t = 2, r = Width - 4, b = Height - 4;
			int cx = Width / 2, cy = Height / 2;
			using (Pen pen = new Pen(Enabled ? Color.Black : Color.Gray))
			using (Brush brush = new SolidBrush(pen.Color))
			{
				switch (m_Type)
				{
					case Types.Close:
						g.DrawLine(pen, l, t, r, b);
						g.DrawLine(pen, l, b, r, t);
						break;
					case Types.Up:
						g.FillPolygon(brush, new Point[] { new Point(cx, t), new Point(r + 1, b), new Point(l - 1, b) });
						break;
					case Types.Down:
						g.FillPolygon(brush, new Point[] { new Point(l - 1, t), new Point(r + 1, t), new Point(cx, b) });
						break;
					case Types.Add:
						g.DrawLine(pen, cx, t, cx, b);
						g.DrawLine(pen, l, cy, r, cy);
						break;
				}
			}
		}
	}
}
