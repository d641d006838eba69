namespace AlveNia.Main
{
    partial class frmRelstrength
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRelstrength));
            this.relStrengthControl1 = new AlveNia.RelStrength.RelStrengthControl();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.influenceMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // relStrengthControl1
            // 
            this.relStrengthControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.relStrengthControl1.Location = new System.Drawing.Point(0, 29);
            this.relStrengthControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.relStrengthControl1.Name = "relStrengthControl1";
            this.relStrengthControl1.Size = new System.Drawing.Size(624, 560);
            this.relStrengthControl1.TabIndex = 0;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.influenceMapToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 3);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(624, 26);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // influenceMapToolStripMenuItem
            // 
            this.influenceMapToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.influenceMapToolStripMenuItem.Name = "influenceMapToolStripMenuItem";
            this.influenceMapToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.influenceMapToolStripMenuItem.Text = "Influence Map";
            this.influenceMapToolStripMenuItem.Click += new System.EventHandler(this.influenceMapToolStripMenuItem_Click);
            // 
            // frmRelstrength
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 592);
            this.Controls.Add(this.relStrengthControl1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "frmRelstrength";
            this.TabText = "Influence Map";
            this.Text = "Influence Map";
            this.VisibleChanged += new System.EventHandler(this.frmRelstrength_VisibleChanged);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private AlveNia.RelStrength.RelStrengthControl relStrengthControl1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem influenceMapToolStripMenuItem;
    }
}
