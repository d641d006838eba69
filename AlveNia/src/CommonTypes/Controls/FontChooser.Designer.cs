namespace AlveNia.CommonTypes.Controls
{
    partial class FontChooser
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
            this.lbSample = new System.Windows.Forms.Label();
            this.btChoose = new System.Windows.Forms.Button();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.SuspendLayout();
            // 
            // lbSample
            // 
            this.lbSample.AutoSize = true;
            this.lbSample.Location = new System.Drawing.Point(3, 5);
            this.lbSample.Name = "lbSample";
            this.lbSample.Size = new System.Drawing.Size(55, 17);
            this.lbSample.TabIndex = 0;
            this.lbSample.Text = "Sample";
            // 
            // btChoose
            // 
            this.btChoose.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btChoose.Location = new System.Drawing.Point(105, 3);
            this.btChoose.Name = "btChoose";
            this.btChoose.Size = new System.Drawing.Size(28, 23);
            this.btChoose.TabIndex = 1;
            this.btChoose.Text = "...";
            this.btChoose.UseVisualStyleBackColor = true;
            this.btChoose.Click += new System.EventHandler(this.btChoose_Click);
            // 
            // FontChooser
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.btChoose);
            this.Controls.Add(this.lbSample);
            this.Name = "FontChooser";
            this.Size = new System.Drawing.Size(133, 29);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbSample;
        private System.Windows.Forms.Button btChoose;
        private System.Windows.Forms.FontDialog fontDialog1;
    }
}
