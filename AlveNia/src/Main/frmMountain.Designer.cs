namespace AlveNia.Main
{
    partial class frmMountain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMountain));
            this.tsChart = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cbSymbol = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.edNumOfBars = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.cbConfiguration = new System.Windows.Forms.ToolStripComboBox();
            this.m_ChartSet = new AlveNia.Charts.ChartSet();
            this.tsChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsChart
            // 
            this.tsChart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.cbSymbol,
            this.toolStripSeparator1,
            this.toolStripLabel2,
            this.edNumOfBars,
            this.toolStripSeparator2,
            this.toolStripLabel3,
            this.cbConfiguration});
            this.tsChart.Location = new System.Drawing.Point(0, 0);
            this.tsChart.Name = "tsChart";
            this.tsChart.Size = new System.Drawing.Size(892, 31);
            this.tsChart.TabIndex = 1;
            this.tsChart.Text = "tsChart";
            this.tsChart.Visible = false;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(60, 28);
            this.toolStripLabel1.Text = "Symbol:";
            // 
            // cbSymbol
            // 
            this.cbSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbSymbol.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.cbSymbol.Name = "cbSymbol";
            this.cbSymbol.Size = new System.Drawing.Size(99, 31);
            this.cbSymbol.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbSymbol_KeyDown);
            this.cbSymbol.DropDownClosed += new System.EventHandler(this.cbSymbol_DropDownClosed);
            this.cbSymbol.TextChanged += new System.EventHandler(this.cbSymbol_TextChanged);
            this.cbSymbol.DropDown += new System.EventHandler(this.cbSymbol_DropDown);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(117, 28);
            this.toolStripLabel2.Text = "Number of Bars:";
            // 
            // edNumOfBars
            // 
            this.edNumOfBars.Name = "edNumOfBars";
            this.edNumOfBars.Size = new System.Drawing.Size(65, 31);
            this.edNumOfBars.Text = "200";
            this.edNumOfBars.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edNumberOfBars_KeyDown);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(102, 28);
            this.toolStripLabel3.Text = "Configuration: ";
            // 
            // cbConfiguration
            // 
            this.cbConfiguration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbConfiguration.DropDownWidth = 170;
            this.cbConfiguration.Name = "cbConfiguration";
            this.cbConfiguration.Size = new System.Drawing.Size(199, 31);
            this.cbConfiguration.SelectedIndexChanged += new System.EventHandler(this.cbConfiguration_SelectedIndexChanged);
            // 
            // m_ChartSet
            // 
            this.m_ChartSet.AllowSubwindowManagement = false;
            this.m_ChartSet.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.m_ChartSet.BackImageMode = AlveNia.Charts.ChartSet.BackImageModeType.Stretch;
            this.m_ChartSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ChartSet.Form = null;
            this.m_ChartSet.Location = new System.Drawing.Point(0, 0);
            this.m_ChartSet.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_ChartSet.Name = "m_ChartSet";
            this.m_ChartSet.Size = new System.Drawing.Size(892, 534);
            this.m_ChartSet.TabIndex = 2;
            // 
            // frmMountain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 534);
            this.Controls.Add(this.m_ChartSet);
            this.Controls.Add(this.tsChart);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "frmMountain";
            this.VisibleChanged += new System.EventHandler(this.frmMountain_VisibleChanged);
            this.tsChart.ResumeLayout(false);
            this.tsChart.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip tsChart;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox cbSymbol;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripTextBox edNumOfBars;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox cbConfiguration;
        private AlveNia.Charts.ChartSet m_ChartSet;
    }
}
