namespace AlveNia.WatchLists
{
    partial class frmWLFieldEditor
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbStatic = new System.Windows.Forms.RadioButton();
            this.rbDynamic = new System.Windows.Forms.RadioButton();
            this.cbIndicator = new AlveNia.Indicators.IndicatorSelectorExtControl();
            this.pgDynamic = new System.Windows.Forms.PropertyGrid();
            this.cbCol = new System.Windows.Forms.ComboBox();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.grpStatic = new System.Windows.Forms.Panel();
            this.grpDynamic = new System.Windows.Forms.Panel();
            this.grpStatic.SuspendLayout();
            this.grpDynamic.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbStatic
            // 
            this.rbStatic.AutoSize = true;
            this.rbStatic.Checked = true;
            this.rbStatic.Location = new System.Drawing.Point(18, 12);
            this.rbStatic.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbStatic.Name = "rbStatic";
            this.rbStatic.Size = new System.Drawing.Size(141, 21);
            this.rbStatic.TabIndex = 0;
            this.rbStatic.TabStop = true;
            this.rbStatic.Text = "Symbol Properties";
            this.rbStatic.UseVisualStyleBackColor = true;
            this.rbStatic.Click += new System.EventHandler(this.rbStatic_Click);
            // 
            // rbDynamic
            // 
            this.rbDynamic.AutoSize = true;
            this.rbDynamic.Location = new System.Drawing.Point(18, 107);
            this.rbDynamic.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rbDynamic.Name = "rbDynamic";
            this.rbDynamic.Size = new System.Drawing.Size(87, 21);
            this.rbDynamic.TabIndex = 2;
            this.rbDynamic.Text = "Indicators";
            this.rbDynamic.UseVisualStyleBackColor = true;
            this.rbDynamic.Click += new System.EventHandler(this.rbDynamic_Click);
            // 
            // cbIndicator
            // 
            this.cbIndicator.Indicator = null;
            this.cbIndicator.Location = new System.Drawing.Point(9, 2);
            this.cbIndicator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbIndicator.Name = "cbIndicator";
            this.cbIndicator.OnlineValidation = true;
            this.cbIndicator.ShowRelativeStrength = true;
            this.cbIndicator.Size = new System.Drawing.Size(232, 59);
            this.cbIndicator.TabIndex = 0;
            this.cbIndicator.ShowOnlyChartable = false;
            this.cbIndicator.SelectedValueChanged += new System.EventHandler(this.cbIndicator_SelectedValueChanged);
            // 
            // pgDynamic
            // 
            this.pgDynamic.HelpVisible = false;
            this.pgDynamic.Location = new System.Drawing.Point(9, 65);
            this.pgDynamic.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pgDynamic.Name = "pgDynamic";
            this.pgDynamic.Size = new System.Drawing.Size(231, 89);
            this.pgDynamic.TabIndex = 1;
            this.pgDynamic.ToolbarVisible = false;
            // 
            // cbCol
            // 
            this.cbCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCol.FormattingEnabled = true;
            this.cbCol.Location = new System.Drawing.Point(3, 11);
            this.cbCol.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbCol.Name = "cbCol";
            this.cbCol.Size = new System.Drawing.Size(226, 24);
            this.cbCol.TabIndex = 1;
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.Location = new System.Drawing.Point(47, 316);
            this.btOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(100, 28);
            this.btOk.TabIndex = 4;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(152, 316);
            this.btCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(100, 28);
            this.btCancel.TabIndex = 5;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // grpStatic
            // 
            this.grpStatic.Controls.Add(this.cbCol);
            this.grpStatic.Location = new System.Drawing.Point(18, 34);
            this.grpStatic.Name = "grpStatic";
            this.grpStatic.Size = new System.Drawing.Size(242, 68);
            this.grpStatic.TabIndex = 1;
            // 
            // grpDynamic
            // 
            this.grpDynamic.Controls.Add(this.cbIndicator);
            this.grpDynamic.Controls.Add(this.pgDynamic);
            this.grpDynamic.Location = new System.Drawing.Point(12, 133);
            this.grpDynamic.Name = "grpDynamic";
            this.grpDynamic.Size = new System.Drawing.Size(267, 166);
            this.grpDynamic.TabIndex = 3;
            // 
            // frmWLFieldEditor
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(267, 358);
            this.Controls.Add(this.grpDynamic);
            this.Controls.Add(this.grpStatic);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.rbStatic);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.rbDynamic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWLFieldEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Column";
            this.grpStatic.ResumeLayout(false);
            this.grpDynamic.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rbStatic;
        private System.Windows.Forms.RadioButton rbDynamic;
        private System.Windows.Forms.ComboBox cbCol;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.PropertyGrid pgDynamic;
        private AlveNia.Indicators.IndicatorSelectorExtControl cbIndicator;
        private System.Windows.Forms.Panel grpStatic;
        private System.Windows.Forms.Panel grpDynamic;
    }
}
