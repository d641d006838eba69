/*
 * A dockable panel that shows market and index lamps on tabs, which a GlobalPanelTabsController
 * manages over the form's TabControl. Initialize must be called after construction: it creates the
 * controller and restores it from a binary file in the data folder, falling back to default tabs.
 * The form writes itself back to that file when the main form closes. Toolbar actions add, edit,
 * remove and reset tabs through the controller, and a size combo box drives BeaconSize, which
 * raises BeaconSizeChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using AlveNia.Lamps;

using ReadWriteLib;

using AlveNia.Lamps.UI;
using AlveNia.CommonTypes;
using AlveNia.CommonTypes.Controls;


namespace AlveNia.Main
{
    public class frmBeaconPanel: DockingWindow, IHelpProvided, IReadWritable
    {
        public frmBeaconPanel()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                Icon = System.Drawing.Icon.FromHandle( global::AlveNia.Icons._7_lamp.GetHicon() );

                // Saving hooks the main form's FormClosed rather than this panel's, so the tabs
                // are written when the main form closes, whatever happened to this panel before.
                Forms.Main.FormClosed += new FormClosedEventHandler( Main_FormClosed );

                // One combo item per BeaconSize value, in the order Enum.GetValues returns them.
                foreach(BeaconSize size in Enum.GetValues(typeof(BeaconSize)))
                    m_BeaconSizeSelector.Items.Add( new BeaconSizeComboboxItem(size) );
                m_BeaconSizeSelector.SelectedIndexChanged += new EventHandler( m_BeaconSizeSelector_SelectedIndexChanged );

                // The handler is subscribed first, so this selection fires it and sets BeaconSize
                // to the second listed value; the enum needs at least two members.
                m_BeaconSizeSelector.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// m_Controller stays null until this runs, and every lamp and tab action dereferences it,
        /// so this must be called before any of them.
        /// </summary>
        public void Initialize()
        {
            LoadOrDefaultTabController();
        }

        GlobalPanelTabsController m_Controller;
        BeaconSize                m_BeaconSize;

        public void AddMarketLamp(MarketLampParameters parameters)
        {
            // With no active tab the user is offered a new one; the lamp is added only if a tab is
            // active afterwards, so declining or cancelling drops it.
            CheckControllerForEmptiness();
            if( m_Controller.ActiveTab != null )
                m_Controller.AddMarketLamp( parameters );
        }

        public void AddIndexLamp(IndexLampParameters parameters)
        {
            CheckControllerForEmptiness();
            if( m_Controller.ActiveTab != null )
                m_Controller.AddIndexLamp( parameters );
        }

        public event EventHandler    BeaconSizeChanged;

        public BeaconSize BeaconSize
        {
            get
            {
                return m_BeaconSize;
            }
            protected set
            {
                // BeaconSizeChanged is raised only on an actual change, so reselecting the same
                // size does not notify listeners.
                if( m_BeaconSize != value )
                {
                    m_BeaconSize = value;
                    if( BeaconSizeChanged != null )
                        BeaconSizeChanged( this, EventArgs.Empty );
                }
            }
        }

        private void actAddTab_Execute(object sender, EventArgs e)
        {
            // The dialog is disposed by the using block; a tab is added only when the user
            // confirms with OK.
            using( frmAddGlobalPanelTab fmTab = new frmAddGlobalPanelTab( m_Controller ) )
                if( fmTab.AddNew() == DialogResult.OK )
                    m_Controller.AddTab(fmTab.Exchange, fmTab.TabName);
        }

        private void actRemoveTab_Execute(object sender, EventArgs e)
        {
            GlobalPanelTab activeTab = m_Controller.ActiveTab;
            if(activeTab != null)
            {
                // Removal needs the user's confirmation, and nothing happens when no tab is
                // active.
                if( Messenger.Qustion( String.Format( LampsDescr.RemoveTab, activeTab.Name ) ) )
                    m_Controller.RemoveActive();
            }
        }

        private void actResetTabs_Execute(object sender, EventArgs e)
        {
            m_Controller.SetDefaultTabs();
        }

        private void actEditTab_Execute(object sender, EventArgs e)
        {
            // A true result means there was no active tab and the user agreed to add one, so
            // editing stops there rather than opening the new tab for editing. If the user
            // declined, ActiveTab is still null and the check below skips the edit.
            if( CheckControllerForEmptiness() )
                return;

            GlobalPanelTab activeTab = m_Controller.ActiveTab;
            if( activeTab != null )
                using( frmAddGlobalPanelTab fmTab = new frmAddGlobalPanelTab( m_Controller ) )
                    if( fmTab.Edit( activeTab.Exchange, activeTab.Name ) == DialogResult.OK )
                    {
                        activeTab.Name = fmTab.TabName;
                        activeTab.Exchange = fmTab.Exchange;
                    }
        }

        /// <summary>
        /// Returns false whenever a tab is already active. It returns true only after the user
        /// accepts the prompt, even if the add dialog that follows is cancelled.
        /// </summary>
        private bool CheckControllerForEmptiness()
        {
            bool result = false;
            if( m_Controller.ActiveTab == null )
            {
                result = Messenger.Qustion( LampsDescr.QuesAddTab );
                if( result )
                    actAddTab_Execute( this, EventArgs.Empty );
            }
            return result;
        }

        private void m_BeaconSizeSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The as cast cannot yield null here, because the constructor adds only
            // BeaconSizeComboboxItem entries.
            BeaconSize = ( m_BeaconSizeSelector.SelectedItem as BeaconSizeComboboxItem ).Size;
            Invalidate();
        }

        #region IHelpProvided Members

        public string HelpKeyword
        {
            get 
            {
                return "market_beacons.htm";
            }
        }

        #endregion

        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Any failure while writing is swallowed, so a failed save loses the tab layout silently.
        /// EndWriting runs only if the writer was created.
        /// </summary>
        private void Save()
        {
            BinaryFileReadWriter rw = null;
            try
            {
                rw = new BinaryFileReadWriter( TabControllerFileName );
                rw.StartWriting();
                rw.Write( "BeaconsPanel", this );
            }
            catch( Exception )
            {
            }
            finally
            {
                if( rw!=null )
                    rw.EndWriting();
            }
        }

        /// <summary>
        /// The controller is created before reading because Read_v1 reads into m_Controller by
        /// reference. Any read error resets it to the default tabs. If reading leaves it null, a
        /// fresh controller with default tabs replaces it.
        /// </summary>
        private void LoadOrDefaultTabController()
        {
            m_Controller = new GlobalPanelTabsController( m_tabControl );
            BinaryFileReadWriter rw = null;
            try
            {
                rw = new BinaryFileReadWriter( TabControllerFileName );
                rw.StartReading();
                frmBeaconPanel self = this;
                rw.Read( "BeaconsPanel", ref self );
            }
            catch( System.Exception )
            {
                m_Controller.SetDefaultTabs();
            }
            finally
            {
                if(rw!=null)
                    rw.EndReading();
                if( m_Controller == null )
                {
                    m_Controller = new GlobalPanelTabsController( m_tabControl );
                    m_Controller.SetDefaultTabs();
                }
            }
        
        }

        /// <summary>
        /// The same path serves Save and LoadOrDefaultTabController, so both sides use one file.
        /// </summary>
        static readonly string TabControllerFileName = Folders.DataFolder + "\\"+"BeaconPanel.dat";

        #region IReadWritable Members

        /// <summary>
        /// Created lazily on the first RW_Helper access and reused afterwards.
        /// </summary>
        ReadWriteHelper m_RW = null;

        public ReadWriteHelper RW_Helper
        {
            get 
            {
                if( m_RW == null )
                {
                    m_RW = new ReadWriteHelper( this );
                }
                return m_RW;
            }
        }

        /// <summary>
        /// Read_v1 and Write must stay in step under the key TabController, because both use it for
        /// the controller.
        /// </summary>
        public RW_Version RW_Version
        {
            get 
            { 
                return new RW_Version( 1 );
            }
        }

        public void Read_v1(ReadWriter rw)
        {
            // The value is passed by ref, so the stored controller replaces the current
            // m_Controller and may leave it null.
            rw.Read( "TabController", ref m_Controller );
        }

        public void Write(ReadWriter rw)
        {
            rw.Write("TabController", m_Controller );
        }

        #endregion

#region Designer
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBeaconPanel));
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbAddTab = new System.Windows.Forms.ToolStripButton();
            this.tsbEditTab = new System.Windows.Forms.ToolStripButton();
            this.tsbRemoveActive = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbResetTabs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_BeaconSizeSelector = new System.Windows.Forms.ToolStripComboBox();
            this.m_actionList = new Crad.Windows.Forms.Actions.ActionList();
            this.actAddTab = new Crad.Windows.Forms.Actions.Action();
            this.actEditTab = new Crad.Windows.Forms.Actions.Action();
            this.actRemoveTab = new Crad.Windows.Forms.Actions.Action();
            this.actResetTabs = new Crad.Windows.Forms.Actions.Action();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.m_toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_actionList)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.Location = new System.Drawing.Point(0, 27);
            this.m_tabControl.Multiline = true;
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(310, 345);
            this.m_tabControl.TabIndex = 0;
            // 
            // m_toolStrip
            // 
            this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddTab,
            this.tsbEditTab,
            this.tsbRemoveActive,
            this.toolStripSeparator1,
            this.tsbResetTabs,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.m_BeaconSizeSelector});
            this.m_toolStrip.Location = new System.Drawing.Point(0, 2);
            this.m_toolStrip.Name = "m_toolStrip";
            this.m_toolStrip.Size = new System.Drawing.Size(310, 25);
            this.m_toolStrip.TabIndex = 1;
            this.m_toolStrip.Text = "toolStrip1";
            // 
            // tsbAddTab
            // 
            this.m_actionList.SetAction(this.tsbAddTab, this.actAddTab);
            this.tsbAddTab.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddTab.Image = global::AlveNia.Icons.add_tab;
            this.tsbAddTab.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddTab.Name = "tsbAddTab";
            this.tsbAddTab.Size = new System.Drawing.Size(23, 22);
            this.tsbAddTab.Text = "Add New Tab...";
            // 
            // tsbEditTab
            // 
            this.m_actionList.SetAction(this.tsbEditTab, this.actEditTab);
            this.tsbEditTab.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbEditTab.Image = global::AlveNia.Icons.edit_tab;
            this.tsbEditTab.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEditTab.Name = "tsbEditTab";
            this.tsbEditTab.Size = new System.Drawing.Size(23, 22);
            this.tsbEditTab.Text = "Edit Active Tab...";
            // 
            // tsbRemoveActive
            // 
            this.m_actionList.SetAction(this.tsbRemoveActive, this.actRemoveTab);
            this.tsbRemoveActive.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemoveActive.Image = global::AlveNia.Icons.del_tab;
            this.tsbRemoveActive.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveActive.Name = "tsbRemoveActive";
            this.tsbRemoveActive.Size = new System.Drawing.Size(23, 22);
            this.tsbRemoveActive.Text = "Remove Active Tab";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbResetTabs
            // 
            this.m_actionList.SetAction(this.tsbResetTabs, this.actResetTabs);
            this.tsbResetTabs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbResetTabs.Image = global::AlveNia.Icons.reset_tab;
            this.tsbResetTabs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbResetTabs.Name = "tsbResetTabs";
            this.tsbResetTabs.Size = new System.Drawing.Size(23, 22);
            this.tsbResetTabs.Text = "Create Tabs For All Exchanges";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // m_BeaconSizeSelector
            // 
            this.m_BeaconSizeSelector.AutoSize = false;
            this.m_BeaconSizeSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_BeaconSizeSelector.Name = "m_BeaconSizeSelector";
            this.m_BeaconSizeSelector.Size = new System.Drawing.Size(60, 21);
            // 
            // m_actionList
            // 
            this.m_actionList.Actions.Add(this.actAddTab);
            this.m_actionList.Actions.Add(this.actRemoveTab);
            this.m_actionList.Actions.Add(this.actEditTab);
            this.m_actionList.Actions.Add(this.actResetTabs);
            this.m_actionList.ContainerControl = this;
            // 
            // actAddTab
            // 
            this.actAddTab.Image = global::AlveNia.Icons.add_tab;
            this.actAddTab.Text = "Add New Tab...";
            this.actAddTab.ToolTipText = "Add New Tab...";
            this.actAddTab.Execute += new System.EventHandler(this.actAddTab_Execute);
            // 
            // actEditTab
            // 
            this.actEditTab.Image = global::AlveNia.Icons.edit_tab;
            this.actEditTab.Text = "Edit Active Tab...";
            this.actEditTab.ToolTipText = "Edit Active Tab...";
            this.actEditTab.Execute += new System.EventHandler(this.actEditTab_Execute);
            // 
            // actRemoveTab
            // 
            this.actRemoveTab.Image = global::AlveNia.Icons.del_tab;
            this.actRemoveTab.Text = "Remove Active Tab";
            this.actRemoveTab.ToolTipText = "Remove Active Tab";
            this.actRemoveTab.Execute += new System.EventHandler(this.actRemoveTab_Execute);
            // 
            // actResetTabs
            // 
            this.actResetTabs.Image = global::AlveNia.Icons.reset_tab;
            this.actResetTabs.Text = "Create Tabs For All Exchanges";
            this.actResetTabs.ToolTipText = "Create Tabs For All Exchanges";
            this.actResetTabs.Execute += new System.EventHandler(this.actResetTabs_Execute);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(26, 22);
            this.toolStripLabel1.Text = "Size";
            // 
            // frmBeaconPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(310, 374);
            this.Controls.Add(this.m_tabControl);
            this.Controls.Add(this.m_toolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmBeaconPanel";
            this.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.TabText = "Beacon Panel";
            this.Text = "Beacon Panel";
            this.m_toolStrip.ResumeLayout(false);
            this.m_toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_actionList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TabControl m_tabControl;
        private ToolStrip m_toolStrip;
        private ToolStripButton tsbAddTab;
        private Crad.Windows.Forms.Actions.ActionList m_actionList;
        private Crad.Windows.Forms.Actions.Action actAddTab;
        private Crad.Windows.Forms.Actions.Action actRemoveTab;
        private ToolStripButton tsbRemoveActive;
        private Crad.Windows.Forms.Actions.Action actEditTab;
        private ToolStripButton tsbEditTab;
        private Crad.Windows.Forms.Actions.Action actResetTabs;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbResetTabs;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripComboBox m_BeaconSizeSelector;
        private ToolStripLabel toolStripLabel1;

        #endregion
    }
}
