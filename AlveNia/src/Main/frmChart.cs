/*
 * Hosts one price chart as a document window: it ties the symbol, time-frame and price-range
 * boxes, the menu and toolbar actions and keyboard input to a single ChartSet, and can show a
 * strip panel of indicator strips beside it in a split container. GetBarSeriesInfo turns the three
 * boxes into a BarSeriesInfo, and ApplySettings loads it as the chart's main series. Whenever the
 * code writes to those boxes itself, it first detaches their change handlers so the write does not
 * travel back into the chart. ShowStripPanel rebuilds the panel layout from m_Orientation and
 * m_PanelSize, and splitter moves keep m_PanelSize current through CalculatePanelSize. The form
 * also builds multi-time-frame pyramid views, toggles what-if and relativity options per symbol,
 * and saves and restores itself through ReadWriter using a fixed key order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;
using Crad.Windows.Forms.Actions;

using AlveNia.Charts;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using AlveNia.Symbols.UI;
using AlveNia.Symbols.WhatIf;
using AlveNia.Charts.Core;
using AlveNia.CommonTypes.UI;
using AlveNia.Charts.UI;
using AlveNia.CommonTypes;
using ReadWriteLib;
using AlveNia.Lamps;
using AlveNia.Indicators;
using AlveNia.UsageStatistics;

namespace AlveNia.Main
{
	public partial class frmChart : DocumentWindow, IChildWindowInfo, IReadWritable, IHelpProvided
	{
		// window controller
		private MdiChildBot m_Bot;
		/// <summary>
		/// Shared by every chart window; each constructor takes the current value and moves it up
		/// by one.
		/// </summary>
		private static int m_MaxId = 0;
		/// <summary>
		/// Set once in the constructor, after CommonInitialize, and only read through Id.
		/// </summary>
		private int m_Id;
		// chart panel orientation
		StripPanelOrientation m_Orientation = StripPanelOrientation.Down;
		// strip panel size
		private static int m_DefaultPanelSize = 300;
		/// <summary>
		/// Each window starts from the static default at construction time, so a splitter drag in
		/// one window only affects windows created after it.
		/// </summary>
		private int m_PanelSize = m_DefaultPanelSize;
		// dictionary to assosiate TF items with TimeFrame objects
		private Dictionary<ToolStripMenuItem, TimeFrame> m_TimeFameMenuDictionary = new Dictionary<ToolStripMenuItem, TimeFrame>();
		/// <summary>
		/// Keyed by each pyramid entry's position in the drop-downs (0 to 4).
		/// MountainMenuItem_Click turns a clicked item back into its config through this key.
		/// </summary>
		private Dictionary<int, MountainConfig> m_MountainConfigs = new Dictionary<int, MountainConfig>();
        // RW helper
        ReadWriteHelper m_RWHelper = null;

		/// <summary>
		/// Layout is suspended while the designer controls are built and filled, so the form is
		/// laid out once at the end.
		/// </summary>
		public frmChart()
		{
			this.SuspendLayout();

			CommonInitialize();

			// Windows get 0, 1, 2 and so on in creation order.
			m_Id = m_MaxId++;

			this.ResumeLayout(false);

			// The chart gets the keyboard first. The handler is attached here and moved again by
			// SwapChartSets and Read_v1 whenever chartSet is replaced.
			this.ActiveControl = chartSet;
			chartSet.MainBarSeriesChanged += new EventHandler(chartSet_MainBarSeriesChanged);
		}

        public ToolStrip MainToolStrip
        {
            get { return tsChart; }
        }

        public ToolStrip RelativityToolStrip
        {
            get { return tsRelativity; }
        }

        public IChart GetInterface()
        {
            return chartSet;
        }

		/// <summary>
		/// Brings the zoom-box, crosshair and magnifier check marks into line with the chart's
		/// current mode, then refreshes the what-if actions.
		/// </summary>
		public void ValidateActionsCheckedStates()
        {
            actZoomBox.Checked = ChartSet.Mode == ChartSet.ModeType.Zoom;
            actCrosshair.Checked = ChartSet.CrosshairMode;
            actMagnigGlass.Checked = ChartSet.Mode == ChartSet.ModeType.MagnifGlass;
            ValidateWhatIfActionsCheckedState();
        }

		/// <summary>
		/// Common form initialization.
		/// </summary>
		private void CommonInitialize()
		{
			// Must run first: every field used below is created by the designer code.
			InitializeComponent();

            // A tab title set earlier is kept; only an empty one gets the default.
            if (this.TabText == "")
                this.TabText = "Price Chart";
            this.Text = "Price Chart";


			// Only runtime setup goes below this check. It needs the chart, symbol and preference
			// singletons, which the form designer does not provide.
			if (!DesignMode)
			{
				chartFlowLayout1.ParentChart = this;

				m_Bot = new MdiChildBot(this);

                // The list is primary time frames, one separator entry, then alternative time
                // frames. cbTimeFrame_SelectedIndexChanged and the digit keys in frmChart_KeyPress
                // rely on this order.
                cbTimeFrame.Items.AddRange(TimeFrame.PrimaryTimeFrames);
                cbTimeFrame.Items.Add(TimeFrame.ListSeparator);
				cbTimeFrame.Items.AddRange(TimeFrame.AlternativeTimeFrames);
				// Sized to the full item count so the whole list shows without scrolling.
				cbTimeFrame.MaxDropDownItems = TimeFrame.PrimaryTimeFrames.Length + TimeFrame.AlternativeTimeFrames.Length + 1;
                // The first item is selected before the handler is attached, so this initial
                // selection does not call ApplySettings.
                cbTimeFrame.SelectedIndex = 0;
                cbTimeFrame.SelectedIndexChanged += new EventHandler(cbTimeFrame_SelectedIndexChanged);

                cbSymbolName.DropDownClosed += new EventHandler(cbSymbolName_DropDownClosed);
                cbSymbolName.DropDown += new EventHandler(cbSymbolName_DropDown);

                // Gives the chart a reference back to this form; MountainMenuItem_Click uses it to
                // reach a new window's form from its chart.
                chartSet.Form = this;

				// The drop-down starts with the recent symbols, and typing is suggested from every
				// known symbol name.
				cbSymbolName.Items.AddRange(RecentSymbols.Instance.ToArray());
				cbSymbolName.AutoCompleteCustomSource = SymbolProvider.Instance.AllSymbolNames;

				// The strip commands from contextForStrip are merged into the flow layout's own
				// context menu.
				ToolStripManager.Merge(contextForStrip, chartFlowLayout1.MyContextMenu);

                tsbAddBarSeries.ToolTipText = MainDescr.AddBarSeries + " (Ctrl+B)";
                tsbAddIndicator.ToolTipText = MainDescr.AddIndicator + " (Ctrl+I)";

                chartFlowLayout1.ParentChart = this;
                chartFlowLayout1.LoadState();

                // Maps each Time Frame menu item to its TimeFrame, so that TimeFrameMenu_Click can
                // serve all fifteen items.
                m_TimeFameMenuDictionary.Add(tsiTF_1Min, TimeFrame.TF_MINUTE);
                m_TimeFameMenuDictionary.Add(tsiTF_3Min, TimeFrame.TF_3MINUTES);
                m_TimeFameMenuDictionary.Add(tsiTF_5Min, TimeFrame.TF_5MINUTES);
                m_TimeFameMenuDictionary.Add(tsiTF_10Min, TimeFrame.TF_10MINUTES);
                m_TimeFameMenuDictionary.Add(tsiTF_15Min, TimeFrame.TF_15MINUTES);
                m_TimeFameMenuDictionary.Add(tsiTF_30Min, TimeFrame.TF_30MINUTES);
                m_TimeFameMenuDictionary.Add(tsiTF_Hour, TimeFrame.TF_HOUR);
                m_TimeFameMenuDictionary.Add(tsiTF_Daily, TimeFrame.TF_DAILY);
                m_TimeFameMenuDictionary.Add(tsiTF_2Min, TimeFrame.TF_2MINUTES);
                m_TimeFameMenuDictionary.Add(tsiTF_6Min, TimeFrame.TF_6MINUTES);
                m_TimeFameMenuDictionary.Add(tsiTF_8Min, TimeFrame.TF_8MINUTES);
                m_TimeFameMenuDictionary.Add(tsiTF_12Min, TimeFrame.TF_12MINUTES);
                m_TimeFameMenuDictionary.Add(tsiTF_20Min, TimeFrame.TF_20MINUTES);
                m_TimeFameMenuDictionary.Add(tsiTF_24Min, TimeFrame.TF_24MINUTES);
                m_TimeFameMenuDictionary.Add(tsiTF_72Min, TimeFrame.TF_72MINUTES);



                // The five pyramid layouts, each a list of time frames in order. Their position in
                // this array becomes their key in m_MountainConfigs.
                MountainConfig[] cfgs =
                {
                    new MountainConfig(TimeFrame.TF_6MINUTES, TimeFrame.TF_24MINUTES, TimeFrame.TF_72MINUTES),
                    new MountainConfig(TimeFrame.TF_MINUTE, TimeFrame.TF_5MINUTES, TimeFrame.TF_15MINUTES),
                    new MountainConfig(TimeFrame.TF_30MINUTES, TimeFrame.TF_HOUR, TimeFrame.TF_DAILY),
                    new MountainConfig(TimeFrame.TF_MINUTE, TimeFrame.TF_15MINUTES, TimeFrame.TF_30MINUTES, TimeFrame.TF_HOUR),
                    new MountainConfig(TimeFrame.TF_MINUTE, TimeFrame.TF_5MINUTES, TimeFrame.TF_15MINUTES, TimeFrame.TF_30MINUTES, TimeFrame.TF_HOUR)
                };

                // Both drop-downs receive the items in the same order, so an item's index in
                // either drop-down is the same as its key.
                int i = 0;
                foreach (MountainConfig cfg in cfgs)
                {
                    // Separate item objects are needed for the toolbar button and the menu,
                    // because a ToolStripItem can belong to only one drop-down.
                    ToolStripMenuItem tsi = new ToolStripMenuItem(cfg.ToString());
                    tsi.Click += new EventHandler(MountainMenuItem_Click);
                    tsiMountain.DropDownItems.Add(tsi);
                    tsi = new ToolStripMenuItem(cfg.ToString());
                    tsi.Click += new EventHandler(MountainMenuItem_Click);
                    miMountain.DropDownItems.Add(tsi);
                    m_MountainConfigs.Add(i++, cfg);
                }
			}
		}

        /// <summary>
        /// Wheel delta is converted to a count of lines and then scaled by the visible bar span.
        /// Example: Delta 120 with 3 scroll lines gives -3, and a visible width of 80 gives 80 * -3
        /// / 50 = -4 after integer truncation.
        /// </summary>
        private void frmChart_MouseWheel(object sender, MouseEventArgs e)
        {
            int delta = -e.Delta * SystemInformation.MouseWheelScrollLines / 120;
            delta = (int)ChartSet.TimeAxis.VisibleRange.Width * delta / 50;
            // Holding only Ctrl zooms the time axis by that many bars; any other modifier state
            // scrolls the chart.
            if (ModifierKeys == Keys.Control)
            {
                ChartSet.TimeAxis.ZoomNumberOfBars(delta);
            }
            else 
                ChartSet.ScrollContents(delta);
            
        }

        #region mountain case

        /// <summary>
        /// Shared click handler for every pyramid entry in both the toolbar drop-down and the menu.
        /// </summary>
        private void MountainMenuItem_Click(object sender, EventArgs e)
        {
            // A pyramid built in the current window would replace its contents, so it is refused
            // while relativity panels are applied. A new window is not affected by this check.
            if (Preferences.Instance.MountainLocation == Preferences.MountainLocationType.CurrentWindow && chartSet.RelativityManager.IsApplied)
            {
                Messenger.Error(ChartsDescr.CantDoWithRelativityPanel);
                return;
            }

            // The confirmation is only asked for the current-window case. A No answer cancels, and
            // any other answer carries on.
            DialogResult dr = DialogResult.Yes;
            if (Preferences.Instance.MountainLocation == Preferences.MountainLocationType.CurrentWindow)
                dr = frmDontShowAgain.Display(frmDontShowAgain.MessageID.ChartMountainMode);

            if (dr == DialogResult.No)
                return;

            MountainConfig mc = null;
            ToolStripMenuItem tsi = sender as ToolStripMenuItem;

            // Looks in the menu first, then the toolbar drop-down; an item found in neither is
            // ignored.
            int index = miMountain.DropDownItems.IndexOf(tsi);
            if (index == -1) index = tsiMountain.DropDownItems.IndexOf(tsi);
            if (index == -1)
            {
                return;
            }

            if (m_MountainConfigs.TryGetValue(index, out mc))
            {
                // The symbol is copied into the shared config before branching, so a new window
                // gets this window's symbol text.
                mc.SymbolName = cbSymbolName.Text;
                if (Preferences.Instance.MountainLocation == Preferences.MountainLocationType.NewWindow)
                {
                    // The new chart's Form points back to its frmChart, so the pyramid is built in
                    // that window rather than this one.
                    ChartSet cs = Forms.Main.CreateChartWindow() as AlveNia.Charts.ChartSet;
                    cs.Form.SwitchToMountain(mc);
                }
                else
                    SwitchToMountain(mc);
            }
        }

        /// <summary>
        /// Rebuilds the chart as a stack of subwindows, one bar series per time frame in cfg, all
        /// using the same symbol and price range. Any failure, including an invalid bar count from
        /// GetBarSeriesInfo, is reported as an error message.
        /// </summary>
        private void SwitchToMountain(MountainConfig cfg)
        {
            try
            {
                cbSymbolName.Text = cfg.SymbolName;

                BarSeriesInfo bsi = GetBarSeriesInfo();
                if (bsi == null || bsi.Symbol == null)
                    return;

                // The old contents are cleared only after the symbol has resolved, so a failed
                // lookup leaves the chart as it was.
                ChartSet.Clear();

                // Adds one subwindow fewer than there are time frames; the loop below addresses
                // subwindows 0 to Count-1.
                for (int i = 0; i < cfg.TimeFrames.Count - 1; i++)
                    ChartSet.AddEmptySubwindow();

                ChartSet.MakeSubwindowHeightsEqual();

                // Time frame i goes into subwindow Count-1-i. Example with 6, 24 and 72 minutes: 6
                // goes to subwindow 2, 24 to 1 and 72 to 0.
                for (int i = 0; i < cfg.TimeFrames.Count; i++)
                {
                    BarSeriesDO bs = new BarSeriesDO();

                    // Each series gets its own clone of the info, so setting the time frame below
                    // does not change the shared bsi or the other series.
                    bs.BarSeriesInfo = bsi.Clone() as BarSeriesInfo;
                    bs.BarSeriesInfo.TimeFrame = cfg.TimeFrames[i];

                    bs.DrawingInfo.Transparency = Transparency.None;

                    // Only the first series keeps its own connection; the others are marked to use
                    // the main symbol.
                    if (i > 0)
                        bs.ConnectionInformation.bUseMainSymbol = true;

                    ChartSet.AddBarSeries(bs, ChartSet.GetSubwindowByNumber(cfg.TimeFrames.Count - 1 - i));
                }

                Stats.Instance.IncCounter("Charts").IncCounter("PyramydView");
            }
            catch (Exception ex)
            {
                Messenger.Error(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Refilled each time the list opens, so symbols added by other windows since the last time
        /// are included.
        /// </summary>
        private void cbSymbolName_DropDown(object sender, EventArgs e)
        {
            cbSymbolName.Items.Clear();
            cbSymbolName.Items.AddRange(RecentSymbols.Instance.ToArray());
        }

        /// <summary>
        /// Opens the bar-series dialog with a new series whose defaults are taken from the main
        /// series' subwindow (null when the chart has no main series). The series is added to that
        /// same subwindow only when the dialog returns OK.
        /// </summary>
        public void actAddBarSeries_Execute(object sender, EventArgs e)
		{
			BarSeriesDO bsNew = new BarSeriesDO();
            BarSeriesDO bsMain = ChartSet.ChartProperties.MainBarSeriesDO;
            ChartSubwindow insideSubwindow = bsMain != null ? bsMain.ChartPanel.Subwindow : null;
            chartSet.FillDefaultBarSeriesInfo(bsNew.BarSeriesInfo, insideSubwindow);
            chartSet.FillDefaultBarDrawingInfo(bsNew.DrawingInfo, insideSubwindow);

            DialogResult res = Forms.BarSeriesProperties.ShowDialog(bsNew);

			if (res == DialogResult.OK)
			{
                chartSet.AddBarSeries(bsNew, insideSubwindow);
			}
		}

		void cbSymbolName_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				ApplySettings();
		}

        /// <summary>
        /// Builds the requested series from the three boxes. An empty symbol box falls back to the
        /// main series' symbol. Returns null when there is no symbol or when the user declines or
        /// cancels adding a missing one.
        /// </summary>
        private BarSeriesInfo GetBarSeriesInfo()
        {
            BarSeriesInfo bsi = null;
            string sSymbolName = cbSymbolName.Text;
            if (sSymbolName == string.Empty)
            {
                BarSeriesDO bs = chartSet.ChartProperties.MainBarSeriesDO;
                ISymbol symbol = bs != null ? bs.BarSeriesInfo.Symbol : null;
                if (symbol == null)
                    return null;

                sSymbolName = symbol.Name;
            }

            TimeFrame tf = (TimeFrame)cbTimeFrame.SelectedItem;
            PriceRange pr = cbPriceRange.PriceRange;
            // A zero bar count throws instead of returning null; ApplySettings, SwitchToMountain
            // and cbPriceRange_SelectedIndexChanged catch it and show the message.
            if (pr.Number == 0)
                throw new Exception(ChartsDescr.IncorrectNumOfBars);

            bsi = new BarSeriesInfo(sSymbolName, tf, pr.Range, pr.Number);

            // The name did not resolve to a known symbol: the user is asked to add it, and the
            // lookup dialog is opened for that name.
            if (bsi.Symbol == null)
            {
                DialogResult result = MessageBox.Show(string.Format(SymbolDescr.AddMissingSymbol,
                    sSymbolName), "Symbol not found", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    DialogResult res = Forms.DataManager.LookupSingle(sSymbolName);
                    if (res == DialogResult.OK)
                    {
                        // Only the first looked-up symbol is used.
                        bsi.Symbol = Forms.DataManager.LookedUpSymbols[0];
                    }
                    else
                        bsi = null;
                }
                else
                {
                    bsi = null;
                }
            }
            return bsi;
        }

        /// <summary>
        /// After the window first appears it lays out the strip panel. An empty chart then takes
        /// the preferred time frame from Preferences, and focus goes to the symbol box so the user
        /// can type straight away.
        /// </summary>
        private void frmChart_Shown(object sender, EventArgs e)
        {
            ShowStripPanel();
            int index = 0;
            TimeFrame tf;
            foreach (object obj in cbTimeFrame.Items)
            {
                tf = obj as TimeFrame;
                // Only a chart without bar series is switched; a window restored with content
                // keeps its time frame. Setting SelectedIndex runs
                // cbTimeFrame_SelectedIndexChanged.
                if (tf != null && chartSet.BarSeriesList.Count == 0 && tf.Equals(Preferences.Instance.BarSeriesTF))
                {
                    cbTimeFrame.SelectedIndex = index;
                    break;
                }

                index++;
            }

            cbSymbolName.Focus();
        }

        /// <summary>
        /// Loads the boxes' series as the chart's main symbol and returns true. Returns false when
        /// GetBarSeriesInfo gives null or anything throws; the exception is shown as an error
        /// message.
        /// </summary>
        private bool ApplySettings()
        {
            try
            {
                BarSeriesInfo bsi = GetBarSeriesInfo();
                if (bsi != null)
                {
                    chartSet.SetMainSymbol(bsi);
                    chartSet.Select();
                    chartSet.TrySetFocus();
                }
                else
                    return false;

                // Only a series that loaded successfully is added to the recent-symbol list.
                RecentSymbols.Instance.Add(bsi.Symbol.Name);

                return true;
            }
            catch (Exception ex)
            {
                Messenger.Error(ex.Message);
                return false;
            }
        }

		/// <summary>
		/// Enter applies the typed range. It goes straight to an existing chart when the count is
		/// above zero; a chart without a symbol tries a full load instead.
		/// </summary>
		void cbPriceRange_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
                if (chartSet.ChartProperties.Symbol != null)
                {
                    PriceRange pr = cbPriceRange.PriceRange;
                    if (pr.Number > 0)
                    {
                        chartSet.SetPriceRange(pr);
                        chartSet.Focus();
                    }
                    else
                    {
                        Messenger.Error(ChartsDescr.IncorrectNumOfBars);
                    }
                }
                else
                {
                    ApplySettings();
                }
			}
		}


		/// <summary>
		/// The separator entry is a string rather than a TimeFrame. Selecting it moves the
		/// selection one item back, to the last primary time frame, with the handler detached so
		/// the move does not re-enter this method.
		/// </summary>
		private void cbTimeFrame_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(cbTimeFrame.SelectedItem is string)
			{
				cbTimeFrame.SelectedIndexChanged -= new EventHandler(cbTimeFrame_SelectedIndexChanged);
				cbTimeFrame.SelectedIndex = cbTimeFrame.SelectedIndex - 1;
				cbTimeFrame.SelectedIndexChanged += new EventHandler(cbTimeFrame_SelectedIndexChanged);
			}

            // With a symbol loaded only the time frame changes; otherwise the boxes are applied as
            // a new load.
            if (chartSet.ChartProperties.Symbol != null)
                chartSet.SetTimeFrame((TimeFrame)(cbTimeFrame.SelectedItem));
            else
                ApplySettings();
		}

		public void HideStripPanel()
		{
			actStripPanel.Checked = false;
			ShowStripPanel();
		}

		/// <summary>
		/// Changes the side and lays the panel out again, then resizes it to fit its strips, which
		/// lays it out a second time.
		/// </summary>
		public void SetStripPanelOrientation(StripPanelOrientation orient)
		{
			m_Orientation = orient;
			ShowStripPanel();
			OptimizeStripPanelSize();
		}


		/// <summary>
		/// Rebuilds the window contents from actStripPanel.Checked: the chart alone, or the split
		/// container holding the chart and the strip panel on the side given by m_Orientation.
		/// </summary>
		private void ShowStripPanel()
		{
            this.SuspendLayout();
            // Detached while SplitterDistance is set below; otherwise each programmatic change
            // would run CalculatePanelSize and overwrite m_PanelSize and m_DefaultPanelSize.
            splitContainer1.SplitterMoved -= new SplitterEventHandler(splitContainer1_SplitterMoved);

            // Both controls are taken out of every parent first, so each can be re-added to
            // whichever panel the orientation needs.
            splitContainer1.Panel2.Controls.Clear();
			splitContainer1.Panel1.Controls.Clear();

			this.Controls.Remove(splitContainer1);
			this.Controls.Remove(chartSet);

			if (actStripPanel.Checked == false)
			{
				this.Controls.Add(chartSet);
			}
			else
			{
				this.Controls.Add(splitContainer1);
				// The container may come back with the size it had before the window was laid
				// out; the splitter distances below are taken from the window's size.
				splitContainer1.Bounds = DisplayRectangle;
				switch (m_Orientation)
				{
					case StripPanelOrientation.Down:
						{
							splitContainer1.Orientation = Orientation.Horizontal;
							// Down and Right measure the panel from the far edge. Example: height
							// 600 and panel 300 put the splitter at 300; CalculatePanelSize
							// reverses the same formula.
							splitContainer1.SplitterDistance = this.Height - m_PanelSize;
							splitContainer1.Panel1.Controls.Add(chartSet);
							splitContainer1.Panel2.Controls.Add(chartFlowLayout1);
							chartFlowLayout1.FlowDirection = FlowDirection.LeftToRight;
							break;
						}

					case StripPanelOrientation.Right:
						{
							splitContainer1.Orientation = Orientation.Vertical;
							splitContainer1.SplitterDistance = this.Width - m_PanelSize;
							splitContainer1.Panel1.Controls.Add(chartSet);
							splitContainer1.Panel2.Controls.Add(chartFlowLayout1);
							chartFlowLayout1.FlowDirection = FlowDirection.TopDown;
							break;
						}

					case StripPanelOrientation.Up:
						{
							splitContainer1.Orientation = Orientation.Horizontal;
							// Up and Left put the strip panel in Panel1, so its size is the
							// splitter distance itself and the chart goes into Panel2.
							splitContainer1.SplitterDistance = m_PanelSize;
							splitContainer1.Panel2.Controls.Add(chartSet);
							splitContainer1.Panel1.Controls.Add(chartFlowLayout1);
							chartFlowLayout1.FlowDirection = FlowDirection.LeftToRight;
							break;
						}
					case StripPanelOrientation.Left:
						{
							splitContainer1.Orientation = Orientation.Vertical;
							splitContainer1.SplitterDistance = m_PanelSize;
							splitContainer1.Panel2.Controls.Add(chartSet);
							splitContainer1.Panel1.Controls.Add(chartFlowLayout1);
							chartFlowLayout1.FlowDirection = FlowDirection.TopDown;
							break;
						}
				}

                // Reattached only in split mode, so only user drags are recorded from here on.
                splitContainer1.SplitterMoved += new SplitterEventHandler(splitContainer1_SplitterMoved);
			}

            // The chart is sized to its new parent, then docked to fill it. BringToFront gives it
            // the last docking slot, so it takes the space left by any other docked control.
            chartSet.Location = new Point(0, 0);
            chartSet.Size = new System.Drawing.Size(chartSet.Parent.Width, chartSet.Parent.Height);
			chartSet.Dock = DockStyle.Fill;
			chartSet.BringToFront();

			chartFlowLayout1.Dock = DockStyle.Fill;

            this.ResumeLayout(true);
		}

		/// <summary>
		/// Asks for a new indicator and its strip settings. Cancel stops; any other result adds the
		/// strip.
		/// </summary>
		public void CreateNewStrip()
		{
			IndicatorCalcInfo ici = new IndicatorCalcInfo();
            ici.ChartProperties = chartSet.ChartProperties;
			IndicatorStripParameters sp = new IndicatorStripParameters();
			DialogResult dr = Forms.InidcatorProperties.ShowDialog(ici, sp);
			if (dr == DialogResult.Cancel)
				return;

			AddIndicatorStrip(ici, sp);
		}

		private void actNewStrip_Execute(object sender, EventArgs e)
		{
			CreateNewStrip();
		}


		/// <summary>
		/// Toggles the strip panel. OptimizeStripPanelSize then resizes the panel from its strips
		/// and rebuilds the layout either way.
		/// </summary>
		private void actStripPanel_Execute(object sender, EventArgs e)
		{
			actStripPanel.Checked = !actStripPanel.Checked;

			if (actStripPanel.Checked == false)
				CalculatePanelSize();

			OptimizeStripPanelSize();
		}

        /// <summary>
        /// Adds indicator strip to the list.
        /// </summary>
        /// <param name="calcInfo">Indicator to add</param>
        /// <param name="drawInfo">Strip parameters</param>
		public void AddIndicatorStrip(IndicatorCalcInfo calcInfo, IndicatorStripParameters drawInfo)
		{
            // A strip cannot show while the panel is closed, so the panel is opened first through
            // the same toggle the toolbar uses.
            if (actStripPanel.Checked == false)
                actStripPanel_Execute(null, null);

            // The strip is added to the layout before its parameters are set, in full rather than
            // short form.
            IndicatorStrip ins = new IndicatorStrip();
			ChartFlowLayout cfl = chartFlowLayout1;
			cfl.AddItem(ins);
            ins.IsShortForm = false;
            ins.SetStripParameters(calcInfo, drawInfo);
            // The panel, opened before the strip was in it, is fitted to its strips.
            OptimizeStripPanelSize();

            // The flow layout's state is saved after each added strip.
            cfl.SaveState();
		}

		/// <summary>
		/// Opens the indicator dialog with drawing defaults from the chart and hands an OK result
		/// to ShowIndicatorSmart.
		/// </summary>
		private void actAddIndicator_Execute(object sender, EventArgs e)
		{
			IndicatorCalcInfo calcInfo = new IndicatorCalcInfo();
            IndicatorDO.DrawingInfo drawInfo = IndicatorDO.DrawingInfo.Default();
            chartSet.FillDefaultIndicatorDrawInfo(drawInfo);
			DialogResult dr = Forms.InidcatorProperties.ShowDialog(calcInfo, drawInfo);
            // Chart properties are attached after the dialog, on every path, before the indicator
            // is shown.
            calcInfo.ChartProperties = chartSet.ChartProperties;

			if (dr == DialogResult.OK)
			{
				chartSet.ShowIndicatorSmart(calcInfo, drawInfo);
			}
		}

		private void frmChart_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Relativity items are removed while the chart set still exists, and only then is the
			// chart disposed.
			chartSet.RelativityManager.RemoveAll();
			chartSet.Dispose();
		}

		private void actDelete_Execute(object sender, EventArgs e)
		{
			chartSet.RemoveSelectedItems();
		}


		#region IChildWindowInfo Members

        public string WindowGroup
        {
            get { return "Charts"; }
        }

		/// <summary>
		/// Distinct symbols of all bar series, in order of first appearance; IndexOf uses Equals to
		/// skip repeats.
		/// </summary>
		public IList<ISymbol> Symbols
		{
			get
			{
				List<ISymbol> list = new List<ISymbol>();

				foreach (BarSeriesDO bs in chartSet.BarSeriesList)
					if (list.IndexOf(bs.BarSeriesInfo.Symbol) < 0)
						list.Add(bs.BarSeriesInfo.Symbol);

				return list;
			}
		}

		#endregion


		private void cbSymbolName_TextChanged(object sender, EventArgs e)
		{
			// workaround to seamlessly convert to upper case
			int selectionStart = cbSymbolName.SelectionStart;
			// Setting Text moves the caret, so the position saved above is put back. Example:
			// typing "ms" with the caret at 2 shows "MS" with the caret still at 2.
			cbSymbolName.Text = cbSymbolName.Text.ToUpper();
			cbSymbolName.Select(selectionStart, 0);
		}

		/// <summary>
		/// With a symbol loaded only the price range is re-applied, rebuilt through
		/// GetBarSeriesInfo so a zero count raises the error shown below; otherwise a full load is
		/// tried.
		/// </summary>
		private void cbPriceRange_SelectedIndexChanged(object sender, EventArgs e)
		{
            try
            {
                if (chartSet.ChartProperties.Symbol != null)
                {
                    BarSeriesInfo bsi = GetBarSeriesInfo();
                    if (bsi != null)
                        chartSet.SetPriceRange(bsi.PriceRange);
                }
                else
                    ApplySettings();
            }
            catch (Exception ex)
            {
                Messenger.Error(ex.Message);
            }

		}

        /// <summary>
        /// Also called by the '+' key in frmChart_KeyPress, so both paths count the same usage
        /// statistic.
        /// </summary>
        private void actIncNumOfBars_Execute(object sender, EventArgs e)
        {
            chartSet.TimeAxis.ZoomIn();
            Stats.Instance.IncCounter("Charts").IncCounter("ZoomIn");
        }
        private void actDecNumOfBars_Execute(object sender, EventArgs e)
        {
            chartSet.TimeAxis.ZoomOut();
            Stats.Instance.IncCounter("Charts").IncCounter("ZoomOut");

        }

        /// <summary>
        /// Opens the lookup with an empty query and loads the chosen symbol when a non-empty name
        /// comes back.
        /// </summary>
        private void actLookupSymbol_Execute(object sender, EventArgs e)
        {
            IfrmDataManager frm = Forms.DataManager;
            if (frm.LookupSingle("") == DialogResult.OK)
            {
                if (frm.LookedUpSymbol != null && frm.LookedUpSymbol != string.Empty)
                {
                    cbSymbolName.Text = frm.LookedUpSymbol;
                    ApplySettings();
                    Stats.Instance.IncCounter("Charts").IncCounter("SymbolChooseByLookup");
                }
            }
        }

        private void actSet1MinuteTimeFrame_Execute(object sender, EventArgs e)
        {
            SetTimeFrame(TimeFrame.TF_MINUTE);
        }

        private void actSet15MinuteTimeFrame_Execute(object sender, EventArgs e)
        {
            SetTimeFrame(TimeFrame.TF_15MINUTES);
        }

        private void actSet1HourTimeFrame_Execute(object sender, EventArgs e)
        {
            SetTimeFrame(TimeFrame.TF_HOUR);
        }

        private void actSetDailyTimeFrame_Execute(object sender, EventArgs e)
        {
            SetTimeFrame(TimeFrame.TF_DAILY);
        }

        /// <summary>
        /// Used by the four time-frame toolbar actions. The box is changed with its handler
        /// detached, and the chart is reloaded through ApplySettings only when a symbol has been
        /// typed.
        /// </summary>
        private void SetTimeFrame(TimeFrame tf)
        {
            // Nothing happens when tf is already the selected item.
            if (tf != (TimeFrame)cbTimeFrame.SelectedItem)
            {
                cbTimeFrame.SelectedIndexChanged -= new EventHandler(cbTimeFrame_SelectedIndexChanged);
                cbTimeFrame.SelectedItem = tf;
                cbTimeFrame.SelectedIndexChanged += new EventHandler(cbTimeFrame_SelectedIndexChanged);

                if (cbSymbolName.Text != string.Empty)
                    ApplySettings();
            }
        }

        public ChartSet ChartSet
        {
            get { return chartSet; }
        }

        /// <summary>
        /// Exchanges charts with another window. The local keeps this window's chart, because the
        /// first SwapChartSets call overwrites the field.
        /// </summary>
        public void SwapContents(frmChart otherFrm)
        {
            ChartSet cs = chartSet;
            SwapChartSets(otherFrm.ChartSet);
            otherFrm.SwapChartSets(cs);
        }

        /// <summary>
        /// Moves csNew into this form and moves the MainBarSeriesChanged subscription along with
        /// it. Adding it to Controls takes it out of the other form, since a control has only one
        /// parent.
        /// </summary>
        protected void SwapChartSets(ChartSet csNew)
        {
            Controls.Remove(this.chartSet);
            this.chartSet.MainBarSeriesChanged -= new EventHandler(chartSet_MainBarSeriesChanged);
            Controls.Add(csNew);
            chartSet = csNew;
            csNew.Form = this;
            csNew.MainBarSeriesChanged += new EventHandler(chartSet_MainBarSeriesChanged);
            csNew.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Lets the user pick the panel side in a dialog. OK turns the panel on and rebuilds the
        /// layout at the current m_PanelSize.
        /// </summary>
        public void SetPanelOrientation()
        {
            frmStripPanelOrientationEditor frm = new frmStripPanelOrientationEditor(m_Orientation);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                actStripPanel.Checked = true;
                m_Orientation = frm.GetTarget();
                ShowStripPanel();
            }
        }

        private void actPanelOrient_Execute(object sender, EventArgs e)
        {
            SetPanelOrientation();
        }

        /// <summary>
        /// Shared by the Up, Down, Left and Right items; each item's Tag holds its
        /// StripPanelOrientation.
        /// </summary>
        private void upToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetStripPanelOrientation((StripPanelOrientation)((ToolStripMenuItem)sender).Tag);
        }

        /// <summary>
        /// SelectedIndex is -1 when the list closes without a choice; only a chosen recent symbol
        /// is loaded.
        /// </summary>
        private void cbSymbolName_DropDownClosed(object sender, EventArgs e)
        {
            if (cbSymbolName.SelectedIndex == -1)
                return;

            cbSymbolName.Text = cbSymbolName.SelectedItem as string;
            ApplySettings();
        }

        /// <summary>
        /// A user drag updates this window's panel size and also the static default used by windows
        /// created later.
        /// </summary>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            CalculatePanelSize();
            m_DefaultPanelSize = m_PanelSize;
        }

        /// <summary>
        /// Reverses the splitter formulas in ShowStripPanel. Example: Right, width 900 and splitter
        /// at 650 give a panel of 250.
        /// </summary>
        private void CalculatePanelSize()
        {
            switch (m_Orientation)
            {
                case StripPanelOrientation.Down:
                    m_PanelSize = this.Height - splitContainer1.SplitterDistance;
                    break;

                case StripPanelOrientation.Right:
                    m_PanelSize = this.Width - splitContainer1.SplitterDistance;
                    break;

                case StripPanelOrientation.Up:
                case StripPanelOrientation.Left:
                    m_PanelSize = splitContainer1.SplitterDistance;
                    break;
            }
        }


        /// <summary>
        /// Width is used for the side orientations (Left, Right) and height for Up and Down,
        /// matching the dimension the splitter controls.
        /// </summary>
        void SetStripPanelSize(Size stripPanelSize)
        {
            m_PanelSize = (m_Orientation == StripPanelOrientation.Left || m_Orientation == StripPanelOrientation.Right) ? m_PanelSize = stripPanelSize.Width : m_PanelSize = stripPanelSize.Height;
        }

        /// <summary>
        /// Sizes the panel to the flow layout's optimal size and rebuilds the layout.
        /// </summary>
        public void OptimizeStripPanelSize()
        {
            SetStripPanelSize(chartFlowLayout1.CalculateOptimalSize());

            ShowStripPanel();
        }

        public StripPanelOrientation StripPanelOrientation
        {
            get { return m_Orientation; }
        }

        /// <summary>
        /// Shows the chart's current symbol, time frame and range in the boxes. All three handlers
        /// are detached first, so these writes do not reload the chart or force text to upper case.
        /// </summary>
        public void DisplayChartProperties()
        {
            cbSymbolName.TextChanged -= new EventHandler(cbSymbolName_TextChanged);
            cbTimeFrame.SelectedIndexChanged -= new EventHandler(cbTimeFrame_SelectedIndexChanged);
            cbPriceRange.SelectedIndexChanged -= new EventHandler(cbPriceRange_SelectedIndexChanged);

            ChartProperties cp = chartSet.ChartProperties;
            if (cp.Symbol != null)
                cbSymbolName.Text = cp.Symbol.Name;

            cbTimeFrame.SelectedItem = cp.TimeFrame;

            // Time frames below daily give the range box intraday choices; daily and above give
            // daily choices.
            cbPriceRange.Periodicity = cp.TimeFrame < TimeFrame.TF_DAILY ? PriceRangeCombo.PeriodicityType.Intraday : PriceRangeCombo.PeriodicityType.Daily;
            cbPriceRange.PriceRange = cp.PriceRange;

            cbSymbolName.TextChanged += new EventHandler(cbSymbolName_TextChanged);
            cbTimeFrame.SelectedIndexChanged += new EventHandler(cbTimeFrame_SelectedIndexChanged);
            cbPriceRange.SelectedIndexChanged += new EventHandler(cbPriceRange_SelectedIndexChanged);
        }

        /// <summary>
        /// Sets the box with its handler attached, so cbTimeFrame_SelectedIndexChanged applies the
        /// change. Items missing from m_TimeFameMenuDictionary change nothing.
        /// </summary>
        private void TimeFrameMenu_Click(object sender, EventArgs e)
        {
            TimeFrame tf = TimeFrame.TF_UNKNOWN;
            if (m_TimeFameMenuDictionary.TryGetValue(sender as ToolStripMenuItem, out tf))
                cbTimeFrame.SelectedItem = tf;
        }

        private void tsiAddSubwindow_Click(object sender, EventArgs e)
        {
            ChartSet.AddEmptySubwindow();
            Stats.Instance.IncCounter("Charts").IncCounter("SubwindowAdd");
        }

        /// <summary>
        /// The Set and Remove items swap visibility only when the chart actually has an image after
        /// the selection.
        /// </summary>
        private void tsiSetBackground_Click(object sender, EventArgs e)
        {
            ChartSet.SelectBackgroundImage();
            if (ChartSet.BackImage != null)
            {
                tsiSetBackground.Visible = false;
                tsiRemoveBackground.Visible = true;
            }
        }

        private void tsiRemoveBackground_Click(object sender, EventArgs e)
        {
            ChartSet.RemoveBackgroundImage();
            tsiSetBackground.Visible = true;
            tsiRemoveBackground.Visible = false;
        }

        #region IReadWritable Members ---------------------------

        /// <summary>
        /// Saves the base window state, then "MdiChildInfo" and "ChartSet". Read_v1 reads them back
        /// in the same order.
        /// </summary>
        public void Write(ReadWriter rw)
        {
            rw.WriteVersion(base.RW_Version);
            base.RW_Helper.Write(rw);

            rw.Write("MdiChildInfo", m_Bot);
            rw.Write("ChartSet", chartSet);
        }

        /// <summary>
        /// Restores in the order Write saved. The current chart is disposed and replaced by a new
        /// ChartSet filled from the stream, then hooked up as in the constructor.
        /// </summary>
        public void Read_v1(ReadWriter rw)
        {
            RW_Version version = rw.ReadVersion();
            base.RW_Helper.Read(rw, version);
            SuspendLayout();

            rw.Read<MdiChildBot>("MdiChildInfo", ref m_Bot);

            this.Controls.Remove(chartSet);
            chartSet.Dispose();
            chartSet = new ChartSet();
            rw.Read<ChartSet>("ChartSet", ref chartSet);
            this.Controls.Add(chartSet);
            chartSet.Form = this;
            chartSet.MainBarSeriesChanged += new EventHandler(chartSet_MainBarSeriesChanged);
            chartSet.Dock = DockStyle.Fill;

            ResumeLayout(false);
        }

        /// <summary>
        /// This class's own format version, 1.
        /// </summary>
        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }
        #endregion

        /// <summary>
        /// Created on first use and kept for the life of the form.
        /// </summary>
        public ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RWHelper == null)
                    m_RWHelper = new ReadWriteHelper(this);
                return m_RWHelper;
            }
        }

        /// <summary>
        /// Set by frmChart_KeyDown when Escape is pressed, so the KeyPress that follows can be
        /// ignored.
        /// </summary>
        bool m_bEscapeKeyDown = false;

        /// <summary>
        /// Typed characters act as shortcuts: digits pick a time frame, '+' and '-' zoom, and any
        /// other character starts typing a symbol name.
        /// </summary>
        private void frmChart_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Drops the character produced by Escape and clears the flag for the next key.
            if (m_bEscapeKeyDown)
            {
                m_bEscapeKeyDown = false;
                return;
            }

            // Ctrl combinations are left to the shortcut keys.
            if (ModifierKeys == System.Windows.Forms.Keys.Control)
                return;

            string ch = "1234567890";
            string src = new string(e.KeyChar, 1);

            if (ch.Contains(src))
            {
                try
                {
                    int i = int.Parse(src);
                    // Digits 1 to 8 select items 0 to 7; 0 and 9 fall outside the range and are
                    // ignored. An index past the end of the list throws inside the try and is
                    // discarded.
                    if (i >= 1 && i <= 8)
                    {
                        cbTimeFrame.SelectedIndex = i - 1;
                    }
                }
                catch(Exception)
                {
                }
            }
            else if (e.KeyChar == '+')
            {
                actIncNumOfBars_Execute(this, EventArgs.Empty);
                e.Handled = true;
            }
            else if (e.KeyChar == '-')
            {
                actDecNumOfBars_Execute(this, EventArgs.Empty);
                e.Handled = true;
            }
            else
            {
                // The box's text is replaced by the character, and the caret goes after it so
                // typing continues; cbSymbolName_TextChanged turns it to upper case.
                cbSymbolName.Text = new string(e.KeyChar, 1);
                
                cbSymbolName.Focus();
                cbSymbolName.SelectionStart = 1;
                cbSymbolName.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Puts charts into zoom-box mode and shows the hint text in the main window's status
        /// label.
        /// </summary>
        private void actZoomBox_Execute(object sender, EventArgs e)
        {
            GlobalMode.ChartZoom();
            Forms.Main.tslBackgroundAction.Text = ChartsDescr.ZoomBoxBackgroundActionText;
            Stats.Instance.IncCounter("Charts").IncCounter("ZoomRegion");
        }

        /// <summary>
        /// The action checks itself on click, so Checked is already the new state; the statistic
        /// counts every toggle.
        /// </summary>
        private void actCrosshair_Execute(object sender, EventArgs e)
        {
            ChartSet.CrosshairMode = actCrosshair.Checked;
            Stats.Instance.IncCounter("Charts").IncCounter("CrossHairOn");
        }

        private void actZoomOutMax_Execute(object sender, EventArgs e)
        {
            chartSet.TimeAxis.ZoomOutMax();
            Stats.Instance.IncCounter("Charts").IncCounter("ZoomReset");
        }

        public int Id
        {
            get
            {
                return m_Id;
            }
        }

        /// <summary>
        /// Checked is already the new state because the action checks itself on click; on turns the
        /// magnifier on and off returns to normal mode.
        /// </summary>
        private void actMagnigGlass_Execute(object sender, EventArgs e)
        {
            if (actMagnigGlass.Checked) GlobalMode.MagnifyingGlass(); else GlobalMode.Normal();
            Stats.Instance.IncCounter("Charts").IncCounter("MagnifyingGlassOn");
        }

        /// <summary>
        /// Records Escape for frmChart_KeyPress. In magnifier mode Page Up and Page Down step its
        /// time frame up and down, and every key is marked handled.
        /// </summary>
        private void frmChart_KeyDown(object sender, KeyEventArgs e)
        {
            m_bEscapeKeyDown = (e.KeyCode == Keys.Escape);

            if (ChartSet.Mode == ChartSet.ModeType.MagnifGlass)
            {
                if (e.KeyCode == Keys.Prior)
                    Forms.MagnifGlass.IncreaseTimeFrame();
                else if (e.KeyCode == Keys.Next)
                    Forms.MagnifGlass.DecreaseTimeFrame();
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void actExtremumsDontShow_Execute(object sender, EventArgs e)
        {
            chartSet.HideExtremums();
            CheckExtremumAction(sender as Crad.Windows.Forms.Actions.Action);
        }

        /// <summary>
        /// This action does not check itself on click, and its Update handler keeps Checked equal
        /// to whether the high is shown. Checked therefore still holds the state before the click,
        /// and the branch toggles it.
        /// </summary>
        private void actExtremumsShowHigh_Execute(object sender, EventArgs e)
        {
            if (actExtremumsShowHigh.Checked)
                chartSet.Hide52WeeksHigh();
            else
                chartSet.Show52WeeksHigh();

            Stats.Instance.IncCounter("Charts").IncCounter("ExtremumsHigh");
        }

        private void actExtremumsShowLow_Execute(object sender, EventArgs e)
        {
            if (actExtremumsShowLow.Checked)
                chartSet.Hide52WeeksLow();
            else
                chartSet.Show52WeeksLow();

            Stats.Instance.IncCounter("Charts").IncCounter("ExtremumsLow");
        }

        /// <summary>
        /// The &amp;&amp; means the low is only shown when showing the high returns true.
        /// </summary>
        private void actExtremumsShowBoth_Execute(object sender, EventArgs e)
        {
            bool checkOn = chartSet.Show52WeeksHigh();
            checkOn = checkOn && chartSet.Show52WeeksLow();

            if (checkOn)
                CheckExtremumAction(sender as Crad.Windows.Forms.Actions.Action);

            Stats.Instance.IncCounter("Charts").IncCounter("ExtremumsHigh");
            Stats.Instance.IncCounter("Charts").IncCounter("ExtremumsLow");
        }

        private void CheckExtremumAction(Crad.Windows.Forms.Actions.Action action)
        {
        }

        /// <summary>
        /// Each selected object's property editor is opened in turn.
        /// </summary>
        private void actEditSelectedObject_Execute(object sender, EventArgs e)
        {
            DrawingObject[] objects = chartSet.SelectedObjects;
            foreach (DrawingObject obj in objects)
                obj.EditProperties_Execute(this, EventArgs.Empty);

            Stats.Instance.IncCounter("Charts").IncCounter("ObjectsPropertiesView");
        }

        /// <summary>
        /// Any change of main series may change the symbol, so the what-if actions are checked
        /// again.
        /// </summary>
        private void chartSet_MainBarSeriesChanged(object sender, EventArgs e)
        {
            ValidateWhatIfActionsCheckedState();
        }

        /// <summary>
        /// The three what-if actions are enabled only when the chart's symbol is a Symbol. Their
        /// checks then mirror the stored gap and noise flags, or show off when the symbol has no
        /// settings.
        /// </summary>
        private void ValidateWhatIfActionsCheckedState()
        {
            Symbol symbol = ChartSet.ChartProperties.Symbol as Symbol;
            actWhatIfPriceShock.Enabled = symbol != null;
            actWhatIfNoise.Enabled = symbol != null;
            actWhatIfSettings.Enabled = symbol != null;
            // With no symbol the check marks keep their last values; only the enabled states
            // change.
            if (symbol != null)
            {
                SymbolWhatIfSettings settings;
                if (WhatIfSymbols.Instance.TryGetSettings(symbol, out settings))
                {
                    actWhatIfPriceShock.Checked = settings.GapEnabled;
                    actWhatIfNoise.Checked = settings.NoiseEnabled;
                }
                else
                {
                    actWhatIfPriceShock.Checked = false;
                    actWhatIfNoise.Checked = false;
                }
            }
        }

        /// <summary>
        /// Toggles the price-shock flag for the chart's symbol. Turning it on for a symbol without
        /// settings first asks for them, and a cancelled dialog undoes the check without touching
        /// the store.
        /// </summary>
        private void actWhatIfGap_Execute(object sender, EventArgs e)
        {
            Symbol symbol = ChartSet.ChartProperties.Symbol as Symbol;
            if (symbol == null)
                return;

            actWhatIfPriceShock.Checked = !actWhatIfPriceShock.Checked;
            if (actWhatIfPriceShock.Checked)
            {
                if (!WhatIfSymbols.Instance.ContainsSymbol(symbol))
                {
                    if (!AddWhatIfSettings(symbol))
                    {
                        actWhatIfPriceShock.Checked = false;
                        return;
                    }
                }
            }
            // Turning the flag off skips the settings check and writes false straight away.
            WhatIfSymbols.Instance.SetGapState(symbol, actWhatIfPriceShock.Checked);
        }

        /// <summary>
        /// Same flow as actWhatIfGap_Execute, applied to the noise flag.
        /// </summary>
        private void actWhatIfNoise_Execute(object sender, EventArgs e)
        {
            Symbol symbol = ChartSet.ChartProperties.Symbol as Symbol;
            if (symbol == null)
                return;

            actWhatIfNoise.Checked = !actWhatIfNoise.Checked;
            if (actWhatIfNoise.Checked)
            {
                if (!WhatIfSymbols.Instance.ContainsSymbol(symbol))
                {
                    if (!AddWhatIfSettings(symbol))
                    {
                        actWhatIfNoise.Checked = false;
                        return;
                    }
                }
            }
            WhatIfSymbols.Instance.SetNoiseState(symbol, actWhatIfNoise.Checked);
        }

        /// <summary>
        /// Stores new settings built from the dialog's gap and noise configs for s, and returns
        /// true only when the dialog returned OK.
        /// </summary>
        private bool AddWhatIfSettings(Symbol s)
        {
            if (Forms.WhatIfSymbol.AddNew() == DialogResult.OK)
            {
                SymbolWhatIfSettings settings = new SymbolWhatIfSettings();
                settings.GapConfig = Forms.WhatIfSymbol.GapConfig;
                settings.NoiseConfig = Forms.WhatIfSymbol.NoiseConfig;
                WhatIfSymbols.Instance.SetSettings(s, settings);

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Edits the stored settings, or creates them when the symbol has none, then refreshes the
        /// symbol whatever the dialog result.
        /// </summary>
        private void actWhatIfSettings_Execute(object sender, EventArgs e)
        {
            Symbol symbol = ChartSet.ChartProperties.Symbol as Symbol;
            if (symbol == null)
                return;

            SymbolWhatIfSettings settings;
            if(WhatIfSymbols.Instance.TryGetSettings(symbol, out settings))
                Forms.WhatIfSymbol.Edit(settings);
            else
                AddWhatIfSettings(symbol);

            WhatIfSymbols.Instance.RefreshSymbol(symbol);
        }


        #region Strip

        /// <summary>
        /// These buttons check themselves on click, so Checked is already the new state when each
        /// handler copies it into the relativity manager.
        /// </summary>
        private void tsiLeader_Click(object sender, EventArgs e)
        {
            chartSet.RelativityManager.Leader = tsiLeader.Checked;
        }

        private void tsiRS_Leader_Click(object sender, EventArgs e)
        {
            chartSet.RelativityManager.RS_Leader = tsiRS_Leader.Checked;
        }

        private void tsiSP500_Click(object sender, EventArgs e)
        {
            chartSet.RelativityManager.SnP_500 = tsiSP500.Checked;
        }

        private void tsiRS_SP500_Click(object sender, EventArgs e)
        {
            chartSet.RelativityManager.RS_SnP_500 = tsiRS_SP500.Checked;
        }

        /// <summary>
        /// Turning the button on resolves the name typed in the text box; an unknown name shows an
        /// error and returns focus to that box. Turning it off only clears CustomBarSeries.
        /// </summary>
        private void tsiCustomSymbol_Click(object sender, EventArgs e)
        {
            if (tsiCustomSymbol.Checked)
            {
                Symbol symbol = SymbolProvider.Instance.GetSymbol(edRS_SymbolName.Text);
                if (symbol == null)
                {
                    Messenger.Error("Symbol Name is Incorrect: " + edRS_SymbolName.Text);
                    edRS_SymbolName.Focus();
                }
                else
                {
                    chartSet.RelativityManager.CustomSymbol = symbol;
                    chartSet.RelativityManager.CustomBarSeries = true;
                }
            }
            else
            {
                chartSet.RelativityManager.CustomBarSeries = false;
            }
        }

        #endregion

        
        /// <summary>
        /// These Update handlers derive each extremum check mark from the chart's current state
        /// rather than from clicks.
        /// </summary>
        private void actExtremumsShowHigh_Update(object sender, EventArgs e)
        {
            actExtremumsShowHigh.Checked = chartSet.Is52WeeksHighShown;
        }

        private void actExtremumsDontShow_Update(object sender, EventArgs e)
        {
            actExtremumsDontShow.Checked = !chartSet.Is52WeeksHighShown && !chartSet.Is52WeeksLowShown;
        }

        private void actExtremumsShowLow_Update(object sender, EventArgs e)
        {
            actExtremumsShowLow.Checked = chartSet.Is52WeeksLowShown;
        }

        private void actExtremumsShowBoth_Update(object sender, EventArgs e)
        {
            actExtremumsShowBoth.Checked = chartSet.Is52WeeksHighShown && chartSet.Is52WeeksLowShown;
        }

        #region IHelpProvided Members

        public string HelpKeyword
        {
            get { return "bar_series_in_superposition.htm"; }
        }

        #endregion

        /// <summary>
        /// Checked already holds the new state because the action checks itself on click.
        /// </summary>
        private void actShowOrders_Execute(object sender, EventArgs e)
        {
            if (actShowOrders.Checked)
                chartSet.ShowOrders();
            else
                chartSet.HideOrders();

            Stats.Instance.IncCounter("Charts").IncCounter("TradesVisualizationOnOf");
        }

        /// <summary>
        /// The check mark is on exactly when the chart holds an orders object.
        /// </summary>
        private void actShowOrders_Update(object sender, EventArgs e)
        {
            actShowOrders.Checked = chartSet.ChartOrders != null;
        }
    }

    /// <summary>
    /// Where the strip panel sits around the chart. Up and Left put it in the split container's
    /// first panel; Down, the default in m_Orientation, and Right put it in the second.
    /// </summary>
    public enum StripPanelOrientation
    {
        Up,
        Down,
        Left,
        Right
    }
}
