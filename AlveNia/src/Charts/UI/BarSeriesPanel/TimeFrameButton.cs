using System;

using System.Drawing;
using System.Windows.Forms;

using AlveNia.Symbols;

namespace AlveNia.Charts.UI.BarSeriesPanel
{
	/// <summary>
	/// Flat button that shows the series' bar time frame by its short name. A click opens a
	/// TimeFramePopup just below it.
	/// </summary>
	public class TimeFrameButton : BSFlatButton
	{
		public TimeFrame TimeFrame
		{
			get
			{
				// With no drawing object the button reports TF_UNKNOWN and ignores assignments.
				return (DrawingObject != null) ? DrawingObject.BarSeriesInfo.TimeFrame : TimeFrame.TF_UNKNOWN;
			}
			set
			{
				if (DrawingObject != null)
				{
					DrawingObject.BarSeriesInfo.TimeFrame = value;
					// A new time frame changes the calculated bars, so the calculation
					// notification is raised, not a drawing-only one.
					DrawingObject.NotifyCalculationPropertiesChanged();
				}
			}
		}

		public TimeFrameButton()
		{
			InitializeComponent();

			Text = "";
			ForeColor = Color.Navy;

			// This has no effect while DrawingObject is still null.
			TimeFrame = TimeFrame.TF_DAILY;
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);

			string s = TimeFrame.ShortName();

			Font f = new Font(Font.FontFamily, 8.0f);
			ForeColor = Color.Navy;

			Graphics g = pe.Graphics;
			SizeF sf = g.MeasureString(s, f);

			// The text is centred vertically with a 2 px side margin. For example, Height 20 and
			// text height 13 give a top of (20 - 13) / 2 = 3.
			Rectangle rc = new Rectangle(new Point(2, (int)(Height - sf.Height) / 2), new Size(Width - 4, (int)sf.Height));
			g.DrawString(s, f, new SolidBrush(Color.Black), rc);
		}


		protected override void OnClick(EventArgs e)
		{
			// Left and Bottom are in parent coordinates, so the parent converts them to screen
			// coordinates to place the popup under the button.
			Point loc = this.Parent.PointToScreen(new Point(Left, Bottom));
			TimeFramePopup popup = new TimeFramePopup(loc, this);
			popup.Show();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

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
