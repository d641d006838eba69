/*
 * A user control that paints a Transparency level fixed at construction. A non-zero level gets a
 * label at the left plus a swatch of BaseColor at that level's alpha, while a zero level gets only
 * a centred label. Hovering adds a translucent navy highlight, driven by a flag that the mouse
 * handlers set before forcing a repaint.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;

using AlveNia.Charts.Core;

namespace AlveNia.Charts.UI.BarSeriesPanel
{
	public class TransparencyPopupItem:UserControl
	{
		#region Static Members

		/// <summary>
		/// Layout in pixels: the width of the label column and the horizontal and vertical margins
		/// around the swatch.
		/// </summary>
		private static readonly int m_LabelWidth = 30;
		private static readonly int m_HorOffset = 5;
		private static readonly int m_VertOffset = 2;

		#endregion

		#region Color Transparency

		private Transparency m_Transp;
		private Color m_BaseColor;
		
		public Color BaseColor
		{
			get
			{
				return m_BaseColor;
			}

			set
			{
				m_BaseColor = value;
			}
		}
		
		public Transparency Transparency
		{
			get
			{
				return m_Transp;
			}
		}
		
		#endregion

		#region Constructors
		public TransparencyPopupItem(Transparency transp)
		{
			m_Transp = transp;
		}
		#endregion

		#region Paint
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			Graphics g = e.Graphics;
			
			// A zero level is drawn as text alone, so no swatch appears for it.
			if(m_Transp.Value != 0)
			{
				string strText = m_Transp.ToString();
				SizeF szLabel = g.MeasureString(strText, Font);
				g.DrawString(strText, this.Font, new SolidBrush(Color.Black), new Point(m_HorOffset, (this.Height - (int) szLabel.Height) / 2));
				
				Point LocationFill = new Point(m_LabelWidth + m_HorOffset, m_VertOffset);
				// The swatch fills what is left after the label column and margins, so a 120x20
				// control gives a rectangle at (35, 2) sized 80x16.
				Size  SizeFill = new Size(this.Width - m_HorOffset - LocationFill.X, this.Height - m_VertOffset - LocationFill.Y);
				// Only the alpha comes from the transparency and the RGB comes from BaseColor, so
				// a new BaseColor shows on the next paint.
				Color FillColor = Color.FromArgb(m_Transp.ToAlpha(), m_BaseColor);
				Rectangle FillRect = new Rectangle(LocationFill, SizeFill);
				g.FillRectangle(new SolidBrush(FillColor), FillRect);
			}
			else
			{
				string strText = m_Transp.ToString();
				SizeF szLabel = g.MeasureString(strText, Font);
				g.DrawString(strText, this.Font, new SolidBrush(Color.Black), new Point((this.Width - (int) szLabel.Width) / 2, (this.Height - (int) szLabel.Height) / 2));
			}
			
			if(m_bCursorHovers)
			{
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
		private bool m_bCursorHovers = false;
		#endregion
	}
}
