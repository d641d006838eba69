/*
 * Shows a modal dialog where the user picks an indicator and a target group, then appends a
 * palette item built from that indicator to the group. Callers may pass the groups to the
 * constructor and a preselected group to AddIndicator, which returns the dialog result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.Indicators.UI.IndicatorPalette
{
	public class frmAddIndicator : Form
	{
		private Label label1;
		private IndicatorSelectorExtControl m_indicatorSelector;
		private ctrlIndicatorGroupSelector m_indicatorGroupSelector;
		private Label label2;
		private Button m_addButton;
		private Button m_cancelButton;
		private IContainer components = null;

		public frmAddIndicator()
		{
			InitializeComponent();
			// Add has no designer DialogResult, so only this handler closes the dialog with OK.
			m_addButton.Click += new EventHandler(m_addButton_Click);
		}

		public frmAddIndicator(IEnumerable<ctrlItemGroup> groups) : this()
		{
			m_indicatorGroupSelector.Groups = groups;
		}

		public DialogResult AddIndicator()
		{
			return ShowDialog();
		}

		public DialogResult AddIndicator(ctrlItemGroup group)
		{
			m_indicatorGroupSelector.SelectedGroup = group;
			return ShowDialog();
		}

		void m_addButton_Click(object sender, EventArgs e)
		{
			// If no indicator or no group is chosen, nothing is added and the dialog stays open.
			if (m_indicatorSelector.Indicator == null || m_indicatorGroupSelector.SelectedGroup == null) return;
			IndicatorPaletteItemProperties ps = new IndicatorPaletteItemProperties(m_indicatorSelector.Indicator);
			ctrlIndicatorPaletteItem item = new ctrlIndicatorPaletteItem(ps);
			m_indicatorGroupSelector.SelectedGroup.AddItem(item);
			// Setting DialogResult closes the modal dialog, so ShowDialog returns OK.
			DialogResult = DialogResult.OK;
		}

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
			this.label1 = new Label();
			this.m_indicatorSelector = new IndicatorSelectorExtControl();
			this.m_indicatorGroupSelector = new ctrlIndicatorGroupSelector();
			this.label2 = new Label();
			this.m_addButton = new Button();
			this.m_cancelButton = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(16, 23);
			this.label1.Margin = new Padding(4, 0, 4, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(62, 17);
			this.label1.TabIndex = 1;
			this.label1.Text = "Indicator";
			// 
			// m_indicatorSelector
			// 
			this.m_indicatorSelector.Indicator = null;
			this.m_indicatorSelector.Location = new Point(88, 15);
			this.m_indicatorSelector.Margin = new Padding(4, 4, 4, 4);
			this.m_indicatorSelector.Name = "m_indicatorSelector";
			this.m_indicatorSelector.OnlineValidation = true;
			this.m_indicatorSelector.ShowOnlyChartable = true;
			this.m_indicatorSelector.ShowRelativeStrength = true;
			this.m_indicatorSelector.Size = new Size(297, 73);
			this.m_indicatorSelector.TabIndex = 0;
			// 
			// m_indicatorGroupSelector
			// 
			this.m_indicatorGroupSelector.DisplayMember = "Name";
			this.m_indicatorGroupSelector.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_indicatorGroupSelector.FormattingEnabled = true;
			this.m_indicatorGroupSelector.Location = new Point(88, 103);
			this.m_indicatorGroupSelector.Margin = new Padding(4, 4, 4, 4);
			this.m_indicatorGroupSelector.Name = "m_indicatorGroupSelector";
			this.m_indicatorGroupSelector.SelectedGroup = null;
			this.m_indicatorGroupSelector.Size = new Size(296, 24);
			this.m_indicatorGroupSelector.TabIndex = 1;
			this.m_indicatorGroupSelector.ValueMember = "Name";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(16, 107);
			this.label2.Margin = new Padding(4, 0, 4, 0);
			this.label2.Name = "label2";
			this.label2.Size = new Size(69, 17);
			this.label2.TabIndex = 4;
			this.label2.Text = "To Group";
			// 
			// m_addButton
			// 
			this.m_addButton.Anchor = AnchorStyles.Bottom;
			this.m_addButton.Location = new Point(103, 145);
			this.m_addButton.Margin = new Padding(4, 4, 4, 4);
			this.m_addButton.Name = "m_addButton";
			this.m_addButton.Size = new Size(100, 28);
			this.m_addButton.TabIndex = 2;
			this.m_addButton.Text = "Add";
			this.m_addButton.UseVisualStyleBackColor = true;
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Anchor = AnchorStyles.Bottom;
			this.m_cancelButton.DialogResult = DialogResult.Cancel;
			this.m_cancelButton.Location = new Point(211, 145);
			this.m_cancelButton.Margin = new Padding(4, 4, 4, 4);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new Size(100, 28);
			this.m_cancelButton.TabIndex = 3;
			this.m_cancelButton.Text = "Cancel";
			this.m_cancelButton.UseVisualStyleBackColor = true;
			// 
			// frmAddIndicator
			// 
			this.AcceptButton = this.m_addButton;
			this.AutoScaleDimensions = new SizeF(8F, 16F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.m_cancelButton;
			this.ClientSize = new Size(412, 188);
			this.Controls.Add(this.m_cancelButton);
			this.Controls.Add(this.m_addButton);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.m_indicatorGroupSelector);
			this.Controls.Add(this.m_indicatorSelector);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Margin = new Padding(4, 4, 4, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddIndicator";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Add Indicator";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
