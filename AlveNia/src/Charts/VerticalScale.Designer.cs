namespace AlveNia.Charts
{
    partial class VerticalScale
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.actionList1 = new Crad.Windows.Forms.Actions.ActionList();
            this.actHideSelected = new Crad.Windows.Forms.Actions.Action();
            this.actHideExceptMain = new Crad.Windows.Forms.Actions.Action();
            this.actHideAllButThis = new Crad.Windows.Forms.Actions.Action();
            this.actHideAll = new Crad.Windows.Forms.Actions.Action();
            this.actShowAll = new Crad.Windows.Forms.Actions.Action();
            this.actMoveOppositeSide = new Crad.Windows.Forms.Actions.Action();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            ( (System.ComponentModel.ISupportInitialize)( this.actionList1 ) ).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // actionList1
            // 
            this.actionList1.Actions.Add( this.actHideSelected );
            this.actionList1.Actions.Add( this.actHideExceptMain );
            this.actionList1.Actions.Add( this.actHideAllButThis );
            this.actionList1.Actions.Add( this.actHideAll );
            this.actionList1.Actions.Add( this.actShowAll );
            this.actionList1.Actions.Add( this.actMoveOppositeSide );
            this.actionList1.ContainerControl = this;
            // 
            // actHideSelected
            // 
            this.actHideSelected.Text = "Hide";
            this.actHideSelected.ToolTipText = "Hide Selected Scale";
            this.actHideSelected.Execute += new System.EventHandler( this.actHideSelected_Execute );
            // 
            // actHideExceptMain
            // 
            this.actHideExceptMain.Text = "Hide All But Main";
            this.actHideExceptMain.ToolTipText = "Hide All Scales Except for Main";
            this.actHideExceptMain.Execute += new System.EventHandler( this.actHideExceptMain_Execute );
            // 
            // actHideAllButThis
            // 
            this.actHideAllButThis.Text = "Hide All But This";
            this.actHideAllButThis.ToolTipText = "Hide All Scales Except for This One";
            this.actHideAllButThis.Execute += new System.EventHandler( this.actHideAllButThis_Execute );
            // 
            // actHideAll
            // 
            this.actHideAll.Text = "Hide All";
            this.actHideAll.ToolTipText = "Hide All Scales";
            this.actHideAll.Execute += new System.EventHandler( this.actHideAll_Execute );
            // 
            // actShowAll
            // 
            this.actShowAll.Text = "Show All";
            this.actShowAll.ToolTipText = "Show All Scales";
            this.actShowAll.Execute += new System.EventHandler( this.actShowHidden_Execute );
            // 
            // actMoveOppositeSide
            // 
            this.actMoveOppositeSide.Text = "Move to the Opposite Side";
            this.actMoveOppositeSide.ToolTipText = "Move Scale to the Opposite Side";
            this.actMoveOppositeSide.Execute += new System.EventHandler( this.actMoveOppositeSide_Execute );
            // 
            // toolStripMenuItem1
            // 
            this.actionList1.SetAction( this.toolStripMenuItem1, this.actHideSelected );
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size( 212, 22 );
            this.toolStripMenuItem1.Text = "Hide";
            // 
            // toolStripMenuItem2
            // 
            this.actionList1.SetAction( this.toolStripMenuItem2, this.actHideAllButThis );
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size( 212, 22 );
            this.toolStripMenuItem2.Text = "Hide All But This";
            // 
            // toolStripMenuItem3
            // 
            this.actionList1.SetAction( this.toolStripMenuItem3, this.actHideExceptMain );
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size( 212, 22 );
            this.toolStripMenuItem3.Text = "Hide All But Main";
            // 
            // toolStripMenuItem4
            // 
            this.actionList1.SetAction( this.toolStripMenuItem4, this.actHideAll );
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size( 212, 22 );
            this.toolStripMenuItem4.Text = "Hide All";
            // 
            // toolStripMenuItem5
            // 
            this.actionList1.SetAction( this.toolStripMenuItem5, this.actShowAll );
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size( 212, 22 );
            this.toolStripMenuItem5.Text = "Show All";
            // 
            // toolStripMenuItem6
            // 
            this.actionList1.SetAction( this.toolStripMenuItem6, this.actMoveOppositeSide );
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size( 212, 22 );
            this.toolStripMenuItem6.Text = "Move to the Opposite Side";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem4,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripSeparator1,
            this.toolStripMenuItem5,
            this.toolStripSeparator2,
            this.toolStripMenuItem6} );
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size( 213, 148 );
            this.contextMenuStrip1.Opened += new System.EventHandler( this.contextMenuStrip1_Opened );
            this.contextMenuStrip1.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler( this.contextMenuStrip1_Closed );
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size( 209, 6 );
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size( 209, 6 );
            // 
            // VerticalScale
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Name = "VerticalScale";
            this.Size = new System.Drawing.Size( 46, 150 );
            this.DragOver += new System.Windows.Forms.DragEventHandler( this.VerticalScale_DragOver );
            this.DragDrop += new System.Windows.Forms.DragEventHandler( this.VerticalScale_DragDrop );
            this.DragLeave += new System.EventHandler( this.VerticalScale_DragLeave );
            ( (System.ComponentModel.ISupportInitialize)( this.actionList1 ) ).EndInit();
            this.contextMenuStrip1.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        private Crad.Windows.Forms.Actions.ActionList actionList1;
        private Crad.Windows.Forms.Actions.Action actHideSelected;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private Crad.Windows.Forms.Actions.Action actHideExceptMain;
        private Crad.Windows.Forms.Actions.Action actHideAll;
        private Crad.Windows.Forms.Actions.Action actShowAll;
        private Crad.Windows.Forms.Actions.Action actMoveOppositeSide;
        private Crad.Windows.Forms.Actions.Action actHideAllButThis;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
    }
}
