namespace AlveNia.MarketMap
{
    partial class frmMarketMap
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMarketMap));
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.marketMapControl1 = new MarketMapControl();
            this.horisontalScale1 = new HorisontalScale();
            this.verticalScale1 = new VerticalScale();
            this.numX = new System.Windows.Forms.NumericUpDown();
            this.numY = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.actionList1 = new Crad.Windows.Forms.Actions.ActionList();
            this.actPersonal = new Crad.Windows.Forms.Actions.Action();
            this.actQuery = new Crad.Windows.Forms.Actions.Action();
            this.asdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.action1 = new Crad.Windows.Forms.Actions.Action();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cbX = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.cbY = new System.Windows.Forms.ToolStripComboBox();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionList1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Controls.Add(this.numX);
            this.panel1.Controls.Add(this.numY);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 29);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(589, 519);
            this.panel1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.verticalScale1);
            this.splitContainer1.Size = new System.Drawing.Size(589, 519);
            this.splitContainer1.SplitterDistance = 528;
            this.splitContainer1.TabIndex = 19;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.marketMapControl1);
            this.splitContainer2.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.horisontalScale1);
            this.splitContainer2.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer2.Size = new System.Drawing.Size(528, 519);
            this.splitContainer2.SplitterDistance = 454;
            this.splitContainer2.TabIndex = 20;
            this.splitContainer2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer2_SplitterMoved);
            // 
            // marketMapControl1
            // 
            this.marketMapControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.marketMapControl1.Location = new System.Drawing.Point(0, 0);
            this.marketMapControl1.Name = "marketMapControl1";
            this.marketMapControl1.Size = new System.Drawing.Size(528, 454);
            this.marketMapControl1.TabIndex = 10;
            this.marketMapControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.marketMapControl1_MouseDown);
            this.marketMapControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.marketMapControl1_MouseMove);
            this.marketMapControl1.SizeChanged += new System.EventHandler(this.marketMapControl1_SizeChanged);
            // 
            // horisontalScale1
            // 
            this.horisontalScale1.BackColor = System.Drawing.Color.White;
            this.horisontalScale1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.horisontalScale1.IsDescrete = false;
            this.horisontalScale1.Location = new System.Drawing.Point(0, 0);
            this.horisontalScale1.Max = 100D;
            this.horisontalScale1.Min = 0D;
            this.horisontalScale1.Name = "horisontalScale1";
            this.horisontalScale1.Names = ((System.Collections.Generic.IList<string>)(resources.GetObject("horisontalScale1.Names")));
            this.horisontalScale1.Selection = null;
            this.horisontalScale1.Size = new System.Drawing.Size(528, 61);
            this.horisontalScale1.TabIndex = 17;
            // 
            // verticalScale1
            // 
            this.verticalScale1.BackColor = System.Drawing.Color.White;
            this.verticalScale1.Dock = System.Windows.Forms.DockStyle.Top;
            this.verticalScale1.IsDescrete = false;
            this.verticalScale1.Location = new System.Drawing.Point(0, 0);
            this.verticalScale1.Max = 100D;
            this.verticalScale1.Min = 0D;
            this.verticalScale1.Name = "verticalScale1";
            this.verticalScale1.Names = ((System.Collections.Generic.IList<string>)(resources.GetObject("verticalScale1.Names")));
            this.verticalScale1.Selection = null;
            this.verticalScale1.Size = new System.Drawing.Size(57, 450);
            this.verticalScale1.TabIndex = 18;
            // 
            // numX
            // 
            this.numX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numX.Location = new System.Drawing.Point(459, 490);
            this.numX.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numX.Name = "numX";
            this.numX.Size = new System.Drawing.Size(50, 22);
            this.numX.TabIndex = 14;
            this.numX.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numX.Visible = false;
            this.numX.ValueChanged += new System.EventHandler(this.timer1_Tick);
            // 
            // numY
            // 
            this.numY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numY.Location = new System.Drawing.Point(515, 490);
            this.numY.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numY.Name = "numY";
            this.numY.Size = new System.Drawing.Size(57, 22);
            this.numY.TabIndex = 13;
            this.numY.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numY.Visible = false;
            this.numY.ValueChanged += new System.EventHandler(this.numX_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(257, 17);
            this.label3.TabIndex = 1;
            this.label3.Text = "There is no data in WatchList to dispaly";
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 1000;
            this.toolTip1.AutoPopDelay = 32000;
            this.toolTip1.InitialDelay = 1000;
            this.toolTip1.ReshowDelay = 200;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // actionList1
            // 
            this.actionList1.Actions.Add(this.actPersonal);
            this.actionList1.Actions.Add(this.actQuery);
            this.actionList1.ContainerControl = this;
            // 
            // actPersonal
            // 
            this.actPersonal.Text = "Make a Personal WatchList";
            this.actPersonal.Execute += new System.EventHandler(this.actPersonal_Execute);
            // 
            // actQuery
            // 
            this.actQuery.Text = "Make a Query";
            this.actQuery.Execute += new System.EventHandler(this.actQuery_Execute);
            // 
            // asdToolStripMenuItem
            // 
            this.actionList1.SetAction(this.asdToolStripMenuItem, this.actPersonal);
            this.asdToolStripMenuItem.Name = "asdToolStripMenuItem";
            this.asdToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.asdToolStripMenuItem.Text = "Make a Personal WatchList";
            // 
            // sdToolStripMenuItem
            // 
            this.actionList1.SetAction(this.sdToolStripMenuItem, this.actQuery);
            this.sdToolStripMenuItem.Name = "sdToolStripMenuItem";
            this.sdToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.sdToolStripMenuItem.Text = "Make a Query";
            // 
            // action1
            // 
            this.action1.Text = "Make Personal WatchList";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.asdToolStripMenuItem,
            this.sdToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(267, 48);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.cbX,
            this.toolStripLabel2,
            this.cbY});
            this.toolStrip1.Location = new System.Drawing.Point(0, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(589, 26);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(36, 23);
            this.toolStripLabel1.Text = "Hor.";
            this.toolStripLabel1.ToolTipText = "Horizontal Axis";
            // 
            // cbX
            // 
            this.cbX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbX.Name = "cbX";
            this.cbX.Size = new System.Drawing.Size(170, 26);
            this.cbX.ToolTipText = "Horizontal Axis";
            this.cbX.SelectedIndexChanged += new System.EventHandler(this.cbX_SelectedIndexChanged);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(40, 23);
            this.toolStripLabel2.Text = "Vert.";
            this.toolStripLabel2.ToolTipText = "Vertical Axis";
            // 
            // cbY
            // 
            this.cbY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbY.Name = "cbY";
            this.cbY.Size = new System.Drawing.Size(170, 26);
            this.cbY.ToolTipText = "Vertical Axis";
            this.cbY.SelectedIndexChanged += new System.EventHandler(this.cbY_SelectedIndexChanged);
            // 
            // frmMarketMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(589, 551);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMarketMap";
            this.TabText = "Market Map";
            this.Text = "Market Map";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMarketMap_KeyDown);
            this.ResizeEnd += new System.EventHandler(this.frmMarketMap_ResizeEnd);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionList1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private VerticalScale verticalScale1;
        private System.Windows.Forms.NumericUpDown numX;
        private HorisontalScale horisontalScale1;
        private System.Windows.Forms.NumericUpDown numY;
        private MarketMapControl marketMapControl1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer timer1;
        private Crad.Windows.Forms.Actions.ActionList actionList1;
        private Crad.Windows.Forms.Actions.Action actPersonal;
        private Crad.Windows.Forms.Actions.Action actQuery;
        private Crad.Windows.Forms.Actions.Action action1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem asdToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sdToolStripMenuItem;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripComboBox cbX;
        private System.Windows.Forms.ToolStripComboBox cbY;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
    }
}
