/*
 * Lists one row per transparency level, from Min to Max, for a TransparencyButton. Hovering a row
 * writes its value to the owner as a live preview. Clicking keeps that value and hides the popup.
 * Closing any other way restores the value captured when the popup was built.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;

using AlveNia.Symbols;
using AlveNia.Charts.Core;

namespace AlveNia.Charts.UI.BarSeriesPanel
{
	public class TransparencyPopup : PopupPanel
	{
		static int m_ItemHeight = 22;

		TransparencyButton m_Owner = null;
		List<TransparencyPopupItem> m_Items = new List<TransparencyPopupItem>();
		Color m_BaseColor;

		private Transparency m_InitialTransparency;

		public Color BaseColor
		{
			get { return m_BaseColor; }
			// The setter pushes the colour to rows that already exist, because the owner assigns
			// it after the constructor has built them.
			set
			{
				m_BaseColor = value;
				foreach (TransparencyPopupItem item in m_Items)
					item.BaseColor = value;
			}
		}

		private System.ComponentModel.IContainer components = null;

		public TransparencyPopup(Point location, TransparencyButton owner)
			: base(location)
		{
			InitializeComponent();
			if (!DesignMode)
			{
				m_Owner = owner;
				// This value is saved so a preview can be undone if the popup closes without a
				// click.
				m_InitialTransparency = m_Owner.Transparency;

				// For example, Min 0 and Max 4 give 5 rows, which makes the popup 5 * 22 = 110
				// pixels high.
				int num = Transparency.Max - Transparency.Min + 1;
				Height = (num) * m_ItemHeight;
				Width = 150;


				for (int i = 0; i < num; i++)
				{
					TransparencyPopupItem item = new TransparencyPopupItem(new Transparency(i));
					item.Location = new Point(0, i * (m_ItemHeight));
					item.Width = Width;
					item.Height = m_ItemHeight;
					item.BaseColor = m_BaseColor;
					item.Click += new EventHandler(item_Click);
					item.MouseEnter += new EventHandler(item_MouseEnter);
					Controls.Add(item);
					m_Items.Add(item);
				}
			}
		}

		private void item_MouseEnter(object sender, EventArgs e)
		{
			// The preview changes the owner's real value immediately, not a copy.
			m_Owner.Transparency = (sender as TransparencyPopupItem).Transparency;
		}

		private void item_Click(object sender, EventArgs e)
		{
			m_Owner.Transparency = (sender as TransparencyPopupItem).Transparency;
			Hide();
		}

		protected override void OnDeactivate(EventArgs e)
		{
			// After a click the popup is already hidden, so the chosen value is not reverted here.
			if (this.Visible)
			{
				m_Owner.Transparency = m_InitialTransparency;
				Hide();
			}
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
			// TransparencyPopup
			// 
			this.BackColor = SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(214, 294);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "TransparencyPopup";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
