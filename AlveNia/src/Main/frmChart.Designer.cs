namespace AlveNia.Main
{
	partial class frmChart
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
			AlveNia.Symbols.Data.PriceRange priceRange1 = new AlveNia.Symbols.Data.PriceRange();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChart));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.chartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiSymbol = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiTimeFrame = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiTF_1Min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiTF_3Min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiTF_5Min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiTF_10Min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiTF_15Min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiTF_30Min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiTF_Hour = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiTF_Daily = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.tsiTF_2Min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiTF_6Min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiTF_8Min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiTF_12Min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiTF_20Min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiTF_24Min = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiTF_72Min = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiAddSubwindow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
			this.miMountain = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.tsiSetBackground = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiRemoveBackground = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.actAddBarSeries = new Crad.Windows.Forms.Actions.Action();
			this.actAddIndicator = new Crad.Windows.Forms.Actions.Action();
			this.actionList1 = new Crad.Windows.Forms.Actions.ActionList();
			this.actLookupSymbol = new Crad.Windows.Forms.Actions.Action();
			this.actZoomOutMax = new Crad.Windows.Forms.Actions.Action();
			this.actIncNumOfBars = new Crad.Windows.Forms.Actions.Action();
			this.actDecNumOfBars = new Crad.Windows.Forms.Actions.Action();
			this.actZoomBox = new Crad.Windows.Forms.Actions.Action();
			this.actCrosshair = new Crad.Windows.Forms.Actions.Action();
			this.actMagnigGlass = new Crad.Windows.Forms.Actions.Action();
			this.actExtremumsShowHigh = new Crad.Windows.Forms.Actions.Action();
			this.actExtremumsShowLow = new Crad.Windows.Forms.Actions.Action();
			this.actShowOrders = new Crad.Windows.Forms.Actions.Action();
			this.actNewStrip = new Crad.Windows.Forms.Actions.Action();
			this.actStripPanel = new Crad.Windows.Forms.Actions.Action();
			this.actDelete = new Crad.Windows.Forms.Actions.Action();
			this.actSet1MinuteTimeFrame = new Crad.Windows.Forms.Actions.Action();
			this.actSet15MinuteTimeFrame = new Crad.Windows.Forms.Actions.Action();
			this.actSet1HourTimeFrame = new Crad.Windows.Forms.Actions.Action();
			this.actSetDailyTimeFrame = new Crad.Windows.Forms.Actions.Action();
			this.actPanelOrient = new Crad.Windows.Forms.Actions.Action();
			this.actExtremumsDontShow = new Crad.Windows.Forms.Actions.Action();
			this.actExtremumsShowBoth = new Crad.Windows.Forms.Actions.Action();
			this.actEditSelectedObject = new Crad.Windows.Forms.Actions.Action();
			this.actWhatIfPriceShock = new Crad.Windows.Forms.Actions.Action();
			this.actWhatIfNoise = new Crad.Windows.Forms.Actions.Action();
			this.actWhatIfSettings = new Crad.Windows.Forms.Actions.Action();
			this.tsbAddBarSeries = new System.Windows.Forms.ToolStripButton();
			this.tsbAddIndicator = new System.Windows.Forms.ToolStripButton();
			this.tsbNewStrip = new System.Windows.Forms.ToolStripButton();
			this.tsbDecNumBars = new System.Windows.Forms.ToolStripButton();
			this.tsbIncNumBars = new System.Windows.Forms.ToolStripButton();
			this.tsbLookupSymbol = new System.Windows.Forms.ToolStripButton();
			this.tsb1MinTF = new System.Windows.Forms.ToolStripButton();
			this.tsb15MinTF = new System.Windows.Forms.ToolStripButton();
			this.tsb1HourTF = new System.Windows.Forms.ToolStripButton();
			this.tsbDailyTF = new System.Windows.Forms.ToolStripButton();
			this.sToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
			this.bToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.m_whatIfSettingsButton = new System.Windows.Forms.ToolStripButton();
			this.m_noiseWhatIfButton = new System.Windows.Forms.ToolStripButton();
			this.m_gapWhatIfButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
			this.cToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.upToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.downToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.leftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsChart = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.cbSymbolName = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.cbTimeFrame = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.cbPriceRange = new AlveNia.Charts.UI.ToolStripPriceRangeCombo();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.tsiMountain = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tsRelativity = new System.Windows.Forms.ToolStrip();
			this.tsiLeader = new System.Windows.Forms.ToolStripButton();
			this.tsiRS_Leader = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.tsiSP500 = new System.Windows.Forms.ToolStripButton();
			this.tsiRS_SP500 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.tsiCustomSymbol = new System.Windows.Forms.ToolStripButton();
			this.edRS_SymbolName = new System.Windows.Forms.ToolStripTextBox();
			this.chartSet = new AlveNia.Charts.ChartSet();
			this.chartFlowLayout1 = new AlveNia.Lamps.ChartFlowLayout();
			this.contextForStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.menuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.actionList1)).BeginInit();
			this.tsChart.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tsRelativity.SuspendLayout();
			this.contextForStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chartToolStripMenuItem,
            this.viewToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(915, 24);
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			this.menuStrip1.Visible = false;
			// 
			// chartToolStripMenuItem
			// 
			this.chartToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiSymbol,
            this.tsiTimeFrame,
            this.toolStripSeparator6,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.tsiAddSubwindow,
            this.toolStripSeparator7,
            this.toolStripMenuItem6,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem7,
            this.toolStripSeparator8,
            this.toolStripMenuItem1,
            this.toolStripMenuItem8,
            this.miMountain,
            this.toolStripMenuItem9,
            this.toolStripMenuItem12,
            this.toolStripSeparator14,
            this.tsiSetBackground,
            this.tsiRemoveBackground});
			this.chartToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.chartToolStripMenuItem.MergeIndex = 3;
			this.chartToolStripMenuItem.Name = "chartToolStripMenuItem";
			this.chartToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
			this.chartToolStripMenuItem.Text = "Chart";
			// 
			// tsiSymbol
			// 
			this.actionList1.SetAction(this.tsiSymbol, this.actLookupSymbol);
			this.tsiSymbol.Image = Icons._21_4_symbol_lookup;
			this.tsiSymbol.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.tsiSymbol.Name = "tsiSymbol";
			this.tsiSymbol.Size = new System.Drawing.Size(235, 22);
			this.tsiSymbol.Text = "Symbol...";
			// 
			// tsiTimeFrame
			// 
			this.tsiTimeFrame.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiTF_1Min,
            this.tsiTF_3Min,
            this.tsiTF_5Min,
            this.tsiTF_10Min,
            this.tsiTF_15Min,
            this.tsiTF_30Min,
            this.tsiTF_Hour,
            this.tsiTF_Daily,
            this.toolStripSeparator5,
            this.tsiTF_2Min,
            this.tsiTF_6Min,
            this.tsiTF_8Min,
            this.tsiTF_12Min,
            this.tsiTF_20Min,
            this.tsiTF_24Min,
            this.tsiTF_72Min});
			this.tsiTimeFrame.Name = "tsiTimeFrame";
			this.tsiTimeFrame.Size = new System.Drawing.Size(235, 22);
			this.tsiTimeFrame.Text = "Time Frame";
			// 
			// tsiTF_1Min
			// 
			this.tsiTF_1Min.Name = "tsiTF_1Min";
			this.tsiTF_1Min.Size = new System.Drawing.Size(137, 22);
			this.tsiTF_1Min.Text = "1 Minute";
			this.tsiTF_1Min.Click += new System.EventHandler(this.TimeFrameMenu_Click);
			// 
			// tsiTF_3Min
			// 
			this.tsiTF_3Min.Name = "tsiTF_3Min";
			this.tsiTF_3Min.Size = new System.Drawing.Size(137, 22);
			this.tsiTF_3Min.Text = "3 Minutes";
			this.tsiTF_3Min.Click += new System.EventHandler(this.TimeFrameMenu_Click);
			// 
			// tsiTF_5Min
			// 
			this.tsiTF_5Min.Name = "tsiTF_5Min";
			this.tsiTF_5Min.Size = new System.Drawing.Size(137, 22);
			this.tsiTF_5Min.Text = "5 Minutes";
			this.tsiTF_5Min.Click += new System.EventHandler(this.TimeFrameMenu_Click);
			// 
			// tsiTF_10Min
			// 
			this.tsiTF_10Min.Name = "tsiTF_10Min";
			this.tsiTF_10Min.Size = new System.Drawing.Size(137, 22);
			this.tsiTF_10Min.Text = "10 Minutes";
			this.tsiTF_10Min.Click += new System.EventHandler(this.TimeFrameMenu_Click);
			// 
			// tsiTF_15Min
			// 
			this.tsiTF_15Min.Name = "tsiTF_15Min";
			this.tsiTF_15Min.Size = new System.Drawing.Size(137, 22);
			this.tsiTF_15Min.Text = "15 Minutes";
			this.tsiTF_15Min.Click += new System.EventHandler(this.TimeFrameMenu_Click);
			// 
			// tsiTF_30Min
			// 
			this.tsiTF_30Min.Name = "tsiTF_30Min";
			this.tsiTF_30Min.Size = new System.Drawing.Size(137, 22);
			this.tsiTF_30Min.Text = "30 Minutes";
			this.tsiTF_30Min.Click += new System.EventHandler(this.TimeFrameMenu_Click);
			// 
			// tsiTF_Hour
			// 
			this.tsiTF_Hour.Name = "tsiTF_Hour";
			this.tsiTF_Hour.Size = new System.Drawing.Size(137, 22);
			this.tsiTF_Hour.Text = "1 Hour";
			this.tsiTF_Hour.Click += new System.EventHandler(this.TimeFrameMenu_Click);
			// 
			// tsiTF_Daily
			// 
			this.tsiTF_Daily.Name = "tsiTF_Daily";
			this.tsiTF_Daily.Size = new System.Drawing.Size(137, 22);
			this.tsiTF_Daily.Text = "Daily";
			this.tsiTF_Daily.Click += new System.EventHandler(this.TimeFrameMenu_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(134, 6);
			// 
			// tsiTF_2Min
			// 
			this.tsiTF_2Min.Name = "tsiTF_2Min";
			this.tsiTF_2Min.Size = new System.Drawing.Size(137, 22);
			this.tsiTF_2Min.Text = "2 Minutes";
			this.tsiTF_2Min.Click += new System.EventHandler(this.TimeFrameMenu_Click);
			// 
			// tsiTF_6Min
			// 
			this.tsiTF_6Min.Name = "tsiTF_6Min";
			this.tsiTF_6Min.Size = new System.Drawing.Size(137, 22);
			this.tsiTF_6Min.Text = "6 Minutes";
			this.tsiTF_6Min.Click += new System.EventHandler(this.TimeFrameMenu_Click);
			// 
			// tsiTF_8Min
			// 
			this.tsiTF_8Min.Name = "tsiTF_8Min";
			this.tsiTF_8Min.Size = new System.Drawing.Size(137, 22);
			this.tsiTF_8Min.Text = "8 Minutes";
			this.tsiTF_8Min.Click += new System.EventHandler(this.TimeFrameMenu_Click);
			// 
			// tsiTF_12Min
			// 
			this.tsiTF_12Min.Name = "tsiTF_12Min";
			this.tsiTF_12Min.Size = new System.Drawing.Size(137, 22);
			this.tsiTF_12Min.Text = "12 Minutes";
			this.tsiTF_12Min.Click += new System.EventHandler(this.TimeFrameMenu_Click);
			// 
			// tsiTF_20Min
			// 
			this.tsiTF_20Min.Name = "tsiTF_20Min";
			this.tsiTF_20Min.Size = new System.Drawing.Size(137, 22);
			this.tsiTF_20Min.Text = "20 Minutes";
			this.tsiTF_20Min.Click += new System.EventHandler(this.TimeFrameMenu_Click);
			// 
			// tsiTF_24Min
			// 
			this.tsiTF_24Min.Name = "tsiTF_24Min";
			this.tsiTF_24Min.Size = new System.Drawing.Size(137, 22);
			this.tsiTF_24Min.Text = "24 Minutes";
			this.tsiTF_24Min.Click += new System.EventHandler(this.TimeFrameMenu_Click);
			// 
			// tsiTF_72Min
			// 
			this.tsiTF_72Min.Name = "tsiTF_72Min";
			this.tsiTF_72Min.Size = new System.Drawing.Size(137, 22);
			this.tsiTF_72Min.Text = "72 Minutes";
			this.tsiTF_72Min.Click += new System.EventHandler(this.TimeFrameMenu_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(232, 6);
			// 
			// toolStripMenuItem2
			// 
			this.actionList1.SetAction(this.toolStripMenuItem2, this.actAddBarSeries);
			this.toolStripMenuItem2.Image = Icons._13_bars;
			this.toolStripMenuItem2.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.ShortcutKeyDisplayString = "Ctrl+Shift+B";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(235, 22);
			this.toolStripMenuItem2.Text = "Add Bar Series...";
			// 
			// toolStripMenuItem3
			// 
			this.actionList1.SetAction(this.toolStripMenuItem3, this.actAddIndicator);
			this.toolStripMenuItem3.Image = Icons._14_indicator;
			this.toolStripMenuItem3.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.ShortcutKeyDisplayString = "Ctrl+Shift+I";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(235, 22);
			this.toolStripMenuItem3.Text = "Add Indicator...";
			// 
			// tsiAddSubwindow
			// 
			this.tsiAddSubwindow.Name = "tsiAddSubwindow";
			this.tsiAddSubwindow.Size = new System.Drawing.Size(235, 22);
			this.tsiAddSubwindow.Text = "Add Subwindow";
			this.tsiAddSubwindow.Click += new System.EventHandler(this.tsiAddSubwindow_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(232, 6);
			// 
			// toolStripMenuItem6
			// 
			this.actionList1.SetAction(this.toolStripMenuItem6, this.actZoomOutMax);
			this.toolStripMenuItem6.Image = Icons.zoom_out_max;
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.ShortcutKeyDisplayString = "F3";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(235, 22);
			this.toolStripMenuItem6.Text = "Reset Zoom";
			// 
			// toolStripMenuItem4
			// 
			this.actionList1.SetAction(this.toolStripMenuItem4, this.actIncNumOfBars);
			this.toolStripMenuItem4.Image = Icons._28_tf_add;
			this.toolStripMenuItem4.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.ShortcutKeyDisplayString = "Oemplus";
			this.toolStripMenuItem4.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Oemplus)));
			this.toolStripMenuItem4.ShowShortcutKeys = false;
			this.toolStripMenuItem4.Size = new System.Drawing.Size(235, 22);
			this.toolStripMenuItem4.Text = "Zoom In";
			// 
			// toolStripMenuItem5
			// 
			this.actionList1.SetAction(this.toolStripMenuItem5, this.actDecNumOfBars);
			this.toolStripMenuItem5.Image = Icons._28_tf_dec;
			this.toolStripMenuItem5.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.ShortcutKeyDisplayString = "OemMinus";
			this.toolStripMenuItem5.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.OemMinus)));
			this.toolStripMenuItem5.ShowShortcutKeys = false;
			this.toolStripMenuItem5.Size = new System.Drawing.Size(235, 22);
			this.toolStripMenuItem5.Text = "Zoom Out";
			// 
			// toolStripMenuItem7
			// 
			this.actionList1.SetAction(this.toolStripMenuItem7, this.actZoomBox);
			this.toolStripMenuItem7.Image = Icons.zoom_box1;
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.ShortcutKeyDisplayString = "F2";
			this.toolStripMenuItem7.Size = new System.Drawing.Size(235, 22);
			this.toolStripMenuItem7.Text = "Zoom Box";
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(232, 6);
			// 
			// toolStripMenuItem1
			// 
			this.actionList1.SetAction(this.toolStripMenuItem1, this.actCrosshair);
			this.toolStripMenuItem1.CheckOnClick = true;
			this.toolStripMenuItem1.Image = Icons.crosshair;
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(235, 22);
			this.toolStripMenuItem1.Text = "Crosshair";
			// 
			// toolStripMenuItem8
			// 
			this.actionList1.SetAction(this.toolStripMenuItem8, this.actMagnigGlass);
			this.toolStripMenuItem8.CheckOnClick = true;
			this.toolStripMenuItem8.Image = Icons.magnif_glass;
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(235, 22);
			this.toolStripMenuItem8.Text = "Magnifying Glass";
			// 
			// miMountain
			// 
			this.miMountain.Image = Icons._2_graphiks;
			this.miMountain.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.miMountain.Name = "miMountain";
			this.miMountain.Size = new System.Drawing.Size(235, 22);
			this.miMountain.Text = "Switch to Pyramid View";
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem10,
            this.toolStripMenuItem11});
			this.toolStripMenuItem9.Image = Icons.high_low_16;
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new System.Drawing.Size(235, 22);
			this.toolStripMenuItem9.Text = "52 Week Highs/Lows";
			// 
			// toolStripMenuItem10
			// 
			this.actionList1.SetAction(this.toolStripMenuItem10, this.actExtremumsShowHigh);
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			this.toolStripMenuItem10.Size = new System.Drawing.Size(180, 22);
			this.toolStripMenuItem10.Text = "Show 52 Week High";
			// 
			// toolStripMenuItem11
			// 
			this.actionList1.SetAction(this.toolStripMenuItem11, this.actExtremumsShowLow);
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			this.toolStripMenuItem11.Size = new System.Drawing.Size(180, 22);
			this.toolStripMenuItem11.Text = "Show 52 Week Low";
			// 
			// toolStripMenuItem12
			// 
			this.actionList1.SetAction(this.toolStripMenuItem12, this.actShowOrders);
			this.toolStripMenuItem12.CheckOnClick = true;
			this.toolStripMenuItem12.Image = Icons.show_trades_on_chart_16;
			this.toolStripMenuItem12.Name = "toolStripMenuItem12";
			this.toolStripMenuItem12.Size = new System.Drawing.Size(235, 22);
			this.toolStripMenuItem12.Text = "Show Trade Orders";
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			this.toolStripSeparator14.Size = new System.Drawing.Size(232, 6);
			// 
			// tsiSetBackground
			// 
			this.tsiSetBackground.Name = "tsiSetBackground";
			this.tsiSetBackground.Size = new System.Drawing.Size(235, 22);
			this.tsiSetBackground.Text = "Background Image...";
			this.tsiSetBackground.Click += new System.EventHandler(this.tsiSetBackground_Click);
			// 
			// tsiRemoveBackground
			// 
			this.tsiRemoveBackground.Name = "tsiRemoveBackground";
			this.tsiRemoveBackground.Size = new System.Drawing.Size(235, 22);
			this.tsiRemoveBackground.Text = "Remove Background Image";
			this.tsiRemoveBackground.Visible = false;
			this.tsiRemoveBackground.Click += new System.EventHandler(this.tsiRemoveBackground_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
			this.viewToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
			this.viewToolStripMenuItem.Text = "View";
			// 
			// actAddBarSeries
			// 
			this.actAddBarSeries.Image = Icons._13_bars;
			this.actAddBarSeries.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.B)));
			this.actAddBarSeries.Text = "Add Bar Series...";
			this.actAddBarSeries.Execute += new System.EventHandler(this.actAddBarSeries_Execute);
			// 
			// actAddIndicator
			// 
			this.actAddIndicator.Image = Icons._14_indicator;
			this.actAddIndicator.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.I)));
			this.actAddIndicator.Text = "Add Indicator...";
			this.actAddIndicator.Execute += new System.EventHandler(this.actAddIndicator_Execute);
			// 
			// actionList1
			// 
			this.actionList1.Actions.Add(this.actAddBarSeries);
			this.actionList1.Actions.Add(this.actAddIndicator);
			this.actionList1.Actions.Add(this.actNewStrip);
			this.actionList1.Actions.Add(this.actStripPanel);
			this.actionList1.Actions.Add(this.actDelete);
			this.actionList1.Actions.Add(this.actIncNumOfBars);
			this.actionList1.Actions.Add(this.actDecNumOfBars);
			this.actionList1.Actions.Add(this.actLookupSymbol);
			this.actionList1.Actions.Add(this.actSet1MinuteTimeFrame);
			this.actionList1.Actions.Add(this.actSet15MinuteTimeFrame);
			this.actionList1.Actions.Add(this.actSet1HourTimeFrame);
			this.actionList1.Actions.Add(this.actSetDailyTimeFrame);
			this.actionList1.Actions.Add(this.actPanelOrient);
			this.actionList1.Actions.Add(this.actZoomBox);
			this.actionList1.Actions.Add(this.actCrosshair);
			this.actionList1.Actions.Add(this.actZoomOutMax);
			this.actionList1.Actions.Add(this.actMagnigGlass);
			this.actionList1.Actions.Add(this.actExtremumsDontShow);
			this.actionList1.Actions.Add(this.actExtremumsShowHigh);
			this.actionList1.Actions.Add(this.actExtremumsShowLow);
			this.actionList1.Actions.Add(this.actExtremumsShowBoth);
			this.actionList1.Actions.Add(this.actEditSelectedObject);
			this.actionList1.Actions.Add(this.actWhatIfPriceShock);
			this.actionList1.Actions.Add(this.actWhatIfNoise);
			this.actionList1.Actions.Add(this.actWhatIfSettings);
			this.actionList1.Actions.Add(this.actShowOrders);
			this.actionList1.ContainerControl = this;
			// 
			// actLookupSymbol
			// 
			this.actLookupSymbol.Image = Icons._21_4_symbol_lookup;
			this.actLookupSymbol.ToolTipText = "Lookup...";
			this.actLookupSymbol.Execute += new System.EventHandler(this.actLookupSymbol_Execute);
			// 
			// actZoomOutMax
			// 
			this.actZoomOutMax.Image = Icons.zoom_out_max;
			this.actZoomOutMax.ShortcutKeys = System.Windows.Forms.Keys.F3;
			this.actZoomOutMax.Text = "Reset Zoom";
			this.actZoomOutMax.ToolTipText = "Reset Chart Zoom";
			this.actZoomOutMax.Execute += new System.EventHandler(this.actZoomOutMax_Execute);
			// 
			// actIncNumOfBars
			// 
			this.actIncNumOfBars.Image = Icons._28_tf_add;
			this.actIncNumOfBars.ShortcutKeys = System.Windows.Forms.Keys.Oemplus;
			this.actIncNumOfBars.Text = "Zoom In";
			this.actIncNumOfBars.ToolTipText = "Zoom In";
			this.actIncNumOfBars.Execute += new System.EventHandler(this.actIncNumOfBars_Execute);
			// 
			// actDecNumOfBars
			// 
			this.actDecNumOfBars.Image = Icons._28_tf_dec;
			this.actDecNumOfBars.ShortcutKeys = System.Windows.Forms.Keys.OemMinus;
			this.actDecNumOfBars.Text = "Zoom Out";
			this.actDecNumOfBars.ToolTipText = "Zoom Out";
			this.actDecNumOfBars.Execute += new System.EventHandler(this.actDecNumOfBars_Execute);
			// 
			// actZoomBox
			// 
			this.actZoomBox.Image = Icons.zoom_box1;
			this.actZoomBox.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.actZoomBox.Text = "Zoom Box";
			this.actZoomBox.ToolTipText = "Zoom Box";
			this.actZoomBox.Execute += new System.EventHandler(this.actZoomBox_Execute);
			// 
			// actCrosshair
			// 
			this.actCrosshair.CheckOnClick = true;
			this.actCrosshair.Image = Icons.crosshair;
			this.actCrosshair.Text = "Crosshair";
			this.actCrosshair.ToolTipText = "Switch Crosshair Mode";
			this.actCrosshair.Execute += new System.EventHandler(this.actCrosshair_Execute);
			// 
			// actMagnigGlass
			// 
			this.actMagnigGlass.CheckOnClick = true;
			this.actMagnigGlass.Image = Icons.magnif_glass;
			this.actMagnigGlass.Text = "Magnifying Glass";
			this.actMagnigGlass.ToolTipText = "Magnifying Glass";
			this.actMagnigGlass.Execute += new System.EventHandler(this.actMagnigGlass_Execute);
			// 
			// actExtremumsShowHigh
			// 
			this.actExtremumsShowHigh.Text = "Show 52 Week High";
			this.actExtremumsShowHigh.Execute += new System.EventHandler(this.actExtremumsShowHigh_Execute);
			this.actExtremumsShowHigh.Update += new System.EventHandler(this.actExtremumsShowHigh_Update);
			// 
			// actExtremumsShowLow
			// 
			this.actExtremumsShowLow.Text = "Show 52 Week Low";
			this.actExtremumsShowLow.Execute += new System.EventHandler(this.actExtremumsShowLow_Execute);
			this.actExtremumsShowLow.Update += new System.EventHandler(this.actExtremumsShowLow_Update);
			// 
			// actShowOrders
			// 
			this.actShowOrders.CheckOnClick = true;
			this.actShowOrders.Image = Icons.show_trades_on_chart_16;
			this.actShowOrders.Text = "Show Trade Orders";
			this.actShowOrders.ToolTipText = "Show Trade Orders";
			this.actShowOrders.Execute += new System.EventHandler(this.actShowOrders_Execute);
			this.actShowOrders.Update += new System.EventHandler(this.actShowOrders_Update);
			// 
			// actNewStrip
			// 
			this.actNewStrip.Image = Icons._12_strip;
			this.actNewStrip.Text = "New Indicator Strip";
			this.actNewStrip.Execute += new System.EventHandler(this.actNewStrip_Execute);
			// 
			// actStripPanel
			// 
			this.actStripPanel.Image = Icons._11_strip_panel;
			this.actStripPanel.Text = "Strip Panel";
			this.actStripPanel.Execute += new System.EventHandler(this.actStripPanel_Execute);
			// 
			// actDelete
			// 
			this.actDelete.Image = Icons._15_3_clipboard;
			this.actDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.actDelete.Execute += new System.EventHandler(this.actDelete_Execute);
			// 
			// actSet1MinuteTimeFrame
			// 
			this.actSet1MinuteTimeFrame.Image = Icons._26_1_minute;
			this.actSet1MinuteTimeFrame.Text = "1 Minute";
			this.actSet1MinuteTimeFrame.Execute += new System.EventHandler(this.actSet1MinuteTimeFrame_Execute);
			// 
			// actSet15MinuteTimeFrame
			// 
			this.actSet15MinuteTimeFrame.Image = Icons._26_2_15minute;
			this.actSet15MinuteTimeFrame.Text = "15 Minutes";
			this.actSet15MinuteTimeFrame.Execute += new System.EventHandler(this.actSet15MinuteTimeFrame_Execute);
			// 
			// actSet1HourTimeFrame
			// 
			this.actSet1HourTimeFrame.Image = Icons._26_3_hour;
			this.actSet1HourTimeFrame.Text = "1 Hour";
			this.actSet1HourTimeFrame.Execute += new System.EventHandler(this.actSet1HourTimeFrame_Execute);
			// 
			// actSetDailyTimeFrame
			// 
			this.actSetDailyTimeFrame.Image = Icons._26_4_daily;
			this.actSetDailyTimeFrame.Text = "Daily";
			this.actSetDailyTimeFrame.Execute += new System.EventHandler(this.actSetDailyTimeFrame_Execute);
			// 
			// actPanelOrient
			// 
			this.actPanelOrient.Text = "Panel Orientation";
			this.actPanelOrient.Execute += new System.EventHandler(this.actPanelOrient_Execute);
			// 
			// actExtremumsDontShow
			// 
			this.actExtremumsDontShow.Checked = true;
			this.actExtremumsDontShow.CheckState = System.Windows.Forms.CheckState.Checked;
			this.actExtremumsDontShow.Text = "Don't Show";
			this.actExtremumsDontShow.Execute += new System.EventHandler(this.actExtremumsDontShow_Execute);
			this.actExtremumsDontShow.Update += new System.EventHandler(this.actExtremumsDontShow_Update);
			// 
			// actExtremumsShowBoth
			// 
			this.actExtremumsShowBoth.Text = "Show Both";
			this.actExtremumsShowBoth.Execute += new System.EventHandler(this.actExtremumsShowBoth_Execute);
			this.actExtremumsShowBoth.Update += new System.EventHandler(this.actExtremumsShowBoth_Update);
			// 
			// actEditSelectedObject
			// 
			this.actEditSelectedObject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F10)));
			this.actEditSelectedObject.Execute += new System.EventHandler(this.actEditSelectedObject_Execute);
			// 
			// actWhatIfPriceShock
			// 
			this.actWhatIfPriceShock.Enabled = false;
			this.actWhatIfPriceShock.Image = Icons.what_if_gap;
			this.actWhatIfPriceShock.Text = "Price Shock";
			this.actWhatIfPriceShock.ToolTipText = "Enable/Disable Price Shock for main bar series";
			this.actWhatIfPriceShock.Visible = false;
			this.actWhatIfPriceShock.Execute += new System.EventHandler(this.actWhatIfGap_Execute);
			// 
			// actWhatIfNoise
			// 
			this.actWhatIfNoise.Enabled = false;
			this.actWhatIfNoise.Image = Icons.what_if_noise;
			this.actWhatIfNoise.Text = "Noise";
			this.actWhatIfNoise.ToolTipText = "Enable/Disable noise for main bar series";
			this.actWhatIfNoise.Visible = false;
			this.actWhatIfNoise.Execute += new System.EventHandler(this.actWhatIfNoise_Execute);
			// 
			// actWhatIfSettings
			// 
			this.actWhatIfSettings.Enabled = false;
			this.actWhatIfSettings.Image = Icons.what_if_settings;
			this.actWhatIfSettings.Text = "WhatIf Settings";
			this.actWhatIfSettings.ToolTipText = "WhatIf Settings";
			this.actWhatIfSettings.Visible = false;
			this.actWhatIfSettings.Execute += new System.EventHandler(this.actWhatIfSettings_Execute);
			// 
			// tsbAddBarSeries
			// 
			this.actionList1.SetAction(this.tsbAddBarSeries, this.actAddBarSeries);
			this.tsbAddBarSeries.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbAddBarSeries.Image = Icons._13_bars;
			this.tsbAddBarSeries.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
			this.tsbAddBarSeries.Name = "tsbAddBarSeries";
			this.tsbAddBarSeries.Size = new System.Drawing.Size(23, 22);
			this.tsbAddBarSeries.Text = "Add Bar Series...";
			// 
			// tsbAddIndicator
			// 
			this.actionList1.SetAction(this.tsbAddIndicator, this.actAddIndicator);
			this.tsbAddIndicator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbAddIndicator.Image = Icons._14_indicator;
			this.tsbAddIndicator.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
			this.tsbAddIndicator.Name = "tsbAddIndicator";
			this.tsbAddIndicator.Size = new System.Drawing.Size(23, 22);
			this.tsbAddIndicator.Text = "Add Indicator...";
			// 
			// tsbNewStrip
			// 
			this.actionList1.SetAction(this.tsbNewStrip, this.actNewStrip);
			this.tsbNewStrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbNewStrip.Image = Icons._12_strip;
			this.tsbNewStrip.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
			this.tsbNewStrip.Name = "tsbNewStrip";
			this.tsbNewStrip.Size = new System.Drawing.Size(23, 22);
			this.tsbNewStrip.Text = "New Indicator Strip";
			this.tsbNewStrip.Visible = false;
			// 
			// tsbDecNumBars
			// 
			this.actionList1.SetAction(this.tsbDecNumBars, this.actDecNumOfBars);
			this.tsbDecNumBars.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbDecNumBars.Image = Icons._28_tf_dec;
			this.tsbDecNumBars.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.tsbDecNumBars.Name = "tsbDecNumBars";
			this.tsbDecNumBars.Size = new System.Drawing.Size(23, 22);
			this.tsbDecNumBars.Text = "Zoom Out";
			// 
			// tsbIncNumBars
			// 
			this.actionList1.SetAction(this.tsbIncNumBars, this.actIncNumOfBars);
			this.tsbIncNumBars.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbIncNumBars.Image = Icons._28_tf_add;
			this.tsbIncNumBars.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.tsbIncNumBars.Name = "tsbIncNumBars";
			this.tsbIncNumBars.Size = new System.Drawing.Size(23, 22);
			this.tsbIncNumBars.Text = "Zoom In";
			// 
			// tsbLookupSymbol
			// 
			this.actionList1.SetAction(this.tsbLookupSymbol, this.actLookupSymbol);
			this.tsbLookupSymbol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbLookupSymbol.Image = Icons._21_4_symbol_lookup;
			this.tsbLookupSymbol.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.tsbLookupSymbol.Name = "tsbLookupSymbol";
			this.tsbLookupSymbol.Size = new System.Drawing.Size(23, 22);
			this.tsbLookupSymbol.ToolTipText = "Lookup...";
			// 
			// tsb1MinTF
			// 
			this.actionList1.SetAction(this.tsb1MinTF, this.actSet1MinuteTimeFrame);
			this.tsb1MinTF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb1MinTF.Image = Icons._26_1_minute;
			this.tsb1MinTF.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.tsb1MinTF.Name = "tsb1MinTF";
			this.tsb1MinTF.Size = new System.Drawing.Size(23, 22);
			this.tsb1MinTF.Text = "1 Minute";
			// 
			// tsb15MinTF
			// 
			this.actionList1.SetAction(this.tsb15MinTF, this.actSet15MinuteTimeFrame);
			this.tsb15MinTF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb15MinTF.Image = Icons._26_2_15minute;
			this.tsb15MinTF.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.tsb15MinTF.Name = "tsb15MinTF";
			this.tsb15MinTF.Size = new System.Drawing.Size(23, 22);
			this.tsb15MinTF.Text = "15 Minutes";
			// 
			// tsb1HourTF
			// 
			this.actionList1.SetAction(this.tsb1HourTF, this.actSet1HourTimeFrame);
			this.tsb1HourTF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsb1HourTF.Image = Icons._26_3_hour;
			this.tsb1HourTF.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.tsb1HourTF.Name = "tsb1HourTF";
			this.tsb1HourTF.Size = new System.Drawing.Size(23, 22);
			this.tsb1HourTF.Text = "1 Hour";
			// 
			// tsbDailyTF
			// 
			this.actionList1.SetAction(this.tsbDailyTF, this.actSetDailyTimeFrame);
			this.tsbDailyTF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbDailyTF.Image = Icons._26_4_daily;
			this.tsbDailyTF.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.tsbDailyTF.Name = "tsbDailyTF";
			this.tsbDailyTF.Size = new System.Drawing.Size(23, 22);
			this.tsbDailyTF.Text = "Daily";
			// 
			// sToolStripMenuItem1
			// 
			this.actionList1.SetAction(this.sToolStripMenuItem1, this.actStripPanel);
			this.sToolStripMenuItem1.Image = Icons._11_strip_panel;
			this.sToolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.sToolStripMenuItem1.Name = "sToolStripMenuItem1";
			this.sToolStripMenuItem1.Size = new System.Drawing.Size(168, 22);
			this.sToolStripMenuItem1.Text = "Strip Panel";
			// 
			// toolStripButton1
			// 
			this.actionList1.SetAction(this.toolStripButton1, this.actZoomBox);
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = Icons.zoom_box1;
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton1.Text = "Zoom Box";
			// 
			// toolStripButton2
			// 
			this.actionList1.SetAction(this.toolStripButton2, this.actZoomOutMax);
			this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton2.Image = Icons.zoom_out_max;
			this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton2.Text = "Reset Zoom";
			// 
			// toolStripButton3
			// 
			this.actionList1.SetAction(this.toolStripButton3, this.actCrosshair);
			this.toolStripButton3.CheckOnClick = true;
			this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton3.Image = Icons.crosshair;
			this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton3.Name = "toolStripButton3";
			this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton3.Text = "Crosshair";
			// 
			// toolStripButton4
			// 
			this.actionList1.SetAction(this.toolStripButton4, this.actMagnigGlass);
			this.toolStripButton4.CheckOnClick = true;
			this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton4.Image = Icons.magnif_glass;
			this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton4.Name = "toolStripButton4";
			this.toolStripButton4.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton4.Text = "Magnifying Glass";
			// 
			// bToolStripMenuItem
			// 
			this.actionList1.SetAction(this.bToolStripMenuItem, this.actExtremumsShowHigh);
			this.bToolStripMenuItem.Name = "bToolStripMenuItem";
			this.bToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
			this.bToolStripMenuItem.Text = "Show 52 Week High";
			// 
			// cToolStripMenuItem1
			// 
			this.actionList1.SetAction(this.cToolStripMenuItem1, this.actExtremumsShowLow);
			this.cToolStripMenuItem1.Name = "cToolStripMenuItem1";
			this.cToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
			this.cToolStripMenuItem1.Text = "Show 52 Week Low";
			// 
			// m_whatIfSettingsButton
			// 
			this.actionList1.SetAction(this.m_whatIfSettingsButton, this.actWhatIfSettings);
			this.m_whatIfSettingsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_whatIfSettingsButton.Enabled = false;
			this.m_whatIfSettingsButton.Image = Icons.what_if_settings;
			this.m_whatIfSettingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_whatIfSettingsButton.Name = "m_whatIfSettingsButton";
			this.m_whatIfSettingsButton.Size = new System.Drawing.Size(23, 22);
			this.m_whatIfSettingsButton.Text = "WhatIf Settings";
			// 
			// m_noiseWhatIfButton
			// 
			this.actionList1.SetAction(this.m_noiseWhatIfButton, this.actWhatIfNoise);
			this.m_noiseWhatIfButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_noiseWhatIfButton.Enabled = false;
			this.m_noiseWhatIfButton.Image = Icons.what_if_noise;
			this.m_noiseWhatIfButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_noiseWhatIfButton.Name = "m_noiseWhatIfButton";
			this.m_noiseWhatIfButton.Size = new System.Drawing.Size(23, 22);
			this.m_noiseWhatIfButton.Text = "Noise";
			// 
			// m_gapWhatIfButton
			// 
			this.actionList1.SetAction(this.m_gapWhatIfButton, this.actWhatIfPriceShock);
			this.m_gapWhatIfButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_gapWhatIfButton.Enabled = false;
			this.m_gapWhatIfButton.Image = Icons.what_if_gap;
			this.m_gapWhatIfButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_gapWhatIfButton.Name = "m_gapWhatIfButton";
			this.m_gapWhatIfButton.Size = new System.Drawing.Size(23, 22);
			this.m_gapWhatIfButton.Text = "Price Shock";
			// 
			// toolStripButton5
			// 
			this.actionList1.SetAction(this.toolStripButton5, this.actShowOrders);
			this.toolStripButton5.CheckOnClick = true;
			this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton5.Image = Icons.show_trades_on_chart_16;
			this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton5.Name = "toolStripButton5";
			this.toolStripButton5.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton5.Text = "Show Trade Orders";
			// 
			// cToolStripMenuItem
			// 
			this.cToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.upToolStripMenuItem,
            this.downToolStripMenuItem,
            this.leftToolStripMenuItem,
            this.rightToolStripMenuItem});
			this.cToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.cToolStripMenuItem.Name = "cToolStripMenuItem";
			this.cToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
			this.cToolStripMenuItem.Text = "Panel Orientation";
			// 
			// upToolStripMenuItem
			// 
			this.upToolStripMenuItem.Name = "upToolStripMenuItem";
			this.upToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
			this.upToolStripMenuItem.Tag = AlveNia.Main.StripPanelOrientation.Up;
			this.upToolStripMenuItem.Text = "Up";
			this.upToolStripMenuItem.Click += new System.EventHandler(this.upToolStripMenuItem_Click);
			// 
			// downToolStripMenuItem
			// 
			this.downToolStripMenuItem.Name = "downToolStripMenuItem";
			this.downToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
			this.downToolStripMenuItem.Tag = AlveNia.Main.StripPanelOrientation.Down;
			this.downToolStripMenuItem.Text = "Down";
			this.downToolStripMenuItem.Click += new System.EventHandler(this.upToolStripMenuItem_Click);
			// 
			// leftToolStripMenuItem
			// 
			this.leftToolStripMenuItem.Name = "leftToolStripMenuItem";
			this.leftToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
			this.leftToolStripMenuItem.Tag = AlveNia.Main.StripPanelOrientation.Left;
			this.leftToolStripMenuItem.Text = "Left";
			this.leftToolStripMenuItem.Click += new System.EventHandler(this.upToolStripMenuItem_Click);
			// 
			// rightToolStripMenuItem
			// 
			this.rightToolStripMenuItem.Name = "rightToolStripMenuItem";
			this.rightToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
			this.rightToolStripMenuItem.Tag = AlveNia.Main.StripPanelOrientation.Right;
			this.rightToolStripMenuItem.Text = "Right";
			this.rightToolStripMenuItem.Click += new System.EventHandler(this.upToolStripMenuItem_Click);
			// 
			// tsChart
			// 
			this.tsChart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel3,
            this.cbSymbolName,
            this.tsbLookupSymbol,
            this.toolStripSeparator1,
            this.cbTimeFrame,
            this.tsb1MinTF,
            this.tsb15MinTF,
            this.tsb1HourTF,
            this.tsbDailyTF,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.cbPriceRange,
            this.toolStripButton2,
            this.tsbDecNumBars,
            this.tsbIncNumBars,
            this.toolStripButton1,
            this.toolStripSeparator3,
            this.tsbAddBarSeries,
            this.tsbAddIndicator,
            this.tsbNewStrip,
            this.toolStripSeparator11,
            this.m_gapWhatIfButton,
            this.m_noiseWhatIfButton,
            this.m_whatIfSettingsButton,
            this.toolStripButton3,
            this.toolStripButton4,
            this.tsiMountain,
            this.toolStripDropDownButton1,
            this.toolStripSeparator9,
            this.toolStripButton5});
			this.tsChart.Location = new System.Drawing.Point(0, 0);
			this.tsChart.Name = "tsChart";
			this.tsChart.Size = new System.Drawing.Size(915, 25);
			this.tsChart.TabIndex = 2;
			this.tsChart.Text = "Chart";
			this.tsChart.Visible = false;
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Size = new System.Drawing.Size(45, 22);
			this.toolStripLabel3.Text = "Symbol:";
			// 
			// cbSymbolName
			// 
			this.cbSymbolName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.cbSymbolName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.cbSymbolName.MaxDropDownItems = 10;
			this.cbSymbolName.Name = "cbSymbolName";
			this.cbSymbolName.Size = new System.Drawing.Size(80, 25);
			this.cbSymbolName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbSymbolName_KeyDown);
			this.cbSymbolName.TextChanged += new System.EventHandler(this.cbSymbolName_TextChanged);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// cbTimeFrame
			// 
			this.cbTimeFrame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTimeFrame.Name = "cbTimeFrame";
			this.cbTimeFrame.Size = new System.Drawing.Size(80, 25);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(42, 22);
			this.toolStripLabel1.Text = "Range:";
			// 
			// cbPriceRange
			// 
			this.cbPriceRange.AutoSize = false;
			this.cbPriceRange.MaxDropDownItems = 15;
			this.cbPriceRange.Name = "cbPriceRange";
			this.cbPriceRange.Periodicity = AlveNia.Charts.UI.PriceRangeCombo.PeriodicityType.Intraday;
			priceRange1.EndTime = new System.DateTime(((long)(0)));
			priceRange1.Number = 200;
			priceRange1.Range = AlveNia.Symbols.Data.PriceRange.RangeType.LastNBars;
			priceRange1.StartTime = new System.DateTime(((long)(0)));
			this.cbPriceRange.PriceRange = priceRange1;
			this.cbPriceRange.Size = new System.Drawing.Size(80, 22);
			this.cbPriceRange.Text = "200 bars";
			this.cbPriceRange.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbPriceRange_KeyDown);
			this.cbPriceRange.SelectedIndexChanged += new System.EventHandler(this.cbPriceRange_SelectedIndexChanged);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
			// 
			// tsiMountain
			// 
			this.tsiMountain.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsiMountain.Image = Icons._2_graphiks;
			this.tsiMountain.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.tsiMountain.Name = "tsiMountain";
			this.tsiMountain.Size = new System.Drawing.Size(29, 22);
			this.tsiMountain.Text = "Switch to Pyramid View";
			// 
			// toolStripDropDownButton1
			// 
			this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bToolStripMenuItem,
            this.cToolStripMenuItem1});
			this.toolStripDropDownButton1.Image = Icons.high_low_16;
			this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
			this.toolStripDropDownButton1.Size = new System.Drawing.Size(29, 22);
			this.toolStripDropDownButton1.Text = "52 Week Highs/Lows";
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 25);
			this.splitContainer1.Margin = new System.Windows.Forms.Padding(2);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.tsRelativity);
			this.splitContainer1.Panel1.Controls.Add(this.chartSet);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.chartFlowLayout1);
			this.splitContainer1.Size = new System.Drawing.Size(915, 374);
			this.splitContainer1.SplitterDistance = 257;
			this.splitContainer1.TabIndex = 3;
			// 
			// tsRelativity
			// 
			this.tsRelativity.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiLeader,
            this.tsiRS_Leader,
            this.toolStripSeparator12,
            this.tsiSP500,
            this.tsiRS_SP500,
            this.toolStripSeparator13,
            this.tsiCustomSymbol,
            this.edRS_SymbolName});
			this.tsRelativity.Location = new System.Drawing.Point(0, 0);
			this.tsRelativity.Name = "tsRelativity";
			this.tsRelativity.Size = new System.Drawing.Size(915, 25);
			this.tsRelativity.TabIndex = 2;
			this.tsRelativity.Text = "tsRelativity";
			this.tsRelativity.Visible = false;
			// 
			// tsiLeader
			// 
			this.tsiLeader.CheckOnClick = true;
			this.tsiLeader.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsiLeader.Image = ((System.Drawing.Image)(resources.GetObject("tsiLeader.Image")));
			this.tsiLeader.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsiLeader.Name = "tsiLeader";
			this.tsiLeader.Size = new System.Drawing.Size(23, 22);
			this.tsiLeader.Text = "Market Sector Leader";
			this.tsiLeader.Click += new System.EventHandler(this.tsiLeader_Click);
			// 
			// tsiRS_Leader
			// 
			this.tsiRS_Leader.CheckOnClick = true;
			this.tsiRS_Leader.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsiRS_Leader.Image = ((System.Drawing.Image)(resources.GetObject("tsiRS_Leader.Image")));
			this.tsiRS_Leader.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsiRS_Leader.Name = "tsiRS_Leader";
			this.tsiRS_Leader.Size = new System.Drawing.Size(23, 22);
			this.tsiRS_Leader.Text = "Relative Strength to Leader";
			this.tsiRS_Leader.Click += new System.EventHandler(this.tsiRS_Leader_Click);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size(6, 25);
			// 
			// tsiSP500
			// 
			this.tsiSP500.CheckOnClick = true;
			this.tsiSP500.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsiSP500.Image = ((System.Drawing.Image)(resources.GetObject("tsiSP500.Image")));
			this.tsiSP500.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsiSP500.Name = "tsiSP500";
			this.tsiSP500.Size = new System.Drawing.Size(23, 22);
			this.tsiSP500.Text = "S&&P 500 Index";
			this.tsiSP500.Click += new System.EventHandler(this.tsiSP500_Click);
			// 
			// tsiRS_SP500
			// 
			this.tsiRS_SP500.CheckOnClick = true;
			this.tsiRS_SP500.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsiRS_SP500.Image = ((System.Drawing.Image)(resources.GetObject("tsiRS_SP500.Image")));
			this.tsiRS_SP500.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsiRS_SP500.Name = "tsiRS_SP500";
			this.tsiRS_SP500.Size = new System.Drawing.Size(23, 22);
			this.tsiRS_SP500.Text = "Relative Strength to S&&P 500";
			this.tsiRS_SP500.Click += new System.EventHandler(this.tsiRS_SP500_Click);
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			this.toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
			// 
			// tsiCustomSymbol
			// 
			this.tsiCustomSymbol.CheckOnClick = true;
			this.tsiCustomSymbol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsiCustomSymbol.Image = ((System.Drawing.Image)(resources.GetObject("tsiCustomSymbol.Image")));
			this.tsiCustomSymbol.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsiCustomSymbol.Name = "tsiCustomSymbol";
			this.tsiCustomSymbol.Size = new System.Drawing.Size(23, 22);
			this.tsiCustomSymbol.Text = "Symbol:";
			this.tsiCustomSymbol.Click += new System.EventHandler(this.tsiCustomSymbol_Click);
			// 
			// edRS_SymbolName
			// 
			this.edRS_SymbolName.Name = "edRS_SymbolName";
			this.edRS_SymbolName.Size = new System.Drawing.Size(50, 25);
			// 
			// chartSet
			// 
			this.chartSet.AllowOrderVisualization = true;
			this.chartSet.AllowSubwindowManagement = true;
			this.chartSet.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.chartSet.BackImageMode = AlveNia.Charts.ChartSet.BackImageModeType.Stretch;
			this.chartSet.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chartSet.Form = null;
			this.chartSet.Location = new System.Drawing.Point(0, 0);
			this.chartSet.Name = "chartSet";
			this.chartSet.ShowTitles = true;
			this.chartSet.Size = new System.Drawing.Size(915, 257);
			this.chartSet.TabIndex = 1;
			// 
			// chartFlowLayout1
			// 
			this.chartFlowLayout1.AutoScroll = true;
			this.chartFlowLayout1.BackColor = System.Drawing.SystemColors.Window;
			this.chartFlowLayout1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.chartFlowLayout1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chartFlowLayout1.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
			this.chartFlowLayout1.Location = new System.Drawing.Point(0, 0);
			this.chartFlowLayout1.Name = "chartFlowLayout1";
			this.chartFlowLayout1.Padding = new System.Windows.Forms.Padding(2);
			this.chartFlowLayout1.ParentChart = null;
			this.chartFlowLayout1.Size = new System.Drawing.Size(915, 113);
			this.chartFlowLayout1.TabIndex = 0;
			// 
			// contextForStrip
			// 
			this.contextForStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator4,
            this.sToolStripMenuItem1,
            this.cToolStripMenuItem});
			this.contextForStrip.Name = "contextForStrip";
			this.contextForStrip.Size = new System.Drawing.Size(169, 54);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(165, 6);
			// 
			// frmChart
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(915, 399);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.tsChart);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "frmChart";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmChart_FormClosed);
			this.Shown += new System.EventHandler(this.frmChart_Shown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmChart_KeyPress);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmChart_KeyDown);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.actionList1)).EndInit();
			this.tsChart.ResumeLayout(false);
			this.tsChart.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.tsRelativity.ResumeLayout(false);
			this.tsRelativity.PerformLayout();
			this.contextForStrip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem chartToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
		private Crad.Windows.Forms.Actions.Action actAddBarSeries;
		private Crad.Windows.Forms.Actions.Action actAddIndicator;
		private Crad.Windows.Forms.Actions.ActionList actionList1;
		private Crad.Windows.Forms.Actions.Action actNewStrip;
		private System.Windows.Forms.ToolStrip tsChart;
		private System.Windows.Forms.ToolStripLabel toolStripLabel3;
		public System.Windows.Forms.ToolStripComboBox cbSymbolName;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		public System.Windows.Forms.ToolStripComboBox cbTimeFrame;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private Crad.Windows.Forms.Actions.Action actStripPanel;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private Crad.Windows.Forms.Actions.Action actDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton tsbAddBarSeries;
		private System.Windows.Forms.ToolStripButton tsbAddIndicator;
		private System.Windows.Forms.ToolStripButton tsbNewStrip;
		private Crad.Windows.Forms.Actions.Action actIncNumOfBars;
		private Crad.Windows.Forms.Actions.Action actDecNumOfBars;
		public AlveNia.Charts.UI.ToolStripPriceRangeCombo cbPriceRange;
		private System.Windows.Forms.ToolStripButton tsbIncNumBars;
		private System.Windows.Forms.ToolStripButton tsbDecNumBars;
		private System.Windows.Forms.ToolStripButton tsbLookupSymbol;
		private Crad.Windows.Forms.Actions.Action actLookupSymbol;
		private Crad.Windows.Forms.Actions.Action actSet1MinuteTimeFrame;
		private Crad.Windows.Forms.Actions.Action actSet15MinuteTimeFrame;
		private Crad.Windows.Forms.Actions.Action actSet1HourTimeFrame;
		private Crad.Windows.Forms.Actions.Action actSetDailyTimeFrame;
		private System.Windows.Forms.ToolStripButton tsb1MinTF;
		private System.Windows.Forms.ToolStripButton tsb15MinTF;
		private System.Windows.Forms.ToolStripButton tsb1HourTF;
		private System.Windows.Forms.ToolStripButton tsbDailyTF;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private AlveNia.Charts.ChartSet chartSet;
		private Crad.Windows.Forms.Actions.Action actPanelOrient;
		private System.Windows.Forms.ContextMenuStrip contextForStrip;
		private System.Windows.Forms.ToolStripMenuItem sToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem cToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem upToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem downToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem leftToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rightToolStripMenuItem;
		private AlveNia.Lamps.ChartFlowLayout chartFlowLayout1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem tsiTimeFrame;
		private System.Windows.Forms.ToolStripMenuItem tsiTF_1Min;
		private System.Windows.Forms.ToolStripMenuItem tsiTF_3Min;
		private System.Windows.Forms.ToolStripMenuItem tsiTF_5Min;
		private System.Windows.Forms.ToolStripMenuItem tsiTF_10Min;
		private System.Windows.Forms.ToolStripMenuItem tsiTF_15Min;
		private System.Windows.Forms.ToolStripMenuItem tsiTF_30Min;
		private System.Windows.Forms.ToolStripMenuItem tsiTF_Hour;
		private System.Windows.Forms.ToolStripMenuItem tsiTF_Daily;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem tsiTF_2Min;
		private System.Windows.Forms.ToolStripMenuItem tsiTF_6Min;
		private System.Windows.Forms.ToolStripMenuItem tsiTF_8Min;
		private System.Windows.Forms.ToolStripMenuItem tsiTF_12Min;
		private System.Windows.Forms.ToolStripMenuItem tsiTF_20Min;
		private System.Windows.Forms.ToolStripMenuItem tsiTF_24Min;
		private System.Windows.Forms.ToolStripMenuItem tsiTF_72Min;
		private System.Windows.Forms.ToolStripMenuItem tsiSymbol;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem tsiSetBackground;
		private System.Windows.Forms.ToolStripMenuItem tsiAddSubwindow;
		private System.Windows.Forms.ToolStripMenuItem tsiRemoveBackground;
		private System.Windows.Forms.ToolStripDropDownButton tsiMountain;
		private System.Windows.Forms.ToolStripMenuItem miMountain;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private Crad.Windows.Forms.Actions.Action actZoomBox;
		private Crad.Windows.Forms.Actions.Action actCrosshair;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private Crad.Windows.Forms.Actions.Action actZoomOutMax;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
		private Crad.Windows.Forms.Actions.Action actMagnigGlass;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		private System.Windows.Forms.ToolStripButton toolStripButton4;
		private Crad.Windows.Forms.Actions.Action actExtremumsDontShow;
		private Crad.Windows.Forms.Actions.Action actExtremumsShowHigh;
		private Crad.Windows.Forms.Actions.Action actExtremumsShowLow;
		private Crad.Windows.Forms.Actions.Action actExtremumsShowBoth;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
		private System.Windows.Forms.ToolStripMenuItem bToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cToolStripMenuItem1;
		private Crad.Windows.Forms.Actions.Action actEditSelectedObject;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private Crad.Windows.Forms.Actions.Action actWhatIfPriceShock;
		private Crad.Windows.Forms.Actions.Action actWhatIfNoise;
		private Crad.Windows.Forms.Actions.Action actWhatIfSettings;
		private System.Windows.Forms.ToolStripButton m_gapWhatIfButton;
		private System.Windows.Forms.ToolStripButton m_noiseWhatIfButton;
		private System.Windows.Forms.ToolStripButton m_whatIfSettingsButton;
		private System.Windows.Forms.ToolStrip tsRelativity;
		private System.Windows.Forms.ToolStripButton tsiLeader;
		private System.Windows.Forms.ToolStripButton tsiRS_Leader;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripButton tsiRS_SP500;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		private System.Windows.Forms.ToolStripButton tsiCustomSymbol;
		private System.Windows.Forms.ToolStripTextBox edRS_SymbolName;
		private System.Windows.Forms.ToolStripButton tsiSP500;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
		private Crad.Windows.Forms.Actions.Action actShowOrders;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripButton toolStripButton5;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
	}
}
