/*
 * A user control that paints one time frame as centred text, or a horizontal line through its
 * middle when none is set, and overlays a translucent navy highlight while the mouse is over it.
 * The mouse handlers only flip the hover flag and repaint, and OnPaint reads that flag together
 * with the TimeFrame property, so a new TimeFrame shows only on the next repaint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using AlveNia.Symbols;

namespace AlveNia.Charts.UI.BarSeriesPanel
{
	public class TimeFramePopupItem:UserControl
	{
		#region Time Frame

		public TimeFrame TimeFrame
		{
			get
			{
				return m_TimeFrame;
			}

			set
			{
				m_TimeFrame = value;
			}
		}
	
		#endregion

		#region Paint
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			Graphics g = e.Graphics;
			
			if(m_TimeFrame != null)
			{
				string strText = m_TimeFrame.ToString();
				SizeF szLabel = g.MeasureString(strText, Font);
				// Centres the label, with sizes cut to whole pixels: a control 100 wide and text
				// 40.6 wide give x = (100 - 40) / 2 = 30.
				Point ptLabel = new Point((this.Width - (int) szLabel.Width) / 2, (this.Height - (int) szLabel.Height) / 2);
				g.DrawString(strText, this.Font, new SolidBrush(Color.Black), ptLabel);
			}
			else
			{
				Point LeftPoint = new Point(0, Height / 2);
				Point RightPoint = new Point(Width, Height / 2);

				g.DrawLine(new Pen(Color.Black), LeftPoint, RightPoint);
			}
			
			if(m_bCursorHovers)
			{
				// Height - 1 keeps the bottom edge of the outline inside the control.
				Rectangle FillRect = new Rectangle(new Point(0, 0), new Size(Width, Height - 1));
				g.FillRectangle(new SolidBrush(Color.FromArgb(30, Color.Navy)), FillRect);
				g.DrawRectangle(new Pen(Color.Navy), FillRect);
			}
		}
		
		#endregion

		#region Mouse Events
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);

			m_bCursorHovers = true;
			this.Refresh();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);

			m_bCursorHovers = false;
			this.Refresh();
		}
		#endregion

		#region Members
		private TimeFrame m_TimeFrame = null;
		private bool m_bCursorHovers = false;
		#endregion
	}
}
