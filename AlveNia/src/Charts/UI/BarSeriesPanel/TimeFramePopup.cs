/*
 * Shows a vertical popup of TimeFramePopupItem rows for the owning TimeFrameButton. The rows are
 * the primary time frames, a null separator row, then the alternative frames. Clicking a real row
 * sets the owner's TimeFrame, which updates its drawing object, and hides the popup. Losing focus
 * hides it without a change.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;

using AlveNia.Symbols;

namespace AlveNia.Charts.UI.BarSeriesPanel
{
	public class TimeFramePopup : PopupPanel
	{
		static readonly int m_ItemHeight = 18;
		TimeFrameButton m_Owner;

		private System.ComponentModel.IContainer components = null;

		public TimeFramePopup(Point location, TimeFrameButton owner)
			: base(location)
		{
			InitializeComponent();
			if (!DesignMode)
			{
				m_Owner = owner;
				List<TimeFrame> timeframes = new List<TimeFrame>();
				timeframes.AddRange (TimeFrame.PrimaryTimeFrames);
				// The null entry becomes a separator row with no time frame.
				timeframes.Add(null);		// separator
				timeframes.AddRange(TimeFrame.AlternativeTimeFrames);

				// The height covers every row including the separator. For example, 4 primary and
				// 3 alternative frames give 8 rows of 18, which is 144 pixels.
				Height = (timeframes.Count) * m_ItemHeight;
				Width = 100;

				int loc = 0;
				foreach (TimeFrame tf in timeframes)
				{
					TimeFramePopupItem item = new TimeFramePopupItem();
					item.Location = new Point(0, loc);
					item.Height = m_ItemHeight;
					item.Width = Width;
					item.TimeFrame = tf;
					item.Click += new EventHandler(Item_Click);
					Controls.Add(item);
					loc += m_ItemHeight;
				}
			}
		}


		private void Item_Click(object sender, EventArgs e)
		{
			TimeFramePopupItem item = sender as TimeFramePopupItem;
			// Clicks on the separator are ignored and the popup stays open.
			if (item.TimeFrame == null)
				return;
			m_Owner.TimeFrame = item.TimeFrame;
			Hide();
		}

		protected override void OnDeactivate(EventArgs e)
		{
			Hide();
		}

		#region Component Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// TimeFramePopup
			// 
			this.BackColor = SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(294, 294);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "TimeFramePopup";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
