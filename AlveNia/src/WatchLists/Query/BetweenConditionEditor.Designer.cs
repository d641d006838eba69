namespace AlveNia.WatchLists.Query
{
    partial class BetweenConditionEditor
    {
        #region Windows Form Designer generated code

        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label lblThen;
        private System.Windows.Forms.Label lblAnd;
        private System.Windows.Forms.TextBox edMin;
        private System.Windows.Forms.TextBox edMax;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.lblThen = new System.Windows.Forms.Label();
            this.lblAnd = new System.Windows.Forms.Label();
            this.edMin = new System.Windows.Forms.TextBox();
            this.edMax = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cmbType
            // 
            this.cmbType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(1, 28);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(174, 24);
            this.cmbType.TabIndex = 6;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // lblThen
            // 
            this.lblThen.AutoSize = true;
            this.lblThen.Location = new System.Drawing.Point(6, 59);
            this.lblThen.Name = "lblThen";
            this.lblThen.Size = new System.Drawing.Size(41, 17);
            this.lblThen.TabIndex = 10;
            this.lblThen.Text = "Than";
            // 
            // lblAnd
            // 
            this.lblAnd.AutoSize = true;
            this.lblAnd.Location = new System.Drawing.Point(6, 104);
            this.lblAnd.Name = "lblAnd";
            this.lblAnd.Size = new System.Drawing.Size(37, 17);
            this.lblAnd.TabIndex = 11;
            this.lblAnd.Text = "AND";
            // 
            // edMin
            // 
            this.edMin.Location = new System.Drawing.Point(1, 80);
            this.edMin.Name = "edMin";
            this.edMin.Size = new System.Drawing.Size(174, 22);
            this.edMin.TabIndex = 12;
            // 
            // edMax
            // 
            this.edMax.Location = new System.Drawing.Point(1, 134);
            this.edMax.Name = "edMax";
            this.edMax.Size = new System.Drawing.Size(174, 22);
            this.edMax.TabIndex = 13;
            // 
            // BetweenConditionEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.edMax);
            this.Controls.Add(this.edMin);
            this.Controls.Add(this.lblAnd);
            this.Controls.Add(this.lblThen);
            this.Controls.Add(this.cmbType);
            this.Name = "BetweenConditionEditor";
            this.Size = new System.Drawing.Size(175, 223);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
