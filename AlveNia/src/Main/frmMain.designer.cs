namespace AlveNia.Main
{
    partial class frmMain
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.toolStripPanel3 = new System.Windows.Forms.ToolStripPanel();
            this.toolStripPanel4 = new System.Windows.Forms.ToolStripPanel();
            this.m_MainMenu = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewChart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.recentWSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.miExit = new System.Windows.Forms.ToolStripMenuItem();
            this.miView = new System.Windows.Forms.ToolStripMenuItem();
            this.dToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewRelativeStrength = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.miGlobalPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.moviToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem20 = new System.Windows.Forms.ToolStripMenuItem();
            this.mmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem23 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripMenuItem();
            this.aToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.aToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.aToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem25 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem26 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem27 = new System.Windows.Forms.ToolStripMenuItem();
            this.tToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewChartAnother = new System.Windows.Forms.ToolStripMenuItem();
            this.miWatchList = new System.Windows.Forms.ToolStripMenuItem();
            this.miBeacons = new System.Windows.Forms.ToolStripMenuItem();
            this.miTools = new System.Windows.Forms.ToolStripMenuItem();
            this.miSymbolBase = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem22 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.miPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.miTrainingMode = new System.Windows.Forms.ToolStripMenuItem();
            this.startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.increaseTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.decreaseTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.enterLicenseKeyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToFriendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileHorizontallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileVerticallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arrangeIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ssToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.sToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miRandomBarGen = new System.Windows.Forms.ToolStripMenuItem();
            this.offToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miLogUnhandledExceptions = new System.Windows.Forms.ToolStripMenuItem();
            this.logArrivedTicksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.throwUnhandledExceptionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activeBrokerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tWSBrokerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emulatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tWSNativeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsNew = new System.Windows.Forms.ToolStrip();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton14 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton15 = new System.Windows.Forms.ToolStripButton();
            this.tsGlobal = new System.Windows.Forms.ToolStrip();
            this.toolStripButton13 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton22 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton11 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton12 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton21 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton23 = new System.Windows.Forms.ToolStripButton();
            this.tsbOrderWindow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton19 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton20 = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsTrainingMode = new System.Windows.Forms.ToolStrip();
            this.m_StartTrainingButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.m_StopTrainingButton = new System.Windows.Forms.ToolStripButton();
            this.m_DecreaseButton = new System.Windows.Forms.ToolStripButton();
            this.tslCurrentTime = new AlveNia.CommonTypes.Controls.BlinkingToolStripLabel();
            this.m_IncreaseButton = new System.Windows.Forms.ToolStripButton();
            this.m_TrainingSettingsButton = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton16 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton17 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton18 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton24 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton25 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton26 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton27 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton28 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton29 = new System.Windows.Forms.ToolStripButton();
            this.tsRelativity = new System.Windows.Forms.ToolStrip();
            this.tsChart = new System.Windows.Forms.ToolStrip();
            this.actNewChart = new Crad.Windows.Forms.Actions.Action();
            this.actViewGlobalPanel = new Crad.Windows.Forms.Actions.Action();
            this.actNewIndexLamp = new Crad.Windows.Forms.Actions.Action();
            this.actSymbolBase = new Crad.Windows.Forms.Actions.Action();
            this.actionList1 = new Crad.Windows.Forms.Actions.ActionList();
            this.actWorkspaceOpen = new Crad.Windows.Forms.Actions.Action();
            this.actWorkspaceSave = new Crad.Windows.Forms.Actions.Action();
            this.actSaveDefaultWorkspace = new Crad.Windows.Forms.Actions.Action();
            this.actCloseAll = new Crad.Windows.Forms.Actions.Action();
            this.actExit = new Crad.Windows.Forms.Actions.Action();
            this.actWatchList = new Crad.Windows.Forms.Actions.Action();
            this.actNewRelStrength = new Crad.Windows.Forms.Actions.Action();
            this.actBarSeriesPanel = new Crad.Windows.Forms.Actions.Action();
            this.actIndicatoPalette = new Crad.Windows.Forms.Actions.Action();
            this.actMAPanel = new Crad.Windows.Forms.Actions.Action();
            this.actRelativityPanel = new Crad.Windows.Forms.Actions.Action();
            this.actMarketMap = new Crad.Windows.Forms.Actions.Action();
            this.actTradingPanel = new Crad.Windows.Forms.Actions.Action();
            this.actOrderWindow = new Crad.Windows.Forms.Actions.Action();
            this.actUniformLayout = new Crad.Windows.Forms.Actions.Action();
            this.actOneBigDoc_Layout = new Crad.Windows.Forms.Actions.Action();
            this.actTrendLine = new Crad.Windows.Forms.Actions.Action();
            this.actVerticalLine = new Crad.Windows.Forms.Actions.Action();
            this.actPriceRetracement = new Crad.Windows.Forms.Actions.Action();
            this.actTimeRetracement = new Crad.Windows.Forms.Actions.Action();
            this.actFibonacciTimeCycles = new Crad.Windows.Forms.Actions.Action();
            this.actFibonacciFan = new Crad.Windows.Forms.Actions.Action();
            this.actSymbolMapEditor = new Crad.Windows.Forms.Actions.Action();
            this.actPreferences = new Crad.Windows.Forms.Actions.Action();
            this.actStartTraining = new Crad.Windows.Forms.Actions.Action();
            this.actPauseTraining = new Crad.Windows.Forms.Actions.Action();
            this.actStopTraining = new Crad.Windows.Forms.Actions.Action();
            this.actTrainingModeIncreaseTime = new Crad.Windows.Forms.Actions.Action();
            this.actTrainingModeDecreaseTime = new Crad.Windows.Forms.Actions.Action();
            this.actTrainingModeSettings = new Crad.Windows.Forms.Actions.Action();
            this.actHelp = new Crad.Windows.Forms.Actions.Action();
            this.actForum = new Crad.Windows.Forms.Actions.Action();
            this.actProposeFeature = new Crad.Windows.Forms.Actions.Action();
            this.actAbout = new Crad.Windows.Forms.Actions.Action();
            this.actWinManager = new Crad.Windows.Forms.Actions.Action();
            this.actIndexMap = new Crad.Windows.Forms.Actions.Action();
            this.actRandomBarGeneratorSetup = new Crad.Windows.Forms.Actions.Action();
            this.actOffline = new Crad.Windows.Forms.Actions.Action();
            this.actRectangle = new Crad.Windows.Forms.Actions.Action();
            this.actTimeCycles = new Crad.Windows.Forms.Actions.Action();
            this.actSpeedResistance = new Crad.Windows.Forms.Actions.Action();
            this.actTextLabelDrawingTool = new Crad.Windows.Forms.Actions.Action();
            this.actPichforkDrawingTool = new Crad.Windows.Forms.Actions.Action();
            this.actTriangleDrawingTool = new Crad.Windows.Forms.Actions.Action();
            this.actNewMarketLamp = new Crad.Windows.Forms.Actions.Action();
            this.actMountain = new Crad.Windows.Forms.Actions.Action();
            this.actHorizontalLayout = new Crad.Windows.Forms.Actions.Action();
            this.actVerticalLayout = new Crad.Windows.Forms.Actions.Action();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tslBackgroundAction = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslCursorTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslCursorValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslDummyOffset = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_BrokerStateStatusMonitor = new AlveNia.Symbols.Brokers.UI.Controls.BrokerStateStatusLabel();
            this.tslOnlineDataFeed = new AlveNia.Symbols.UI.Controls.OnlineDataFeedStateToolStripStatusLabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_TradingPanel = new AlveNia.Symbols.Brokers.UI.TradingPanel.ctrlTradingPanel();
            this.toolStripPanel4.SuspendLayout();
            this.m_MainMenu.SuspendLayout();
            this.tsNew.SuspendLayout();
            this.tsGlobal.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tsTrainingMode.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionList1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripPanel3
            // 
            this.toolStripPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripPanel3.Location = new System.Drawing.Point(0, 504);
            this.toolStripPanel3.Name = "toolStripPanel3";
            this.toolStripPanel3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.toolStripPanel3.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.toolStripPanel3.Size = new System.Drawing.Size(1049, 0);
            // 
            // toolStripPanel4
            // 
            this.toolStripPanel4.Controls.Add(this.m_MainMenu);
            this.toolStripPanel4.Controls.Add(this.tsNew);
            this.toolStripPanel4.Controls.Add(this.tsGlobal);
            this.toolStripPanel4.Controls.Add(this.toolStrip1);
            this.toolStripPanel4.Controls.Add(this.tsTrainingMode);
            this.toolStripPanel4.Controls.Add(this.toolStrip2);
            this.toolStripPanel4.Controls.Add(this.tsRelativity);
            this.toolStripPanel4.Controls.Add(this.tsChart);
            this.toolStripPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStripPanel4.Location = new System.Drawing.Point(0, 0);
            this.toolStripPanel4.Name = "toolStripPanel4";
            this.toolStripPanel4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.toolStripPanel4.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.toolStripPanel4.Size = new System.Drawing.Size(1049, 49);
            // 
            // m_MainMenu
            // 
            this.m_MainMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.m_MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miView,
            this.toolStripMenuItem13,
            this.toolStripMenuItem9,
            this.miWatchList,
            this.miBeacons,
            this.miTools,
            this.miTrainingMode,
            this.toolStripMenuItem6,
            this.windowToolStripMenuItem,
            this.miDebug});
            this.m_MainMenu.Location = new System.Drawing.Point(0, 0);
            this.m_MainMenu.Name = "m_MainMenu";
            this.m_MainMenu.Padding = new System.Windows.Forms.Padding(5, 2, 0, 2);
            this.m_MainMenu.Size = new System.Drawing.Size(1049, 24);
            this.m_MainMenu.TabIndex = 2;
            this.m_MainMenu.Text = "menuStrip1";
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNewChart,
            this.toolStripSeparator3,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem8,
            this.toolStripMenuItem5,
            this.toolStripSeparator1,
            this.recentWSToolStripMenuItem,
            this.toolStripSeparator4,
            this.miExit});
            this.miFile.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.miFile.Name = "miFile";
            this.miFile.Size = new System.Drawing.Size(35, 20);
            this.miFile.Text = "&File";
            // 
            // miNewChart
            // 
            this.actionList1.SetAction(this.miNewChart, this.actNewChart);
            this.miNewChart.Image = global::AlveNia.Icons._1_graphik;
            this.miNewChart.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.miNewChart.Name = "miNewChart";
            this.miNewChart.ShortcutKeyDisplayString = "Ctrl+N";
            this.miNewChart.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
            this.miNewChart.Size = new System.Drawing.Size(219, 22);
            this.miNewChart.Text = "&New Price Chart...";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(216, 6);
            // 
            // toolStripMenuItem1
            // 
            this.actionList1.SetAction(this.toolStripMenuItem1, this.actWorkspaceOpen);
            this.toolStripMenuItem1.Image = global::AlveNia.Icons._23_1_openws;
            this.toolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.ShortcutKeyDisplayString = "Ctrl+O";
            this.toolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.toolStripMenuItem1.Size = new System.Drawing.Size(219, 22);
            this.toolStripMenuItem1.Text = "&Open Workspace...";
            // 
            // toolStripMenuItem2
            // 
            this.actionList1.SetAction(this.toolStripMenuItem2, this.actWorkspaceSave);
            this.toolStripMenuItem2.Image = global::AlveNia.Icons._23_2_savews;
            this.toolStripMenuItem2.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.ShortcutKeyDisplayString = "Ctrl+S";
            this.toolStripMenuItem2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.toolStripMenuItem2.Size = new System.Drawing.Size(219, 22);
            this.toolStripMenuItem2.Text = "&Save Workspace...";
            // 
            // toolStripMenuItem8
            // 
            this.actionList1.SetAction(this.toolStripMenuItem8, this.actSaveDefaultWorkspace);
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(219, 22);
            this.toolStripMenuItem8.Text = "Save Workspace as &Default";
            // 
            // toolStripMenuItem5
            // 
            this.actionList1.SetAction(this.toolStripMenuItem5, this.actCloseAll);
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(219, 22);
            this.toolStripMenuItem5.Text = "Close &All";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(216, 6);
            // 
            // recentWSToolStripMenuItem
            // 
            this.recentWSToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noFileToolStripMenuItem});
            this.recentWSToolStripMenuItem.Name = "recentWSToolStripMenuItem";
            this.recentWSToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
            this.recentWSToolStripMenuItem.Text = "Recent Workspaces";
            // 
            // noFileToolStripMenuItem
            // 
            this.noFileToolStripMenuItem.Enabled = false;
            this.noFileToolStripMenuItem.Name = "noFileToolStripMenuItem";
            this.noFileToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.noFileToolStripMenuItem.Text = "No File";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(216, 6);
            // 
            // miExit
            // 
            this.actionList1.SetAction(this.miExit, this.actExit);
            this.miExit.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.miExit.Name = "miExit";
            this.miExit.Size = new System.Drawing.Size(219, 22);
            this.miExit.Text = "E&xit";
            // 
            // miView
            // 
            this.miView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dToolStripMenuItem,
            this.miNewRelativeStrength,
            this.toolStripSeparator6,
            this.miGlobalPanel,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.moviToolStripMenuItem,
            this.toolStripMenuItem20,
            this.mmToolStripMenuItem,
            this.toolStripMenuItem23,
            this.toolStripMenuItem21,
            this.toolStripSeparator8,
            this.toolStripMenuItem18});
            this.miView.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.miView.Name = "miView";
            this.miView.Size = new System.Drawing.Size(41, 20);
            this.miView.Text = "&View";
            // 
            // dToolStripMenuItem
            // 
            this.actionList1.SetAction(this.dToolStripMenuItem, this.actWatchList);
            this.dToolStripMenuItem.Image = global::AlveNia.Icons._3_1_list;
            this.dToolStripMenuItem.Name = "dToolStripMenuItem";
            this.dToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+W";
            this.dToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Control)));
            this.dToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.dToolStripMenuItem.Text = "&WatchList";
            // 
            // miNewRelativeStrength
            // 
            this.actionList1.SetAction(this.miNewRelativeStrength, this.actNewRelStrength);
            this.miNewRelativeStrength.Image = global::AlveNia.Icons._4_dependence_2;
            this.miNewRelativeStrength.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.miNewRelativeStrength.Name = "miNewRelativeStrength";
            this.miNewRelativeStrength.ShortcutKeyDisplayString = "Ctrl+I";
            this.miNewRelativeStrength.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
            this.miNewRelativeStrength.Size = new System.Drawing.Size(237, 22);
            this.miNewRelativeStrength.Text = "&Influence Map";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(234, 6);
            // 
            // miGlobalPanel
            // 
            this.actionList1.SetAction(this.miGlobalPanel, this.actViewGlobalPanel);
            this.miGlobalPanel.Image = global::AlveNia.Icons._7_lamp;
            this.miGlobalPanel.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.miGlobalPanel.Name = "miGlobalPanel";
            this.miGlobalPanel.ShortcutKeyDisplayString = "Ctrl+G";
            this.miGlobalPanel.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control)));
            this.miGlobalPanel.Size = new System.Drawing.Size(237, 22);
            this.miGlobalPanel.Text = "Beacon Panel";
            // 
            // toolStripMenuItem3
            // 
            this.actionList1.SetAction(this.toolStripMenuItem3, this.actBarSeriesPanel);
            this.toolStripMenuItem3.Image = global::AlveNia.Icons._7_1_bspanel;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.ShortcutKeyDisplayString = "Ctrl+B";
            this.toolStripMenuItem3.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Control)));
            this.toolStripMenuItem3.Size = new System.Drawing.Size(237, 22);
            this.toolStripMenuItem3.Text = "&Bar Series Panel";
            // 
            // toolStripMenuItem4
            // 
            this.actionList1.SetAction(this.toolStripMenuItem4, this.actIndicatoPalette);
            this.toolStripMenuItem4.Image = global::AlveNia.Icons._7_2_inipanel;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.ShortcutKeyDisplayString = "Ctrl+P";
            this.toolStripMenuItem4.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.toolStripMenuItem4.Size = new System.Drawing.Size(237, 22);
            this.toolStripMenuItem4.Text = "&Indicator Palette";
            // 
            // moviToolStripMenuItem
            // 
            this.actionList1.SetAction(this.moviToolStripMenuItem, this.actMAPanel);
            this.moviToolStripMenuItem.Image = global::AlveNia.Icons._7_3_mapanel;
            this.moviToolStripMenuItem.Name = "moviToolStripMenuItem";
            this.moviToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+M";
            this.moviToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Control)));
            this.moviToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.moviToolStripMenuItem.Text = "&Moving Averages Panel";
            // 
            // toolStripMenuItem20
            // 
            this.actionList1.SetAction(this.toolStripMenuItem20, this.actRelativityPanel);
            this.toolStripMenuItem20.CheckOnClick = true;
            this.toolStripMenuItem20.Image = global::AlveNia.Icons.relativity_panel_16;
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            this.toolStripMenuItem20.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control)));
            this.toolStripMenuItem20.Size = new System.Drawing.Size(237, 22);
            this.toolStripMenuItem20.Text = "&Relativity Panel";
            // 
            // mmToolStripMenuItem
            // 
            this.actionList1.SetAction(this.mmToolStripMenuItem, this.actMarketMap);
            this.mmToolStripMenuItem.Image = global::AlveNia.Icons.market_map_16;
            this.mmToolStripMenuItem.Name = "mmToolStripMenuItem";
            this.mmToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+A";
            this.mmToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
            this.mmToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.mmToolStripMenuItem.Text = "Market Map";
            // 
            // toolStripMenuItem23
            // 
            this.actionList1.SetAction(this.toolStripMenuItem23, this.actTradingPanel);
            this.toolStripMenuItem23.CheckOnClick = true;
            this.toolStripMenuItem23.Image = global::AlveNia.Icons.trading_panel_16;
            this.toolStripMenuItem23.Name = "toolStripMenuItem23";
            this.toolStripMenuItem23.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
            this.toolStripMenuItem23.Size = new System.Drawing.Size(237, 22);
            this.toolStripMenuItem23.Text = "Trading Panel";
            // 
            // toolStripMenuItem21
            // 
            this.actionList1.SetAction(this.toolStripMenuItem21, this.actOrderWindow);
            this.toolStripMenuItem21.Image = global::AlveNia.Icons.order_window;
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            this.toolStripMenuItem21.ShortcutKeyDisplayString = "Ctrl+E";
            this.toolStripMenuItem21.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control)));
            this.toolStripMenuItem21.Size = new System.Drawing.Size(237, 22);
            this.toolStripMenuItem21.Text = "Order Window";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(234, 6);
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aToolStripMenuItem3,
            this.toolStripMenuItem19});
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.Size = new System.Drawing.Size(237, 22);
            this.toolStripMenuItem18.Text = "Document Layout";
            // 
            // aToolStripMenuItem3
            // 
            this.actionList1.SetAction(this.aToolStripMenuItem3, this.actUniformLayout);
            this.aToolStripMenuItem3.Image = global::AlveNia.Icons.doc_layout_1;
            this.aToolStripMenuItem3.Name = "aToolStripMenuItem3";
            this.aToolStripMenuItem3.Size = new System.Drawing.Size(185, 22);
            this.aToolStripMenuItem3.Text = "&Uniform";
            // 
            // toolStripMenuItem19
            // 
            this.actionList1.SetAction(this.toolStripMenuItem19, this.actOneBigDoc_Layout);
            this.toolStripMenuItem19.Image = global::AlveNia.Icons.doc_layout_2;
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            this.toolStripMenuItem19.Size = new System.Drawing.Size(185, 22);
            this.toolStripMenuItem19.Text = "Master and Servants";
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aToolStripMenuItem,
            this.toolStripMenuItem14,
            this.toolStripMenuItem15,
            this.toolStripMenuItem16,
            this.aToolStripMenuItem1,
            this.toolStripMenuItem17,
            this.toolStripMenuItem25,
            this.toolStripMenuItem26,
            this.toolStripMenuItem27,
            this.tToolStripMenuItem,
            this.gToolStripMenuItem,
            this.hToolStripMenuItem});
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(44, 20);
            this.toolStripMenuItem13.Text = "&Draw";
            // 
            // aToolStripMenuItem
            // 
            this.actionList1.SetAction(this.aToolStripMenuItem, this.actTrendLine);
            this.aToolStripMenuItem.Image = global::AlveNia.Icons._31_trendline;
            this.aToolStripMenuItem.Name = "aToolStripMenuItem";
            this.aToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.aToolStripMenuItem.Text = "&Trend Line";
            // 
            // toolStripMenuItem14
            // 
            this.actionList1.SetAction(this.toolStripMenuItem14, this.actVerticalLine);
            this.toolStripMenuItem14.Image = global::AlveNia.Icons._31_vertical_line;
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem14.Text = "&Vertical Line";
            // 
            // toolStripMenuItem15
            // 
            this.actionList1.SetAction(this.toolStripMenuItem15, this.actPriceRetracement);
            this.toolStripMenuItem15.Image = global::AlveNia.Icons._31_price_retr;
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem15.Text = "Fibonacci Price Retracement";
            // 
            // toolStripMenuItem16
            // 
            this.actionList1.SetAction(this.toolStripMenuItem16, this.actTimeRetracement);
            this.toolStripMenuItem16.Image = global::AlveNia.Icons._31_time_retr;
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem16.Text = "Fibonacci Time Retracement";
            // 
            // aToolStripMenuItem1
            // 
            this.actionList1.SetAction(this.aToolStripMenuItem1, this.actFibonacciTimeCycles);
            this.aToolStripMenuItem1.Image = global::AlveNia.Icons._31_time_cycles;
            this.aToolStripMenuItem1.Name = "aToolStripMenuItem1";
            this.aToolStripMenuItem1.Size = new System.Drawing.Size(220, 22);
            this.aToolStripMenuItem1.Text = "Fibonacci Time Cycles";
            // 
            // toolStripMenuItem17
            // 
            this.actionList1.SetAction(this.toolStripMenuItem17, this.actFibonacciFan);
            this.toolStripMenuItem17.Image = global::AlveNia.Icons._31_fib_fan;
            this.toolStripMenuItem17.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem17.Text = "Fibonacci Fan";
            // 
            // toolStripMenuItem25
            // 
            this.actionList1.SetAction(this.toolStripMenuItem25, this.actRectangle);
            this.toolStripMenuItem25.Image = global::AlveNia.Icons.dt_rectangle;
            this.toolStripMenuItem25.Name = "toolStripMenuItem25";
            this.toolStripMenuItem25.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem25.Text = "Rectangle";
            // 
            // toolStripMenuItem26
            // 
            this.actionList1.SetAction(this.toolStripMenuItem26, this.actTimeCycles);
            this.toolStripMenuItem26.Image = global::AlveNia.Icons.dt_time_cycles;
            this.toolStripMenuItem26.Name = "toolStripMenuItem26";
            this.toolStripMenuItem26.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem26.Text = "Time Cycles";
            // 
            // toolStripMenuItem27
            // 
            this.actionList1.SetAction(this.toolStripMenuItem27, this.actSpeedResistance);
            this.toolStripMenuItem27.Image = global::AlveNia.Icons.dt_speed_resistanse;
            this.toolStripMenuItem27.Name = "toolStripMenuItem27";
            this.toolStripMenuItem27.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItem27.Text = "Speed Resistance";
            // 
            // tToolStripMenuItem
            // 
            this.actionList1.SetAction(this.tToolStripMenuItem, this.actTextLabelDrawingTool);
            this.tToolStripMenuItem.Image = global::AlveNia.Icons.dt_text_label;
            this.tToolStripMenuItem.Name = "tToolStripMenuItem";
            this.tToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.tToolStripMenuItem.Text = "Text Label";
            // 
            // gToolStripMenuItem
            // 
            this.actionList1.SetAction(this.gToolStripMenuItem, this.actPichforkDrawingTool);
            this.gToolStripMenuItem.Image = global::AlveNia.Icons.dt_pitchfork;
            this.gToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.gToolStripMenuItem.Name = "gToolStripMenuItem";
            this.gToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.gToolStripMenuItem.Text = "Pitchfork";
            // 
            // hToolStripMenuItem
            // 
            this.actionList1.SetAction(this.hToolStripMenuItem, this.actTriangleDrawingTool);
            this.hToolStripMenuItem.Image = global::AlveNia.Icons.dt_triangle;
            this.hToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.hToolStripMenuItem.Name = "hToolStripMenuItem";
            this.hToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.hToolStripMenuItem.Text = "Triangle";
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNewChartAnother});
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(46, 20);
            this.toolStripMenuItem9.Text = "&Chart";
            // 
            // miNewChartAnother
            // 
            this.actionList1.SetAction(this.miNewChartAnother, this.actNewChart);
            this.miNewChartAnother.Image = global::AlveNia.Icons._1_graphik;
            this.miNewChartAnother.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.miNewChartAnother.Name = "miNewChartAnother";
            this.miNewChartAnother.ShortcutKeyDisplayString = "Ctrl+N";
            this.miNewChartAnother.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
            this.miNewChartAnother.Size = new System.Drawing.Size(213, 22);
            this.miNewChartAnother.Text = "&New Price Chart...";
            // 
            // miWatchList
            // 
            this.miWatchList.Name = "miWatchList";
            this.miWatchList.Size = new System.Drawing.Size(66, 20);
            this.miWatchList.Text = "&WatchList";
            // 
            // miBeacons
            // 
            this.miBeacons.Name = "miBeacons";
            this.miBeacons.Size = new System.Drawing.Size(59, 20);
            this.miBeacons.Text = "&Beacons";
            // 
            // miTools
            // 
            this.miTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSymbolBase,
            this.toolStripMenuItem22,
            this.toolStripSeparator7,
            this.miPreferences});
            this.miTools.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.miTools.Name = "miTools";
            this.miTools.Size = new System.Drawing.Size(44, 20);
            this.miTools.Text = "T&ools";
            // 
            // miSymbolBase
            // 
            this.actionList1.SetAction(this.miSymbolBase, this.actSymbolBase);
            this.miSymbolBase.Image = global::AlveNia.Icons._8_library;
            this.miSymbolBase.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.miSymbolBase.Name = "miSymbolBase";
            this.miSymbolBase.ShortcutKeyDisplayString = "Ctrl+D";
            this.miSymbolBase.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.miSymbolBase.Size = new System.Drawing.Size(290, 22);
            this.miSymbolBase.Text = "&Data Manager...";
            // 
            // toolStripMenuItem22
            // 
            this.actionList1.SetAction(this.toolStripMenuItem22, this.actSymbolMapEditor);
            this.toolStripMenuItem22.Image = global::AlveNia.Icons.editor;
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            this.toolStripMenuItem22.Size = new System.Drawing.Size(290, 22);
            this.toolStripMenuItem22.Text = "Synchronize symbols ( Datafeed-Broker)...";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(287, 6);
            // 
            // miPreferences
            // 
            this.actionList1.SetAction(this.miPreferences, this.actPreferences);
            this.miPreferences.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.miPreferences.Name = "miPreferences";
            this.miPreferences.ShortcutKeyDisplayString = "F12";
            this.miPreferences.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.miPreferences.Size = new System.Drawing.Size(290, 22);
            this.miPreferences.Text = "Options...";
            // 
            // miTrainingMode
            // 
            this.miTrainingMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startToolStripMenuItem,
            this.toolStripMenuItem7,
            this.stopToolStripMenuItem,
            this.increaseTimeToolStripMenuItem,
            this.decreaseTimeToolStripMenuItem,
            this.settingsToolStripMenuItem});
            this.miTrainingMode.Name = "miTrainingMode";
            this.miTrainingMode.Size = new System.Drawing.Size(57, 20);
            this.miTrainingMode.Text = "&Training";
            // 
            // startToolStripMenuItem
            // 
            this.actionList1.SetAction(this.startToolStripMenuItem, this.actStartTraining);
            this.startToolStripMenuItem.Image = global::AlveNia.Icons._20_train_2;
            this.startToolStripMenuItem.Name = "startToolStripMenuItem";
            this.startToolStripMenuItem.ShortcutKeyDisplayString = "F4";
            this.startToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.startToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.startToolStripMenuItem.Text = "&Start";
            // 
            // toolStripMenuItem7
            // 
            this.actionList1.SetAction(this.toolStripMenuItem7, this.actPauseTraining);
            this.toolStripMenuItem7.Image = global::AlveNia.Icons._20_pausetrain;
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.ShortcutKeyDisplayString = "F5";
            this.toolStripMenuItem7.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.toolStripMenuItem7.Size = new System.Drawing.Size(169, 22);
            this.toolStripMenuItem7.Text = "&Pause";
            // 
            // stopToolStripMenuItem
            // 
            this.actionList1.SetAction(this.stopToolStripMenuItem, this.actStopTraining);
            this.stopToolStripMenuItem.Image = global::AlveNia.Icons._20_train_3;
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.ShortcutKeyDisplayString = "F6";
            this.stopToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.stopToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.stopToolStripMenuItem.Text = "S&top";
            // 
            // increaseTimeToolStripMenuItem
            // 
            this.actionList1.SetAction(this.increaseTimeToolStripMenuItem, this.actTrainingModeIncreaseTime);
            this.increaseTimeToolStripMenuItem.Image = global::AlveNia.Icons._20_train_4;
            this.increaseTimeToolStripMenuItem.Name = "increaseTimeToolStripMenuItem";
            this.increaseTimeToolStripMenuItem.ShortcutKeyDisplayString = "F8";
            this.increaseTimeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.increaseTimeToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.increaseTimeToolStripMenuItem.Text = "Next Bars";
            // 
            // decreaseTimeToolStripMenuItem
            // 
            this.actionList1.SetAction(this.decreaseTimeToolStripMenuItem, this.actTrainingModeDecreaseTime);
            this.decreaseTimeToolStripMenuItem.Image = global::AlveNia.Icons._20_train_5;
            this.decreaseTimeToolStripMenuItem.Name = "decreaseTimeToolStripMenuItem";
            this.decreaseTimeToolStripMenuItem.ShortcutKeyDisplayString = "F7";
            this.decreaseTimeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.decreaseTimeToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.decreaseTimeToolStripMenuItem.Text = "P&revious Bars";
            // 
            // settingsToolStripMenuItem
            // 
            this.actionList1.SetAction(this.settingsToolStripMenuItem, this.actTrainingModeSettings);
            this.settingsToolStripMenuItem.Image = global::AlveNia.Icons._20_train_1;
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.ShortcutKeyDisplayString = "F9";
            this.settingsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.settingsToolStripMenuItem.Text = "&Options...";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem10,
            this.toolStripSeparator2,
            this.enterLicenseKeyToolStripMenuItem,
            this.toolStripMenuItem11,
            this.toolStripMenuItem12,
            this.sendToFriendToolStripMenuItem,
            this.toolStripSeparator5,
            this.aboutToolStripMenuItem});
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(40, 20);
            this.toolStripMenuItem6.Text = "&Help";
            // 
            // toolStripMenuItem10
            // 
            this.actionList1.SetAction(this.toolStripMenuItem10, this.actHelp);
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.ShortcutKeyDisplayString = "F1";
            this.toolStripMenuItem10.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.toolStripMenuItem10.Size = new System.Drawing.Size(186, 22);
            this.toolStripMenuItem10.Text = "&Help...";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(183, 6);
            // 
            // enterLicenseKeyToolStripMenuItem
            // 
            this.enterLicenseKeyToolStripMenuItem.Name = "enterLicenseKeyToolStripMenuItem";
            this.enterLicenseKeyToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.enterLicenseKeyToolStripMenuItem.Text = "License Key";
            this.enterLicenseKeyToolStripMenuItem.Click += new System.EventHandler(this.enterLicenseKeyToolStripMenuItem_Click);
            // 
            // toolStripMenuItem11
            // 
            this.actionList1.SetAction(this.toolStripMenuItem11, this.actForum);
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(186, 22);
            this.toolStripMenuItem11.Text = "AlveNia Forum...";
            // 
            // toolStripMenuItem12
            // 
            this.actionList1.SetAction(this.toolStripMenuItem12, this.actProposeFeature);
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(186, 22);
            this.toolStripMenuItem12.Text = "Propose a Feature...";
            // 
            // sendToFriendToolStripMenuItem
            // 
            this.sendToFriendToolStripMenuItem.Name = "sendToFriendToolStripMenuItem";
            this.sendToFriendToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.sendToFriendToolStripMenuItem.Text = "Send to Friend...";
            this.sendToFriendToolStripMenuItem.Click += new System.EventHandler(this.sendToFriendToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(183, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.actionList1.SetAction(this.aboutToolStripMenuItem, this.actAbout);
            this.aboutToolStripMenuItem.Image = global::AlveNia.Icons.logo_64;
            this.aboutToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            // 
            // windowToolStripMenuItem
            // 
            this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tileHorizontallyToolStripMenuItem,
            this.tileVerticallyToolStripMenuItem,
            this.cascadeToolStripMenuItem,
            this.arrangeIconsToolStripMenuItem,
            this.ssToolStripMenuItem});
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            this.windowToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.windowToolStripMenuItem.Text = "&Window";
            this.windowToolStripMenuItem.Visible = false;
            // 
            // tileHorizontallyToolStripMenuItem
            // 
            this.tileHorizontallyToolStripMenuItem.Name = "tileHorizontallyToolStripMenuItem";
            this.tileHorizontallyToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.tileHorizontallyToolStripMenuItem.Text = "Tile Horizontal";
            this.tileHorizontallyToolStripMenuItem.Click += new System.EventHandler(this.tileHorizontallyToolStripMenuItem_Click);
            // 
            // tileVerticallyToolStripMenuItem
            // 
            this.tileVerticallyToolStripMenuItem.Name = "tileVerticallyToolStripMenuItem";
            this.tileVerticallyToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.tileVerticallyToolStripMenuItem.Text = "Tile Vertical";
            this.tileVerticallyToolStripMenuItem.Click += new System.EventHandler(this.tileVerticallyToolStripMenuItem_Click);
            // 
            // cascadeToolStripMenuItem
            // 
            this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            this.cascadeToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.cascadeToolStripMenuItem.Text = "Cascade";
            this.cascadeToolStripMenuItem.Click += new System.EventHandler(this.cascadeToolStripMenuItem_Click);
            // 
            // arrangeIconsToolStripMenuItem
            // 
            this.arrangeIconsToolStripMenuItem.Name = "arrangeIconsToolStripMenuItem";
            this.arrangeIconsToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.arrangeIconsToolStripMenuItem.Text = "Arrange Icons";
            this.arrangeIconsToolStripMenuItem.Click += new System.EventHandler(this.arrangeIconsToolStripMenuItem_Click);
            // 
            // ssToolStripMenuItem
            // 
            this.actionList1.SetAction(this.ssToolStripMenuItem, this.actWinManager);
            this.ssToolStripMenuItem.Name = "ssToolStripMenuItem";
            this.ssToolStripMenuItem.ShortcutKeyDisplayString = "None";
            this.ssToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.ssToolStripMenuItem.Text = "Windows Manager...";
            // 
            // miDebug
            // 
            this.miDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sToolStripMenuItem,
            this.miRandomBarGen,
            this.offToolStripMenuItem,
            this.miLogUnhandledExceptions,
            this.logArrivedTicksToolStripMenuItem,
            this.throwUnhandledExceptionToolStripMenuItem,
            this.activeBrokerToolStripMenuItem});
            this.miDebug.Name = "miDebug";
            this.miDebug.Size = new System.Drawing.Size(62, 20);
            this.miDebug.Text = "_Debug_";
            // 
            // sToolStripMenuItem
            // 
            this.actionList1.SetAction(this.sToolStripMenuItem, this.actIndexMap);
            this.sToolStripMenuItem.Name = "sToolStripMenuItem";
            this.sToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.sToolStripMenuItem.Text = "&Breadth Beacons...";
            // 
            // miRandomBarGen
            // 
            this.actionList1.SetAction(this.miRandomBarGen, this.actRandomBarGeneratorSetup);
            this.miRandomBarGen.Name = "miRandomBarGen";
            this.miRandomBarGen.ShortcutKeyDisplayString = "Ctrl+Shift+R";
            this.miRandomBarGen.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.miRandomBarGen.Size = new System.Drawing.Size(276, 22);
            this.miRandomBarGen.Text = "Random Bar Generator...";
            // 
            // offToolStripMenuItem
            // 
            this.actionList1.SetAction(this.offToolStripMenuItem, this.actOffline);
            this.offToolStripMenuItem.Name = "offToolStripMenuItem";
            this.offToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.offToolStripMenuItem.Text = "Offline";
            // 
            // miLogUnhandledExceptions
            // 
            this.miLogUnhandledExceptions.Name = "miLogUnhandledExceptions";
            this.miLogUnhandledExceptions.Size = new System.Drawing.Size(276, 22);
            this.miLogUnhandledExceptions.Text = "Log Unhandled Exceptions";
            this.miLogUnhandledExceptions.Click += new System.EventHandler(this.logUnhandledExceptionsToolStripMenuItem_Click);
            // 
            // logArrivedTicksToolStripMenuItem
            // 
            this.logArrivedTicksToolStripMenuItem.CheckOnClick = true;
            this.logArrivedTicksToolStripMenuItem.Name = "logArrivedTicksToolStripMenuItem";
            this.logArrivedTicksToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.logArrivedTicksToolStripMenuItem.Text = "Log arrived ticks";
            this.logArrivedTicksToolStripMenuItem.Click += new System.EventHandler(this.logArrivedTicksToolStripMenuItem_Click);
            // 
            // throwUnhandledExceptionToolStripMenuItem
            // 
            this.throwUnhandledExceptionToolStripMenuItem.Name = "throwUnhandledExceptionToolStripMenuItem";
            this.throwUnhandledExceptionToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.throwUnhandledExceptionToolStripMenuItem.Text = "Throw Unhandled Exception";
            this.throwUnhandledExceptionToolStripMenuItem.Click += new System.EventHandler(this.throwUnhandledExceptionToolStripMenuItem_Click);
            // 
            // activeBrokerToolStripMenuItem
            // 
            this.activeBrokerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tWSBrokerToolStripMenuItem,
            this.emulatorToolStripMenuItem,
            this.tWSNativeToolStripMenuItem});
            this.activeBrokerToolStripMenuItem.Name = "activeBrokerToolStripMenuItem";
            this.activeBrokerToolStripMenuItem.Size = new System.Drawing.Size(276, 22);
            this.activeBrokerToolStripMenuItem.Text = "Active Broker";
            // 
            // tWSBrokerToolStripMenuItem
            // 
            this.tWSBrokerToolStripMenuItem.Name = "tWSBrokerToolStripMenuItem";
            this.tWSBrokerToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.tWSBrokerToolStripMenuItem.Text = "TWS Broker";
            this.tWSBrokerToolStripMenuItem.Click += new System.EventHandler(this.tWSBrokerToolStripMenuItem_Click);
            // 
            // emulatorToolStripMenuItem
            // 
            this.emulatorToolStripMenuItem.Name = "emulatorToolStripMenuItem";
            this.emulatorToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.emulatorToolStripMenuItem.Text = "Emulator";
            this.emulatorToolStripMenuItem.Click += new System.EventHandler(this.emulatorToolStripMenuItem_Click);
            // 
            // tWSNativeToolStripMenuItem
            // 
            this.tWSNativeToolStripMenuItem.Name = "tWSNativeToolStripMenuItem";
            this.tWSNativeToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.tWSNativeToolStripMenuItem.Text = "TWS Native";
            this.tWSNativeToolStripMenuItem.Click += new System.EventHandler(this.tWSNativeToolStripMenuItem_Click);
            // 
            // tsNew
            // 
            this.tsNew.Dock = System.Windows.Forms.DockStyle.None;
            this.tsNew.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton2,
            this.toolStripButton14,
            this.toolStripButton15});
            this.tsNew.Location = new System.Drawing.Point(3, 24);
            this.tsNew.Name = "tsNew";
            this.tsNew.Size = new System.Drawing.Size(81, 25);
            this.tsNew.TabIndex = 1;
            // 
            // toolStripButton2
            // 
            this.actionList1.SetAction(this.toolStripButton2, this.actNewChart);
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = global::AlveNia.Icons._1_graphik;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton2.Text = "&New Price Chart...";
            this.toolStripButton2.ToolTipText = "New Price Chart... (Ctrl+N)";
            // 
            // toolStripButton14
            // 
            this.actionList1.SetAction(this.toolStripButton14, this.actWorkspaceOpen);
            this.toolStripButton14.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton14.Image = global::AlveNia.Icons._23_1_openws;
            this.toolStripButton14.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.toolStripButton14.Name = "toolStripButton14";
            this.toolStripButton14.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton14.Text = "&Open Workspace...";
            this.toolStripButton14.ToolTipText = "Open Workspace... (Ctrl+O)";
            // 
            // toolStripButton15
            // 
            this.actionList1.SetAction(this.toolStripButton15, this.actWorkspaceSave);
            this.toolStripButton15.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton15.Image = global::AlveNia.Icons._23_2_savews;
            this.toolStripButton15.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.toolStripButton15.Name = "toolStripButton15";
            this.toolStripButton15.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton15.Text = "&Save Workspace...";
            this.toolStripButton15.ToolTipText = "Save Workspace... (Ctrl+S)";
            // 
            // tsGlobal
            // 
            this.tsGlobal.Dock = System.Windows.Forms.DockStyle.None;
            this.tsGlobal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton13,
            this.toolStripButton6,
            this.toolStripButton22,
            this.toolStripButton10,
            this.toolStripButton1,
            this.toolStripButton11,
            this.toolStripButton12,
            this.toolStripButton21,
            this.toolStripButton23,
            this.tsbOrderWindow,
            this.toolStripSeparator9,
            this.toolStripButton19,
            this.toolStripButton20});
            this.tsGlobal.Location = new System.Drawing.Point(84, 24);
            this.tsGlobal.Name = "tsGlobal";
            this.tsGlobal.Size = new System.Drawing.Size(294, 25);
            this.tsGlobal.TabIndex = 0;
            // 
            // toolStripButton13
            // 
            this.actionList1.SetAction(this.toolStripButton13, this.actWatchList);
            this.toolStripButton13.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton13.Image = global::AlveNia.Icons._3_1_list;
            this.toolStripButton13.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.toolStripButton13.Name = "toolStripButton13";
            this.toolStripButton13.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton13.Text = "&WatchList";
            this.toolStripButton13.ToolTipText = "WatchList... (Ctrl+W)";
            // 
            // toolStripButton6
            // 
            this.actionList1.SetAction(this.toolStripButton6, this.actNewRelStrength);
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton6.Image = global::AlveNia.Icons._4_dependence_2;
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton6.Text = "&Influence Map";
            this.toolStripButton6.ToolTipText = "Influence Map Window (Ctrl+I)";
            // 
            // toolStripButton22
            // 
            this.actionList1.SetAction(this.toolStripButton22, this.actMarketMap);
            this.toolStripButton22.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton22.Image = global::AlveNia.Icons.market_map_16;
            this.toolStripButton22.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton22.Name = "toolStripButton22";
            this.toolStripButton22.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton22.Text = "Market Map";
            this.toolStripButton22.ToolTipText = "Market Map (Ctrl+A)";
            // 
            // toolStripButton10
            // 
            this.actionList1.SetAction(this.toolStripButton10, this.actViewGlobalPanel);
            this.toolStripButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton10.Image = global::AlveNia.Icons._7_lamp;
            this.toolStripButton10.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.toolStripButton10.Name = "toolStripButton10";
            this.toolStripButton10.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton10.Text = "Beacon Panel";
            this.toolStripButton10.ToolTipText = "Beacon Panel (Ctrl+G)";
            // 
            // toolStripButton1
            // 
            this.actionList1.SetAction(this.toolStripButton1, this.actBarSeriesPanel);
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::AlveNia.Icons._7_1_bspanel;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "&Bar Series Panel";
            this.toolStripButton1.ToolTipText = "Bar Series Panel (Ctrl+B)";
            // 
            // toolStripButton11
            // 
            this.actionList1.SetAction(this.toolStripButton11, this.actIndicatoPalette);
            this.toolStripButton11.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton11.Image = global::AlveNia.Icons._7_2_inipanel;
            this.toolStripButton11.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton11.Name = "toolStripButton11";
            this.toolStripButton11.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton11.Text = "&Indicator Palette";
            this.toolStripButton11.ToolTipText = "Indicator Palette (Ctrl+P)";
            // 
            // toolStripButton12
            // 
            this.actionList1.SetAction(this.toolStripButton12, this.actMAPanel);
            this.toolStripButton12.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton12.Image = global::AlveNia.Icons._7_3_mapanel;
            this.toolStripButton12.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton12.Name = "toolStripButton12";
            this.toolStripButton12.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton12.Text = "&Moving Averages Panel";
            this.toolStripButton12.ToolTipText = "Moving Averages Panel (Ctrl+M)";
            // 
            // toolStripButton21
            // 
            this.actionList1.SetAction(this.toolStripButton21, this.actRelativityPanel);
            this.toolStripButton21.CheckOnClick = true;
            this.toolStripButton21.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton21.Image = global::AlveNia.Icons.relativity_panel_16;
            this.toolStripButton21.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton21.Name = "toolStripButton21";
            this.toolStripButton21.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton21.Text = "&Relativity Panel";
            this.toolStripButton21.ToolTipText = "Relativity Panel (Ctrl+R)";
            // 
            // toolStripButton23
            // 
            this.actionList1.SetAction(this.toolStripButton23, this.actTradingPanel);
            this.toolStripButton23.CheckOnClick = true;
            this.toolStripButton23.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton23.Image = global::AlveNia.Icons.trading_panel_16;
            this.toolStripButton23.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton23.Name = "toolStripButton23";
            this.toolStripButton23.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton23.Text = "Trading Panel";
            // 
            // tsbOrderWindow
            // 
            this.actionList1.SetAction(this.tsbOrderWindow, this.actOrderWindow);
            this.tsbOrderWindow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOrderWindow.Image = global::AlveNia.Icons.order_window;
            this.tsbOrderWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOrderWindow.Name = "tsbOrderWindow";
            this.tsbOrderWindow.Size = new System.Drawing.Size(23, 22);
            this.tsbOrderWindow.Text = "Order Window";
            this.tsbOrderWindow.ToolTipText = "Order Window (Ctrl+E)";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton19
            // 
            this.actionList1.SetAction(this.toolStripButton19, this.actUniformLayout);
            this.toolStripButton19.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton19.Image = global::AlveNia.Icons.doc_layout_1;
            this.toolStripButton19.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.toolStripButton19.Name = "toolStripButton19";
            this.toolStripButton19.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton19.Text = "&Uniform";
            // 
            // toolStripButton20
            // 
            this.actionList1.SetAction(this.toolStripButton20, this.actOneBigDoc_Layout);
            this.toolStripButton20.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton20.Image = global::AlveNia.Icons.doc_layout_2;
            this.toolStripButton20.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton20.Name = "toolStripButton20";
            this.toolStripButton20.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton20.Text = "Master and Servants";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton4,
            this.toolStripButton5});
            this.toolStrip1.Location = new System.Drawing.Point(378, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(70, 25);
            this.toolStrip1.TabIndex = 10;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = global::AlveNia.Icons._5_lamp_1;
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(29, 22);
            this.toolStripButton4.Text = "Index Beacon...";
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = global::AlveNia.Icons._6_lamp;
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(29, 22);
            this.toolStripButton5.Text = "Breadth Beacon...";
            // 
            // tsTrainingMode
            // 
            this.tsTrainingMode.Dock = System.Windows.Forms.DockStyle.None;
            this.tsTrainingMode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_StartTrainingButton,
            this.toolStripButton7,
            this.m_StopTrainingButton,
            this.m_DecreaseButton,
            this.tslCurrentTime,
            this.m_IncreaseButton,
            this.m_TrainingSettingsButton});
            this.tsTrainingMode.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsTrainingMode.Location = new System.Drawing.Point(448, 24);
            this.tsTrainingMode.Name = "tsTrainingMode";
            this.tsTrainingMode.Size = new System.Drawing.Size(270, 25);
            this.tsTrainingMode.TabIndex = 3;
            // 
            // m_StartTrainingButton
            // 
            this.actionList1.SetAction(this.m_StartTrainingButton, this.actStartTraining);
            this.m_StartTrainingButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_StartTrainingButton.Image = global::AlveNia.Icons._20_train_2;
            this.m_StartTrainingButton.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.m_StartTrainingButton.Name = "m_StartTrainingButton";
            this.m_StartTrainingButton.Size = new System.Drawing.Size(23, 22);
            this.m_StartTrainingButton.Text = "&Start";
            this.m_StartTrainingButton.ToolTipText = "Start Training Mode (F4)";
            // 
            // toolStripButton7
            // 
            this.actionList1.SetAction(this.toolStripButton7, this.actPauseTraining);
            this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton7.Image = global::AlveNia.Icons._20_pausetrain;
            this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton7.Text = "&Pause";
            this.toolStripButton7.ToolTipText = "Pause Training Mode (F5)";
            // 
            // m_StopTrainingButton
            // 
            this.actionList1.SetAction(this.m_StopTrainingButton, this.actStopTraining);
            this.m_StopTrainingButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_StopTrainingButton.Image = global::AlveNia.Icons._20_train_3;
            this.m_StopTrainingButton.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.m_StopTrainingButton.Name = "m_StopTrainingButton";
            this.m_StopTrainingButton.Size = new System.Drawing.Size(23, 22);
            this.m_StopTrainingButton.Text = "S&top";
            this.m_StopTrainingButton.ToolTipText = "Stop Training Mode (F6)";
            // 
            // m_DecreaseButton
            // 
            this.actionList1.SetAction(this.m_DecreaseButton, this.actTrainingModeDecreaseTime);
            this.m_DecreaseButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_DecreaseButton.Image = global::AlveNia.Icons._20_train_5;
            this.m_DecreaseButton.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.m_DecreaseButton.Name = "m_DecreaseButton";
            this.m_DecreaseButton.Size = new System.Drawing.Size(23, 22);
            this.m_DecreaseButton.Text = "P&revious Bars";
            this.m_DecreaseButton.ToolTipText = "Decrease current time of training (F7)";
            // 
            // tslCurrentTime
            // 
            this.tslCurrentTime.AutoSize = false;
            this.tslCurrentTime.BlinkingEnabled = false;
            this.tslCurrentTime.BlinkInterval = 500D;
            this.tslCurrentTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tslCurrentTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tslCurrentTime.Name = "tslCurrentTime";
            this.tslCurrentTime.Size = new System.Drawing.Size(120, 22);
            this.tslCurrentTime.Tag = "";
            this.tslCurrentTime.Text = "Trainer Time";
            // 
            // m_IncreaseButton
            // 
            this.actionList1.SetAction(this.m_IncreaseButton, this.actTrainingModeIncreaseTime);
            this.m_IncreaseButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_IncreaseButton.Image = global::AlveNia.Icons._20_train_4;
            this.m_IncreaseButton.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.m_IncreaseButton.Name = "m_IncreaseButton";
            this.m_IncreaseButton.Size = new System.Drawing.Size(23, 22);
            this.m_IncreaseButton.Text = "Next Bars";
            this.m_IncreaseButton.ToolTipText = "Increase current time of training (F8)";
            // 
            // m_TrainingSettingsButton
            // 
            this.actionList1.SetAction(this.m_TrainingSettingsButton, this.actTrainingModeSettings);
            this.m_TrainingSettingsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_TrainingSettingsButton.Image = global::AlveNia.Icons._20_train_1;
            this.m_TrainingSettingsButton.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.m_TrainingSettingsButton.Name = "m_TrainingSettingsButton";
            this.m_TrainingSettingsButton.Size = new System.Drawing.Size(23, 22);
            this.m_TrainingSettingsButton.Text = "&Options...";
            this.m_TrainingSettingsButton.ToolTipText = "Training Mode Options... (F9)";
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton3,
            this.toolStripButton8,
            this.toolStripButton9,
            this.toolStripButton16,
            this.toolStripButton17,
            this.toolStripButton18,
            this.toolStripButton24,
            this.toolStripButton25,
            this.toolStripButton26,
            this.toolStripButton27,
            this.toolStripButton28,
            this.toolStripButton29});
            this.toolStrip2.Location = new System.Drawing.Point(718, 24);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(288, 25);
            this.toolStrip2.TabIndex = 11;
            // 
            // toolStripButton3
            // 
            this.actionList1.SetAction(this.toolStripButton3, this.actTrendLine);
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = global::AlveNia.Icons._31_trendline;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton3.Text = "&Trend Line";
            // 
            // toolStripButton8
            // 
            this.actionList1.SetAction(this.toolStripButton8, this.actVerticalLine);
            this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton8.Image = global::AlveNia.Icons._31_vertical_line;
            this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton8.Text = "&Vertical Line";
            // 
            // toolStripButton9
            // 
            this.actionList1.SetAction(this.toolStripButton9, this.actPriceRetracement);
            this.toolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton9.Image = global::AlveNia.Icons._31_price_retr;
            this.toolStripButton9.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButton9.Name = "toolStripButton9";
            this.toolStripButton9.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton9.Text = "Fibonacci Price Retracement";
            // 
            // toolStripButton16
            // 
            this.actionList1.SetAction(this.toolStripButton16, this.actTimeRetracement);
            this.toolStripButton16.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton16.Image = global::AlveNia.Icons._31_time_retr;
            this.toolStripButton16.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButton16.Name = "toolStripButton16";
            this.toolStripButton16.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton16.Text = "Fibonacci Time Retracement";
            // 
            // toolStripButton17
            // 
            this.actionList1.SetAction(this.toolStripButton17, this.actFibonacciTimeCycles);
            this.toolStripButton17.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton17.Image = global::AlveNia.Icons._31_time_cycles;
            this.toolStripButton17.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButton17.Name = "toolStripButton17";
            this.toolStripButton17.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton17.Text = "Fibonacci Time Cycles";
            // 
            // toolStripButton18
            // 
            this.actionList1.SetAction(this.toolStripButton18, this.actFibonacciFan);
            this.toolStripButton18.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton18.Image = global::AlveNia.Icons._31_fib_fan;
            this.toolStripButton18.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.toolStripButton18.Name = "toolStripButton18";
            this.toolStripButton18.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton18.Text = "Fibonacci Fan";
            // 
            // toolStripButton24
            // 
            this.actionList1.SetAction(this.toolStripButton24, this.actRectangle);
            this.toolStripButton24.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton24.Image = global::AlveNia.Icons.dt_rectangle;
            this.toolStripButton24.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.toolStripButton24.Name = "toolStripButton24";
            this.toolStripButton24.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton24.Text = "Rectangle";
            // 
            // toolStripButton25
            // 
            this.actionList1.SetAction(this.toolStripButton25, this.actTimeCycles);
            this.toolStripButton25.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton25.Image = global::AlveNia.Icons.dt_time_cycles;
            this.toolStripButton25.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton25.Name = "toolStripButton25";
            this.toolStripButton25.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton25.Text = "Time Cycles";
            // 
            // toolStripButton26
            // 
            this.actionList1.SetAction(this.toolStripButton26, this.actSpeedResistance);
            this.toolStripButton26.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton26.Image = global::AlveNia.Icons.dt_speed_resistanse;
            this.toolStripButton26.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton26.Name = "toolStripButton26";
            this.toolStripButton26.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton26.Text = "Speed Resistance";
            // 
            // toolStripButton27
            // 
            this.actionList1.SetAction(this.toolStripButton27, this.actTextLabelDrawingTool);
            this.toolStripButton27.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton27.Image = global::AlveNia.Icons.dt_text_label;
            this.toolStripButton27.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton27.Name = "toolStripButton27";
            this.toolStripButton27.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton27.Text = "Text Label";
            // 
            // toolStripButton28
            // 
            this.actionList1.SetAction(this.toolStripButton28, this.actPichforkDrawingTool);
            this.toolStripButton28.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton28.Image = global::AlveNia.Icons.dt_pitchfork;
            this.toolStripButton28.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.toolStripButton28.Name = "toolStripButton28";
            this.toolStripButton28.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton28.Text = "Pitchfork";
            // 
            // toolStripButton29
            // 
            this.actionList1.SetAction(this.toolStripButton29, this.actTriangleDrawingTool);
            this.toolStripButton29.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton29.Image = global::AlveNia.Icons.dt_triangle;
            this.toolStripButton29.ImageTransparentColor = System.Drawing.Color.Yellow;
            this.toolStripButton29.Name = "toolStripButton29";
            this.toolStripButton29.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton29.Text = "Triangle";
            // 
            // tsRelativity
            // 
            this.tsRelativity.Dock = System.Windows.Forms.DockStyle.None;
            this.tsRelativity.Location = new System.Drawing.Point(3, 49);
            this.tsRelativity.Name = "tsRelativity";
            this.tsRelativity.Size = new System.Drawing.Size(111, 25);
            this.tsRelativity.TabIndex = 9;
            this.tsRelativity.Text = "tsRelativity";
            this.tsRelativity.Visible = false;
            // 
            // tsChart
            // 
            this.tsChart.Dock = System.Windows.Forms.DockStyle.None;
            this.tsChart.Location = new System.Drawing.Point(3, 49);
            this.tsChart.Name = "tsChart";
            this.tsChart.Size = new System.Drawing.Size(111, 25);
            this.tsChart.TabIndex = 4;
            this.tsChart.Text = "Chart";
            this.tsChart.Visible = false;
            // 
            // actNewChart
            // 
            this.actNewChart.Image = global::AlveNia.Icons._1_graphik;
            this.actNewChart.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
            this.actNewChart.Text = "&New Price Chart...";
            this.actNewChart.ToolTipText = "Create new price chart... (Ctrl+Q)";
            this.actNewChart.Execute += new System.EventHandler(this.actNewChart_Execute);
            // 
            // actViewGlobalPanel
            // 
            this.actViewGlobalPanel.Image = global::AlveNia.Icons._7_lamp;
            this.actViewGlobalPanel.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control)));
            this.actViewGlobalPanel.Text = "Beacon Panel";
            this.actViewGlobalPanel.ToolTipText = "Show/Hide Beacon Panel (Ctrl+G)";
            this.actViewGlobalPanel.Execute += new System.EventHandler(this.actViewGlobalPanel_Execute);
            // 
            // actNewIndexLamp
            // 
            this.actNewIndexLamp.Image = global::AlveNia.Icons._5_lamp_1;
            this.actNewIndexLamp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
            this.actNewIndexLamp.Text = "&Index Beacon...";
            this.actNewIndexLamp.Execute += new System.EventHandler(this.actNewIndexLamp_Execute);
            // 
            // actSymbolBase
            // 
            this.actSymbolBase.Image = global::AlveNia.Icons._8_library;
            this.actSymbolBase.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.actSymbolBase.Text = "&Data Manager...";
            this.actSymbolBase.ToolTipText = "Show Data Manager, witch manage all symbols";
            this.actSymbolBase.Execute += new System.EventHandler(this.actSymbolBase_Execute);
            // 
            // actionList1
            // 
            this.actionList1.Actions.AddRange(new Crad.Windows.Forms.Actions.Action[] {
            this.actNewRelStrength,
            this.actNewChart,
            this.actNewIndexLamp,
            this.actNewRelStrength,
            this.actSymbolBase,
            this.actViewGlobalPanel,
            this.actNewMarketLamp,
            this.actRandomBarGeneratorSetup,
            this.actWatchList,
            this.actMountain,
            this.actExit,
            this.actPreferences,
            this.actWinManager,
            this.actStartTraining,
            this.actTrainingModeSettings,
            this.actStopTraining,
            this.actTrainingModeIncreaseTime,
            this.actTrainingModeDecreaseTime,
            this.actWorkspaceOpen,
            this.actWorkspaceSave,
            this.actBarSeriesPanel,
            this.actIndicatoPalette,
            this.actMAPanel,
            this.actCloseAll,
            this.actAbout,
            this.actIndexMap,
            this.actPauseTraining,
            this.actSaveDefaultWorkspace,
            this.actForum,
            this.actHelp,
            this.actProposeFeature,
            this.actTrendLine,
            this.actVerticalLine,
            this.actPriceRetracement,
            this.actTimeRetracement,
            this.actFibonacciTimeCycles,
            this.actFibonacciFan,
            this.actHorizontalLayout,
            this.actVerticalLayout,
            this.actUniformLayout,
            this.actOneBigDoc_Layout,
            this.actOffline,
            this.actRelativityPanel,
            this.actOrderWindow,
            this.actMarketMap,
            this.actTradingPanel,
            this.actSymbolMapEditor,
            this.actRectangle,
            this.actTimeCycles,
            this.actSpeedResistance,
            this.actTextLabelDrawingTool,
            this.actPichforkDrawingTool,
            this.actTriangleDrawingTool});
            this.actionList1.ContainerControl = this;
            // 
            // actWorkspaceOpen
            // 
            this.actWorkspaceOpen.Image = global::AlveNia.Icons._23_1_openws;
            this.actWorkspaceOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.actWorkspaceOpen.Text = "&Open Workspace...";
            this.actWorkspaceOpen.ToolTipText = "Open Workspace from a file (Ctrl+O)";
            this.actWorkspaceOpen.Execute += new System.EventHandler(this.actWorkspaceLoad_Execute);
            // 
            // actWorkspaceSave
            // 
            this.actWorkspaceSave.Image = global::AlveNia.Icons._23_2_savews;
            this.actWorkspaceSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.actWorkspaceSave.Text = "&Save Workspace...";
            this.actWorkspaceSave.ToolTipText = "Save Workspace to file (Ctrl+S)";
            this.actWorkspaceSave.Execute += new System.EventHandler(this.actWorkspaceSaveAs_Execute);
            // 
            // actSaveDefaultWorkspace
            // 
            this.actSaveDefaultWorkspace.Text = "Save Workspace as &Default";
            this.actSaveDefaultWorkspace.ToolTipText = "Save this workspace as Default";
            this.actSaveDefaultWorkspace.Execute += new System.EventHandler(this.actSaveDefaultWorkspace_Execute);
            // 
            // actCloseAll
            // 
            this.actCloseAll.Text = "Close &All";
            this.actCloseAll.ToolTipText = "Close all windows";
            this.actCloseAll.Execute += new System.EventHandler(this.actCloseAll_Execute);
            // 
            // actExit
            // 
            this.actExit.Text = "E&xit";
            this.actExit.Execute += new System.EventHandler(this.actExit_Execute);
            // 
            // actWatchList
            // 
            this.actWatchList.Image = global::AlveNia.Icons._3_1_list;
            this.actWatchList.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Control)));
            this.actWatchList.Text = "&WatchList";
            this.actWatchList.ToolTipText = "WatchList Window (Ctrl+W)";
            this.actWatchList.Execute += new System.EventHandler(this.actWatchList_Execute);
            // 
            // actNewRelStrength
            // 
            this.actNewRelStrength.Image = global::AlveNia.Icons._4_dependence_2;
            this.actNewRelStrength.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
            this.actNewRelStrength.Text = "&Influence Map";
            this.actNewRelStrength.ToolTipText = "Show/Hide Influence Map Window (Ctrl+I)";
            this.actNewRelStrength.Execute += new System.EventHandler(this.actNewReleativeStrength_Execute);
            // 
            // actBarSeriesPanel
            // 
            this.actBarSeriesPanel.Image = global::AlveNia.Icons._7_1_bspanel;
            this.actBarSeriesPanel.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Control)));
            this.actBarSeriesPanel.Text = "&Bar Series Panel";
            this.actBarSeriesPanel.ToolTipText = "Show/Hide Bar Series Panel (Ctrl+B)";
            this.actBarSeriesPanel.Execute += new System.EventHandler(this.actBarSeriesPanel_Execute);
            // 
            // actIndicatoPalette
            // 
            this.actIndicatoPalette.Image = global::AlveNia.Icons._7_2_inipanel;
            this.actIndicatoPalette.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.actIndicatoPalette.Text = "&Indicator Palette";
            this.actIndicatoPalette.ToolTipText = "Show/Hide Indicator Palette (Ctrl+P)";
            this.actIndicatoPalette.Execute += new System.EventHandler(this.actIndicatoPalette_Execute);
            // 
            // actMAPanel
            // 
            this.actMAPanel.Image = global::AlveNia.Icons._7_3_mapanel;
            this.actMAPanel.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Control)));
            this.actMAPanel.Text = "&Moving Averages Panel";
            this.actMAPanel.ToolTipText = "Show/Hide Moving Averages Panel (Ctrl+V)";
            this.actMAPanel.Execute += new System.EventHandler(this.actMAPanel_Execute);
            // 
            // actRelativityPanel
            // 
            this.actRelativityPanel.CheckOnClick = true;
            this.actRelativityPanel.Image = global::AlveNia.Icons.relativity_panel_16;
            this.actRelativityPanel.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control)));
            this.actRelativityPanel.Text = "&Relativity Panel";
            this.actRelativityPanel.ToolTipText = "Show/Hide Relativity Panel";
            this.actRelativityPanel.Execute += new System.EventHandler(this.actRelativityPanel_Execute);
            // 
            // actMarketMap
            // 
            this.actMarketMap.Image = global::AlveNia.Icons.market_map_16;
            this.actMarketMap.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control)));
            this.actMarketMap.Text = "Market Map";
            this.actMarketMap.Execute += new System.EventHandler(this.actMarketMap_Execute);
            // 
            // actTradingPanel
            // 
            this.actTradingPanel.CheckOnClick = true;
            this.actTradingPanel.Image = global::AlveNia.Icons.trading_panel_16;
            this.actTradingPanel.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
            this.actTradingPanel.Text = "Trading Panel";
            this.actTradingPanel.ToolTipText = "Trading Panel";
            this.actTradingPanel.Execute += new System.EventHandler(this.actTradingPanel_Execute);
            this.actTradingPanel.Update += new System.EventHandler(this.actTradingPanel_Update);
            // 
            // actOrderWindow
            // 
            this.actOrderWindow.Image = global::AlveNia.Icons.order_window;
            this.actOrderWindow.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control)));
            this.actOrderWindow.Text = "Order Window";
            this.actOrderWindow.ToolTipText = "Show/Hide Order Window";
            this.actOrderWindow.Execute += new System.EventHandler(this.actOrderWindow_Execute);
            // 
            // actUniformLayout
            // 
            this.actUniformLayout.Image = global::AlveNia.Icons.doc_layout_1;
            this.actUniformLayout.Text = "&Uniform";
            this.actUniformLayout.ToolTipText = "Make Uniform Document Layout";
            this.actUniformLayout.Execute += new System.EventHandler(this.actUniformLayout_Execute);
            // 
            // actOneBigDoc_Layout
            // 
            this.actOneBigDoc_Layout.Image = global::AlveNia.Icons.doc_layout_2;
            this.actOneBigDoc_Layout.Text = "Master and Servants";
            this.actOneBigDoc_Layout.ToolTipText = "Make Master and Servants Document Laout";
            this.actOneBigDoc_Layout.Execute += new System.EventHandler(this.actOneBigDoc_Layout_Execute);
            // 
            // actTrendLine
            // 
            this.actTrendLine.Image = global::AlveNia.Icons._31_trendline;
            this.actTrendLine.Text = "&Trend Line";
            this.actTrendLine.ToolTipText = "Draw a Trend Line on Chart";
            this.actTrendLine.Execute += new System.EventHandler(this.actTrendLine_Execute);
            // 
            // actVerticalLine
            // 
            this.actVerticalLine.Image = global::AlveNia.Icons._31_vertical_line;
            this.actVerticalLine.Text = "&Vertical Line";
            this.actVerticalLine.ToolTipText = "Draw Vertical Line";
            this.actVerticalLine.Execute += new System.EventHandler(this.actVerticalLine_Execute);
            // 
            // actPriceRetracement
            // 
            this.actPriceRetracement.Image = global::AlveNia.Icons._31_price_retr;
            this.actPriceRetracement.Text = "Fibonacci Price Retracement";
            this.actPriceRetracement.ToolTipText = "Draw Fibonacci Price Retracement";
            this.actPriceRetracement.Execute += new System.EventHandler(this.actPriceRetracement_Execute);
            // 
            // actTimeRetracement
            // 
            this.actTimeRetracement.Image = global::AlveNia.Icons._31_time_retr;
            this.actTimeRetracement.Text = "Fibonacci Time Retracement";
            this.actTimeRetracement.ToolTipText = "Fibonacci Time Retracement Drawing Object";
            this.actTimeRetracement.Execute += new System.EventHandler(this.actTimeRetracement_Execute);
            // 
            // actFibonacciTimeCycles
            // 
            this.actFibonacciTimeCycles.Image = global::AlveNia.Icons._31_time_cycles;
            this.actFibonacciTimeCycles.Text = "Fibonacci Time Cycles";
            this.actFibonacciTimeCycles.ToolTipText = "Draw Fibonacci Time Cycles";
            this.actFibonacciTimeCycles.Execute += new System.EventHandler(this.actFibonacciTimeCycles_Execute);
            // 
            // actFibonacciFan
            // 
            this.actFibonacciFan.Image = global::AlveNia.Icons._31_fib_fan;
            this.actFibonacciFan.Text = "Fibonacci Fan";
            this.actFibonacciFan.ToolTipText = "Draw Fibonacci Fan";
            this.actFibonacciFan.Execute += new System.EventHandler(this.actFibonacciFan_Execute);
            // 
            // actSymbolMapEditor
            // 
            this.actSymbolMapEditor.Image = global::AlveNia.Icons.editor;
            this.actSymbolMapEditor.Text = "Synchronize symbols ( Datafeed-Broker)...";
            this.actSymbolMapEditor.ToolTipText = "Synchronize symbols ( Datafeed-Broker)...";
            this.actSymbolMapEditor.Execute += new System.EventHandler(this.actSymbolMapEditor_Execute);
            // 
            // actPreferences
            // 
            this.actPreferences.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.actPreferences.Text = "Options...";
            this.actPreferences.ToolTipText = "Edit AlveNia Options";
            this.actPreferences.Execute += new System.EventHandler(this.actPreferences_Execute);
            // 
            // actStartTraining
            // 
            this.actStartTraining.Image = global::AlveNia.Icons._20_train_2;
            this.actStartTraining.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.actStartTraining.Text = "&Start";
            this.actStartTraining.ToolTipText = "Start Training Mode (F4)";
            this.actStartTraining.Execute += new System.EventHandler(this.actStartTraining_Execute);
            // 
            // actPauseTraining
            // 
            this.actPauseTraining.Image = global::AlveNia.Icons._20_pausetrain;
            this.actPauseTraining.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.actPauseTraining.Text = "&Pause";
            this.actPauseTraining.ToolTipText = "Pause Training Mode (F5)";
            this.actPauseTraining.Execute += new System.EventHandler(this.actPauseTraining_Execute);
            // 
            // actStopTraining
            // 
            this.actStopTraining.Image = global::AlveNia.Icons._20_train_3;
            this.actStopTraining.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.actStopTraining.Text = "S&top";
            this.actStopTraining.ToolTipText = "Stop Training Mode (F6)";
            this.actStopTraining.Execute += new System.EventHandler(this.actStopTraining_Execute);
            // 
            // actTrainingModeIncreaseTime
            // 
            this.actTrainingModeIncreaseTime.Image = global::AlveNia.Icons._20_train_4;
            this.actTrainingModeIncreaseTime.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.actTrainingModeIncreaseTime.Text = "Next Bars";
            this.actTrainingModeIncreaseTime.ToolTipText = "Increase current time of training (F8)";
            this.actTrainingModeIncreaseTime.Execute += new System.EventHandler(this.actTrainingModeIncreaseTime_Execute);
            // 
            // actTrainingModeDecreaseTime
            // 
            this.actTrainingModeDecreaseTime.Image = global::AlveNia.Icons._20_train_5;
            this.actTrainingModeDecreaseTime.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.actTrainingModeDecreaseTime.Text = "P&revious Bars";
            this.actTrainingModeDecreaseTime.ToolTipText = "Decrease current time of training (F7)";
            this.actTrainingModeDecreaseTime.Execute += new System.EventHandler(this.actTrainingModeDecreaseTime_Execute);
            // 
            // actTrainingModeSettings
            // 
            this.actTrainingModeSettings.Image = global::AlveNia.Icons._20_train_1;
            this.actTrainingModeSettings.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.actTrainingModeSettings.Text = "&Options...";
            this.actTrainingModeSettings.ToolTipText = "Edit Training Mode Options (F9)";
            this.actTrainingModeSettings.Execute += new System.EventHandler(this.actTrainingModeSettings_Execute);
            // 
            // actHelp
            // 
            this.actHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.actHelp.Text = "&Help...";
            this.actHelp.ToolTipText = "If you need help, click here";
            this.actHelp.Execute += new System.EventHandler(this.actHelp_Execute);
            // 
            // actForum
            // 
            this.actForum.Text = "AlveNia Forum...";
            this.actForum.ToolTipText = "Go to talk with AlveNia comunity";
            this.actForum.Execute += new System.EventHandler(this.actForum_Execute);
            // 
            // actProposeFeature
            // 
            this.actProposeFeature.Text = "Propose a Feature...";
            this.actProposeFeature.ToolTipText = "If you want new feature, click here";
            this.actProposeFeature.Execute += new System.EventHandler(this.actProposeFeature_Execute);
            // 
            // actAbout
            // 
            this.actAbout.Image = global::AlveNia.Icons.logo_64;
            this.actAbout.Text = "&About...";
            this.actAbout.ToolTipText = "Read about this progamm";
            this.actAbout.Execute += new System.EventHandler(this.actAbout_Execute);
            // 
            // actWinManager
            // 
            this.actWinManager.Text = "Windows Manager...";
            this.actWinManager.Execute += new System.EventHandler(this.actWinManager_Execute);
            // 
            // actIndexMap
            // 
            this.actIndexMap.Text = "&Breadth Beacons...";
            this.actIndexMap.Execute += new System.EventHandler(this.actIndexMap_Execute);
            // 
            // actRandomBarGeneratorSetup
            // 
            this.actRandomBarGeneratorSetup.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.actRandomBarGeneratorSetup.Text = "Random Bar Generator...";
            this.actRandomBarGeneratorSetup.Execute += new System.EventHandler(this.actRandomBarGeneratorSetup_Execute);
            // 
            // actOffline
            // 
            this.actOffline.Text = "Offline";
            this.actOffline.ToolTipText = "Work Offline";
            this.actOffline.Execute += new System.EventHandler(this.actOffline_Execute);
            // 
            // actRectangle
            // 
            this.actRectangle.Image = global::AlveNia.Icons.dt_rectangle;
            this.actRectangle.Text = "Rectangle";
            this.actRectangle.ToolTipText = "Rectangle";
            this.actRectangle.Execute += new System.EventHandler(this.actRectangle_Execute);
            // 
            // actTimeCycles
            // 
            this.actTimeCycles.Image = global::AlveNia.Icons.dt_time_cycles;
            this.actTimeCycles.Text = "Time Cycles";
            this.actTimeCycles.ToolTipText = "Time Cycles";
            this.actTimeCycles.Execute += new System.EventHandler(this.actTimeCycles_Execute);
            // 
            // actSpeedResistance
            // 
            this.actSpeedResistance.Image = global::AlveNia.Icons.dt_speed_resistanse;
            this.actSpeedResistance.Text = "Speed Resistance";
            this.actSpeedResistance.ToolTipText = "Speed Resistance";
            this.actSpeedResistance.Execute += new System.EventHandler(this.actSpeedResistance_Execute);
            // 
            // actTextLabelDrawingTool
            // 
            this.actTextLabelDrawingTool.Image = global::AlveNia.Icons.dt_text_label;
            this.actTextLabelDrawingTool.Text = "Text Label";
            this.actTextLabelDrawingTool.ToolTipText = "Text Label";
            this.actTextLabelDrawingTool.Execute += new System.EventHandler(this.actTextLabelDrawingTool_Execute);
            // 
            // actPichforkDrawingTool
            // 
            this.actPichforkDrawingTool.Image = global::AlveNia.Icons.dt_pitchfork;
            this.actPichforkDrawingTool.Text = "Pitchfork";
            this.actPichforkDrawingTool.Execute += new System.EventHandler(this.actPichforkDrawingTool_Execute);
            // 
            // actTriangleDrawingTool
            // 
            this.actTriangleDrawingTool.Image = global::AlveNia.Icons.dt_triangle;
            this.actTriangleDrawingTool.Text = "Triangle";
            this.actTriangleDrawingTool.ToolTipText = "Triangle";
            this.actTriangleDrawingTool.Execute += new System.EventHandler(this.actTriangleDrawingTool_Execute);
            // 
            // actNewMarketLamp
            // 
            this.actNewMarketLamp.Image = global::AlveNia.Icons._6_lamp;
            this.actNewMarketLamp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
            this.actNewMarketLamp.Text = "&Breadth Beacon...";
            this.actNewMarketLamp.Execute += new System.EventHandler(this.actNewMarketLamp_Execute);
            // 
            // actMountain
            // 
            this.actMountain.Image = global::AlveNia.Icons._2_graphiks;
            this.actMountain.Text = "Switch to &Pyramid View...";
            this.actMountain.ToolTipText = "Shows the mountain chart for the symbol";
            this.actMountain.Execute += new System.EventHandler(this.actMountain_Execute);
            // 
            // actHorizontalLayout
            // 
            this.actHorizontalLayout.Text = "Horizontal";
            this.actHorizontalLayout.ToolTipText = "Horizontal Document Layout";
            this.actHorizontalLayout.Execute += new System.EventHandler(this.actDirectionalLayout_Execute);
            // 
            // actVerticalLayout
            // 
            this.actVerticalLayout.Text = "&Vertical";
            this.actVerticalLayout.ToolTipText = "Make Vertical Document Layout";
            this.actVerticalLayout.Execute += new System.EventHandler(this.actVerticalLayout_Execute);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslBackgroundAction,
            this.tslCursorTime,
            this.tslCursorValue,
            this.tslDummyOffset,
            this.m_BrokerStateStatusMonitor,
            this.tslOnlineDataFeed});
            this.statusStrip1.Location = new System.Drawing.Point(0, 482);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.Size = new System.Drawing.Size(1049, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tslBackgroundAction
            // 
            this.tslBackgroundAction.AutoSize = false;
            this.tslBackgroundAction.AutoToolTip = true;
            this.tslBackgroundAction.Name = "tslBackgroundAction";
            this.tslBackgroundAction.Size = new System.Drawing.Size(400, 17);
            this.tslBackgroundAction.Text = "<active background action>";
            this.tslBackgroundAction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tslBackgroundAction.Click += new System.EventHandler(this.tslBackgroundAction_Click);
            // 
            // tslCursorTime
            // 
            this.tslCursorTime.AutoSize = false;
            this.tslCursorTime.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tslCursorTime.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tslCursorTime.Name = "tslCursorTime";
            this.tslCursorTime.Size = new System.Drawing.Size(120, 17);
            this.tslCursorTime.Text = "Cursor Date/Time";
            // 
            // tslCursorValue
            // 
            this.tslCursorValue.AutoSize = false;
            this.tslCursorValue.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tslCursorValue.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tslCursorValue.Name = "tslCursorValue";
            this.tslCursorValue.Size = new System.Drawing.Size(120, 17);
            this.tslCursorValue.Text = "Cursor Value";
            // 
            // tslDummyOffset
            // 
            this.tslDummyOffset.AutoSize = false;
            this.tslDummyOffset.BackColor = System.Drawing.SystemColors.Control;
            this.tslDummyOffset.Name = "tslDummyOffset";
            this.tslDummyOffset.Size = new System.Drawing.Size(47, 17);
            // 
            // m_BrokerStateStatusMonitor
            // 
            this.m_BrokerStateStatusMonitor.AutoSize = false;
            this.m_BrokerStateStatusMonitor.BackColor = System.Drawing.SystemColors.Control;
            this.m_BrokerStateStatusMonitor.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.m_BrokerStateStatusMonitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_BrokerStateStatusMonitor.Name = "m_BrokerStateStatusMonitor";
            this.m_BrokerStateStatusMonitor.Size = new System.Drawing.Size(109, 17);
            this.m_BrokerStateStatusMonitor.Text = "Broker State";
            // 
            // tslOnlineDataFeed
            // 
            this.tslOnlineDataFeed.AutoSize = false;
            this.tslOnlineDataFeed.BackColor = System.Drawing.Color.Gray;
            this.tslOnlineDataFeed.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tslOnlineDataFeed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tslOnlineDataFeed.Name = "tslOnlineDataFeed";
            this.tslOnlineDataFeed.Size = new System.Drawing.Size(120, 17);
            this.tslOnlineDataFeed.Text = "Datafeed";
            this.tslOnlineDataFeed.ToolTipText = "IQFeed is Offline";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // m_TradingPanel
            // 
            this.m_TradingPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_TradingPanel.Location = new System.Drawing.Point(0, 459);
            this.m_TradingPanel.Margin = new System.Windows.Forms.Padding(2);
            this.m_TradingPanel.Name = "m_TradingPanel";
            this.m_TradingPanel.Size = new System.Drawing.Size(1049, 23);
            this.m_TradingPanel.TabIndex = 9;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1049, 504);
            this.Controls.Add(this.m_TradingPanel);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStripPanel4);
            this.Controls.Add(this.toolStripPanel3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.m_MainMenu;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmMain";
            this.Text = "Mental Switch";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.toolStripPanel4.ResumeLayout(false);
            this.toolStripPanel4.PerformLayout();
            this.m_MainMenu.ResumeLayout(false);
            this.m_MainMenu.PerformLayout();
            this.tsNew.ResumeLayout(false);
            this.tsNew.PerformLayout();
            this.tsGlobal.ResumeLayout(false);
            this.tsGlobal.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tsTrainingMode.ResumeLayout(false);
            this.tsTrainingMode.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionList1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private static string m_mruRegKey = "Software\\AlveNia\\MruMenu";
    }
}
