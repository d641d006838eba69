/*
 * Builds the trading toolbar behaviour: the user picks a symbol, order type, quantity, limit and
 * stop prices and time in force, then places buy or sell orders through the active connection of
 * ConnectionPool. The control moves its event subscriptions whenever the pool switches
 * connections, enables trading controls only while the connection is Online, and caches the last
 * bid and ask of every symbol so the monitors fill at once on a symbol switch. Per-symbol trade
 * settings are captured on each edit and restored when the symbol changes, guarded by a counter
 * that stops programmatic writes from being recorded as edits. Sync, connect state, active symbol
 * and settings persist through ReadWriteLib. Read_v2 may run before Initialize, in which case its
 * flags wait for Initialize, or after it, in which case they are applied at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using static AlveNia.CommonTypes.Forms;
using AlveNia.Main;
using AlveNia.UsageStatistics;

namespace AlveNia.Symbols.Brokers.UI.TradingPanel
{
    public partial class ctrlTradingPanel : UserControl, ReadWriteLib.IReadWritable
    {
        /// <summary>
        /// Lets a group of toolbar items be enabled or disabled with one call; used for the limit
        /// pair, the stop pair and the whole set of trading controls.
        /// </summary>
        private class ToolStripItemList : List<ToolStripItem>
        {
            public ToolStripItemList(){}
            public void SetEnabledToAll(bool enabled)
            {
                foreach (ToolStripItem item in this)
                    item.Enabled = enabled;
            }
        }
       
        /// <summary>
        /// Connection currently active in ConnectionPool, reassigned by
        /// ActiveTradingConnectionChanged; the handlers and Write expect it to be set, which first
        /// happens in Initialize.
        /// </summary>
        private TradingConnection m_TradingConnection;
        /// <summary>
        /// Symbol that orders go to and whose bid and ask are shown; comes from the combo box or,
        /// while synced, from the chart tracker's main series, and may be null.
        /// </summary>
        private Symbol m_ActiveBrokerSymbol;
        private ToolStripItemList m_StopPriceControlGroup;
        private ToolStripItemList m_LimitPriceControlGroup;
        private ToolStripItemList m_TradingControls;

		/// <summary>
		/// Created on first access of RW_Helper.
		/// </summary>
		private ReadWriteLib.ReadWriteHelper m_RW = null;

        /// <summary>
        /// Last bid and ask received for every symbol, not only the active one, so switching
        /// symbols can show prices before the next tick arrives.
        /// </summary>
        private Dictionary<Symbol, BidAskPair> m_LastBidAsks = new Dictionary<Symbol, BidAskPair>();
        /// <summary>
        /// Settings captured per symbol by StoreTradeSettings and restored by
        /// ApplySettingsForActiveSymbol; a symbol with no entry falls back to the global
        /// preferences.
        /// </summary>
        private Dictionary<Symbol, TradeSettings> m_TradeSettings = new Dictionary<Symbol, TradeSettings>();
        /// <summary>
        /// Message of the last failed check in IsOrderInfoCorrect, appended to the error
        /// DoPlaceOrder shows; reset to empty when all checks pass.
        /// </summary>
        private string m_LastTragingError = String.Empty; 
        
        /// <summary>
        /// Nesting counter, and StoreTradeSettings writes only when it is zero. Example: Initialize
        /// raises it to 1, the ApplySettingsForActiveSymbol call inside takes it to 2 and back to
        /// 1, so text set while restoring is never stored as an edit.
        /// </summary>
        private int m_SupressSettingsTracking_Callers = 0;
        
        /// <summary>
        /// Filled from saved state by Read_v2 and applied by Initialize.
        /// </summary>
        private bool m_bConnectOnInitialization = false;
        private bool m_bSyncOnInitialization = false;
        public ctrlTradingPanel()
        {
            InitializeComponent();

            // In design mode the groups stay null and these handlers are not attached.
            if (!DesignerDetector.IsComponentInDesignMode(this))
            {
                m_StopPriceControlGroup = new ToolStripItemList() { m_StopPriceLabel, m_StopPriceTextBox };
                m_LimitPriceControlGroup = new ToolStripItemList() { m_LimitPriceLabel, m_LimitPriceTextBox };

                // Controls usable only while Online. It holds both price pairs as well, so
                // enabling all of them is followed by the order type handler, which turns the
                // unused pair back off.
                m_TradingControls = new ToolStripItemList(){

                    m_OrderTypeLabel, m_OrderTypeSelector,
                    m_StopPriceTextBox, m_StopPriceLabel,
                    m_LimitPriceLabel, m_LimitPriceTextBox,
                    m_TIFSelector, tsbBuy, tsbSell,
                    m_PositionLabel, m_PositionTextBox, m_TIFLabel
                };

                m_OrderTypeSelector.SelectedIndexChanged += m_OrderTypeSelector_SelectedIndexChanged;
                m_BrokerSymbolComboBox.SelectedIndexChanged += m_BrokerSymbolComboBox_SelectedIndexChanged;
            }
        }

        public Symbol ActiveTradingSymbol
        {
            get { return m_ActiveBrokerSymbol; }
        }

        /// <summary>
        /// Must run once the pool has an active connection; Stop and Start tracking bracket the
        /// whole setup so values pushed into controls here are not stored as user settings.
        /// </summary>
        public void Initialize()
        {
            StopTrackingSettingsChange();

            m_BrokerSymbolComboBox.AddElements();

            // The before handler unsubscribes from the outgoing connection and the after handler
            // subscribes to the new one, so only one connection's events stay wired.
            ConnectionPool.Instance.BeforeActiveConnectionChanged += BeforeActiveTradingConnectionChanged;
            ConnectionPool.Instance.ActiveConnectionChanged += ActiveTradingConnectionChanged;

            // Keeps the combo box list in step with symbols added to or removed from the provider.
            SymbolProvider.Instance.SymbolAdded += Instance_SymbolAdded;
            SymbolProvider.Instance.SymbolRemoved += Instance_SymbolRemoved;
            // Called directly because the event fires only on later changes; this sets
            // m_TradingConnection, which every following line needs.
            ActiveTradingConnectionChanged(this, EventArgs.Empty);
            // Applies the current sync toggle: subscribes to the chart tracker or not, and locks
            // or unlocks the combo box.
            actBrokerSyncSymbol_Execute(null, EventArgs.Empty);

            // Sets which price pairs are enabled for the order type currently selected; with
            // MARKET both are off.
            m_OrderTypeSelector_SelectedIndexChanged(this, EventArgs.Empty);

            if (m_bConnectOnInitialization)
            {
                m_TradingConnection.Connect();
                
                // Takes the symbol from the combo box, whose text Read_v2 may have set, and loads
                // its saved settings.
                m_ActiveBrokerSymbol = m_BrokerSymbolComboBox.SelectedSymbol;
                ApplySettingsForActiveSymbol();
            }
            else
                m_TradingConnection.Disconnect();

            // Restores the sync toggle from saved state after the rest of setup.
            actBrokerSyncSymbol.Checked = m_bSyncOnInitialization;

            StartTrackingSettingsChange();
        }

        private void actBrokerDisconnect_Execute(object sender, System.EventArgs e)
        {
            m_TradingConnection.Disconnect();
            Stats.Instance.IncCounter("Broker").IncCounter("Connect");
        }

        /// <summary>
        /// After connecting, if the broker reports itself unavailable the trading controls and the
        /// connect action are disabled and an error naming the broker is shown.
        /// </summary>
        private void actBrokerConnect_Execute(object sender, System.EventArgs e)
        {
            m_TradingConnection.Connect();
            Stats.Instance.IncCounter("Broker").IncCounter("Connect");
            if (!m_TradingConnection.BrokerAvailable)
            {
                m_TradingControls.SetEnabledToAll(false);
                actBrokerConnect.Enabled = false;
                Messenger.Error(m_TradingConnection.BrokerName + " is not available.");
                return;
            }
        }

        /// <summary>
        /// Buy and sell share DoPlaceOrder and differ only in the action passed.
        /// </summary>
        private void actBrokerBuy_Execute(object sender, EventArgs e)
        {
            DoPlaceOrder(TradingAction.Buy);
        }

        private void actBrokerSell_Execute(object sender, EventArgs e)
        {
            DoPlaceOrder(TradingAction.Sell);
        }

        /// <summary>
        /// On OK, market data is requested again only for symbols whose name mapping changed, so
        /// their prices follow the new broker names.
        /// </summary>
        private void actBrokerSymbolNameMapEdit_Execute(object sender, EventArgs e)
        {
            if (Forms.SymbolNameMapEditor.ShowDialog() == DialogResult.OK)
            {
                m_TradingConnection.ReRequestMDForSymbols(Forms.SymbolNameMapEditor.ModifiedSymbols);
                Stats.Instance.IncCounter("Broker").IncCounter("SyncroSymbols");
            }
        }

        /// <summary>
        /// Runs on toggle and directly from Initialize and Read_v2, reading the Checked state. When
        /// synced it subscribes to chart changes and takes the chart's current symbol at once; when
        /// not, it unsubscribes. The combo box is disabled while synced because the chart picks the
        /// symbol.
        /// </summary>
        private void actBrokerSyncSymbol_Execute(object sender, EventArgs e)
        {
            if (IsBrokerSynced)
            {
                ChartTracker.Instance.MainSymbolChanged += TradingPanel_MainSymbolChanged;

                UpdateActiveBrokerSymbol();
                OnActiveBrokerSymbolChanged();

                Stats.Instance.IncCounter("Broker").IncCounter("Symcro");
            }
            else
                ChartTracker.Instance.MainSymbolChanged -= TradingPanel_MainSymbolChanged;

            m_BrokerSymbolComboBox.Enabled = !IsBrokerSynced;
        }

        private void actTradingOptions_Execute(object sender, System.EventArgs e)
        {
            CommonTypes.Forms.Preferences.StartWithTab(CommonDescr.Brokers);
        }

        /// <summary>
        /// The symbol becomes null when the chart has no main series or its symbol is not a Symbol.
        /// </summary>
        private void TradingPanel_MainSymbolChanged(object Sender, ChartTracker.BarSeriesEventArgs args)
        {
            if (args.MainBarSeries != null)
                m_ActiveBrokerSymbol = args.MainBarSeries.BarSeriesInfo.Symbol as Symbol;
            else
                m_ActiveBrokerSymbol = null;

            if (IsBrokerSynced)
                OnActiveBrokerSymbolChanged();
        }

        /// <summary>
        /// Enables limit fields for LIMIT and STOP_LIMIT and stop fields for STOP and STOP_LIMIT;
        /// for example STOP turns the stop pair on and the limit pair off.
        /// </summary>
        private void m_OrderTypeSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            var orderType = m_OrderTypeSelector.OrderType;
            
            bool enableLimit = (orderType == Tradecision.EOrderType.LIMIT || orderType == Tradecision.EOrderType.STOP_LIMIT);
            m_LimitPriceControlGroup.SetEnabledToAll(enableLimit);

            bool enableStop = (orderType == Tradecision.EOrderType.STOP || orderType == Tradecision.EOrderType.STOP_LIMIT);
	        m_StopPriceControlGroup.SetEnabledToAll(enableStop);

            switch (orderType)
            { 
                case Tradecision.EOrderType.LIMIT:
                case Tradecision.EOrderType.STOP:
                case Tradecision.EOrderType.STOP_LIMIT:
                    // For non-market orders with an empty quantity, the quantity is prefilled from
                    // the portfolio record under the broker-side name; a short of -300 gives 300.
                    if (m_PositionTextBox.Text == String.Empty && m_ActiveBrokerSymbol!=null)
                    {
                        var theName = m_TradingConnection.NameMap.GetInfoForSymbol(m_ActiveBrokerSymbol);

                        var predinedPosition = m_TradingConnection.PortfolioDataSource.GetRecordForSymbol(theName.Name);
                        if (predinedPosition != null)
                            m_PositionTextBox.Text = Math.Abs(predinedPosition.Quantity).ToString();
                    }
                    break;
            
            }

            StoreTradeSettings();

        }

        /// <summary>
        /// A manual pick becomes the active symbol, then market data and settings follow.
        /// </summary>
        private void m_BrokerSymbolComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_ActiveBrokerSymbol = m_BrokerSymbolComboBox.SelectedSymbol;
            OnActiveBrokerSymbolChanged();
            StoreTradeSettings();
        }

        void Instance_SymbolRemoved(SymbolEventArgs e)
        {
            m_BrokerSymbolComboBox.Items.Remove(e.Symbol);
        }

        void Instance_SymbolAdded(SymbolEventArgs e)
        {
            m_BrokerSymbolComboBox.Items.Add(e.Symbol);
        }

        /// <summary>
        /// Each edit stores the settings and rechecks the field, so the error icon updates while
        /// typing rather than only on losing focus.
        /// </summary>
        private void m_PositionTextBox_TextChanged(object sender, EventArgs e)
        {
            StoreTradeSettings(); 
            m_PositionTextBox_Validating(this, new CancelEventArgs());
        }
        private void m_LimitPriceTextBox_TextChanged(object sender, EventArgs e)
        {
            StoreTradeSettings();
            m_LimitPriceTextBox_Validating(this, new CancelEventArgs());
        }

        private void m_StopPriceTextBox_TextChanged(object sender, EventArgs e)
        {
            StoreTradeSettings();
            m_StopPriceTextBox_Validating(this, new CancelEventArgs());
        }

        /// <summary>
        /// Records the change in the active symbol's settings entry.
        /// </summary>
        private void m_TIFSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            StoreTradeSettings();
        }

        /// <summary>
        /// Adopts the pool's new connection, names its broker in the status monitor, subscribes,
        /// then runs the state handler so buttons and controls match the state the connection is
        /// already in.
        /// </summary>
        private void ActiveTradingConnectionChanged(object sender, EventArgs e)
        {
            m_TradingConnection = ConnectionPool.Instance.ActiveConnection;
            CommonTypes.Forms.Main.BrokerStateStatusMonitor.BrokerName = m_TradingConnection.BrokerName;

            m_TradingConnection.BrokerMessage += m_TradingConnection_BrokerMessage;
            m_TradingConnection.BidUpdate += m_TradingConnection_BidUpdate;
            m_TradingConnection.AskUpdate += m_TradingConnection_AskUpdate;
            m_TradingConnection.StateChanged += m_TradingConnection_StateChanged;
            m_TradingConnection.AccountUpdate += m_TradingConnection_AccountUpdate;

            m_TradingConnection_StateChanged(this, EventArgs.Empty);
            ApplySettingsForActiveSymbol();
        }

        /// <summary>
        /// Null on the first change, before any connection has been adopted.
        /// </summary>
        private void BeforeActiveTradingConnectionChanged(object sender, EventArgs e)
        {
            if (m_TradingConnection != null)
            {
                m_TradingConnection.BrokerMessage -= m_TradingConnection_BrokerMessage;
                m_TradingConnection.BidUpdate -= m_TradingConnection_BidUpdate;
                m_TradingConnection.AskUpdate -= m_TradingConnection_AskUpdate;
                m_TradingConnection.StateChanged -= m_TradingConnection_StateChanged;
                m_TradingConnection.AccountUpdate -= m_TradingConnection_AccountUpdate;
            }
        }

        void m_TradingConnection_AccountUpdate(object sender, AccountEventArgs e)
        {
            m_BrokerAccountMonitor.Account = e.Account;
        }

        /// <summary>
        /// Connect shows only when Offline and Disconnect only when Online; any other state hides
        /// both and disables trading. The final call requests data or zeroes the monitors to match.
        /// </summary>
        void m_TradingConnection_StateChanged(object sender, EventArgs e)
        {
            CommonTypes.Forms.Main.BrokerStateStatusMonitor.BrokerState = m_TradingConnection.State;

            actBrokerConnect.Visible = (m_TradingConnection.State == ConnectionState.Offline);
            actBrokerDisconnect.Visible = (m_TradingConnection.State == ConnectionState.Online);

            bool enableTrading = (m_TradingConnection.State == ConnectionState.Online);
            m_TradingControls.SetEnabledToAll(enableTrading);

            if (enableTrading)
                m_OrderTypeSelector_SelectedIndexChanged(this, EventArgs.Empty);

            OnActiveBrokerSymbolChanged();
        }

        /// <summary>
        /// The monitor shows the ask only for the active symbol, but the cache keeps it for all;
        /// BidAskPair is a class, so setting prices.Ask after lookup updates the stored entry. A
        /// first ask for a new symbol creates a pair whose Bid stays 0.
        /// </summary>
        private void m_TradingConnection_AskUpdate(object sender, SymbolAskEventArgs e)
        {
            if (e.Symbol == m_ActiveBrokerSymbol)
                m_AskMonitor.Ask = e.Ask;

            BidAskPair prices;
            if (!m_LastBidAsks.TryGetValue(e.Symbol, out prices))
            {
                prices = new BidAskPair();
                m_LastBidAsks.Add(e.Symbol, prices);
            }

            prices.Ask = e.Ask;
        }
        private void m_TradingConnection_BidUpdate(object sender, SymbolBidEventArgs e)
        {
            if (e.Symbol == m_ActiveBrokerSymbol)
                m_BidMonitor.Bid = e.Bid;

            BidAskPair prices;
            if (!m_LastBidAsks.TryGetValue(e.Symbol, out prices))
            {
                prices = new BidAskPair();
                m_LastBidAsks.Add(e.Symbol, prices);
            }

            prices.Bid = e.Bid;
        }

        /// <summary>
        /// Only Error messages are shown; other message types are ignored.
        /// </summary>
        private void m_TradingConnection_BrokerMessage(object sender, BrokerMessageEventArgs e)
        {
            if (e.MessageType == BrokerMessageType.Error)
            {
                Messenger.Error(e.Message);
            }
        }

        /// <summary>
        /// Checks run before anything is parsed: no symbol, or any rejected field, shows an error
        /// and sends nothing.
        /// </summary>
        private void DoPlaceOrder(TradingAction action)
        {
            if (m_ActiveBrokerSymbol == null)
            {
                Messenger.Error(Main.MainDescr.NoActiveSymbol);
                return;
            }

            if (!IsOrderInfoCorrect)
            {
                Messenger.Error(Main.MainDescr.OrderInformationIsNotValid + Environment.NewLine + m_LastTragingError);
                return;
            }

            var orderType = m_OrderTypeSelector.OrderType;
            // Parses the quantity text after IsOrderInfoCorrect has accepted it.
            var quantity = int.Parse(m_PositionTextBox.Text);
            
            // A disabled price field sends 0, so a MARKET order carries 0 for both prices.
            double limitPrice = 0;
            if (m_LimitPriceTextBox.Enabled)
                double.TryParse(m_LimitPriceTextBox.Text, out limitPrice);

            double stopPrice = 0;
            if (m_StopPriceTextBox.Enabled)
                double.TryParse(m_StopPriceTextBox.Text, out stopPrice);

            Tradecision.ETimeInForce tif = m_TIFSelector.TIF;

            var orderInfo = new OrderInfo(orderType, quantity, limitPrice, stopPrice, tif);
            m_TradingConnection.PlaceOrder(m_ActiveBrokerSymbol, orderInfo, action);
        }

        /// <summary>
        /// The sync state lives only in the action's Checked flag.
        /// </summary>
        private bool IsBrokerSynced
        {
            get { return actBrokerSyncSymbol.Checked; }
        }

        /// <summary>
        /// Checks symbol, quantity, limit and stop in that order and stops at the first failure,
        /// recording its message; symbol and quantity failures also move focus. Disabled fields are
        /// skipped. Quantity must be a positive integer, so "0" or "12.5" fail; prices must parse
        /// and be above 0.
        /// </summary>
        private bool IsOrderInfoCorrect
        {
            get
            {
                if (SymbolProvider.Instance.GetSymbol(m_BrokerSymbolComboBox.Text) == null)
                {
                    m_LastTragingError = Main.MainDescr.PleaseProvideCorrectSymbol;
                    m_BrokerSymbolComboBox.Focus();
                    return false;
                }
                int quantity;
                double value;

                if (m_PositionTextBox.Enabled)
                    if (!int.TryParse(m_PositionTextBox.Text, out quantity) || quantity <= 0)
                    {
                        m_LastTragingError = Main.MainDescr.PleaseProvideCorrectPosition;
                        m_PositionTextBox.Focus();
                        return false;
                    }
                if (m_LimitPriceTextBox.Enabled)
                    if (!double.TryParse(m_LimitPriceTextBox.Text, out value) || value <= 0)
                    {
                        m_LastTragingError = Main.MainDescr.PleaseProvideCorrectLimitPrice;
                        return false;
                    }
                if (m_StopPriceTextBox.Enabled)
                    if (!double.TryParse(m_StopPriceTextBox.Text, out value) || value <= 0)
                    {
	                    m_LastTragingError = Main.MainDescr.PleaseProvideCorrectStopPrice;
	                    return false;
                    }

                m_LastTragingError = String.Empty;
                return true;
            }
        }

        /// <summary>
        /// With a symbol and an Online connection, market data is requested, the cached bid and ask
        /// shown (0 if none yet) and its settings applied; otherwise both monitors show 0. The
        /// combo box is then set to show the active symbol.
        /// </summary>
        private void OnActiveBrokerSymbolChanged()
        {
            if (m_ActiveBrokerSymbol != null && m_TradingConnection.State == ConnectionState.Online)
            {
                m_TradingConnection.RequestMarketData(m_ActiveBrokerSymbol);

                var bidAsk = new BidAskPair();
                bidAsk.Bid = 0.0;
                bidAsk.Ask = 0.0;

                BidAskPair lst; 
                if (m_LastBidAsks.TryGetValue(m_ActiveBrokerSymbol, out lst))
                {
                    bidAsk.Bid = lst.Bid;
                    bidAsk.Ask = lst.Ask;
                }

                m_BidMonitor.Bid = bidAsk.Bid;
                m_AskMonitor.Ask = bidAsk.Ask;

                ApplySettingsForActiveSymbol();
            }
            else
            {
                m_BidMonitor.Bid = 0.0;
                m_AskMonitor.Ask = 0.0;
            }

            if (m_BrokerSymbolComboBox.SelectedSymbol != m_ActiveBrokerSymbol)
                m_BrokerSymbolComboBox.SelectedSymbol = m_ActiveBrokerSymbol;
        }

        /// <summary>
        /// Does nothing without an active symbol. Tracking is suspended so each control change here
        /// does not store a half-restored mix of old and new values; a price of -1 means unset and
        /// leaves the field empty. Error icons are refreshed afterwards.
        /// </summary>
        private void ApplySettingsForActiveSymbol()
        {
            if (m_ActiveBrokerSymbol == null)
                return;

            StopTrackingSettingsChange();

            TradeSettings settings;
            bool foundSettingsfForActiveSymbol = m_TradeSettings.TryGetValue(m_ActiveBrokerSymbol, out settings);
            
            if (!foundSettingsfForActiveSymbol)
                settings = CommonTypes.Preferences.Instance.TradeSettings;

            m_OrderTypeSelector.OrderType = settings.OrderType;
            m_PositionTextBox.Text = settings.Position.ToString();

            if (settings.StopPrice != -1)
                m_StopPriceTextBox.Text = settings.StopPrice.ToString();
            else
                m_StopPriceTextBox.Text = "";
            if (settings.LimitPrice != -1)
                m_LimitPriceTextBox.Text = settings.LimitPrice.ToString();
            else
                m_LimitPriceTextBox.Text = "";

            StartTrackingSettingsChange();
            ValidateEditControls();
        }

        /// <summary>
        /// Every call must be matched by StartTrackingSettingsChange, or storing stays off.
        /// </summary>
        private void StopTrackingSettingsChange()
        {
            ++m_SupressSettingsTracking_Callers;
        }

        private void StartTrackingSettingsChange()
        {
            --m_SupressSettingsTracking_Callers;
        }

        /// <summary>
        /// Overwrites the active symbol's entry only when tracking is on; if building the settings
        /// throws, the exception is dropped and the previous entry stays.
        /// </summary>
        private void StoreTradeSettings()
        {
            if (m_ActiveBrokerSymbol != null && m_SupressSettingsTracking_Callers == 0)
            {
                try
                {
                    m_TradeSettings[m_ActiveBrokerSymbol] = GetTradeSettings();
                }
                catch (Exception) 
                {
                }
            }
        }

        /// <summary>
        /// Fields whose text does not parse keep TradeSettings defaults; for example an empty limit
        /// box leaves LimitPrice unset.
        /// </summary>
        public TradeSettings GetTradeSettings()
        {
            TradeSettings settings = new TradeSettings();

            settings.OrderType = m_OrderTypeSelector.OrderType;
            int position;
            if (int.TryParse(m_PositionTextBox.Text, out position))
                settings.Position = position;

            double price;
            if (double.TryParse(m_LimitPriceTextBox.Text, out price))
                settings.LimitPrice = price;
            if (double.TryParse(m_StopPriceTextBox.Text, out price))
                settings.StopPrice = price;

            return settings;
        }

        /// <summary>
        /// Null when the chart has no main series or no series info.
        /// </summary>
        private void UpdateActiveBrokerSymbol()
        {
            var ct = ChartTracker.Instance;
            if (ct.MainBarSeriesDO != null && ct.MainBarSeriesDO.BarSeriesInfo!=null )
                m_ActiveBrokerSymbol = ct.MainBarSeriesDO.BarSeriesInfo.Symbol as Symbol;
            else
                m_ActiveBrokerSymbol = null;
        }

        /// <summary>
        /// Refreshes the error icons of all four fields without waiting for a Validating event.
        /// </summary>
        private void ValidateEditControls()
        {
            m_BrokerSymbolComboBox_Validating(this, new CancelEventArgs());
            m_PositionTextBox_Validating(this, new CancelEventArgs());
            m_StopPriceTextBox_Validating(this, new CancelEventArgs());
            m_LimitPriceTextBox_Validating(this, new CancelEventArgs());
        }

        /// <summary>
        /// A class rather than a struct, so entries in m_LastBidAsks can be updated in place.
        /// </summary>
        private class BidAskPair
        {
            public double Bid = 0.0;
            public double Ask = 0.0;
        }

        #region Read | Write
        #region Read | Write -- access implementation
        /// <summary>
        /// Registers only the version 2 reader.
        /// </summary>
        public ReadWriteLib.ReadWriteHelper RW_Helper {
			get {
				if (m_RW == null) {
					this.m_RW = new ReadWriteLib.ReadWriteHelper((ReadWriteLib.IReadWritable)this);
					m_RW.SetReadMethod(new ReadWriteLib.RW_Version(2), new ReadWriteLib.ReadDelegate(Read_v2));
				}
				return m_RW;
			}
		}
		public ReadWriteLib.RW_Version RW_Version
		{
			get { return new ReadWriteLib.RW_Version(2); }
		}
		#endregion

        #region - Versioned Read | Write -
        /// <summary>
        /// Reads "IsConnected", the symbol, then the Trade Settings section, and finally refreshes
        /// the active symbol.
        /// </summary>
        public void Read_v1(ReadWriteLib.ReadWriter rw)
        {
            try
            {
                this.SuspendLayout();

                m_bSyncOnInitialization = rw.ReadBool("IsConnected");

                ISymbol symb = rw.ReadByReference<ISymbol, SymbolProvider>("Symbol", SymbolProvider.Instance);
                if (symb != null)
                    m_BrokerSymbolComboBox.Text = symb.Name;

                rw.StartReadingSection("Trade Settings");
                int size = rw.ReadInt("Size");
                for (int i = 0; i < size; ++i)
                {
                    ISymbol smb = rw.ReadByReference<ISymbol, SymbolProvider>("Symbol", SymbolProvider.Instance);
                    TradeSettings ts = rw.CreateAndRead<TradeSettings>("Info");
                    if (smb as Symbol != null)
                        m_TradeSettings[smb as Symbol] = ts;
                }
                OnActiveBrokerSymbolChanged();
                rw.EndReadingSection();
            }
            finally
            {
                this.ResumeLayout(false);
            }
        }
        /// <summary>
        /// Reads fields in the order Write emits them. If a connection is already set, sync and
        /// connection state apply now; otherwise only the flags are kept for Initialize.
        /// </summary>
        public void Read_v2(ReadWriteLib.ReadWriter rw)
        {
            try
            {
                this.SuspendLayout();

                bool isSynchronized = rw.ReadBool("IsSynchronized");
                m_bSyncOnInitialization = isSynchronized;
                actBrokerSyncSymbol.Checked = isSynchronized;
                if (m_TradingConnection != null)
                    actBrokerSyncSymbol_Execute(this, EventArgs.Empty);

                bool isConnected = rw.ReadBool("IsConnected");
                m_bConnectOnInitialization = isConnected;
                if (m_TradingConnection != null)
                {
                    if (isConnected)
                    {
                        m_TradingConnection.Connect();
                        m_ActiveBrokerSymbol = m_BrokerSymbolComboBox.SelectedSymbol;
                        ApplySettingsForActiveSymbol();
                    }
                    else
                    {
                        m_TradingConnection.Disconnect();
                    }
                }

                // Restores the saved symbol by name into the combo box.
                ISymbol symb = rw.ReadByReference<ISymbol, SymbolProvider>("Symbol", SymbolProvider.Instance);
                if (symb != null)
                    m_BrokerSymbolComboBox.Text = symb.Name;

                rw.StartReadingSection("Trade Settings");
                int size = rw.ReadInt("Size");
                for (int i = 0; i < size; ++i)
                {
                    ISymbol smb = rw.ReadByReference<ISymbol, SymbolProvider>("Symbol", SymbolProvider.Instance);
                    TradeSettings ts = rw.CreateAndRead<TradeSettings>("Info");
                    // An entry whose reference does not resolve to a Symbol is dropped, but its
                    // settings are still read so the reader stays in position.
                    if (smb as Symbol != null)
                        m_TradeSettings[smb as Symbol] = ts;
                }
                // Shows data and settings for the active symbol once the saved entries are loaded.
                OnActiveBrokerSymbolChanged();
                rw.EndReadingSection();
            }
            finally
            {
                this.ResumeLayout(false);
            }
        }

        /// <summary>
        /// IsConnected is written as true only when Online, so a connection in any other state is
        /// saved as disconnected.
        /// </summary>
        public void Write(ReadWriteLib.ReadWriter rw)
        {
            rw.Write("IsSynchronized", IsBrokerSynced);
            rw.Write("IsConnected", (m_TradingConnection.State == ConnectionState.Online));
            rw.WriteByReference<SymbolProvider>("Symbol", m_ActiveBrokerSymbol);

            rw.StartWritingSection("Trade Settings");
            rw.Write("Size", m_TradeSettings.Count);
            foreach (KeyValuePair<Symbol, TradeSettings> kvp in m_TradeSettings)
            {
                rw.WriteByReference<SymbolProvider>("Symbol", kvp.Key);
                rw.Write("Info", kvp.Value);
            }
            rw.EndWritingSection();
        }
        #endregion // - Versioned Read | Write -

        #endregion

        /// <summary>
        /// A changed symbol name refreshes every field's error icon.
        /// </summary>
        private void m_BrokerSymbolComboBox_TextChanged(object sender, EventArgs e)
        {
            m_BrokerSymbolComboBox_Validating(this, new CancelEventArgs());
            ValidateEditControls();
        }

        /// <summary>
        /// Never sets Cancel, so focus can always leave; it only sets or clears the error icon.
        /// </summary>
        private void m_BrokerSymbolComboBox_Validating(object sender, CancelEventArgs e)
        {
            if (SymbolProvider.Instance.GetSymbol(m_BrokerSymbolComboBox.Text) == null)
                errorProvider1.SetError(m_BrokerSymbolComboBox.Control, Main.MainDescr.PleaseProvideCorrectSymbol);
            else
                errorProvider1.SetError(m_BrokerSymbolComboBox.Control, "");
        }

        /// <summary>
        /// Flags "0" or "abc" only while the box is enabled; a disabled box has its icon cleared.
        /// </summary>
        private void m_PositionTextBox_Validating(object sender, CancelEventArgs e)
        {
            int position;
            bool canParse = int.TryParse(m_PositionTextBox.Text, out position);
            if ((!canParse || position <= 0) && m_PositionTextBox.Enabled)
                errorProvider1.SetError(m_PositionTextBox.Control, Main.MainDescr.PleaseProvideCorrectPosition);
            else
                errorProvider1.SetError(m_PositionTextBox.Control, "");
        }

        /// <summary>
        /// Same rule as the quantity check, but for a decimal price above 0.
        /// </summary>
        private void m_LimitPriceTextBox_Validating(object sender, CancelEventArgs e)
        {
            double limitPrice;
            bool canParse = double.TryParse(m_LimitPriceTextBox.Text, out limitPrice);
            if ((!canParse || limitPrice <= 0) && m_LimitPriceTextBox.Enabled)
                errorProvider1.SetError(m_LimitPriceTextBox.Control, Main.MainDescr.PleaseProvideCorrectLimitPrice);
            else
                errorProvider1.SetError(m_LimitPriceTextBox.Control, "");
        }

        private void m_StopPriceTextBox_Validating(object sender, CancelEventArgs e)
        {
            double stopPrice;
            bool canParse = double.TryParse(m_StopPriceTextBox.Text, out stopPrice);
            if ((!canParse || stopPrice <= 0) && m_StopPriceTextBox.Enabled)
                errorProvider1.SetError(m_StopPriceTextBox.Control, Main.MainDescr.PleaseProvideCorrectStopPrice);
            else
                errorProvider1.SetError(m_StopPriceTextBox.Control, "");
        }

        /// <summary>
        /// Re-checking on an enabled change clears the icon when a field is disabled and shows it
        /// for bad text when enabled again.
        /// </summary>
        private void m_PositionTextBox_EnabledChanged(object sender, EventArgs e)
        {
            m_PositionTextBox_Validating(sender, new CancelEventArgs());
        }

        private void m_LimitPriceTextBox_EnabledChanged(object sender, EventArgs e)
        {
            m_LimitPriceTextBox_Validating(sender, new CancelEventArgs());
        }

        private void m_StopPriceTextBox_EnabledChanged(object sender, EventArgs e)
        {
            m_StopPriceTextBox_Validating(sender, new CancelEventArgs());
        }
     }
 }
