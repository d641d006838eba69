/*
 * Shows one symbol's bars across several time frames, with one chart subwindow per time frame,
 * using one of five fixed configurations. Pressing Return in the symbol or bar-count box, or
 * picking a recent symbol, runs FillDataFromGUI to validate the toolbar into m_Symbol and
 * m_NumOfBars, then UpdateContents rebuilds the chart set from those fields and the selected
 * configuration. Changing the configuration rebuilds from the stored fields alone. State is saved
 * by GetObjectData and restored by the serialization constructor, which calls CommonInitializer
 * first so the controls, m_Bot and the configuration list exist before stored values are applied.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.Charts;
using AlveNia.Charts.Core;
using AlveNia.Symbols.Data;

namespace AlveNia.Main
{
    [Serializable]
    public partial class frmMountain : DocumentWindow, IChildWindowInfo, ISerializable
    {
        private MdiChildBot m_Bot;
        ISymbol m_Symbol = null;
        /// <summary>
        /// Matches the initial "200" in the bar-count box and is replaced only after
        /// FillDataFromGUI accepts a new value.
        /// </summary>
        int m_NumOfBars = 200;

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            m_Bot.Serialize(info, context);
            // The selected MountainConfig object is stored as is; the key strings here must match
            // the ones read in the serialization constructor.
            info.AddValue("Configuration", cbConfiguration.SelectedItem);
            info.AddValue("Number Of Bars", m_NumOfBars);
        }

        protected frmMountain(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            CommonInitializer();

            m_Bot.Deserialize(info, context);
            // ComboBox selection only takes effect if the restored object is found among the items
            // just added, which depends on MountainConfig's equality.
            cbConfiguration.SelectedItem = (MountainConfig)info.GetValue("Configuration", typeof(MountainConfig));
            m_NumOfBars = info.GetInt32("Number Of Bars");
            edNumOfBars.Text = m_NumOfBars.ToString();

            // The symbol box is refilled only when a symbol is known; UpdateContents also returns
            // early without one.
            if (m_Symbol != null)
                cbSymbol.Text = m_Symbol.Name;

            UpdateContents();
        }

        public frmMountain()
        {
            CommonInitializer();
        }

        protected void CommonInitializer()
        {
            InitializeComponent();
            // A tab caption that is already set, such as a restored one, is kept; only an empty
            // one gets the default.
            if (this.TabText == "")
                this.TabText = "Mountain";

            Text = "Mountain";
            // The DesignMode guard keeps the designer from creating m_Bot or touching
            // SymbolProvider.
            if (!DesignMode)
            {
                m_Bot = new MdiChildBot(this);
                cbSymbol.AutoCompleteCustomSource = SymbolProvider.Instance.AllSymbolNames;

                // UpdateContents builds one subwindow per listed time frame, so these give three,
                // three, three, four and five panes.
                MountainConfig[] configs = new MountainConfig[] { 
                    new MountainConfig(TimeFrame.TF_6MINUTES, TimeFrame.TF_24MINUTES, TimeFrame.TF_72MINUTES),
                    new MountainConfig(TimeFrame.TF_MINUTE, TimeFrame.TF_5MINUTES, TimeFrame.TF_15MINUTES),
                    new MountainConfig(TimeFrame.TF_30MINUTES, TimeFrame.TF_HOUR, TimeFrame.TF_DAILY),
                    new MountainConfig(TimeFrame.TF_MINUTE, TimeFrame.TF_15MINUTES, TimeFrame.TF_30MINUTES, TimeFrame.TF_HOUR),
                    new MountainConfig(TimeFrame.TF_MINUTE, TimeFrame.TF_5MINUTES, TimeFrame.TF_15MINUTES, TimeFrame.TF_30MINUTES, TimeFrame.TF_HOUR)
                };

                cbConfiguration.Items.AddRange(configs);
                // Setting the index raises SelectedIndexChanged, which calls UpdateContents; with
                // no symbol yet it returns at once.
                cbConfiguration.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Throws on an unknown symbol, non-numeric text (int.Parse) or an out-of-range count;
        /// every caller catches and shows the message. The symbol and tab text are committed before
        /// the count is checked, so a bad count still leaves the new symbol in place.
        /// </summary>
        protected void FillDataFromGUI()
        {
            ISymbol sym = SymbolProvider.Instance.GetSymbol(cbSymbol.Text);
            if (sym == null)
                throw new Exception(ChartsDescr.InvalidSymb);
            m_Symbol = sym;
            TabText = string.Format("Mountain ({0}) ", m_Symbol.Name);

            // load number of bars
            int numOfBars = int.Parse(edNumOfBars.Text);
            // Accepted range is 1 to 1,000,000 inclusive.
            if (numOfBars <= 0 || numOfBars > 1000*1000)
                throw new Exception(ChartsDescr.NumberOfBars);
            m_NumOfBars = numOfBars;
        }

        protected void UpdateContents()
        {
            if (m_Symbol == null) return;

            MountainConfig conf = ((MountainConfig)cbConfiguration.SelectedItem);

            m_ChartSet.Clear();
            // Adds Count - 1 subwindows on top of whatever Clear leaves, for example 2 for a
            // three-frame configuration.
            for (int i = 0; i < conf.TimeFrames.Count - 1; i++)
                m_ChartSet.AddEmptySubwindow();
            m_ChartSet.MakeSubwindowHeightsEqual();

            for (int i = 0; i < conf.TimeFrames.Count; i++)
            {
                BarSeriesDO series = new BarSeriesDO();
                series.BarSeriesInfo = new BarSeriesInfo(m_Symbol.Name, conf.TimeFrames[i], m_NumOfBars);
                // Series go in reverse order: for three time frames, index 0 lands in subwindow 2
                // and index 2 in subwindow 0.
                m_ChartSet.AddBarSeries(series, m_ChartSet.GetSubwindowByNumber(conf.TimeFrames.Count - 1 - i));
            }
        }

        private void cbSymbol_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    FillDataFromGUI();
                    // Reached only if FillDataFromGUI did not throw, so only valid symbols enter
                    // the recent list.
                    RecentSymbols.Instance.Add(m_Symbol.Name);
                    UpdateContents();
                }
            }
            catch (Exception ex)
            {
                Messenger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Same path as the symbol box but does not record a recent symbol.
        /// </summary>
        private void edNumberOfBars_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    FillDataFromGUI();
                    UpdateContents();
                }
            }
            catch (Exception ex)
            {
                Messenger.Error(ex.Message);
            }
        }

        #region IChildWindowInfo Members

        public string WindowGroup
        {
            get { return "Mountains"; }
        }

        public IList<ISymbol> Symbols
        {
            get
            {
                List<ISymbol> res = new List<ISymbol>();
                // Each time frame adds its own series for the same symbol; the IndexOf check
                // collapses these to one entry per distinct symbol.
                foreach (BarSeriesDO ser in m_ChartSet.BarSeriesList)
                    if (res.IndexOf(ser.BarSeriesInfo.Symbol) < 0)
                        res.Add(ser.BarSeriesInfo.Symbol);
                return res;
            }
        }
        #endregion

        private void frmMountain_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
                cbSymbol.Focus();
        }

        private void cbSymbol_TextChanged(object sender, EventArgs e)
        {
            // The caret position is saved and restored because assigning Text moves it.
            int selstart = cbSymbol.SelectionStart;
            cbSymbol.Text = cbSymbol.Text.ToUpper();
            cbSymbol.SelectionStart = selstart;
        }

        private void cbConfiguration_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateContents();
        }

        /// <summary>
        /// The list is rebuilt on every opening so it reflects symbols added since the last one.
        /// </summary>
        private void cbSymbol_DropDown(object sender, EventArgs e)
        {
            // Clears Combo Box
            cbSymbol.Items.Clear();

            // Add Last Used Symbols
            cbSymbol.Items.AddRange(RecentSymbols.Instance.ToArray());
        }

        private void cbSymbol_DropDownClosed(object sender, EventArgs e)
        {
            // An index of -1 means the list closed without a pick, so nothing is loaded.
            if(cbSymbol.SelectedIndex != -1)
            {
                cbSymbol.Text = cbSymbol.SelectedItem as string;

                try
                {
                    FillDataFromGUI();
                    RecentSymbols.Instance.Add(m_Symbol.Name);
                    UpdateContents();
                }
                catch (Exception ex)
                {
                    Messenger.Error(ex.Message);
                }
            }
        }
    }
}
