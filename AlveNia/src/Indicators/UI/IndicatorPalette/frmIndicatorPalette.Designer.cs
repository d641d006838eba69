namespace AlveNia.Indicators.UI.IndicatorPalette
{
    partial class frmIndicatorPalette
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIndicatorPalette));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbAddGroup = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAddIndicator = new System.Windows.Forms.ToolStripButton();
            this.tsbRemoveSelected = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbOpenAll = new System.Windows.Forms.ToolStripButton();
            this.tsbCloseAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.m_actionList = new Crad.Windows.Forms.Actions.ActionList();
            this.actAddGroup = new Crad.Windows.Forms.Actions.Action();
            this.actAddIndicator = new Crad.Windows.Forms.Actions.Action();
            this.actRemove = new Crad.Windows.Forms.Actions.Action();
            this.actOpenAll = new Crad.Windows.Forms.Actions.Action();
            this.actCloseAll = new Crad.Windows.Forms.Actions.Action();
            this.actOrderControls = new Crad.Windows.Forms.Actions.Action();
            this.actSelectAll = new Crad.Windows.Forms.Actions.Action();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_groupsPanel = new System.Windows.Forms.Panel();
            this.m_contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.m_actionList ) ).BeginInit();
            this.m_contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddGroup,
            this.toolStripSeparator1,
            this.tsbAddIndicator,
            this.tsbRemoveSelected,
            this.toolStripButton2,
            this.toolStripSeparator2,
            this.tsbOpenAll,
            this.tsbCloseAll,
            this.toolStripSeparator3,
            this.toolStripButton1} );
            this.toolStrip1.Location = new System.Drawing.Point( 0, 3 );
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size( 281, 25 );
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbAddGroup
            // 
            this.m_actionList.SetAction( this.tsbAddGroup, this.actAddGroup );
            this.tsbAddGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddGroup.Image = global::AlveNia.Icons.add_group_16;
            this.tsbAddGroup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddGroup.Name = "tsbAddGroup";
            this.tsbAddGroup.Size = new System.Drawing.Size( 23, 22 );
            this.tsbAddGroup.Text = "Add Group...";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size( 6, 25 );
            // 
            // tsbAddIndicator
            // 
            this.m_actionList.SetAction( this.tsbAddIndicator, this.actAddIndicator );
            this.tsbAddIndicator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddIndicator.Image = global::AlveNia.Icons.add_indicator_16;
            this.tsbAddIndicator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddIndicator.Name = "tsbAddIndicator";
            this.tsbAddIndicator.Size = new System.Drawing.Size( 23, 22 );
            this.tsbAddIndicator.Text = "Add Indicator...";
            // 
            // tsbRemoveSelected
            // 
            this.m_actionList.SetAction( this.tsbRemoveSelected, this.actRemove );
            this.tsbRemoveSelected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemoveSelected.Image = global::AlveNia.Icons.del_indicator_16;
            this.tsbRemoveSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveSelected.Name = "tsbRemoveSelected";
            this.tsbRemoveSelected.Size = new System.Drawing.Size( 23, 22 );
            this.tsbRemoveSelected.Text = "Remove Selected Indicator(s)";
            // 
            // toolStripButton2
            // 
            this.m_actionList.SetAction( this.toolStripButton2, this.actSelectAll );
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = global::AlveNia.Icons.select_all_indicators_16;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButton2.Text = "Select All";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size( 6, 25 );
            // 
            // tsbOpenAll
            // 
            this.m_actionList.SetAction( this.tsbOpenAll, this.actOpenAll );
            this.tsbOpenAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpenAll.Image = global::AlveNia.Icons.expand_16;
            this.tsbOpenAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpenAll.Name = "tsbOpenAll";
            this.tsbOpenAll.Size = new System.Drawing.Size( 23, 22 );
            this.tsbOpenAll.Text = "Expand All Groups";
            // 
            // tsbCloseAll
            // 
            this.m_actionList.SetAction( this.tsbCloseAll, this.actCloseAll );
            this.tsbCloseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCloseAll.Image = global::AlveNia.Icons.collapse_16;
            this.tsbCloseAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCloseAll.Name = "tsbCloseAll";
            this.tsbCloseAll.Size = new System.Drawing.Size( 23, 22 );
            this.tsbCloseAll.Text = "Collaps All Groups";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size( 6, 25 );
            // 
            // toolStripButton1
            // 
            this.m_actionList.SetAction( this.toolStripButton1, this.actOrderControls );
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::AlveNia.Icons.order_elements_16;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size( 23, 22 );
            this.toolStripButton1.Text = "Order Elements...";
            // 
            // m_actionList
            // 
            this.m_actionList.Actions.Add( this.actAddGroup );
            this.m_actionList.Actions.Add( this.actRemove );
            this.m_actionList.Actions.Add( this.actAddIndicator );
            this.m_actionList.Actions.Add( this.actOpenAll );
            this.m_actionList.Actions.Add( this.actCloseAll );
            this.m_actionList.Actions.Add( this.actOrderControls );
            this.m_actionList.Actions.Add( this.actSelectAll );
            this.m_actionList.ContainerControl = this;
            // 
            // actAddGroup
            // 
            this.actAddGroup.Image = global::AlveNia.Icons.add_group_16;
            this.actAddGroup.Text = "Add Group...";
            this.actAddGroup.ToolTipText = "Add Group...";
            this.actAddGroup.Execute += new System.EventHandler( this.actAddGroup_Execute );
            // 
            // actAddIndicator
            // 
            this.actAddIndicator.Image = global::AlveNia.Icons.add_indicator_16;
            this.actAddIndicator.Text = "Add Indicator...";
            this.actAddIndicator.ToolTipText = "Add Indicator...";
            this.actAddIndicator.Execute += new System.EventHandler( this.actAddIndicator_Execute );
            // 
            // actRemove
            // 
            this.actRemove.Image = global::AlveNia.Icons.del_indicator_16;
            this.actRemove.Text = "Remove Selected Indicator(s)";
            this.actRemove.ToolTipText = "Remove Selected Indicator(s)";
            this.actRemove.Execute += new System.EventHandler( this.actRemove_Execute );
            // 
            // actOpenAll
            // 
            this.actOpenAll.Image = global::AlveNia.Icons.expand_16;
            this.actOpenAll.Text = "Expand All Groups";
            this.actOpenAll.ToolTipText = "Expand All Groups";
            this.actOpenAll.Execute += new System.EventHandler( this.actOpenAll_Execute );
            // 
            // actCloseAll
            // 
            this.actCloseAll.Image = global::AlveNia.Icons.collapse_16;
            this.actCloseAll.Text = "Collaps All Groups";
            this.actCloseAll.ToolTipText = "Collaps All Groups";
            this.actCloseAll.Execute += new System.EventHandler( this.actCloseAll_Execute );
            // 
            // actOrderControls
            // 
            this.actOrderControls.Image = global::AlveNia.Icons.order_elements_16;
            this.actOrderControls.Text = "Order Elements...";
            this.actOrderControls.ToolTipText = "Order Elements...";
            this.actOrderControls.Execute += new System.EventHandler( this.actOrderControls_Execute );
            // 
            // actSelectAll
            // 
            this.actSelectAll.Image = global::AlveNia.Icons.select_all_indicators_16;
            this.actSelectAll.Text = "Select All";
            this.actSelectAll.ToolTipText = "Select All";
            this.actSelectAll.Execute += new System.EventHandler( this.actSelectAll_Execute );
            // 
            // toolStripMenuItem2
            // 
            this.m_actionList.SetAction( this.toolStripMenuItem2, this.actAddGroup );
            this.toolStripMenuItem2.Image = global::AlveNia.Icons.add_group_16;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size( 172, 22 );
            this.toolStripMenuItem2.Text = "Add Group...";
            // 
            // toolStripMenuItem3
            // 
            this.m_actionList.SetAction( this.toolStripMenuItem3, this.actAddIndicator );
            this.toolStripMenuItem3.Image = global::AlveNia.Icons.add_indicator_16;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size( 172, 22 );
            this.toolStripMenuItem3.Text = "Add Indicator...";
            // 
            // toolStripMenuItem5
            // 
            this.m_actionList.SetAction( this.toolStripMenuItem5, this.actOpenAll );
            this.toolStripMenuItem5.Image = global::AlveNia.Icons.expand_16;
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size( 172, 22 );
            this.toolStripMenuItem5.Text = "Expand All Groups";
            // 
            // toolStripMenuItem6
            // 
            this.m_actionList.SetAction( this.toolStripMenuItem6, this.actCloseAll );
            this.toolStripMenuItem6.Image = global::AlveNia.Icons.collapse_16;
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size( 172, 22 );
            this.toolStripMenuItem6.Text = "Collaps All Groups";
            // 
            // toolStripMenuItem7
            // 
            this.m_actionList.SetAction( this.toolStripMenuItem7, this.actOrderControls );
            this.toolStripMenuItem7.Image = global::AlveNia.Icons.order_elements_16;
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size( 172, 22 );
            this.toolStripMenuItem7.Text = "Order Elements...";
            // 
            // toolStripMenuItem1
            // 
            this.m_actionList.SetAction( this.toolStripMenuItem1, this.actSelectAll );
            this.toolStripMenuItem1.Image = global::AlveNia.Icons.select_all_indicators_16;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size( 172, 22 );
            this.toolStripMenuItem1.Text = "Select All";
            // 
            // m_groupsPanel
            // 
            this.m_groupsPanel.AutoScroll = true;
            this.m_groupsPanel.ContextMenuStrip = m_contextMenuStrip;
            this.m_groupsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupsPanel.Location = new System.Drawing.Point( 0, 28 );
            this.m_groupsPanel.Name = "m_groupsPanel";
            this.m_groupsPanel.Size = new System.Drawing.Size( 281, 148 );
            this.m_groupsPanel.TabIndex = 1;
            // 
            // m_contextMenuStrip
            // 
            this.m_contextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripSeparator4,
            this.toolStripMenuItem3,
            this.toolStripMenuItem1,
            this.toolStripSeparator5,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripSeparator6,
            this.toolStripMenuItem7} );
            this.m_contextMenuStrip.Name = "m_contextMenuStrip";
            this.m_contextMenuStrip.Size = new System.Drawing.Size( 173, 176 );
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size( 169, 6 );
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size( 169, 6 );
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size( 169, 6 );
            // 
            // frmIndicatorPalette
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size( 281, 179 );
            this.Controls.Add( this.m_groupsPanel );
            this.Controls.Add( this.toolStrip1 );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "frmIndicatorPalette";
            this.TabText = "Indicator Palette";
            this.Text = "Indicator Palette";
            this.toolStrip1.ResumeLayout( false );
            this.toolStrip1.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.m_actionList ) ).EndInit();
            this.m_contextMenuStrip.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private Crad.Windows.Forms.Actions.ActionList m_actionList;
        private System.Windows.Forms.Panel m_groupsPanel;
        private System.Windows.Forms.ToolStripButton tsbAddGroup;
	private Crad.Windows.Forms.Actions.Action actAddGroup;
	private Crad.Windows.Forms.Actions.Action actRemove;
        private System.Windows.Forms.ToolStripButton tsbRemoveSelected;
	private Crad.Windows.Forms.Actions.Action actAddIndicator;
        private System.Windows.Forms.ToolStripButton tsbAddIndicator;
	private Crad.Windows.Forms.Actions.Action actOpenAll;
	private Crad.Windows.Forms.Actions.Action actCloseAll;
        private System.Windows.Forms.ToolStripButton tsbOpenAll;
        private System.Windows.Forms.ToolStripButton tsbCloseAll;
	private Crad.Windows.Forms.Actions.Action actOrderControls;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ContextMenuStrip m_contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
	private Crad.Windows.Forms.Actions.Action actSelectAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;

    }
}
