namespace AlveNia.CommonTypes.UI
{
    public partial class frmPreferences
    {
        private System.Windows.Forms.TreeView m_TreeView;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Panel m_TabPanel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btPropose;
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
            this.m_TreeView = new System.Windows.Forms.TreeView();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_TabPanel = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btPropose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_TreeView
            // 
            this.m_TreeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.m_TreeView.HideSelection = false;
            this.m_TreeView.Location = new System.Drawing.Point(16, 15);
            this.m_TreeView.Margin = new System.Windows.Forms.Padding(4);
            this.m_TreeView.Name = "m_TreeView";
            this.m_TreeView.Size = new System.Drawing.Size(221, 317);
            this.m_TreeView.TabIndex = 0;
            // 
            // m_OkButton
            // 
            this.m_OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_OkButton.Location = new System.Drawing.Point(503, 352);
            this.m_OkButton.Margin = new System.Windows.Forms.Padding(4);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(100, 28);
            this.m_OkButton.TabIndex = 4;
            this.m_OkButton.Text = "OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(611, 352);
            this.m_CancelButton.Margin = new System.Windows.Forms.Padding(4);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(100, 28);
            this.m_CancelButton.TabIndex = 4;
            this.m_CancelButton.Text = "Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            // 
            // m_TabPanel
            // 
            this.m_TabPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_TabPanel.Location = new System.Drawing.Point(247, 15);
            this.m_TabPanel.Margin = new System.Windows.Forms.Padding(4);
            this.m_TabPanel.Name = "m_TabPanel";
            this.m_TabPanel.Size = new System.Drawing.Size(464, 306);
            this.m_TabPanel.TabIndex = 5;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(247, 324);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(464, 9);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // btPropose
            // 
            this.btPropose.Location = new System.Drawing.Point(12, 352);
            this.btPropose.Name = "btPropose";
            this.btPropose.Size = new System.Drawing.Size(157, 28);
            this.btPropose.TabIndex = 7;
            this.btPropose.Text = "Propose improvement";
            this.btPropose.UseVisualStyleBackColor = true;
            this.btPropose.Click += new System.EventHandler(this.btPropose_Click);
            // 
            // frmPreferences
            // 
            this.AcceptButton = this.m_OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(727, 395);
            this.Controls.Add(this.btPropose);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_TabPanel);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.Controls.Add(this.m_TreeView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPreferences";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frm_HelpRequested);
            this.Load += new System.EventHandler(this.frmPreferences_Load);
            this.ResumeLayout(false);
        }
    }
}
