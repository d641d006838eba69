using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AlveNia.Indicators.UI.IndicatorPalette
{
	/// <summary>
	/// The dotted tree branch left of a palette row: a line down from the group, and a stub to the
	/// row. The last row of a group ends the line at its middle.
	/// </summary>
	public class ctrlTreeLine : UserControl
	{
		private bool m_IsLast = false;
		private Pen m_DashedPen;

		public ctrlTreeLine()
		{
			m_DashedPen = new Pen(ctrlItemGroup.TreeControlColor);
			m_DashedPen.DashStyle = DashStyle.Dot;
			BackColor = SystemColors.Window;
		}

		public bool IsLast
		{
			get { return m_IsLast; }
			set
			{
				m_IsLast = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle r = ClientRectangle;
			// The line runs down the middle, under the group's open/close square.
			int cX = r.Width / 2;
			int cY = r.Height / 2;
			e.Graphics.DrawLine(m_DashedPen, cX, 0, cX, m_IsLast ? cY : r.Height - 1);
			e.Graphics.DrawLine(m_DashedPen, cX, cY, r.Width - 1, cY);
		}
	}
}
