/*
 * Shows a flat button that displays the bound drawing object's transparency and opens a
 * TransparencyPopup beneath itself. The Transparency property reads from DrawingObject, or gives
 * Default when there is none. Its setter writes the value and raises a drawing-properties
 * notification; it does nothing without an object. The main object is shown as None in gray, and
 * clicking does nothing for it.
 */
using System;

using AlveNia.Charts.Core;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace AlveNia.Charts.UI.BarSeriesPanel
{
	public class TransparencyButton : BSFlatButton
	{
		[Browsable(false)]
		public Transparency Transparency
		{
			get
			{
				// Default stands in when no drawing object is bound.
				return DrawingObject != null ? DrawingObject.Transparency : Transparency.Default;
			}
			set
			{
				if (DrawingObject != null)
				{
					DrawingObject.Transparency = value;
					DrawingObject.NotifyDrawingPropertiesChanged();
				}
			}
		}

		public TransparencyButton()
		{
			InitializeComponent();
			Text = "";
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);


            string s = Transparency.ToString();
            Color c = Color.Black;

            // The main object's transparency is not editable, so a fixed grayed None is drawn
            // instead of its value.
            if (DrawingObject != null && DrawingObject.IsMain)
            {
                s = Transparency.None.ToString();
                c = Color.Gray;
            }

            Font f = new Font(Font.FontFamily, 8.0f);
			ForeColor = Color.Navy;

			Graphics g = pe.Graphics;
			SizeF sf = g.MeasureString(s, f);

			// This centres the text vertically. For example, a height of 22 and a text height of
			// 14 give y = (22 - 14) / 2 = 4.
			Rectangle rc = new Rectangle(new Point(2, (int)(Height - sf.Height) / 2), new Size(Width - 4, (int)sf.Height));
			g.DrawString(s, f, new SolidBrush(c), rc);
		}


		protected override void OnClick(EventArgs e)
		{
            if (DrawingObject.IsMain)
                return;

            // The popup is placed at the button's bottom-left corner, converted to screen
            // coordinates through the parent.
            Point loc = this.Parent.PointToScreen(new Point(Left, Bottom));
			TransparencyPopup popup = new TransparencyPopup(loc, this);
			// BaseColor is set after construction, so the items only get the colour through the
			// popup's BaseColor setter.
			popup.BaseColor = DrawingObject.UpColor;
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
