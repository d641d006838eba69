namespace AlveNia.Charts.UI.DrawingTools
{
	partial class FibLevelProperties
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lbFibLevels = new System.Windows.Forms.CheckedListBox();
			this.gbFLSelItem = new System.Windows.Forms.GroupBox();
			this.cbFLLineColor = new ColorButton.ColorButton();
			this.cbFLLineStyle = new AlveNia.CommonTypes.Controls.LineStyleCombo();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.edFLValue = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnRemoveFibLevel = new System.Windows.Forms.Button();
			this.btnAddFibLevel = new System.Windows.Forms.Button();
			this.gbFLSelItem.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbFibLevels
			// 
			this.lbFibLevels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)));
			this.lbFibLevels.FormattingEnabled = true;
			this.lbFibLevels.IntegralHeight = false;
			this.lbFibLevels.Items.AddRange(new object[] {
			"0.00%",
			"21.20%",
			"32.60%",
			"50.00%",
			"100.00%"});
			this.lbFibLevels.Location = new System.Drawing.Point(0, 5);
			this.lbFibLevels.Margin = new System.Windows.Forms.Padding(4);
			this.lbFibLevels.Name = "lbFibLevels";
			this.lbFibLevels.Size = new System.Drawing.Size(161, 152);
			this.lbFibLevels.TabIndex = 0;
			this.lbFibLevels.SelectedIndexChanged += new System.EventHandler(this.lbFibLevels_SelectedIndexChanged);
			this.lbFibLevels.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lbFibLevels_ItemCheck);
			// 
			// gbFLSelItem
			// 
			this.gbFLSelItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gbFLSelItem.Controls.Add(this.cbFLLineColor);
			this.gbFLSelItem.Controls.Add(this.cbFLLineStyle);
			this.gbFLSelItem.Controls.Add(this.label5);
			this.gbFLSelItem.Controls.Add(this.label4);
			this.gbFLSelItem.Controls.Add(this.edFLValue);
			this.gbFLSelItem.Controls.Add(this.label3);
			this.gbFLSelItem.Location = new System.Drawing.Point(171, -1);
			this.gbFLSelItem.Margin = new System.Windows.Forms.Padding(4);
			this.gbFLSelItem.Name = "gbFLSelItem";
			this.gbFLSelItem.Padding = new System.Windows.Forms.Padding(4);
			this.gbFLSelItem.Size = new System.Drawing.Size(234, 159);
			this.gbFLSelItem.TabIndex = 1;
			this.gbFLSelItem.TabStop = false;
			this.gbFLSelItem.Text = "Selected Item";
			// 
			// cbFLLineColor
			// 
			this.cbFLLineColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbFLLineColor.Automatic = "Automatic";
			this.cbFLLineColor.Color = System.Drawing.Color.Blue;
			this.cbFLLineColor.Location = new System.Drawing.Point(95, 92);
			this.cbFLLineColor.Margin = new System.Windows.Forms.Padding(4);
			this.cbFLLineColor.MoreColors = "More Colors...";
			this.cbFLLineColor.Name = "cbFLLineColor";
			this.cbFLLineColor.Size = new System.Drawing.Size(122, 28);
			this.cbFLLineColor.TabIndex = 2;
			this.cbFLLineColor.UseVisualStyleBackColor = true;
			this.cbFLLineColor.Changed += new System.EventHandler(this.cbFLLineColor_Changed);
			// 
			// cbFLLineStyle
			// 
			this.cbFLLineStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbFLLineStyle.FormattingEnabled = true;
			this.cbFLLineStyle.Location = new System.Drawing.Point(95, 58);
			this.cbFLLineStyle.Margin = new System.Windows.Forms.Padding(4);
			this.cbFLLineStyle.Name = "cbFLLineStyle";
			this.cbFLLineStyle.Size = new System.Drawing.Size(120, 24);
			this.cbFLLineStyle.TabIndex = 1;
			this.cbFLLineStyle.SelectedIndexChanged += new System.EventHandler(this.cbFLLineStyle_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(9, 98);
			this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 17);
			this.label5.TabIndex = 3;
			this.label5.Text = "Line Color";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 62);
			this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(70, 17);
			this.label4.TabIndex = 2;
			this.label4.Text = "Line Style";
			// 
			// edFLValue
			// 
			this.edFLValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.edFLValue.Location = new System.Drawing.Point(95, 23);
			this.edFLValue.Margin = new System.Windows.Forms.Padding(4);
			this.edFLValue.Name = "edFLValue";
			this.edFLValue.Size = new System.Drawing.Size(119, 22);
			this.edFLValue.TabIndex = 0;
			this.edFLValue.TextChanged += new System.EventHandler(this.edFLValue_TextChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 27);
			this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(44, 17);
			this.label3.TabIndex = 0;
			this.label3.Text = "Value";
			// 
			// btnRemoveFibLevel
			// 
			this.btnRemoveFibLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnRemoveFibLevel.Location = new System.Drawing.Point(85, 165);
			this.btnRemoveFibLevel.Margin = new System.Windows.Forms.Padding(4);
			this.btnRemoveFibLevel.Name = "btnRemoveFibLevel";
			this.btnRemoveFibLevel.Size = new System.Drawing.Size(77, 28);
			this.btnRemoveFibLevel.TabIndex = 3;
			this.btnRemoveFibLevel.Text = "&Remove";
			this.btnRemoveFibLevel.UseVisualStyleBackColor = true;
			this.btnRemoveFibLevel.Click += new System.EventHandler(this.btnRemoveFibLevel_Click);
			// 
			// btnAddFibLevel
			// 
			this.btnAddFibLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAddFibLevel.Location = new System.Drawing.Point(0, 165);
			this.btnAddFibLevel.Margin = new System.Windows.Forms.Padding(4);
			this.btnAddFibLevel.Name = "btnAddFibLevel";
			this.btnAddFibLevel.Size = new System.Drawing.Size(77, 28);
			this.btnAddFibLevel.TabIndex = 2;
			this.btnAddFibLevel.Text = "&Add";
			this.btnAddFibLevel.UseVisualStyleBackColor = true;
			this.btnAddFibLevel.Click += new System.EventHandler(this.btnAddFibLevel_Click);
			// 
			// FibLevelProperties
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.lbFibLevels);
			this.Controls.Add(this.gbFLSelItem);
			this.Controls.Add(this.btnRemoveFibLevel);
			this.Controls.Add(this.btnAddFibLevel);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "FibLevelProperties";
			this.Size = new System.Drawing.Size(409, 193);
			this.gbFLSelItem.ResumeLayout(false);
			this.gbFLSelItem.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.CheckedListBox lbFibLevels;
		private System.Windows.Forms.GroupBox gbFLSelItem;
		private ColorButton.ColorButton cbFLLineColor;
		private AlveNia.CommonTypes.Controls.LineStyleCombo cbFLLineStyle;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox edFLValue;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnRemoveFibLevel;
		private System.Windows.Forms.Button btnAddFibLevel;
	}
}
