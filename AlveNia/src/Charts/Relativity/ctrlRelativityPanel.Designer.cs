namespace AlveNia.Charts.Relativity
{
    partial class ctrlRelativityPanel
    {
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chbLeader = new System.Windows.Forms.CheckBox();
            this.chbRS_Leader = new System.Windows.Forms.CheckBox();
            this.chbSP500 = new System.Windows.Forms.CheckBox();
            this.chbRS_SP500 = new System.Windows.Forms.CheckBox();
            this.chbSymbol = new System.Windows.Forms.CheckBox();
            this.tbSymbolName = new AlveNia.Indicators.UI.IndicatorPalette.Controls.ctrlFlatTextBoxWithButton();
            this.cbtnLeader = new AlveNia.Indicators.UI.IndicatorPalette
                .FlatColorButton();
            this.cbtnSP500 = new AlveNia.Indicators.UI.IndicatorPalette
                .FlatColorButton();
            this.cbtnRS_Leader = new AlveNia.Indicators.UI.IndicatorPalette
                .FlatColorButton();
            this.cbtnRS_SP500 = new AlveNia.Indicators.UI.IndicatorPalette
                .FlatColorButton();
            this.cbtnSymbolColor = new AlveNia.Indicators.UI.IndicatorPalette
                .FlatColorButton();
            this.cbtnRS_Custom = new AlveNia.Indicators.UI.IndicatorPalette
                .FlatColorButton();
            this.tbRS_Custom = new AlveNia.Indicators.UI.IndicatorPalette.Controls.ctrlFlatTextBoxWithButton();
            this.chbRS_Custom = new System.Windows.Forms.CheckBox();
            this.cbtnMIndex = new AlveNia.Indicators.UI.IndicatorPalette
                .FlatColorButton();
            this.chbMIndex = new System.Windows.Forms.CheckBox();
            this.cbtnIIndex = new AlveNia.Indicators.UI.IndicatorPalette
                .FlatColorButton();
            this.chbIIndex = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chbLeader
            // 
            this.chbLeader.AutoSize = true;
            this.chbLeader.FlatAppearance.BorderSize = 0;
            this.chbLeader.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.chbLeader.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.chbLeader.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.chbLeader.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbLeader.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.chbLeader.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chbLeader.Location = new System.Drawing.Point(12, 10);
            this.chbLeader.Margin = new System.Windows.Forms.Padding(4);
            this.chbLeader.Name = "chbLeader";
            this.chbLeader.Size = new System.Drawing.Size(177, 21);
            this.chbLeader.TabIndex = 0;
            this.chbLeader.Text = "Leader of Market Sector";
            this.chbLeader.UseVisualStyleBackColor = true;
            this.chbLeader.CheckedChanged += new System.EventHandler(this.chbLeader_CheckedChanged);
            // 
            // chbRS_Leader
            // 
            this.chbRS_Leader.AutoSize = true;
            this.chbRS_Leader.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chbRS_Leader.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbRS_Leader.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.chbRS_Leader.Location = new System.Drawing.Point(12, 71);
            this.chbRS_Leader.Margin = new System.Windows.Forms.Padding(4);
            this.chbRS_Leader.Name = "chbRS_Leader";
            this.chbRS_Leader.Size = new System.Drawing.Size(172, 21);
            this.chbRS_Leader.TabIndex = 1;
            this.chbRS_Leader.Text = "Rel. Strength to Leader";
            this.chbRS_Leader.UseVisualStyleBackColor = true;
            this.chbRS_Leader.CheckedChanged += new System.EventHandler(this.chbRS_Leader_CheckedChanged);
            // 
            // chbSP500
            // 
            this.chbSP500.AutoSize = true;
            this.chbSP500.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chbSP500.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbSP500.ForeColor = System.Drawing.Color.FromArgb(192, 0, 192);
            this.chbSP500.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chbSP500.Location = new System.Drawing.Point(12, 41);
            this.chbSP500.Margin = new System.Windows.Forms.Padding(4);
            this.chbSP500.Name = "chbSP500";
            this.chbSP500.Size = new System.Drawing.Size(116, 21);
            this.chbSP500.TabIndex = 2;
            this.chbSP500.Text = "S&&P 500 Index";
            this.chbSP500.UseVisualStyleBackColor = true;
            this.chbSP500.CheckedChanged += new System.EventHandler(this.chbSP500_CheckedChanged);
            // 
            // chbRS_SP500
            // 
            this.chbRS_SP500.AutoSize = true;
            this.chbRS_SP500.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chbRS_SP500.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbRS_SP500.ForeColor = System.Drawing.Color.FromArgb(192, 0, 192);
            this.chbRS_SP500.Location = new System.Drawing.Point(12, 102);
            this.chbRS_SP500.Margin = new System.Windows.Forms.Padding(4);
            this.chbRS_SP500.Name = "chbRS_SP500";
            this.chbRS_SP500.Size = new System.Drawing.Size(182, 21);
            this.chbRS_SP500.TabIndex = 3;
            this.chbRS_SP500.Text = "Rel. Strength to S&&P 500";
            this.chbRS_SP500.UseVisualStyleBackColor = true;
            this.chbRS_SP500.CheckedChanged += new System.EventHandler(this.chbRS_SP500_CheckedChanged);
            // 
            // chbSymbol
            // 
            this.chbSymbol.AutoSize = true;
            this.chbSymbol.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chbSymbol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbSymbol.Location = new System.Drawing.Point(12, 133);
            this.chbSymbol.Margin = new System.Windows.Forms.Padding(4);
            this.chbSymbol.Name = "chbSymbol";
            this.chbSymbol.Size = new System.Drawing.Size(125, 21);
            this.chbSymbol.TabIndex = 4;
            this.chbSymbol.Text = "Custom Symbol:";
            this.chbSymbol.UseVisualStyleBackColor = true;
            this.chbSymbol.CheckedChanged += new System.EventHandler(this.chbSymbol_CheckedChanged);
            // 
            // tbSymbolName
            // 
            this.tbSymbolName.BackColor = System.Drawing.SystemColors.Window;
            this.tbSymbolName.BorderColor = System.Drawing.SystemColors.Window;
            this.tbSymbolName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbSymbolName.Location = new System.Drawing.Point(141, 133);
            this.tbSymbolName.Margin = new System.Windows.Forms.Padding(4);
            this.tbSymbolName.Name = "tbSymbolName";
            this.tbSymbolName.Size = new System.Drawing.Size(50, 25);
            this.tbSymbolName.TabIndex = 5;
            // 
            // cbtnLeader
            // 
            this.cbtnLeader.Color = System.Drawing.Color.FromArgb(0, 0, 192);
            this.cbtnLeader.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.cbtnLeader.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbtnLeader.Location = new System.Drawing.Point(204, 10);
            this.cbtnLeader.Margin = new System.Windows.Forms.Padding(4);
            this.cbtnLeader.Name = "cbtnLeader";
            this.cbtnLeader.Size = new System.Drawing.Size(43, 21);
            this.cbtnLeader.TabIndex = 6;
            this.cbtnLeader.TabStop = false;
            this.cbtnLeader.Text = "flatColorButton1";
            this.cbtnLeader.UseVisualStyleBackColor = true;
            this.cbtnLeader.ColorChanged += new System.EventHandler(this.cbtnLeader_ColorChanged);
            // 
            // cbtnSP500
            // 
            this.cbtnSP500.Color = System.Drawing.Color.FromArgb(192, 0, 192);
            this.cbtnSP500.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.cbtnSP500.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbtnSP500.Location = new System.Drawing.Point(204, 41);
            this.cbtnSP500.Margin = new System.Windows.Forms.Padding(4);
            this.cbtnSP500.Name = "cbtnSP500";
            this.cbtnSP500.Size = new System.Drawing.Size(43, 21);
            this.cbtnSP500.TabIndex = 7;
            this.cbtnSP500.TabStop = false;
            this.cbtnSP500.Text = "flatColorButton2";
            this.cbtnSP500.UseVisualStyleBackColor = true;
            this.cbtnSP500.ColorChanged += new System.EventHandler(this.cbtnSP500_ColorChanged);
            // 
            // cbtnRS_Leader
            // 
            this.cbtnRS_Leader.Color = System.Drawing.Color.FromArgb(0, 0, 192);
            this.cbtnRS_Leader.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.cbtnRS_Leader.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbtnRS_Leader.Location = new System.Drawing.Point(204, 71);
            this.cbtnRS_Leader.Margin = new System.Windows.Forms.Padding(4);
            this.cbtnRS_Leader.Name = "cbtnRS_Leader";
            this.cbtnRS_Leader.Size = new System.Drawing.Size(43, 21);
            this.cbtnRS_Leader.TabIndex = 8;
            this.cbtnRS_Leader.TabStop = false;
            this.cbtnRS_Leader.Text = "flatColorButton3";
            this.cbtnRS_Leader.UseVisualStyleBackColor = true;
            this.cbtnRS_Leader.ColorChanged += new System.EventHandler(this.cbtnRS_Leader_ColorChanged);
            // 
            // cbtnRS_SP500
            // 
            this.cbtnRS_SP500.Color = System.Drawing.Color.FromArgb(192, 0, 192);
            this.cbtnRS_SP500.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.cbtnRS_SP500.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbtnRS_SP500.Location = new System.Drawing.Point(204, 102);
            this.cbtnRS_SP500.Margin = new System.Windows.Forms.Padding(4);
            this.cbtnRS_SP500.Name = "cbtnRS_SP500";
            this.cbtnRS_SP500.Size = new System.Drawing.Size(43, 21);
            this.cbtnRS_SP500.TabIndex = 9;
            this.cbtnRS_SP500.TabStop = false;
            this.cbtnRS_SP500.Text = "flatColorButton4";
            this.cbtnRS_SP500.UseVisualStyleBackColor = true;
            this.cbtnRS_SP500.ColorChanged += new System.EventHandler(this.cbtnRS_SP500_ColorChanged);
            // 
            // cbtnSymbolColor
            // 
            this.cbtnSymbolColor.Color = System.Drawing.Color.Black;
            this.cbtnSymbolColor.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.cbtnSymbolColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbtnSymbolColor.Location = new System.Drawing.Point(204, 133);
            this.cbtnSymbolColor.Margin = new System.Windows.Forms.Padding(4);
            this.cbtnSymbolColor.Name = "cbtnSymbolColor";
            this.cbtnSymbolColor.Size = new System.Drawing.Size(43, 21);
            this.cbtnSymbolColor.TabIndex = 10;
            this.cbtnSymbolColor.TabStop = false;
            this.cbtnSymbolColor.Text = "flatColorButton4";
            this.cbtnSymbolColor.UseVisualStyleBackColor = true;
            this.cbtnSymbolColor.ColorChanged += new System.EventHandler(this.cbtnSymbolColor_ColorChanged);
            // 
            // cbtnRS_Custom
            // 
            this.cbtnRS_Custom.Color = System.Drawing.Color.Red;
            this.cbtnRS_Custom.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.cbtnRS_Custom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbtnRS_Custom.Location = new System.Drawing.Point(204, 163);
            this.cbtnRS_Custom.Margin = new System.Windows.Forms.Padding(4);
            this.cbtnRS_Custom.Name = "cbtnRS_Custom";
            this.cbtnRS_Custom.Size = new System.Drawing.Size(43, 21);
            this.cbtnRS_Custom.TabIndex = 13;
            this.cbtnRS_Custom.TabStop = false;
            this.cbtnRS_Custom.Text = "flatColorButton4";
            this.cbtnRS_Custom.UseVisualStyleBackColor = true;
            this.cbtnRS_Custom.ColorChanged += new System.EventHandler(this.cbtnRS_Custom_ColorChanged);
            // 
            // tbRS_Custom
            // 
            this.tbRS_Custom.BackColor = System.Drawing.SystemColors.Window;
            this.tbRS_Custom.BorderColor = System.Drawing.SystemColors.Window;
            this.tbRS_Custom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbRS_Custom.Location = new System.Drawing.Point(141, 163);
            this.tbRS_Custom.Margin = new System.Windows.Forms.Padding(4);
            this.tbRS_Custom.Name = "tbRS_Custom";
            this.tbRS_Custom.Size = new System.Drawing.Size(50, 25);
            this.tbRS_Custom.TabIndex = 12;
            // 
            // chbRS_Custom
            // 
            this.chbRS_Custom.AutoSize = true;
            this.chbRS_Custom.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chbRS_Custom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbRS_Custom.Location = new System.Drawing.Point(12, 163);
            this.chbRS_Custom.Margin = new System.Windows.Forms.Padding(4);
            this.chbRS_Custom.Name = "chbRS_Custom";
            this.chbRS_Custom.Size = new System.Drawing.Size(123, 21);
            this.chbRS_Custom.TabIndex = 11;
            this.chbRS_Custom.Text = "Rel. Strength to";
            this.chbRS_Custom.UseVisualStyleBackColor = true;
            this.chbRS_Custom.CheckedChanged += new System.EventHandler(this.chbRS_Custom_CheckedChanged);
            // 
            // cbtnMIndex
            // 
            this.cbtnMIndex.Color = System.Drawing.Color.FromArgb(0, 0, 192);
            this.cbtnMIndex.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.cbtnMIndex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbtnMIndex.Location = new System.Drawing.Point(204, 192);
            this.cbtnMIndex.Margin = new System.Windows.Forms.Padding(4);
            this.cbtnMIndex.Name = "cbtnMIndex";
            this.cbtnMIndex.Size = new System.Drawing.Size(43, 21);
            this.cbtnMIndex.TabIndex = 15;
            this.cbtnMIndex.TabStop = false;
            this.cbtnMIndex.Text = "flatColorButton1";
            this.cbtnMIndex.UseVisualStyleBackColor = true;
            this.cbtnMIndex.ColorChanged += new System.EventHandler(this.cbtnMIndex_ColorChanged);
            // 
            // chbMIndex
            // 
            this.chbMIndex.AutoSize = true;
            this.chbMIndex.FlatAppearance.BorderSize = 0;
            this.chbMIndex.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.chbMIndex.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.chbMIndex.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.chbMIndex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbMIndex.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.chbMIndex.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chbMIndex.Location = new System.Drawing.Point(12, 192);
            this.chbMIndex.Margin = new System.Windows.Forms.Padding(4);
            this.chbMIndex.Name = "chbMIndex";
            this.chbMIndex.Size = new System.Drawing.Size(165, 21);
            this.chbMIndex.TabIndex = 14;
            this.chbMIndex.Text = "Index of Market Sector";
            this.chbMIndex.UseVisualStyleBackColor = true;
            this.chbMIndex.CheckedChanged += new System.EventHandler(this.chbMIndex_CheckedChanged);
            // 
            // cbtnIIndex
            // 
            this.cbtnIIndex.Color = System.Drawing.Color.FromArgb(0, 0, 192);
            this.cbtnIIndex.FlatAppearance.BorderColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.cbtnIIndex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbtnIIndex.Location = new System.Drawing.Point(204, 221);
            this.cbtnIIndex.Margin = new System.Windows.Forms.Padding(4);
            this.cbtnIIndex.Name = "cbtnIIndex";
            this.cbtnIIndex.Size = new System.Drawing.Size(43, 21);
            this.cbtnIIndex.TabIndex = 17;
            this.cbtnIIndex.TabStop = false;
            this.cbtnIIndex.Text = "flatColorButton1";
            this.cbtnIIndex.UseVisualStyleBackColor = true;
            this.cbtnIIndex.ColorChanged += new System.EventHandler(this.cbtnIIndex_ColorChanged);
            // 
            // chbIIndex
            // 
            this.chbIIndex.AutoSize = true;
            this.chbIIndex.FlatAppearance.BorderSize = 0;
            this.chbIIndex.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.chbIIndex.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.chbIIndex.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.chbIIndex.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbIIndex.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.chbIIndex.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chbIIndex.Location = new System.Drawing.Point(12, 221);
            this.chbIIndex.Margin = new System.Windows.Forms.Padding(4);
            this.chbIIndex.Name = "chbIIndex";
            this.chbIIndex.Size = new System.Drawing.Size(127, 21);
            this.chbIIndex.TabIndex = 16;
            this.chbIIndex.Text = "Index of Industry";
            this.chbIIndex.UseVisualStyleBackColor = true;
            this.chbIIndex.CheckedChanged += new System.EventHandler(this.chbIIndex_CheckedChanged);
            // 
            // ctrlRelativityPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cbtnIIndex);
            this.Controls.Add(this.chbIIndex);
            this.Controls.Add(this.cbtnMIndex);
            this.Controls.Add(this.chbMIndex);
            this.Controls.Add(this.cbtnRS_Custom);
            this.Controls.Add(this.tbRS_Custom);
            this.Controls.Add(this.chbRS_Custom);
            this.Controls.Add(this.cbtnSymbolColor);
            this.Controls.Add(this.cbtnRS_SP500);
            this.Controls.Add(this.cbtnRS_Leader);
            this.Controls.Add(this.cbtnSP500);
            this.Controls.Add(this.cbtnLeader);
            this.Controls.Add(this.tbSymbolName);
            this.Controls.Add(this.chbSymbol);
            this.Controls.Add(this.chbRS_SP500);
            this.Controls.Add(this.chbSP500);
            this.Controls.Add(this.chbRS_Leader);
            this.Controls.Add(this.chbLeader);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ctrlRelativityPanel";
            this.Size = new System.Drawing.Size(255, 271);
            this.VisibleChanged += new System.EventHandler(this.ctrlRelativityPanel_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox chbLeader;
        private System.Windows.Forms.CheckBox chbRS_Leader;
        private System.Windows.Forms.CheckBox chbSP500;
        private System.Windows.Forms.CheckBox chbRS_SP500;
        private System.Windows.Forms.CheckBox chbSymbol;
        private AlveNia.Indicators.UI.IndicatorPalette.Controls.ctrlFlatTextBoxWithButton tbSymbolName;
        private AlveNia.Indicators.UI.IndicatorPalette.FlatColorButton cbtnLeader;
        private AlveNia.Indicators.UI.IndicatorPalette.FlatColorButton cbtnSP500;
        private AlveNia.Indicators.UI.IndicatorPalette.FlatColorButton cbtnRS_Leader;
        private AlveNia.Indicators.UI.IndicatorPalette.FlatColorButton cbtnRS_SP500;
        private AlveNia.Indicators.UI.IndicatorPalette.FlatColorButton cbtnSymbolColor;
        private AlveNia.Indicators.UI.IndicatorPalette.FlatColorButton cbtnRS_Custom;
        private AlveNia.Indicators.UI.IndicatorPalette.Controls.ctrlFlatTextBoxWithButton tbRS_Custom;
        private System.Windows.Forms.CheckBox chbRS_Custom;
        private AlveNia.Indicators.UI.IndicatorPalette.FlatColorButton cbtnMIndex;
        private System.Windows.Forms.CheckBox chbMIndex;
        private AlveNia.Indicators.UI.IndicatorPalette.FlatColorButton cbtnIIndex;
        private System.Windows.Forms.CheckBox chbIIndex;
    }
}
