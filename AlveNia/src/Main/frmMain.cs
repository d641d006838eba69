/*
 * Builds the application's main window: a dock panel holds chart and other documents plus a fixed
 * set of shared tool windows, and the menus, toolbars and status strip around it drive them
 * through actions. The constructor adds the dock panel and the callback that turns saved layout
 * entries back into windows. OnShown registers the shared windows in m_GlobalDockWindows,
 * subscribes to trainer and index-map events, builds the recent-workspace and beacon menus and
 * loads a workspace as the preferences say. On every change of active document, that document's
 * menu and chart toolbar are merged into the main strips, and each toggle action's check is
 * recomputed from window visibility and the chart drawing mode. RestoreWindowLayout replaces the
 * dock panel and resolves saved windows first against m_GlobalDockWindows and then the workspace,
 * so that list has to be filled before a layout is loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using AlveNia.Symbols;
using AlveNia.Symbols.UI;
using AlveNia.Symbols.Brokers;

using AlveNia.RelStrength;

using AlveNia.Lamps;

using AlveNia.Symbols.Brokers.UI;
using AlveNia.Symbols.Brokers.UI.TradingPanel;
using AlveNia.Symbols.Brokers.UI.Controls;

using WeifenLuo.WinFormsUI.Docking;

using AlveNia.Charts;
using AlveNia.Charts.UI;
using AlveNia.TrainingMode;
using AlveNia.CommonTypes;
using AlveNia.UsageStatistics;

using AlveNia.WatchLists;

using AlveNia.Symbols.UI.Controls;
using AlveNia.Symbols.Brokers.TWS;
using AlveNia.Symbols.Brokers.Dummy;
using AlveNia.Charts.Core.DrawingTools;
using AlveNia.CommonTypes.Controls;

namespace AlveNia.Main
{
    public partial class frmMain : Form, IManageWindows
    {
        //===========================================================================
        // MAIN Window declaration

        // Variables
        private DockPanel m_DockPanel;
        /// <summary>
        /// Callback that LoadFromXml in RestoreWindowLayout calls for each saved entry; it maps the
        /// persisted string back to a live window through GetContentFromPersistString.
        /// </summary>
        private DeserializeDockContent m_DeserializeDockContent;
        
        /// <summary>
        /// Recent-workspaces list under the File menu; created in OnShown, loaded from the registry
        /// there, filled by open and save-as, and written back to the registry in OnClosed.
        /// </summary>
        protected CommonTypes.MruStripMenuInline m_MruMenu;

        // GUI Element declarations
        //-- Actions -----------------------------------------------------
        private Crad.Windows.Forms.Actions.Action actViewGlobalPanel;
        private Crad.Windows.Forms.Actions.Action actNewIndexLamp;
        private Crad.Windows.Forms.Actions.Action actNewChart;
        private Crad.Windows.Forms.Actions.Action actSymbolBase;
        private Crad.Windows.Forms.Actions.ActionList actionList1;
        private Crad.Windows.Forms.Actions.Action actNewRelStrength;
        private ToolStrip tsChart;
        private MenuStrip m_MainMenu;
        private ToolStripMenuItem miFile;
        private ToolStripMenuItem miView;
        private ToolStripMenuItem miGlobalPanel;
        private ToolStripPanel toolStripPanel4;
        private ToolStripPanel toolStripPanel3;
        private Crad.Windows.Forms.Actions.Action actNewMarketLamp;
        private Crad.Windows.Forms.Actions.Action actRandomBarGeneratorSetup;
        private ToolStripMenuItem miRandomBarGen;
        private Crad.Windows.Forms.Actions.Action actWatchList;
        private Crad.Windows.Forms.Actions.Action actMountain;
        private Crad.Windows.Forms.Actions.Action actExit;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem miExit;
        private Crad.Windows.Forms.Actions.Action actPreferences;
        private ToolStripMenuItem miTools;
        private ToolStripMenuItem miDebug;
        private ToolStripMenuItem windowToolStripMenuItem;
        private ToolStripMenuItem tileHorizontallyToolStripMenuItem;
        private ToolStripMenuItem tileVerticallyToolStripMenuItem;
        private ToolStripMenuItem cascadeToolStripMenuItem;
        private ToolStripMenuItem arrangeIconsToolStripMenuItem;
        private Crad.Windows.Forms.Actions.Action actWinManager;
        private ToolStripMenuItem ssToolStripMenuItem;
        private ToolStrip tsNew;
        private ToolStripButton toolStripButton2;
        private Crad.Windows.Forms.Actions.Action actStartTraining;
        private Crad.Windows.Forms.Actions.Action actTrainingModeSettings;
        private ToolStrip tsTrainingMode;
        private ToolStripButton m_StartTrainingButton;
        private ToolStripButton m_TrainingSettingsButton;
        private Crad.Windows.Forms.Actions.Action actStopTraining;
        private ToolStripButton m_StopTrainingButton;
        private ToolStripButton m_DecreaseButton;
        private ToolStripButton m_IncreaseButton;
        private Crad.Windows.Forms.Actions.Action actTrainingModeIncreaseTime;
        private Crad.Windows.Forms.Actions.Action actTrainingModeDecreaseTime;
        private StatusStrip statusStrip1;
        public ToolStripStatusLabel tslBackgroundAction;
        public ToolStripStatusLabel tslCursorTime;
        public ToolStripStatusLabel tslCursorValue;
        private ToolStripMenuItem miTrainingMode;
        private ToolStripMenuItem startToolStripMenuItem;
        private ToolStripMenuItem stopToolStripMenuItem;
        private ToolStripMenuItem increaseTimeToolStripMenuItem;
        private ToolStripMenuItem decreaseTimeToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private Crad.Windows.Forms.Actions.Action actWorkspaceOpen;
        private Crad.Windows.Forms.Actions.Action actWorkspaceSave;
        private Crad.Windows.Forms.Actions.Action actBarSeriesPanel;
        private Crad.Windows.Forms.Actions.Action actIndicatoPalette;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private Crad.Windows.Forms.Actions.Action actMAPanel;
        private ToolStripMenuItem moviToolStripMenuItem;
        private ToolStrip tsGlobal;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton11;
        private ToolStripButton toolStripButton12;
        private ToolStripButton toolStripButton10;
        private ToolStripButton toolStripButton13;
        private Crad.Windows.Forms.Actions.Action actCloseAll;
        private ToolStripMenuItem toolStripMenuItem5;
        private Crad.Windows.Forms.Actions.Action actAbout;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripButton toolStripButton6;

        /// <summary>
        /// Shared tool windows that exist for the whole session; filled once in OnShown, matched by
        /// type name when a layout is restored, detached before the dock panel is rebuilt and
        /// hidden rather than closed by CloseAllContents.
        /// </summary>
        private List<DockContent> m_GlobalDockWindows = new List<DockContent>();
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem recentWSToolStripMenuItem;
        private ToolStripMenuItem noFileToolStripMenuItem;
        private Crad.Windows.Forms.Actions.Action actIndexMap;
        private ToolStripMenuItem miNewChart;
        private ToolStripSeparator toolStripSeparator3;
        private Crad.Windows.Forms.Actions.Action actPauseTraining;
        private ToolStripButton toolStripButton7;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButton14;
        private ToolStripButton toolStripButton15;
        /// <summary>
        /// Shows the trainer's current time; TrainingMode_TrainerReport sets its text and makes it
        /// blink while training is paused.
        /// </summary>
        private BlinkingToolStripLabel tslCurrentTime;
        private ToolStripMenuItem sToolStripMenuItem;
        private Crad.Windows.Forms.Actions.Action actSaveDefaultWorkspace;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem miNewRelativeStrength;
        private ToolStripMenuItem dToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem miBeacons;
        private ToolStripMenuItem miSymbolBase;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem miPreferences;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem miNewChartAnother;
        private ToolStripMenuItem miWatchList;
        private ToolStrip toolStrip1;
        private ToolStripDropDownButton toolStripButton4;
        private ToolStripDropDownButton toolStripButton5;
        private ToolStripMenuItem sendToFriendToolStripMenuItem;
        private Crad.Windows.Forms.Actions.Action actForum;
        private Crad.Windows.Forms.Actions.Action actHelp;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem toolStripMenuItem12;
        private Crad.Windows.Forms.Actions.Action actProposeFeature;
        private ToolStrip toolStrip2;
        private Crad.Windows.Forms.Actions.Action actTrendLine;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem aToolStripMenuItem;
        private ToolStripButton toolStripButton3;
        private Crad.Windows.Forms.Actions.Action actVerticalLine;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripButton toolStripButton8;
        private Crad.Windows.Forms.Actions.Action actPriceRetracement;
        private ToolStripButton toolStripButton9;
        private Crad.Windows.Forms.Actions.Action actTimeRetracement;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripMenuItem toolStripMenuItem16;
        private ToolStripButton toolStripButton16;
        private Crad.Windows.Forms.Actions.Action actFibonacciTimeCycles;
        private ToolStripMenuItem aToolStripMenuItem1;
        private ToolStripButton toolStripButton17;
        private Crad.Windows.Forms.Actions.Action actFibonacciFan;
        private ToolStripMenuItem toolStripMenuItem17;
        private ToolStripButton toolStripButton18;
        private Crad.Windows.Forms.Actions.Action actHorizontalLayout;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem toolStripMenuItem18;
        private Crad.Windows.Forms.Actions.Action actVerticalLayout;
        private Crad.Windows.Forms.Actions.Action actUniformLayout;
        private ToolStripMenuItem aToolStripMenuItem3;
        private Crad.Windows.Forms.Actions.Action actOneBigDoc_Layout;
        private ToolStripMenuItem toolStripMenuItem19;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton toolStripButton19;
        private ToolStripButton toolStripButton20;
        private Crad.Windows.Forms.Actions.Action actOffline;
        private ToolStripMenuItem offToolStripMenuItem;
        private ToolStripMenuItem miLogUnhandledExceptions;
        private ToolStripMenuItem logArrivedTicksToolStripMenuItem;
        /// <summary>
        /// Spacer label with no text; statusStrip1_SizeChanged gives it whatever width the other
        /// status items leave, which pushes the items after it to the right.
        /// </summary>
        private ToolStripStatusLabel tslDummyOffset;
        /// <summary>
        /// Status label for the online data feed; its Init call runs near the end of OnShown.
        /// </summary>
        private OnlineDataFeedStateToolStripStatusLabel tslOnlineDataFeed;

        /// <summary>
        /// Builds the designer controls and then, in two blocks that are both skipped when the form
        /// is opened in the designer, adds the dock panel and sets up runtime state.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
            if (!DesignerDetector.IsComponentInDesignMode(this))
            {
                // Layout is suspended while the dock panel is added; ResumeLayout(false) then
                // resumes without forcing an immediate layout pass.
                SuspendLayout();
                AddDockPanel();
                ResumeLayout(false);
            }

            if (!DesignerDetector.IsComponentInDesignMode(this))
            {
                m_MainMenu.Location = new System.Drawing.Point(0, 0);
                // Created once here and reused by every RestoreWindowLayout call, although the
                // dock panel itself is replaced there.
                m_DeserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);
                // Stop, pause and time-step actions start disabled; TrainingMode_TrainerReport
                // enables them once the trainer reports it is active.
                SetTrainingModeControlsState(false);
                // The debug menu with its broker, offline and exception items stays built but is
                // not shown in the menu bar.
                miDebug.Visible = false;
                // Clears the designer placeholder texts of the three status labels so they start
                // empty.
                tslBackgroundAction.Text = "";
                tslCursorTime.Text = "";
                tslCursorValue.Text = "";

                // The caption shows the name of the workspace that is current at construction
                // time.
                SetCaption(Workspace.Instance.Name);

                // Stays subscribed for the rest of the session, so Application_Idle runs on every
                // idle cycle of the message loop.
                Application.Idle +=new EventHandler(Application_Idle);
            }
        }

        /// <summary>
        /// On each idle cycle, checks whether the WatchList menu item has any drop-down items and,
        /// while it has none, merges the watch-list panel's main menu into the main menu.
        /// </summary>
        void Application_Idle(object sender, EventArgs e)
        {
            if (miWatchList.DropDownItems.Count == 0)
            {
                frmWatchListView f = Forms.WatchListPanel;

                ToolStripManager.Merge(
                    Forms.WatchListPanel.MainMenu,
                    m_MainMenu);
            }
        }

        /// <summary>
        /// File URL of the compiled help file in the help folder; ShowHelp hands it to
        /// Help.ShowHelp.
        /// </summary>
        private string _helpFileName = string.Format("file://{0}\\AlveNia.chm", Folders.Help);

        /// <summary>
        /// Start-up sequence, run once when the window is first shown. The global windows are
        /// registered before any workspace is loaded, so that a layout restored through
        /// RestoreWindowLayout during the load can be matched against them by
        /// GetContentFromPersistString.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_GlobalDockWindows.Add(Forms.WatchListPanel);
            m_GlobalDockWindows.Add(Forms.GlobalPanel);
            m_GlobalDockWindows.Add(Forms.MAPanel);
            m_GlobalDockWindows.Add(Forms.IndicatorPalette);
            m_GlobalDockWindows.Add(Forms.BarSeriesPanel);
            m_GlobalDockWindows.Add(Forms.RelStrength);
            m_GlobalDockWindows.Add(Forms.RelativityPanel);
            m_GlobalDockWindows.Add(Forms.MarketPampPanel);
            m_GlobalDockWindows.Add(Forms.OrderWindow);
            
            // Called with null arguments to bring merged menus, the chart toolbar and the toggle
            // checks in line with whatever document is active at start-up.
            frmMain_ActiveDocumentChanged(null, null);

            // Trainer reports can come from any thread; the handler marshals them to the UI thread
            // itself.
            Trainer.Instance.Report += new TrainingEventHandler(TrainingMode_TrainerReport);

            // Rebuilds the index-beacon menus whenever the index map raises its update event.
            IndexMap.Instance.UpdateDependentEvent +=new IndexMap.UpdateDependent(UpdateIndexLampMenu);

            ChartTracker tracker = ChartTracker.Instance;

            // Bound to the Recent Workspaces item and its No File placeholder; a click on an entry
            // calls OnMruFile with that entry's number and file name.
            m_MruMenu = new MruStripMenuInline(recentWSToolStripMenuItem, noFileToolStripMenuItem,
                this.OnMruFile, m_mruRegKey);
            m_MruMenu.LoadFromRegistry();

            // Start-up choice: the default workspace wins; otherwise, if the last used workspace
            // should load, it is loaded by name, or the default is loaded when no name is stored;
            // with neither preference set nothing is loaded. The caption is set only after a named
            // load reports success.
            if (Preferences.Instance.LoadDefaultWorkspace)
                Workspace.Instance.LoadDefault();
            else
            {
                if (Preferences.Instance.LoadLastUsedWorkspace)
                {
                    // A name of blanks only counts as none: "   " trims to "" and leads to the
                    // default workspace.
                    if (Preferences.Instance.LastWorkspace.Trim() != "")
                    {
                        if (Workspace.Instance.Load(Preferences.Instance.LastWorkspace))
                            SetCaption(Workspace.Instance.Name);
                    }
                    else
                        Workspace.Instance.LoadDefault();
                }
            }

            // Beacon menus are built after the workspace load; NameChanged then keeps the caption
            // in step with later renames, and OnClosed removes this subscription.
            InitLampsMenu();
            Workspace.Instance.NameChanged += new EventHandler(Workspace_NameChanged);

            // The offline action's check mirrors the current mode; actOffline_Execute keeps it in
            // step afterwards.
            actOffline.Checked = Program.Mode == Program.AppMode.Offline;

            // The menu check shows whether the exception handler currently logs unhandled
            // exceptions.
            miLogUnhandledExceptions.Checked = ExceptionHandler.Enabled;

            // Checks the debug broker item that matches the broker active at start-up.
            RecheckBrokerButtons();

            // Subscribes to resizes and calls the handler once at once, so the spacer label is
            // sized before the first resize arrives.
            statusStrip1.SizeChanged += new EventHandler(statusStrip1_SizeChanged);
            statusStrip1_SizeChanged(this, EventArgs.Empty);

            m_TradingPanel.Initialize();
            tslOnlineDataFeed.Init();

            // Takes focus back to the main window after the start-up work has opened other
            // windows.
            this.Focus();
            this.Activate();
        }

        /// <summary>
        /// Runs after the window has closed, so frmMain_FormClosing has already offered to save a
        /// changed workspace; persists toolbar settings under the key "Main", recent symbols, watch
        /// lists and the recent-workspace list.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            ToolStripManager.SaveSettings(this, "Main");
            RecentSymbols.Instance.Save();
            WatchListContainer.Instance.Save();
            this.m_MruMenu.SaveToRegistry();
            // Removal works with a new delegate because delegates compare by target and method, so
            // this unsubscribes the handler added in OnShown.
            Workspace.Instance.NameChanged -= new EventHandler(Workspace_NameChanged);
        }

        /// <summary>
        /// Sizes the spacer as strip width minus the widths of all other items minus 17, floored at
        /// 0. Example: a 1049-pixel strip with items of 400, 120, 120, 109 and 120 pixels gives
        /// 1049 - 869 - 17 = 163.
        /// </summary>
        void statusStrip1_SizeChanged(object sender, EventArgs e)
        {
            int nw = statusStrip1.Size.Width;
            foreach (ToolStripItem item in statusStrip1.Items)
	        {
                // The spacer's own width is left out of the sum; counting it would make each
                // resize shrink it by its previous width.
                if (item == tslDummyOffset)
                    continue;
		        nw -= item.Size.Width;
	        }
            nw = Math.Max(0, nw - 17);

            // Only the width changes; the height stays what the strip gave the label.
            int nh = tslDummyOffset.Size.Height;

            tslDummyOffset.Size = new System.Drawing.Size(nw, nh);        
        }

        void Workspace_NameChanged(object sender, EventArgs e)
        {
            SetCaption(Workspace.Instance.Name);
        }

        /// <summary>
        /// Loads the clicked recent workspace; when Load reports failure the entry is dropped from
        /// the list by its number, otherwise the caption shows the new name.
        /// </summary>
        void OnMruFile(int number, String filename)
        {
            if (!Workspace.Instance.Load(filename))
                m_MruMenu.RemoveFile(number);
            else
                SetCaption(Workspace.Instance.Name);
        }

        #region IManageWindows Members

        /// <summary>
        /// Returns the current dock panel; RestoreWindowLayout replaces the instance, so a
        /// reference held across a layout restore points to the old, disposed panel.
        /// </summary>
        public WeifenLuo.WinFormsUI.Docking.DockPanel DockPanel
        {
            get { return m_DockPanel; }
        }

        /// <summary>
        /// Builds one menu item per MarketIndices value, in enum order, each tagged with its value
        /// and wired to someLampToolStripMenuItem_Click. A new array is built on every call because
        /// a ToolStripItem can belong to only one collection, and InitLampsMenu fills two menus.
        /// </summary>
        public ToolStripItem[] GetMarketLampMenu()
        {
            // Sized by Enum.GetValues, which returns one entry per declared constant, so the loop
            // below fills every slot exactly once.
            ToolStripItem[] items = new ToolStripItem[Enum.GetValues(typeof(Lamps.MarketIndices)).Length];

            int i = 0;
            foreach (Lamps.MarketIndices type in Enum.GetValues(typeof(Lamps.MarketIndices)))
            {
                System.Windows.Forms.ToolStripMenuItem ti = new System.Windows.Forms.ToolStripMenuItem();
                ti.Name = type.ToString();
                ti.Text = AlveNia.Symbols.UI.EnumTools.GetName1(type);
                ti.Tag = type;
                // Yellow pixels in the icon bitmap are drawn transparent.
                ti.ImageTransparentColor = System.Drawing.Color.Yellow;
                // The icon is fetched from the resources under the name GetIndexLetter gives for
                // this index.
                ti.Image = ((System.Drawing.Bitmap)(AlveNia.Icons.ResourceManager.GetObject(Lamps.MarketLampControl.GetIndexLetter(type),
                    AlveNia.Icons.Culture)));
                ti.Click +=new EventHandler(someLampToolStripMenuItem_Click);
                items[i] = ti;
                i++;
            }
            return items;
        }
        /// <summary>
        /// Rebuilds both beacon menus: the breadth drop-down gets the market items, and miBeacons
        /// gets the market items, a separator and then the index groups. UpdateIndexLampMenu
        /// depends on this order, keeping the first enum-count + 1 items of miBeacons.
        /// </summary>
        private void InitLampsMenu()
        {
            toolStripButton5.DropDownItems.Clear();
            miBeacons.DropDownItems.Clear();

            toolStripButton5.DropDownItems.AddRange(GetMarketLampMenu());
            miBeacons.DropDownItems.AddRange(GetMarketLampMenu());
            miBeacons.DropDownItems.Add(new ToolStripSeparator());

            UpdateIndexLampMenu();
        }
        /// <summary>
        /// Turns IndexMap into one submenu per run of consecutive records with the same group, each
        /// holding that run's records, and skips records without a symbol. Groups are not sorted,
        /// so a group that reappears after another one starts a new submenu.
        /// </summary>
        public ToolStripItem[] GetIndexLampMenu()
        {
            // An empty map gives an empty array; the reads of index 0 below need at least one
            // record.
            if (IndexMap.Instance.Count == 0)
                return new ToolStripMenuItem[0];

            // Group counter
            IndexGroup cur = IndexMap.Instance[0].Group;
            // First pass counts group changes between consecutive records that have a symbol,
            // starting from the first record's group; the array needs changes + 1 slots. Example:
            // groups A, A, B, A give 2 changes and 3 submenus: A, B, A.
            int groupCount = 0;
            foreach (IndexerRecord rec in IndexMap.Instance )
            {
                if(rec.Symbol == null)
                    continue;

                if (cur != rec.Group)
                    groupCount++;
                cur = rec.Group ;
            }
            // Declared as ToolStripMenuItem[] so each slot can be cast back to ToolStripMenuItem
            // when records are added.
            ToolStripItem[] items = new ToolStripMenuItem[groupCount + 1];

            int i = 0;
            // The second pass repeats the first pass's comparisons and opens a new submenu exactly
            // where a change was counted, so i never goes past groupCount.
            IndexGroup igr = IndexMap.Instance[0].Group;
            items[0] = new ToolStripMenuItem();
            items[0].Name = "s1ds11";
            items[0].Text = AlveNia.Symbols.UI.EnumTools.GetName(igr);

            foreach (IndexerRecord rec in IndexMap.Instance)
            {
                if(rec.Symbol == null)
                    continue;

                // A change of group moves to the next slot and creates its submenu, titled with
                // the group's display name.
                if (igr != rec.Group)
                {
                    i++;
                    items[i] = new ToolStripMenuItem();
                    items[i].Name = "s1ds11" + i;
                    items[i].Text = AlveNia.Symbols.UI.EnumTools.GetName(rec.Group);
                }

                ToolStripMenuItem ts = new ToolStripMenuItem();
                // Item names reuse the submenu index, so items in one submenu share a name; the
                // click handler reads the record from Tag, not from the name.
                ts.Name = "s1ds" + i;
                string str = rec.MnemoName;
                // A single & would mark a mnemonic and vanish from the text; doubling it shows it
                // literally, e.g. "S&P" becomes "S&&P".
                str = str.Replace("&", "&&");
                ts.Text = str;
                ts.Tag = rec;
                ts.Click +=new EventHandler(someIndexLampToolStripMenuItem_Click);
                (items[i] as ToolStripMenuItem).DropDownItems.Add(ts);

                igr = rec.Group;
            }

            return items;
        }

        /// <summary>
        /// Replaces only the index part of the beacon menus: miBeacons keeps its first enum-count +
        /// 1 items, the market items and separator from InitLampsMenu, and drops all after them
        /// before appending a new set. Example: with 5 market indices, items from index 6 on are
        /// removed.
        /// </summary>
        private void UpdateIndexLampMenu()
        {
            toolStripButton4.DropDownItems.Clear();
            toolStripButton4.DropDownItems.AddRange(GetIndexLampMenu());
            while (miBeacons.DropDownItems.Count > Enum.GetValues(typeof(Lamps.MarketIndices)).Length + 1)
                miBeacons.DropDownItems.RemoveAt(miBeacons.DropDownItems.Count - 1);
            miBeacons.DropDownItems.AddRange(GetIndexLampMenu());
        }

        /// <summary>
        /// Caption is the given name, a dash and the application title.
        /// </summary>
        private void SetCaption(string caprtion)
        {
            Text = caprtion + " - " + MainDescr.ApplicationTitle;
        }

        /// <summary>
        /// Opens a new chart document: with no active document it goes to the dock panel's default
        /// place, otherwise into the active document's pane so it appears as a tab beside it.
        /// Returns the chart's interface, not the form.
        /// </summary>
        public IChart CreateChartWindow()
        {
            frmChart chart = new frmChart();
            if (m_DockPanel.ActiveDocument == null)
                chart.Show(m_DockPanel);
            else
            {
                DockPane dp = (m_DockPanel.ActiveDocument as DockContent).Pane;
                chart.Show(dp, null);
            }

            return chart.GetInterface();
        }

        /// <summary>
        /// Checks the InfluenceMap product option, then returns the single shared influence-map
        /// window, showing it in the dock panel only when it is hidden.
        /// </summary>
        public RelStrength.IfrmRelativeStrength CreateRelStrengthWindow()
        {
            Program.CheckFunction(LicenseLib.ProductOptions.InfluenceMap, true);

            frmRelstrength frmR = Forms.RelStrength;
            if (!frmR.Visible)
                frmR.Show(m_DockPanel);
            return frmR;
        }

        /// <summary>
        /// Adds an index beacon to the beacon panel, showing the panel first when hidden; returns
        /// with nothing changed when the BeaconManager option check fails, and otherwise counts the
        /// addition in the Main statistics.
        /// </summary>
        public void ShowIndexLamp(Lamps.IndexLampParameters par)
        {
            if (!Program.CheckFunction(LicenseLib.ProductOptions.BeaconManager, true))
                return;

            if (!Forms.GlobalPanel.Visible)
                Forms.GlobalPanel.Show(m_DockPanel);

            Forms.GlobalPanel.AddIndexLamp(par);
            Stats.Instance.IncCounter("Main").IncCounter("IndexBeaconAdd");
        }

        /// <summary>
        /// Same flow as ShowIndexLamp for a breadth beacon of the given type, gated by the
        /// MarketInternalsChecker option and built from default parameters with only Type set.
        /// </summary>
        public void CreateMarketLamp(Lamps.MarketIndices type)
        {
            if (!Program.CheckFunction(LicenseLib.ProductOptions.MarketInternalsChecker, true))
                return;

            Lamps.MarketLampParameters par = new MarketLampParameters();
            par.Type = type;

            if (!Forms.GlobalPanel.Visible)
                Forms.GlobalPanel.Show(m_DockPanel);

            Forms.GlobalPanel.AddMarketLamp(par);
            Stats.Instance.IncCounter("Main").IncCounter("MarketBeaconAdd");
        }

        public void ShowChartWindow(string symbolName, bool isCreateNew)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Toggles the influence-map window. The action's check is flipped on its own, not set from
        /// the window state; UpdateGlobalFormChecks later resets it from the real visibility.
        /// </summary>
        public void actNewReleativeStrength_Execute(object sender, EventArgs e)
        {
            Program.CheckFunction(LicenseLib.ProductOptions.InfluenceMap, true);

            frmRelstrength frmR = Forms.RelStrength;
            actNewRelStrength.Checked = !actNewRelStrength.Checked;
            if (frmR.Visible)
            {
                frmR.Hide();
            }
            else
            {
                frmR.Show(m_DockPanel);
            }
            Stats.Instance.IncCounter("Main").IncCounter("InfluenceOnOf");
        }

        /// <summary>
        /// Toggles the watch-list panel by its visibility and flips the action's check alongside,
        /// then counts the toggle.
        /// </summary>
        private void actWatchList_Execute(object sender, EventArgs e)
        {
            frmWatchListView frmWL = Forms.WatchListPanel;
            actWatchList.Checked = !actWatchList.Checked;
            if (frmWL.Visible)
            {
                frmWL.Hide();
            }
            else
            {
                frmWL.Show(m_DockPanel);
            }
            Stats.Instance.IncCounter("Main").IncCounter("WatchlistOnOf");
        }

        /// <summary>
        /// Toggles the market-map window after checking the MarketMap option; the check and window
        /// state are flipped in the same way as the watch-list toggle.
        /// </summary>
        private void actMarketMap_Execute(object sender, EventArgs e)
        {
            Program.CheckFunction(LicenseLib.ProductOptions.MarketMap, true);

            MarketMap.frmMarketMap frm = Forms.MarketPampPanel;
            actMarketMap.Checked = !actMarketMap.Checked;
            if (frm.Visible)
            {
                frm.Hide();
            }
            else
            {
                frm.Show(m_DockPanel);
            }
            Stats.Instance.IncCounter("Main").IncCounter("MarketMapOnOf");
        }


        /// <summary>
        /// Shows the watch-list panel if hidden; unlike the toggle it never hides it.
        /// </summary>
        public void ShowWatchListPanel()
        {
            if (!Forms.WatchListPanel.Visible)
                Forms.WatchListPanel.Show(m_DockPanel);
        }

        /// <summary>
        /// Toggles the beacon panel by its visibility and counts the toggle.
        /// </summary>
        private void actViewGlobalPanel_Execute(object sender, EventArgs e)
        {
            frmBeaconPanel frmGL = Forms.GlobalPanel;
            actViewGlobalPanel.Checked = !actViewGlobalPanel.Checked;
            if (frmGL.Visible)
            {
                frmGL.Hide();
            }
            else
            {
                frmGL.Show(m_DockPanel);
            }
            Stats.Instance.IncCounter("Main").IncCounter("BeaconPanelOnOf");
        }

        private void actNewIndexLamp_Execute(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens a chart and, if the tracker then reports an active chart, counts that chart's time
        /// frame in the usage statistics.
        /// </summary>
        private void actNewChart_Execute(object sender, EventArgs e)
        {
            CreateChartWindow();
            Stats.Instance.IncCounter("Main").IncCounter("NewChart");
            if (ChartTracker.Instance.ActiveChart != null)
            {
                UsageStatistics.Stats.Charts.ChangeTimeFrame.Inc(
                    ChartTracker.Instance.ActiveChart.ChartProperties.TimeFrame);
            }
        }

        /// <summary>
        /// Opens the data manager through its ShowOnly method.
        /// </summary>
        private void actSymbolBase_Execute(object sender, EventArgs e)
        {
            Forms.DataManager.ShowOnly();
        }

        #endregion
        #region Events
        #endregion

        /// <summary>
        /// Replaces whatever was merged into dest with src's items; dest is hidden during the
        /// revert and merge, then shown or left hidden per bShow.
        /// </summary>
        private void MergeToolStrips(ToolStrip src, ToolStrip dest, bool bShow)
        {
            dest.Visible = false;
            ToolStripManager.RevertMerge(dest);
            ToolStripManager.Merge(src, dest);
            dest.Visible = bShow;
        }

        /// <summary>
        /// Brings the main window in line with the new active document: activates it, swaps in its
        /// menu, merges its chart toolbar into tsChart, refreshes toggle checks and gives a chart
        /// the focus. Called by the dock panel, and directly with null arguments after start-up and
        /// after a layout restore.
        /// </summary>
        private void frmMain_ActiveDocumentChanged(object sender, EventArgs e)
        {
            // With no active document this passes null, and MergeDocumentMenu then only hands back
            // the previous document's items.
            ActivateMdiChild((Form)DockPanel.ActiveDocument);
            MergeDocumentMenu(ActiveMdiChild != null ? ActiveMdiChild.MainMenuStrip : null);
            
            // Only tsChart receives per-document items; each target strip is filled from the strip
            // in the document that has the same Name.
            ToolStrip[] touchedSrcToolStrips = new ToolStrip[] {tsChart};

            // Remembered to decide below whether layout has to be redone at once.
            bool lastTabVisible = tsChart.Visible; 

            SuspendLayout();
            foreach (ToolStrip ts in touchedSrcToolStrips)
            {
                // Hidden first; it stays hidden when there is no document, for beacon and
                // watch-list documents, and for documents without a strip of that name.
                ts.Visible = false;
                if (ActiveMdiChild == null || ActiveMdiChild is frmBeaconDocument || ActiveMdiChild is frmWatchlistDocument)
                    continue;
                // Items from the previous document's merge are returned first, so they never pile
                // up in tsChart. Its items all come from a merge, and Mono's RevertMerge throws
                // when nothing was merged.
                if (ts.Items.Count > 0)
                    ToolStripManager.RevertMerge(ts);
                Control[] toolStrips = null;
                // Searches only the document's direct child controls for a strip with the same
                // Name as the target.
                toolStrips = ActiveMdiChild.Controls.Find(ts.Name, false);
                if (toolStrips != null && toolStrips.Length > 0)
                {
                    ts.Visible = true;
                    ToolStripManager.Merge((ToolStrip)toolStrips[0], ts);
                    // Mono leaves the auto-sized strip at its empty size after a merge.
                    ts.Size = ts.GetPreferredSize(System.Drawing.Size.Empty);
                }
            }
            // A full layout pass runs only when tsChart's visibility changed; otherwise layout
            // resumes without one.
            if (lastTabVisible != tsChart.Visible)
                ResumeLayout(true);
            else
                ResumeLayout(false);

            // Checks are refreshed after the merge so they also cover the active chart's own
            // actions.
            UpdateGlobalFormChecks();

            // запросить фокус для чарта, если это возможно
            frmChart frm = ActiveMdiChild as frmChart;
            if (frm != null)
                frm.ChartSet.TrySetFocus();
        }

        /// <summary>
        /// The active document, which ActivateMdiChild makes the active MDI child. Mono keeps only
        /// real MDI children there, so it is read from the dock panel.
        /// </summary>
        private new Form ActiveMdiChild
        {
            get { return DockPanel.ActiveDocument as Form; }
        }

        /// <summary>The menu of the active document and its items that stand in the main menu.</summary>
        private MenuStrip m_MergedDocumentMenu;
        /// <summary>
        /// Each entry pairs an item's index in the document menu with the item itself, so the item
        /// can be put back at that index.
        /// </summary>
        private List<KeyValuePair<int, ToolStripItem>> m_MergedDocumentItems = new List<KeyValuePair<int, ToolStripItem>>();

        /// <summary>
        /// Merges the active document's menu as Windows Forms merges an MDI child's: each of its
        /// items marked Replace stands in for the main menu's item at its MergeIndex while the
        /// document is active. The documents are no MDI children here, and Mono's RevertMerge
        /// does not give a replaced item back, so the items are moved by hand.
        /// </summary>
        private void MergeDocumentMenu(MenuStrip menu)
        {
            // First hands back the previous document's items at their old indices and shows the
            // main items they covered. Inserting an item into a collection takes it out of the one
            // it was in, so the main menu needs no explicit removal. Entries are in ascending
            // order, so items from 1 and 3 go back to 1, then 3, each landing where it was.
            foreach (KeyValuePair<int, ToolStripItem> merged in m_MergedDocumentItems)
            {
                m_MergedDocumentMenu.Items.Insert(merged.Key, merged.Value);
                m_MainMenu.Items[merged.Value.MergeIndex].Visible = true;
            }
            m_MergedDocumentItems.Clear();
            // Remembered so the next call can return these items to this menu.
            m_MergedDocumentMenu = menu;
            if (menu == null)
                return;
            // Only items marked MergeAction.Replace are taken; all other items stay in the
            // document menu.
            for (int i = 0; i < menu.Items.Count; i++)
                if (menu.Items[i].MergeAction == MergeAction.Replace)
                    m_MergedDocumentItems.Add(new KeyValuePair<int, ToolStripItem>(i, menu.Items[i]));
            // Each taken item hides the main item at its MergeIndex and is inserted right after
            // it, e.g. MergeIndex 2 hides main item 2 and inserts at 3. Later MergeIndex values
            // are read against the menu that already holds the items inserted before them.
            foreach (KeyValuePair<int, ToolStripItem> merged in m_MergedDocumentItems)
            {
                m_MainMenu.Items[merged.Value.MergeIndex].Visible = false;
                m_MainMenu.Items.Insert(merged.Value.MergeIndex + 1, merged.Value);
            }
        }

        /// <summary>
        /// Only shows the relativity toolbar strip; the relativity dock window is handled by
        /// actRelativityPanel_Execute.
        /// </summary>
        public void ShowRelativityPanel()
        {
            tsRelativity.Visible = true;
        }

        public void HideRelativityPanel()
        {
            tsRelativity.Visible = false;
        }

        /// <summary>
        /// Lets the user edit new breadth-beacon parameters in a property dialog titled "Breadth
        /// Beacon"; a null result counts as cancel and adds nothing, otherwise the edited object
        /// goes to the beacon panel.
        /// </summary>
        private void actNewMarketLamp_Execute(object sender, EventArgs e)
        {
            Lamps.MarketLampParameters par = new MarketLampParameters();
            object result = PropertyEditor.DoEditObject(par, "Breadth Beacon");
            if (result != null)
                par = (MarketLampParameters)result;
            else
                return;



            if (!Forms.GlobalPanel.Visible)
                Forms.GlobalPanel.Show(m_DockPanel);

            Forms.GlobalPanel.AddMarketLamp(par);
        }

        private void actRandomBarGeneratorSetup_Execute(object sender, EventArgs e)
        {
            Forms.RandomBarGenerator.ShowDialog();
        }

        /// <summary>
        /// Each run opens a new, separate window rather than reusing one.
        /// </summary>
        private void actMountain_Execute(object sender, EventArgs e)
        {
            frmMountain f = new frmMountain();
            f.Show(m_DockPanel);
        }

        /// <summary>
        /// Shows the options dialog modally with this window as owner, then counts the use.
        /// </summary>
        private void actPreferences_Execute(object sender, EventArgs e)
        {
            Forms.Preferences.ShowDialog(this);
            Stats.Instance.IncCounter("Main").IncCounter("Options");
        }

        /// <summary>
        /// Uses the Form's own MDI layout; these items sit in the Window menu, which the designer
        /// sets invisible.
        /// </summary>
        private void tileHorizontallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void tileVerticallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void cascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void arrangeIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.ArrangeIcons);
        }

        private void actExit_Execute(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the windows manager as a modal dialog; a new instance each time.
        /// </summary>
        private void actWinManager_Execute(object sender, EventArgs e)
        {
            WindowsManager f = new WindowsManager();
            f.ShowDialog();
        }

        /// <summary>
        /// Starts training and counts it under the same StartStop counter as stopping.
        /// </summary>
        private void actStartTraining_Execute(object sender, EventArgs e)
        {
            Trainer.Instance.Start(false);
            Stats.Instance.IncCounter("Training").IncCounter("StartStop");
        }

        /// <summary>
        /// Stops and counts only when the trainer state is On, so a stop while training is off
        /// changes nothing.
        /// </summary>
        private void actStopTraining_Execute(object sender, EventArgs e)
        {
            if (Trainer.State == TrainingState.On)
            {
                Trainer.Instance.Stop();
                Stats.Instance.IncCounter("Training").IncCounter("StartStop");
            }
        }

        /// <summary>
        /// Pause toggling is left to Trainer.ProcessPausePressing; the checks follow from the
        /// trainer's next report.
        /// </summary>
        private void actPauseTraining_Execute(object sender, EventArgs e)
        {
            Trainer.ProcessPausePressing();
            Stats.Instance.IncCounter("Training").IncCounter("Pause");
        }

        private void actTrainingModeSettings_Execute(object sender, EventArgs e)
        {
            Forms.TrainingSettings.ShowDialog(this);
            Stats.Instance.IncCounter("Training").IncCounter("Options");
        }

        /// <summary>
        /// Reflects a trainer report in the UI. Off the UI thread it re-posts itself with
        /// BeginInvoke and returns, so the reporting thread does not wait for the UI. On the UI
        /// thread an active report sets start and pause checks, blinking and time text from e and
        /// enables the step controls; an inactive one clears them and shows the idle text
        /// MainDescr.TrainerTime.
        /// </summary>
        private void TrainingMode_TrainerReport(TrainingEventArgs e)
        {
            if (this.InvokeRequired)
            {
                TrainingEventHandler f = new TrainingEventHandler(TrainingMode_TrainerReport);
                BeginInvoke(f, new object[] { e });
            }
            else
            {
                if (e.IsActive)
                {
                    // Start and pause checks never both show: paused checks pause and unchecks
                    // start, running does the reverse.
                    actStartTraining.Checked = !e.Paused;
                    actPauseTraining.Checked = e.Paused;
                    tslCurrentTime.BlinkingEnabled = e.Paused;
                    tslCurrentTime.Text = e.CurrentTime;
                    SetTrainingModeControlsState(true);
                }
                else
                {
                    actStartTraining.Checked = false;
                    actPauseTraining.Checked = false;
                    tslCurrentTime.Text = MainDescr.TrainerTime;
                    tslCurrentTime.BlinkingEnabled = false;
                    SetTrainingModeControlsState(false);
                }
            }
        }

        /// <summary>
        /// Enables or disables stop, pause and both time-step actions together; start and settings
        /// are not touched.
        /// </summary>
        private void SetTrainingModeControlsState(bool enabled)
        {
            actStopTraining.Enabled = enabled;
            actPauseTraining.Enabled = enabled;
            actTrainingModeDecreaseTime.Enabled = enabled;
            actTrainingModeIncreaseTime.Enabled = enabled;
        }

        private void actTrainingModeDecreaseTime_Execute(object sender, EventArgs e)
        {
            Trainer.Decrease();
        }

        private void actTrainingModeIncreaseTime_Execute(object sender, EventArgs e)
        {
            Trainer.Increase();
        }

        /// <summary>
        /// Tag holds the MarketIndices value set in GetMarketLampMenu.
        /// </summary>
        private void someLampToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateMarketLamp((Lamps.MarketIndices)((ToolStripMenuItem)sender).Tag);
        }

        private void someIndexLampToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Lamps.IndexLampParameters par = new IndexLampParameters();
            // The beacon refers to its index by the record's MnemoName, the text shown in the menu
            // before & escaping.
            par.Index = new IndexNameRef(((IndexerRecord)((ToolStripMenuItem)sender).Tag).MnemoName);
            ShowIndexLamp(par);
        }

        /// <summary>
        /// Unlike the watch-list toggle, this decides by the action's check rather than the
        /// window's visibility, and sets the check to match the new state.
        /// </summary>
        private void actBarSeriesPanel_Execute(object sender, EventArgs e)
        {
            frmBarSeriesPanel frmBSP = Forms.BarSeriesPanel;
            frmBSP.BackColor = System.Drawing.SystemColors.Window;

            if (actBarSeriesPanel.Checked)
            {
                actBarSeriesPanel.Checked = false;
                frmBSP.Hide();
            }
            else
            {
                actBarSeriesPanel.Checked = true;
                frmBSP.Show(m_DockPanel);
            }
            Stats.Instance.IncCounter("Main").IncCounter("BSPanelOnOf");
        }

        /// <summary>
        /// Recomputes every toggle check from real state: panel visibility for the view actions,
        /// the active chart's own actions, and for drawing tools at most one check, on the stored
        /// tool while ChartSet is in ApplyDrawingTool mode. Ends by redoing the watch-list menu
        /// merge into the main menu.
        /// </summary>
        public void UpdateGlobalFormChecks()
        {
            actBarSeriesPanel.Checked = Forms.BarSeriesPanel.Visible;
            actViewGlobalPanel.Checked = Forms.GlobalPanel.Visible;
            actIndicatoPalette.Checked = Forms.IndicatorPalette.Visible;
            actMAPanel.Checked = Forms.MAPanel.Visible;
            actViewGlobalPanel.Checked = Forms.GlobalPanel.Visible;
            actNewRelStrength.Checked = Forms.RelStrength.Visible;
            actWatchList.Checked = Forms.WatchListPanel.Visible;
            actRelativityPanel.Checked = Forms.RelativityPanel.Visible;
            actOrderWindow.Checked = Forms.OrderWindow.Visible;
            actMarketMap.Checked = Forms.MarketPampPanel.Visible;

            frmChart activeChart = ActiveMdiChild as frmChart;
            if (activeChart != null)
                activeChart.ValidateActionsCheckedStates();

            // Outside drawing-tool mode newMode is false, so every tool check below clears,
            // whatever tool type is still stored.
            bool newMode = ChartSet.Mode == ChartSet.ModeType.ApplyDrawingTool;
            DrawingToolType newTool = ChartSet.DrawingTool.Type;

            actTrendLine.Checked = newMode && newTool == DrawingToolType.TrendLine;
            actPriceRetracement.Checked = newMode && newTool == DrawingToolType.PriceRetracement;
            actTimeRetracement.Checked = newMode && newTool == DrawingToolType.TimeRetracement;
            actFibonacciFan.Checked = newMode && newTool == DrawingToolType.FibonacciFan;
            actFibonacciTimeCycles.Checked = newMode && newTool == DrawingToolType.FibonacciTimeCycles;
            actVerticalLine.Checked = newMode && newTool == DrawingToolType.VerticalLine;
            actRectangle.Checked = newMode && newTool == DrawingToolType.Rectangle;
            actTimeCycles.Checked = newMode && newTool == DrawingToolType.TimeCycles;
            actSpeedResistance.Checked = newMode && newTool == DrawingToolType.SpeedResistance;
            actTextLabelDrawingTool.Checked = newMode && newTool == DrawingToolType.TextLabel;
            actPichforkDrawingTool.Checked = newMode && newTool == DrawingToolType.Pichfork;
            actTriangleDrawingTool.Checked = newMode && newTool == DrawingToolType.Triangle;

            // translate WatchListPanel's main menu into our's (to work with it), 

            ToolStripManager.RevertMerge(m_MainMenu, Forms.WatchListPanel.MainMenu);
            // Merged again right after the revert, so the watch-list menu appears in the main menu
            // once.
            ToolStripManager.Merge(Forms.WatchListPanel.MainMenu, m_MainMenu);
               
        }

        /// <summary>
        /// Toggles the indicator palette by the action's check and counts the toggle.
        /// </summary>
        private void actIndicatoPalette_Execute(object sender, EventArgs e)
        {
            Indicators.UI.IndicatorPalette.frmIndicatorPalette frmIP = Forms.IndicatorPalette;

            if (actIndicatoPalette.Checked)
            {
                actIndicatoPalette.Checked = false;
                frmIP.Hide();
            }
            else
            {
                actIndicatoPalette.Checked = true;
                frmIP.Show(m_DockPanel);
            }
            Stats.Instance.IncCounter("Main").IncCounter("IndPaletteOnOf");
        }

        private void IndicatorPalette_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles the moving-averages panel by the action's check and counts the toggle.
        /// </summary>
        private void actMAPanel_Execute(object sender, EventArgs e)
        {
            Indicators.UI.MAPanel.frmMAPanel frmMA = Forms.MAPanel;

            if (actMAPanel.Checked)
            {
                actMAPanel.Checked = false;
                frmMA.Hide();
            }
            else
            {
                actMAPanel.Checked = true;
                frmMA.Show(m_DockPanel);
            }
            Stats.Instance.IncCounter("Main").IncCounter("MAPalettOnOf");
        }

        private void MAPanel_VisibleChanged(object sender, EventArgs e)
        {
        }

        #region Docking Functions

        /// <summary>
        /// Maps a persisted string to a window: first the global window whose full type name equals
        /// it, with a later match replacing an earlier one, else whatever the workspace
        /// deserializes for it. Any exception shows an error message and returns the content found
        /// so far, which may be null.
        /// </summary>
        private IDockContent GetContentFromPersistString(string s)
        {
            IDockContent content = null;

            try
            {
                foreach (DockContent dc in m_GlobalDockWindows)
                    if (s == dc.GetType().ToString())
                        content = dc;
                if (content == null)
                    content = Workspace.Instance.GetDeserializedDocument(s);

            }
            catch (Exception)
            {
                Messenger.Error("Error restoring window layout.");
            }
            return content;
        }
        
        /// <summary>
        /// Offers to save a changed workspace first, and Cancel there aborts. Then the chosen file
        /// is loaded, added to the recent list and the caption and statistics are updated.
        /// </summary>
        private void actWorkspaceLoad_Execute(object sender, EventArgs e)
        {
            if (Workspace.Instance.ChangedAfterLastSave)
            {
                DialogResult dr = OnCloseChangedWorkspace();
                if (dr == DialogResult.Cancel)
                    return;
            }

            if (Forms.OpenWorkSpaceDialog.ShowDialog() == DialogResult.OK)
            {
                Workspace.Instance.Load(Forms.OpenWorkSpaceDialog.FileName);
                m_MruMenu.AddFile(Forms.OpenWorkSpaceDialog.FileName);

                SetCaption(Workspace.Instance.Name);
                Stats.Instance.IncCounter("Main").IncCounter("OpenWorkspace");
            }
        }

        /// <summary>
        /// Saves to the chosen file, records it in the recent list, updates the caption and points
        /// the open dialog at the same folder.
        /// </summary>
        private void actWorkspaceSaveAs_Execute(object sender, EventArgs e)
        {
            if (Forms.SaveWorkSpaceDialog.ShowDialog() == DialogResult.OK)
            {
                Workspace.Instance.Save(Forms.SaveWorkSpaceDialog.FileName);
                m_MruMenu.AddFile(Forms.SaveWorkSpaceDialog.FileName);

                SetCaption(Workspace.Instance.Name);
                // Keeps everything up to and including the last / or \, e.g. D:\data\my.ws gives
                // D:\data\; with no separator LastIndexOfAny returns -1, so the length is 0 and
                // the result is empty.
                Forms.OpenWorkSpaceDialog.InitialDirectory =
                    Forms.SaveWorkSpaceDialog.FileName.Substring(0, Forms.SaveWorkSpaceDialog.FileName.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
                Stats.Instance.IncCounter("Main").IncCounter("SaveWorspace");
            }
        }

        /// <summary>
        /// Reads toolbar names and positions from Toolbars.dat in the data folder: a
        /// ToolbarSettings section with Count, then sections Toolbar#0, Toolbar#1 and so on, each
        /// holding Name and Point, the layout SaveToolBarLocations writes. Positions are applied
        /// only when the whole read succeeded.
        /// </summary>
        private void LoadToolBarLocations()
        {
            bool success = false;
            FileStream fs = null;
            SortedList<string, System.Drawing.Point> items = new SortedList<string, System.Drawing.Point>();

            ReadWriteLib.BinaryFileReadWriter rw = null;
            try
            {
                rw = new ReadWriteLib.BinaryFileReadWriter(Folders.DataFolder + "\\Toolbars.dat");
                rw.StartReading();
                rw.StartReadingSection("ToolbarSettings");
                int count = rw.ReadInt("Count");
                for (int i = 0; i < count; ++i)
                {
                    ((ReadWriteLib.ReadWriter)rw).StartReadingSection("Toolbar#" + i);
                    string toolbar = rw.ReadString("Name");
                    System.Drawing.Point point = rw.ReadPoint("Point");
                    ((ReadWriteLib.ReadWriter)rw).EndReadingSection();

                    // SortedList.Add throws on a name already present, which ends the read and
                    // leaves success false.
                    items.Add(toolbar, point);
                }

                ((ReadWriteLib.ReadWriter)rw).EndReadingSection();
                success = true;
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // EndReading runs whenever the reader was created, also after a failed read.
                if (rw != null)
                    rw.EndReading();   
            }

            if (success)
            {
                List<ToolStrip> loadedToolBars = new List<ToolStrip>();
                foreach (string toolbar_key in items.Keys)
	            {
                    // Looks the toolbar up by Name; names with no matching toolbar are skipped.
                    ToolStrip ts = ToolStripManager.FindToolStrip(toolbar_key);
                    if (ts != null)
                        ts.Location = items[toolbar_key];
	            }
            }
        }

        /// <summary>
        /// Collects toolbars placed directly on the form or one level down inside its
        /// ToolStripPanels, keys them by Name and writes them sorted by name in the format
        /// LoadToolBarLocations reads.
        /// </summary>
        private void SaveToolBarLocations()
        {
            List<Control> all = new List<Control>(); 

            foreach (Control c in Controls)
            {
                if (c is ToolStripPanel)
                {
                    foreach (Control c2 in (c as ToolStripPanel).Controls)
                        if (c2 is ToolStrip)
                            all.Add(c2);
                }
                else
                if (c is ToolStrip)
                    all.Add(c);
            }

            SortedList<string, System.Drawing.Point> items = new SortedList<string, System.Drawing.Point>();
            foreach (Control c in all)
            {
                // Names must be unique here; SortedList.Add throws on a repeated name.
                items.Add(c.Name, c.Location);
            }

            ToolStrip ts = tsTrainingMode;
            ToolStrip tsc = tsChart;

            ReadWriteLib.BinaryFileReadWriter rw = null;
            try
            {
                rw = new ReadWriteLib.BinaryFileReadWriter(Folders.DataFolder + "\\Toolbars.dat");
                rw.StartWriting();
                rw.StartWritingSection("ToolbarSettings");
                rw.Write("Count", items.Count);
                int i = 0;
                foreach (KeyValuePair<string, System.Drawing.Point> p in items)
	            {
                    rw.StartWritingSection("Toolbar#" + i);
                    // The index advances right after its section opens, so sections run Toolbar#0
                    // to Toolbar#(Count-1), the names the reader asks for.
                    i++;
                    rw.Write("Name", p.Key);
                    rw.Write("Point", p.Value);
                    rw.EndWritingSection();                    
	            }
                
                rw.EndWritingSection();
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // EndWriting runs whenever the writer was created, also after an error inside the
                // try.
                if (rw != null)
                    rw.EndWriting();
            }
        }

        /// <summary>
        /// Writes the dock layout as XML in the system's default encoding; RestoreWindowLayout
        /// reads the same format.
        /// </summary>
        public void SaveWindowLayout(System.IO.Stream fs)
        {
            m_DockPanel.SaveAsXml(fs, System.Text.Encoding.Default);
        }

        /// <summary>
        /// Rather than reloading into the current dock panel, discards it and builds a new one.
        /// Global windows are detached from the old panel before it is removed and disposed, so
        /// they can be attached to the new one when the XML names them. Layout stays suspended on
        /// both the form and the new panel until loading is done.
        /// </summary>
        public void RestoreWindowLayout(System.IO.Stream fs)
        {
            SuspendLayout();

            foreach (DockContent dc in m_GlobalDockWindows)
                dc.DockPanel = null;

            Controls.Remove(m_DockPanel);
            m_DockPanel.Dispose();

            AddDockPanel();

            m_DockPanel.SuspendLayout();

            m_DockPanel.LoadFromXml(fs, m_DeserializeDockContent);

            m_DockPanel.ResumeLayout(false);
            ResumeLayout(true);

            // The new panel is a different object, so the chart tracker renews its document
            // subscriptions, and the main window then syncs with the new active document.
            ChartTracker.Instance.ResubscribeOnDocumentsChanged();
            frmMain_ActiveDocumentChanged(null, null);
        }

        /// <summary>
        /// Creates a dock panel that fills the form, gives left dock areas 0.28 of its width and
        /// wires ActiveDocumentChanged. SetChildIndex 0 puts it at the front of the z-order, so it
        /// is docked last and fills the space left by the strips and trading panel.
        /// </summary>
        private void AddDockPanel()
        {
            m_DockPanel = new DockPanel();
            m_DockPanel.Theme = new DockTheme.PlainDockTheme();
            m_DockPanel.Dock = DockStyle.Fill;
            m_DockPanel.DockLeftPortion = 0.28;
            m_DockPanel.ActiveDocumentChanged += new EventHandler(frmMain_ActiveDocumentChanged);

            this.Controls.Add(m_DockPanel);
            this.Controls.SetChildIndex(m_DockPanel, 0);
        }

        #endregion

        /// <summary>
        /// Closes chart documents, hides rather than closes each global window so it can be shown
        /// again, then closes the workspace.
        /// </summary>
        public void CloseAllContents()
        {
            CloseAllDocuments();

            foreach (DockContent dc in m_GlobalDockWindows)
                dc.Hide();

            Workspace.Instance.Close();
        }

        /// <summary>
        /// Only frmChart documents are closed; beacon and watch-list documents stay open. Iterates
        /// over the copy from DocumentsToArray because closing changes the panel's document list.
        /// </summary>
        public void CloseAllDocuments()
        {
            foreach (IDockContent d in m_DockPanel.DocumentsToArray())
                if (d is frmChart)
                    d.DockHandler.Close();
        }

        /// <summary>
        /// Closes every document of any type except the given one, again over a copy of the
        /// document list.
        /// </summary>
        public void CloseAllButDocument(IDockContent document)
        {
            foreach (IDockContent d in m_DockPanel.DocumentsToArray())
                if (d != document)
                    d.DockHandler.Close();
        }

        /// <summary>
        /// Offers to save a changed workspace first; Cancel leaves everything open, otherwise all
        /// content closes and the action is counted.
        /// </summary>
        private void actCloseAll_Execute(object sender, EventArgs e)
        {
            if (Workspace.Instance.ChangedAfterLastSave)
            {
                DialogResult dr = OnCloseChangedWorkspace();
                if (dr == DialogResult.Cancel)
                    return;
            }

            CloseAllContents();
            Stats.Instance.IncCounter("Main").IncCounter("CloseAll");
        }

        private void actAbout_Execute(object sender, EventArgs e)
        {
            Forms.AboutBox.ShowDialog(this);
            Stats.Instance.IncCounter("Main").IncCounter("HelpAbout");
        }

        /// <summary>
        /// Cancel in the save prompt, or a save that leaves the workspace still marked changed,
        /// stops the window from closing.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Workspace.Instance.ChangedAfterLastSave)
            {
                DialogResult dr = OnCloseChangedWorkspace();
                if (dr == DialogResult.Cancel)
                    e.Cancel = true;
            }

        }

        /// <summary>
        /// Yes/No/Cancel prompt. Yes runs Save As and turns into Cancel when the workspace still
        /// counts as changed afterwards, as after a cancelled save dialog; No lets the caller go on
        /// without saving.
        /// </summary>
        private DialogResult OnCloseChangedWorkspace()
        {
            DialogResult dr = MessageBox.Show(MainDescr.NotSavedWorkSpace, MainDescr.Attention, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
            if (dr == DialogResult.Yes)
            {
                actWorkspaceSaveAs_Execute(null, null);
                if (Workspace.Instance.ChangedAfterLastSave)
                    dr = DialogResult.Cancel;
            }
            return dr;
        }

        /// <summary>
        /// After the modal index-name editor closes, both beacon menus are rebuilt so they show the
        /// edited index map.
        /// </summary>
        private void actIndexMap_Execute(object sender, EventArgs e)
        {
            frmIndexNames i = new frmIndexNames();
            i.ShowDialog();
            InitLampsMenu();
        }

        /// <summary>
        /// Space flags or unflags the current watch-list entry and Escape stops its slide show,
        /// each only while the watch-list panel is visible.
        /// </summary>
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space && Forms.WatchListPanel.Visible)
                Forms.WatchListPanel.FlagUnflagCurrent();

            if (e.KeyCode == Keys.Escape && Forms.WatchListPanel.Visible)
                Forms.WatchListPanel.StopSlideShow();
        }

        /// <summary>
        /// Saves the default workspace and, when start-up does not already load it, offers to make
        /// it the start-up choice and saves the preferences on yes.
        /// </summary>
        private void actSaveDefaultWorkspace_Execute(object sender, EventArgs e)
        {
            Workspace.Instance.SaveDefault();
            if (!Preferences.Instance.LoadDefaultWorkspace)
            {
                if (Messenger.Confirmation(MainDescr.DefaultWorkspaceNotification))
                {
                    Preferences.Instance.StartupWorkspace = Preferences.StartupWorkspaceType.Default;
                    Preferences.Instance.Save();
                }
            }
        }

        //===========================================================================
        // Создаем URL для отправки почты: виндовс сам находит программу для писем,
        // вызывает ее, и там все данные уже заполнены.
        //===========================================================================
        private void MailMessage(string addr, string title, string text)
        {
            // Only \r, spaces and \n are encoded; \r is dropped first so each \r\n line end
            // becomes one %0d%0a. Example: "Hi there\r\nBye" becomes "Hi%20there%0d%0aBye".
            string mailStr = "mailto:{0}?subject={1}&body={2}";
            string querry = string.Format(mailStr, addr, title, text);
            querry = querry.Replace("\r", "");
            querry = querry.Replace(" ", "%20");
            querry = querry.Replace("\n", "%0d%0a");
            System.Diagnostics.Process.Start(querry);
        }

        private void sendToFriendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The recipient is empty, so the mail opens with no address filled in.
            MailMessage("", MainDescr.EMailSendToFriendMessageTitle, MainDescr.EMailSendToFriendMessageBody);
            Stats.Instance.IncCounter("Main").IncCounter("SendFriend");
        }

        /// <summary>
        /// Opens the forum page with the system's default handler and counts the visit.
        /// </summary>
        private void actForum_Execute(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/forum/");
            Stats.Instance.IncCounter("Main").IncCounter("Forum");
        }

        /// <summary>
        /// Uses the help keyword of the active dock content when it implements IHelpProvided;
        /// otherwise the keyword stays null and help opens without one.
        /// </summary>
        private void actHelp_Execute(object sender, EventArgs e)
        {
            IHelpProvided p = m_DockPanel.ActiveContent as IHelpProvided;
            string keyword = null;
            if (p != null)
                keyword = p.HelpKeyword;
            ShowHelp(keyword);
        }

        /// <summary>
        /// Counts the request under its keyword, or under "intro" when it is null or empty, then
        /// opens the help file with that keyword.
        /// </summary>
        public void ShowHelp(string keyword)
        {
            if (!string.IsNullOrEmpty(keyword))
                Stats.Instance.IncCounter("Help").IncCounter(keyword);
            else
                Stats.Instance.IncCounter("Help").IncCounter("intro");

            Help.ShowHelp(this, _helpFileName, keyword);
        }

        private void actProposeFeature_Execute(object sender, EventArgs e)
        {
            frmProposeFeature.Propose();
        }

        /// <summary>
        /// Each click opens a new beacon document in the dock panel; several can be open at once.
        /// </summary>
        private void toolStripMenuItem13_Click(object sender, EventArgs e)
        {
            frmBeaconDocument f = new frmBeaconDocument();
            f.Show(m_DockPanel);
        }

        /// <summary>
        /// Each click opens a new watch-list document in the dock panel.
        /// </summary>
        private void toolStripMenuItem14_Click(object sender, EventArgs e)
        {
            frmWatchlistDocument f = new frmWatchlistDocument();
            f.Show(m_DockPanel);
        }

        /// <summary>
        /// Toggles a drawing tool: outside drawing mode it enters it with tool dt; in drawing mode,
        /// the current tool again returns to normal mode and any other tool switches to it.
        /// Example: TrendLine then TrendLine ends drawing; TrendLine then Rectangle keeps drawing
        /// with Rectangle.
        /// </summary>
        private void UpdateDrawingToolAction(DrawingToolType dt)
        {
            if (ChartSet.Mode != ChartSet.ModeType.ApplyDrawingTool)
            {
                // Drawing mode is entered first, then the tool type is set.
                GlobalMode.DrawingTool();
                ChartSet.DrawingTool.Type = dt;
            }
            else
            {
                if(ChartSet.DrawingTool.Type == dt)
                    GlobalMode.Normal();
                else
                {
                    GlobalMode.DrawingTool();
                    ChartSet.DrawingTool.Type = dt;
                }
            }
        }

        /// <summary>
        /// Each drawing-tool handler toggles its tool, then refreshes checks so only the active
        /// tool, or none, is checked.
        /// </summary>
        private void actTrendLine_Execute(object sender, EventArgs e)
        {
            UpdateDrawingToolAction(DrawingToolType.TrendLine);
            UpdateGlobalFormChecks();
            Stats.Instance.IncCounter("Charts").IncCounter("AddDTTrend");
        }

        private void actVerticalLine_Execute(object sender, EventArgs e)
        {
            UpdateDrawingToolAction(DrawingToolType.VerticalLine);
            UpdateGlobalFormChecks();
            Stats.Instance.IncCounter("Charts").IncCounter("AddDTVertical");
        }

        private void actPriceRetracement_Execute(object sender, EventArgs e)
        {
            UpdateDrawingToolAction(DrawingToolType.PriceRetracement);
            UpdateGlobalFormChecks();
            Stats.Instance.IncCounter("Charts").IncCounter("AddDTFPriceRetr");
        }

        private void actTimeRetracement_Execute(object sender, EventArgs e)
        {
            UpdateDrawingToolAction(DrawingToolType.TimeRetracement);
            UpdateGlobalFormChecks();
            Stats.Instance.IncCounter("Charts").IncCounter("AddDTFTimeRetr");
        }

        private void actFibonacciTimeCycles_Execute(object sender, EventArgs e)
        {
            UpdateDrawingToolAction(DrawingToolType.FibonacciTimeCycles);
            UpdateGlobalFormChecks();
            Stats.Instance.IncCounter("Charts").IncCounter("AddDTFTiceCycles");
        }

        private void actFibonacciFan_Execute(object sender, EventArgs e)
        {
            UpdateDrawingToolAction(DrawingToolType.FibonacciFan);
            UpdateGlobalFormChecks();
            Stats.Instance.IncCounter("Charts").IncCounter("AddDTFFan");
        }

        private void actRectangle_Execute(object sender, EventArgs e)
        {
            UpdateDrawingToolAction(DrawingToolType.Rectangle);
            UpdateGlobalFormChecks();
            Stats.Instance.IncCounter("Charts").IncCounter("AddDTRectangle");
        }

        private void actTimeCycles_Execute(object sender, EventArgs e)
        {
            UpdateDrawingToolAction(DrawingToolType.TimeCycles);
            UpdateGlobalFormChecks();
            Stats.Instance.IncCounter("Charts").IncCounter("AddDTTimeCycles");
        }

        private void actSpeedResistance_Execute(object sender, EventArgs e)
        {
            UpdateDrawingToolAction(DrawingToolType.SpeedResistance);
            UpdateGlobalFormChecks();
            Stats.Instance.IncCounter("Charts").IncCounter("AddDTSpeedResistance");
        }

        private void actTextLabelDrawingTool_Execute(object sender, EventArgs e)
        {
            UpdateDrawingToolAction(DrawingToolType.TextLabel);
            UpdateGlobalFormChecks();
            Stats.Instance.IncCounter("Charts").IncCounter("AddDTTextLabel");
        }

        private void actPichforkDrawingTool_Execute(object sender, EventArgs e)
        {
            UpdateDrawingToolAction(DrawingToolType.Pichfork);
            UpdateGlobalFormChecks();
        }

        private void actTriangleDrawingTool_Execute(object sender, EventArgs e)
        {
            UpdateDrawingToolAction(DrawingToolType.Triangle);
            UpdateGlobalFormChecks();
        }

        /// <summary>
        /// Applies the horizontal document layout.
        /// </summary>
        private void actDirectionalLayout_Execute(object sender, EventArgs e)
        {
            DocLayout.DocumentLayout.Horizontal.Apply();
        }

        /// <summary>
        /// Applies the vertical document layout.
        /// </summary>
        private void actVerticalLayout_Execute(object sender, EventArgs e)
        {
            DocLayout.DocumentLayout.Vertical.Apply();
        }

        /// <summary>
        /// Applies a uniform document layout and counts it.
        /// </summary>
        private void actUniformLayout_Execute(object sender, EventArgs e)
        {
            DocLayout.DocumentLayout.Uniform().Apply();
            Stats.Instance.IncCounter("Main").IncCounter("LayoutUniform");
        }

        /// <summary>
        /// Makes the active document the large one. The active document is remembered first and
        /// activated again afterwards when it is a DocumentWindow.
        /// </summary>
        private void actOneBigDoc_Layout_Execute(object sender, EventArgs e)
        {
            DocumentWindow activeDoc = m_DockPanel.ActiveDocument as DocumentWindow;

            DocLayout.DocumentLayout.OneBigDocument(
                m_DockPanel.ActiveDocument as DockContent).Apply();

            if (activeDoc != null)
                activeDoc.Activate();

            Stats.Instance.IncCounter("Main").IncCounter("LayoutMasterServants");
        }

        /// <summary>
        /// Flips between Offline and Online; any other mode stays as it is, and the check follows
        /// Program.Mode in every case.
        /// </summary>
        private void actOffline_Execute(object sender, EventArgs e)
        {
            switch (Program.Mode)
            {
                case Program.AppMode.Offline:
                    Program.Mode = Program.AppMode.Online;
                    break;
                case Program.AppMode.Online:
                    Program.Mode = Program.AppMode.Offline;
                    break;
            }
            actOffline.Checked = Program.Mode == Program.AppMode.Offline;
        }

        /// <summary>
        /// The item has no CheckOnClick, so the check is flipped here and then copied to
        /// ExceptionHandler.Enabled.
        /// </summary>
        private void logUnhandledExceptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            miLogUnhandledExceptions.Checked = !miLogUnhandledExceptions.Checked;
            ExceptionHandler.Enabled = miLogUnhandledExceptions.Checked;
        }

        private void logArrivedTicksToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private Crad.Windows.Forms.Actions.Action actRelativityPanel;
        private ToolStrip tsRelativity;
        private ToolStripButton toolStripButton21;
        private ToolStripMenuItem toolStripMenuItem20;

        /// <summary>
        /// The check decides: checked shows the relativity window, unchecked hides it; the action's
        /// CheckOnClick, set in the designer, flips the check on each click.
        /// </summary>
        private void actRelativityPanel_Execute(object sender, EventArgs e)
        {
            Program.CheckFunction(LicenseLib.ProductOptions.RelativityPanel, true);

            if (actRelativityPanel.Checked)
                Forms.RelativityPanel.Show(m_DockPanel);
            else
                Forms.RelativityPanel.Hide();
            Stats.Instance.IncCounter("Main").IncCounter("RelativityPanelOnOf");
        }

        private void tslBackgroundAction_Click(object sender, EventArgs e)
        {

        }

        private ToolStripMenuItem throwUnhandledExceptionToolStripMenuItem;
        private void throwUnhandledExceptionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            throw new Exception();
        }

        private Crad.Windows.Forms.Actions.Action actOrderWindow;
        private System.Windows.Forms.ToolStripButton tsbOrderWindow;
        private Crad.Windows.Forms.Actions.Action actMarketMap;
        private ToolStripMenuItem mmToolStripMenuItem;
        private ToolStripButton toolStripButton22;
        private ToolStripMenuItem activeBrokerToolStripMenuItem;
        private ToolStripMenuItem tWSBrokerToolStripMenuItem;
        private ToolStripMenuItem emulatorToolStripMenuItem;
        private BrokerStateStatusLabel m_BrokerStateStatusMonitor;
        private ToolStripMenuItem toolStripMenuItem21;
        private ctrlTradingPanel m_TradingPanel;
        private ToolStripButton toolStripButton23;
        private Crad.Windows.Forms.Actions.Action actTradingPanel;
        private Crad.Windows.Forms.Actions.Action actSymbolMapEditor;
        private ToolStripMenuItem toolStripMenuItem23;
        private ToolStripMenuItem toolStripMenuItem22;
        private ToolStripMenuItem enterLicenseKeyToolStripMenuItem;
        private Crad.Windows.Forms.Actions.Action actRectangle;
        private ToolStripButton toolStripButton24;
        private Crad.Windows.Forms.Actions.Action actTimeCycles;
        private ToolStripButton toolStripButton25;
        private Crad.Windows.Forms.Actions.Action actSpeedResistance;
        private ToolStripButton toolStripButton26;
        private Crad.Windows.Forms.Actions.Action actTextLabelDrawingTool;
        private ToolStripButton toolStripButton27;
        private ToolStripButton toolStripButton28;
        private Crad.Windows.Forms.Actions.Action actPichforkDrawingTool;
        private Crad.Windows.Forms.Actions.Action actTriangleDrawingTool;
        private ToolStripButton toolStripButton29;
        private ToolStripMenuItem tWSNativeToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem25;
        private ToolStripMenuItem toolStripMenuItem26;
        private ToolStripMenuItem toolStripMenuItem27;
        private ToolStripMenuItem tToolStripMenuItem;
        private ToolStripMenuItem gToolStripMenuItem;
        private ToolStripMenuItem hToolStripMenuItem;
        #region Market Map

        #endregion

        /// <summary>
        /// Toggles the order window by the action's check, sets the check to the new state and
        /// counts the toggle.
        /// </summary>
        private void actOrderWindow_Execute(object sender, EventArgs e)
        {
            Symbols.Brokers.UI.OrderWindow frm = Forms.OrderWindow;
            if (actOrderWindow.Checked)
            {
                actOrderWindow.Checked = false;
                frm.Hide();
            }
            else
            {
                actOrderWindow.Checked = true;
                frm.Show(m_DockPanel);
            }

            Stats.Instance.IncCounter("Main").IncCounter("OrderWindowOnOf");
        }

        /// <summary>
        /// Makes the TWS broker the active connection, then refreshes both broker checks.
        /// </summary>
        private void tWSBrokerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConnectionPool.Instance.SetActiveBroker(InteractiveBroker.Instance);
            RecheckBrokerButtons();
        }

        /// <summary>
        /// Makes the emulator broker the active connection, then refreshes both broker checks.
        /// </summary>
        private void emulatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConnectionPool.Instance.SetActiveBroker(DummyBroker.Instance);
            RecheckBrokerButtons();
        }

        private void tWSNativeToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each item is checked when its broker is the active one, so with any other broker active
        /// neither is checked.
        /// </summary>
        private void RecheckBrokerButtons()
        {
            tWSBrokerToolStripMenuItem.Checked = ConnectionPool.Instance.ActiveBroker == InteractiveBroker.Instance;
            emulatorToolStripMenuItem.Checked = ConnectionPool.Instance.ActiveBroker == DummyBroker.Instance;
        }

        /// <summary>
        /// Status label that shows broker state, exposed for other parts of the program.
        /// </summary>
        public BrokerStateStatusLabel BrokerStateStatusMonitor
        {
            get { return m_BrokerStateStatusMonitor; }
        }

        /// <summary>
        /// Trading panel docked at the bottom of the form; OnShown initializes it.
        /// </summary>
        public ctrlTradingPanel TradingPanel
        {
            get
            {
                return m_TradingPanel;
            }
        }

        /// <summary>
        /// Panel visibility follows the action's check, which CheckOnClick flips on click.
        /// </summary>
        private void actTradingPanel_Execute(object sender, EventArgs e)
        {
            m_TradingPanel.Visible = actTradingPanel.Checked;
            Stats.Instance.IncCounter("Main").IncCounter("TradingPanelOnOf");
        }

        private void actSymbolMapEditor_Execute(object sender, EventArgs e)
        {
            Forms.SymbolNameMapEditor.ShowDialog();
        }

        /// <summary>
        /// Copies the panel's visibility back into the check, so a change made elsewhere shows up
        /// in the action.
        /// </summary>
        private void actTradingPanel_Update(object sender, EventArgs e)
        {
            actTradingPanel.Checked = m_TradingPanel.Visible;
        }

        /// <summary>
        /// Opens the license key dialog modally; a new instance each time.
        /// </summary>
        private void enterLicenseKeyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            KeyReader k = new KeyReader();
            k.ShowDialog();
        }
    }
}
