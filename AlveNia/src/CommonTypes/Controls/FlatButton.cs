/*
 * A flat, transparent button that swaps its border to the system highlight colour while the mouse
 * is over it and restores the saved colour when the mouse leaves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.CommonTypes.Controls
{
	public class FlatButton : Button
	{
		private Color m_PrevBorderColor;
      private IContainer components = null;
		
		public FlatButton()
		{
			InitializeComponent();
			this.FlatStyle = FlatStyle.Flat;
			this.BackColor = Color.Transparent;
			this.FlatAppearance.BorderColor = SystemColors.Window;
			this.FlatAppearance.MouseDownBackColor = SystemColors.GradientActiveCaption;
			this.FlatAppearance.MouseOverBackColor = SystemColors.GradientActiveCaption;
			this.TabStop = false;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			this.FlatAppearance.BorderColor = m_PrevBorderColor;
			this.Invalidate();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			// Saved here so OnMouseLeave can put back whatever border colour was set, not always
			// SystemColors.Window.
			m_PrevBorderColor = this.FlatAppearance.BorderColor;
			this.FlatAppearance.BorderColor = SystemColors.Highlight;
			this.Invalidate();
		}

      protected override void Dispose(bool disposing)
      {
         // Disposes the container created by InitializeComponent only on explicit disposal, not
         // from a finalizer.
         if (disposing && components != null)
            components.Dispose();
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
      }
	}
}
