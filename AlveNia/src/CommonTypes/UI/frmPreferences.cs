/*
 * Runs the options dialog: a tree of page names on the left and, in a panel, one page control per
 * node, with only the active page visible. InitTabs creates the pages and pairs each with a node.
 * Load fills every page from the model, and BeforeSelect keeps the user on a page until its values
 * are valid. On OK every page writes back to the model, the preferences are saved and all open
 * charts are repainted.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using AlveNia.CommonTypes.UI.PreferenceTabs;
using AlveNia.Main;

namespace AlveNia.CommonTypes.UI
{
    public partial class frmPreferences : Form
    {
        #region Fields

        /// <summary>
        /// The page now visible; it starts as the startup page and is always one of the
        /// dictionary's values.
        /// </summary>
        private Control m_ActiveTab;
        private ImageList m_ImageList = new ImageList();
        /// <summary>
        /// Each value is cast to IPreferencesTab elsewhere, so every page added here must implement
        /// it.
        /// </summary>
        private Dictionary<TreeNode, Control> m_TreeNodesAndTabs = new Dictionary<TreeNode, Control>();

        #endregion

        #region Constructor

        public frmPreferences()
        {
            InitializeComponent();

            // The tree handlers are attached after InitTabs, so the selection made while building
            // the pages runs neither of them.
            InitTabs();

            // Fix standard OK button behaviour
            m_OkButton.Click += new EventHandler(m_OkButton_Click);

            // Preferences pages are changing
            m_TreeView.BeforeSelect += new TreeViewCancelEventHandler(m_TreeView_BeforeSelect);
            m_TreeView.AfterSelect += new TreeViewEventHandler(m_TreeView_AfterSelect);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Selects the node whose page has the given StringID and shows the dialog modally. The
        /// loop does not stop at a match, so if two pages share an ID the last one is selected. An
        /// unknown ID throws before anything is shown.
        /// </summary>
        public DialogResult StartWithTab(string tabID)
        {
            bool found = false;

            foreach (TreeNode node in m_TreeNodesAndTabs.Keys)
            {
                if (((IPreferencesTab)m_TreeNodesAndTabs[node]).StringID == tabID)
                {
                    m_TreeView.SelectedNode = node;
                    found = true;
                }
            }

            if (found) return ShowDialog();
            else throw new Exception(String.Format("Incorrect PreferenceTab ID: {0}", tabID));
        }

        #endregion

        #region Private Methods

        private void InitTabs()
        {
            TreeNode node;

            ctrlStartup ctrl = new ctrlStartup();
            node = new TreeNode(ctrl.StringID);
            node.ImageIndex = 0;
            node.SelectedImageIndex = node.ImageIndex;

            // The startup page is the first page shown, so it must also be the first active tab.
            m_ActiveTab = ctrl;
            m_TreeNodesAndTabs.Add(node, ctrl);
            m_TreeView.SelectedNode = node;

            ctrlChartWindow ctrlChartWindow = new ctrlChartWindow();
            node = new TreeNode(ctrlChartWindow.StringID);
            node.ImageIndex = 1;
            node.SelectedImageIndex = node.ImageIndex;

            m_TreeNodesAndTabs.Add(node, ctrlChartWindow);

            ctrlWatchList ctrlWatchList = new ctrlWatchList();
            node = new TreeNode(ctrlWatchList.StringID);
            node.ImageIndex = 2;
            node.SelectedImageIndex = node.ImageIndex;
                      
            m_TreeNodesAndTabs.Add(node, ctrlWatchList);

            ctrlTimeFramesTab ctrlTimeFrames = new ctrlTimeFramesTab();
            node = new TreeNode(ctrlTimeFrames.StringID);
            node.ImageIndex = 3;
            node.SelectedImageIndex = node.ImageIndex;

            m_TreeNodesAndTabs.Add(node, ctrlTimeFrames);

            ctrlApperience ctrlApperience = new ctrlApperience();
            node = new TreeNode(ctrlApperience.StringID);
            // The node is added before its image index is set; this still works because the
            // dictionary holds the same node object.
            m_TreeNodesAndTabs.Add(node, ctrlApperience);
            node.ImageIndex = 4;
            node.SelectedImageIndex = node.ImageIndex;

            ctrlBrokers ctrlBrokers = new ctrlBrokers();
            node = new TreeNode(ctrlBrokers.StringID);
            // The brokers node gets no image index set.
            m_TreeNodesAndTabs.Add(node, ctrlBrokers);

            // Layout is held off while every node and page is added, then resumed in reverse
            // order.
            SuspendLayout();
            m_TabPanel.SuspendLayout();
            m_TreeView.SuspendLayout();

            foreach (TreeNode addNode in m_TreeNodesAndTabs.Keys)
            {
                m_TreeView.Nodes.Add(addNode);
                AddControlToTabPanel(m_TreeNodesAndTabs[addNode]);
            }

            m_TreeView.ResumeLayout();
            m_TabPanel.ResumeLayout();
            ResumeLayout();
        }

        /// <summary>
        /// Pages are hidden and fill the panel; AfterSelect makes one visible at a time.
        /// </summary>
        private void AddControlToTabPanel(Control control)
        {
            control.Visible = false;
            control.Dock = DockStyle.Fill;
            m_TabPanel.Controls.Add(control);
        }

        private void m_OkButton_Click(object sender, EventArgs e)
        {
            // Only the active page is checked here. Any other page was either never opened or
            // passed this check when left, because BeforeSelect cancels leaving an invalid page.
            // If the check fails the dialog stays open.
            if (((IPreferencesTab)m_ActiveTab).IsCorrectValues())
            {
                // Every page writes back, then the settings are saved, then open charts are
                // repainted so they use the new values.
                foreach (IPreferencesTab tab in m_TreeNodesAndTabs.Values) tab.View2Model();               
                Preferences.Instance.Save();
                                
                foreach (frmChart form in Documents.AllCharts) form.ChartSet.Repaint();

                DialogResult = DialogResult.OK;
            }
        }

        private void m_TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {            
            // The old page is hidden before the new one is shown, so only one page is visible at a
            // time.
            m_ActiveTab.Visible = false;            	

            m_ActiveTab = m_TreeNodesAndTabs[e.Node];
            m_ActiveTab.Visible = true;
                        
        }

        private void m_TreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Cancelling keeps the current node and page selected until the user fixes the values.
            if (!((IPreferencesTab)m_ActiveTab).IsCorrectValues()) e.Cancel = true;
        }

        private void frm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Forms.Main.ShowHelp("options_overview.htm");
        }

        #endregion

        /// <summary>
        /// Every page is filled from the model each time the form loads, so edits left unsaved by
        /// Cancel are not shown the next time.
        /// </summary>
        private void frmPreferences_Load(object sender, EventArgs e)
        {
            foreach (KeyValuePair<TreeNode,Control> pair in m_TreeNodesAndTabs)
            {
                (pair.Value as IPreferencesTab).Model2View();
            }
        }

        private void btPropose_Click(object sender, EventArgs e)
        {
            frmProposeFeature.Propose(FeatureType.Improvementsoftheexistingtools);
        }
    }
}
