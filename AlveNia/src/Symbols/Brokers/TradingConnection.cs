/*
 * Sits between one broker and the UI. It subscribes to the broker's events, maps market data
 * request IDs back to symbols so bid and ask updates are raised per symbol, and keeps every known
 * order by ID. Each order status decides which of the open, execution and history tables holds it.
 * Every such change, and every portfolio change, raises OrderStored with the table counts and
 * unrealized P/L, then saves the history table to a file named after the broker. On each switch to
 * online, the portfolio is requested again and all market data requests are reissued.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using static AlveNia.CommonTypes.Forms;
using AlveNia.Symbols.Brokers;
using Tradecision;
namespace AlveNia.Symbols.Brokers
{
	internal sealed class TradingConnection
	{				
		#region Fields
		Broker m_Broker;
		ConnectionState m_State=ConnectionState.Offline;	
		/// <summary>
		/// Maps market data request IDs to symbols. Disconnect leaves it filled, so the symbols can
		/// be requested again on reconnect.
		/// </summary>
		SymbolMDRequests m_MDRequestSymbols=new SymbolMDRequests();
		/// <summary>
		/// Holds every order placed here or reported by the broker, keyed by order ID; status
		/// updates for IDs not in it are ignored.
		/// </summary>
		SortedList<int, Order> m_Orders=new SortedList<int, Order>();
		OrderDataTable m_OpenOrders=new OrderDataTable(), m_HistoryOrders, m_ExecutionOrders=new OrderDataTable();
		PortfolioDataTable m_PortfolioDataTable=new PortfolioDataTable();
		/// <summary>
		/// Turned off by CancelAllOrders, so cancelling many orders raises OrderStored once instead
		/// of once per order.
		/// </summary>
		bool m_FireOrderStoredOnCancelPlaceOrder=true;
		#endregion

		#region Constructors
		public TradingConnection(Broker broker)
		{
			if (broker==null) throw new ArgumentNullException("broker");
			m_Broker=broker;
			m_Broker.StateChanged+=new EventHandler(m_Broker_StateChanged);
			m_Broker.BidUpdate+=new EventHandler<BidEventArgs>(m_Broker_BidUpdate);
			m_Broker.AskUpdate+=new EventHandler<AskEventArgs>(m_Broker_AskUpdate );
			m_Broker.AccountUpdate+=new EventHandler<AccountEventArgs>(m_Broker_AccountUpdate);
			m_Broker.BrokerMessage+=new EventHandler<BrokerMessageEventArgs>(m_Broker_BrokerMessage);
			m_Broker.OrderStatusUpdated+=new EventHandler<OrderStatusEventArgs>(m_Broker_OrderStatusUpdated);
			m_Broker.OpenOrderArrived+=new EventHandler<OrderEventArgs>(m_Broker_OpenOrderArrived);
			m_Broker.PortfolioItemArrived+=new EventHandler<PortfolioItemEventArgs>(m_Broker_PortfolioItemArrived);
			// History comes from the broker-specific file given by HistoryFileName; when the
			// preference is set, the configured number of days to keep is passed to
			// RemoveOldOrders.
			m_HistoryOrders=OrderDataTable.LoadOrDefault(HistoryFileName);	
			if (CommonTypes.Preferences.Instance.AutoClearTradeHistory)
				m_HistoryOrders.RemoveOldOrders(CommonTypes.Preferences.Instance.TradeHistory_DaysToStore);
		}
		#endregion

		#region Properties
		public string BrokerName
		{
			get{return m_Broker.Name;}
		}
		public string BrokerShortName
		{
			get{return m_Broker.ShortName;}
		}
		public bool BrokerAvailable
		{
			get{return m_Broker.Available;}
		}
		public SymbolNameMap NameMap
		{
			get{return m_Broker.SymbolNameMap;}
		}             

		public void ClearAllHistory()
		{
			m_HistoryOrders.RemoveAllOrders();
			RaiseOrderStored();
		}

        public void CancelAllOrders()
        {
            m_FireOrderStoredOnCancelPlaceOrder = false;
            // Each cancel only goes to the broker; an order's row leaves the open table when a
            // cancelled status comes back through StoreOrderByItsStatus.
            foreach (int orderID in m_OpenOrders.GetAllOrderIDs())
                CancelPlaceOrder(orderID);
            m_FireOrderStoredOnCancelPlaceOrder = true;
            RaiseOrderStored();
        }

        public void ReRequestMDForSymbols(List<Symbol> symbols)
        {
            if (m_State == ConnectionState.Online)
            {
                foreach (Symbol symbol in symbols)
                {
                    // Cancelling first removes the symbol from the request map; otherwise
                    // RequestMarketData would see it as already requested and skip it.
                    CancelMarketDataRequest(symbol);
                    RequestMarketData(symbol);
                }
            }
        }

        public void ClosePosition(string symbol, string exchange) 
        {
            // Nothing happens when no portfolio record matches the symbol and exchange.
            PortfolioTableItem item = m_PortfolioDataTable.GetRecordForSymbol(symbol, exchange);
            if (item != null)
            {
                Symbol s = m_Broker.SymbolNameMap.GetSymbolByItsMappedName(symbol);
                if (s == null)
                {
                    s = SymbolProvider.Instance.GetSymbol(symbol);
                    if (s == null)
                    {
                        OnBrokerMessage(new BrokerMessageEventArgs(BrokerMessageType.Error, string.Format(SymbolDescr.PositionCannotBeClosedSymbolNotFount,symbol)));
                        return;
                    }
                }
                // Closes with a day market order for the full size in the opposite direction: a
                // quantity of -50 becomes a Buy of 50, and a quantity of 30 becomes a Sell of 30.
                OrderInfo info = new OrderInfo(EOrderType.MARKET, Math.Abs(item.Quantity), 0, 0, ETimeInForce.inforDAY);
                TradingAction action = (item.Quantity < 0) ? TradingAction.Buy : TradingAction.Sell;
                PlaceOrder(s, info, action);
            }
        }
		
		public void Save()
		{			
			// Only the history table is written here; the open and execution tables are not saved
			// by this method.
			m_HistoryOrders.Save(HistoryFileName);
		}
		#endregion

		#region Events
		#region AccountUpdate event
		public event EventHandler<AccountEventArgs> AccountUpdate;
		private void OnAccountUpdate(AccountEventArgs e)
		{
			if (this.AccountUpdate!=null) AccountUpdate(this, e);
		}
		#endregion		

		#region BrokerMessage event
        public event EventHandler<BrokerMessageEventArgs> BrokerMessage;
		private void OnBrokerMessage(BrokerMessageEventArgs e)
		{
			if (this.BrokerMessage!=null) BrokerMessage(this, e);
		}
		#endregion	

		#region BidUpdate event
		public event EventHandler<SymbolBidEventArgs> BidUpdate;
		private void OnBidUpdate(SymbolBidEventArgs e)
		{
			if (this.BidUpdate!=null) BidUpdate(this, e);
		}
		#endregion			

		#region AskUpdate event
		public event EventHandler<SymbolAskEventArgs> AskUpdate;
		private void OnAskUpdate(SymbolAskEventArgs e)
		{
			if (this.AskUpdate!=null) AskUpdate(this, e);
		}
		#endregion	

		#region OrderUpdate event
		public event EventHandler<OrderEventArgs> OrderUpdate;
		private void OnOrderUpdate(OrderEventArgs e)
		{
			if (this.OrderUpdate!=null) OrderUpdate(this, e);
		}
		#endregion	

		#region OrderStored event
		public event EventHandler<PortfolioStatEventArgs> OrderStored;
		private void OnOrderStored(PortfolioStatEventArgs e)
		{
			if (this.OrderStored!=null) OrderStored(this, e);
		}
		#endregion		

		#region Data sources

		public OrderDataTable OpenOrdersDataSource
		{
			get{ return m_OpenOrders; }
		}		
		
		public OrderDataTable HistoryOrdersDataSource
		{
			get{ return m_HistoryOrders; }
		}

		public OrderDataTable ExecutionOndersDataSource
		{
			get{ return m_ExecutionOrders; }
		}

		public PortfolioDataTable PortfolioDataSource
		{
			get{ return m_PortfolioDataTable; }
		}
		#endregion

		#region StateChanged event		
		public event EventHandler StateChanged;	
	
		public ConnectionState State
		{
			get{return m_State;}
			private set
			{
				// StateChanged is raised only on an actual change, so repeated identical states
				// stay silent.
				if (m_State!=value)
				{
					m_State=value;
					OnStateChanged();									
				}
			}
		}
		private void OnStateChanged()
		{
			if (this.StateChanged!=null)
				StateChanged(this, EventArgs.Empty);
		}

		#endregion
		#endregion

		#region Public Interface
		public void Connect()
		{
			m_Broker.Connect();
		}

		public void Disconnect()
		{
			// Each request is cancelled at the broker but kept in the map, so
			// m_Broker_StateChanged can reissue them on the next online state.
			foreach(int id in m_MDRequestSymbols.Keys)
				m_Broker.CancelMarketDataRequest(id);
			m_Broker.Disconnect();
		}

		public void  RequestMarketData(Symbol s)
		{
			// A symbol already in the map is not requested twice. A null SymbolInfo means the user
			// gave no exchange, and -1 from the broker means no request was made, so nothing is
			// recorded in either case.
			if (!m_MDRequestSymbols.ContainsValue(s))
			{
				SymbolInfo sInfo=GetSymbolInfoForSymbol(s);
				if (sInfo==null) return;
				int requestID= m_Broker.RequestMarketData(sInfo);
				if (requestID!=-1)
				{
					m_MDRequestSymbols.Add(requestID, s);
				}
			}
		}       

		public void CancelMarketDataRequest(Symbol s)
		{
			int id=m_MDRequestSymbols.GetIdBySymbol(s);
			// -1 means the symbol has no active request, so the broker is not called.
			if (id!=-1)
			{
				m_MDRequestSymbols.Remove(id);
				m_Broker.CancelMarketDataRequest(id);
			}
		}

		public void PlaceOrder(Symbol symbol, OrderInfo oi, TradingAction action)
		{
            // Only Buy and Sell set the signal; any other action leaves oi.Signal as the caller
            // set it.
            switch (action)
		    {
                case TradingAction.Buy: oi.Signal = VelleMex.vellemexBuyToOpen;
                    break;
                case TradingAction.Sell: oi.Signal = VelleMex.vellemexSellToOpen;
                    break;
		    }
			SymbolInfo sInfo=GetSymbolInfoForSymbol(symbol);
			if (sInfo==null) return;
            int id = m_Broker.PlaceOrder(sInfo, oi);
			if (id != -1)
			{
                // A new order starts in the placing-and-acknowledging state with its requested
                // position, which puts it in the open orders table.
                Order order = new Order(id, oi, symbol, sInfo);
				m_Orders.Add(id, order);
				OrderStatus os=new OrderStatus(EOrderStatus.OS_BrokerPlacingAndAcknowledgingOrder, oi.Position, DateTime.Now);
				order.Status=os;
				StoreOrderByItsStatus(order);			
			}
		}

		public void CancelPlaceOrder(int orderID)
		{
			m_Broker.CancelPlaceOrder(orderID);
			// The order's row is not touched here; it leaves the open table only when a cancelled
			// status arrives.
			if (m_FireOrderStoredOnCancelPlaceOrder) RaiseOrderStored();
		}
		#endregion			   

		#region Private functions

		#region Broker Event handlers

		#region BidAsk
		private void m_Broker_BidUpdate(object sender, BidEventArgs e)
		{
			Symbol s;
			// Quotes for IDs not in the map, such as requests already cancelled, are dropped.
			if (m_MDRequestSymbols.TryGetValue(e.ID, out s))
			{
				OnBidUpdate(new SymbolBidEventArgs(s,e.Bid));
			}
		}

		private void m_Broker_AskUpdate(object sender, AskEventArgs e)
		{
			Symbol s;
			if (m_MDRequestSymbols.TryGetValue(e.ID, out s))
			{				   
				OnAskUpdate(new SymbolAskEventArgs(s,e.Ask));

			}
		}

		#endregion
		private void m_Broker_StateChanged(object sender, EventArgs e)
		{		    
            State = m_Broker.State;
            if (State == ConnectionState.Online)
			{
				m_Broker.ReqPortfolioUpdates();
				// rerequest MD on reconnecting
				List<Symbol> mdSymbols=new List<Symbol>(m_MDRequestSymbols.Values);
				m_MDRequestSymbols.Clear();
				foreach(Symbol s in mdSymbols) RequestMarketData(s);				
			}
		}
        
		private void m_Broker_BrokerMessage(object sender, BrokerMessageEventArgs e)
		{
			// This message is handled by asking the user, editing the mapping of the active
			// trading symbol and requesting its data again. It is not forwarded, whatever the
			// answer.
			if (e.Message.Contains("No security definition has been found for the request"))
			{
			   if (Messenger.Qustion(SymbolDescr.SymbolOrExchangeNotFound))
			   {
			   		Symbol s=Forms.Main.TradingPanel.ActiveTradingSymbol;
			   		SymbolNameMapEditor.EditSymbol(s);
			   		CancelMarketDataRequest(s);
			   		RequestMarketData(s);
			   }
			}				
			else
				OnBrokerMessage(e);
		}

		private void m_Broker_AccountUpdate(object sender, AccountEventArgs e)
		{
			OnAccountUpdate(e);
		}

		private void m_Broker_OrderStatusUpdated(object sender, OrderStatusEventArgs e)
		{
			Order order;
			if (m_Orders.TryGetValue(e.OrderID, out order))
			{
				// Status and time always follow the update; position and price are copied only for
				// an executed status.
				order.Status.EOrderStatus = e.Status.EOrderStatus;
				order.Status.DateTime=e.Status.DateTime;
				if (e.Status.EOrderStatus==EOrderStatus.OS_Executed)
				{
					order.Status.Position=e.Status.Position;
					order.Status.Price=e.Status.Price;
				}
				// compensate the time difference if the broker is TWS and the source is IQFeed
				if (m_Broker==TWS.InteractiveBroker.Instance && DataFeeds.DataFeedPool.Instance.CurrentOnlineDataFeed==DataFeeds.IQFeed.Instance)
				{				
					// subtract difference between system time zone and exchange time zone
                    Exchange ex = order.Symbol.Properties.Exchange;
                        // The time is shifted by the exchange offset minus the local offset, plus
                        // one more hour back outside daylight saving. For example, an exchange at
                        // -5 h and local time at +1 h give -6 h, or -7 h in winter.
                        TimeSpan span = ex.UTCOffset - TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
                        order.Status.ApplyTimeOffset(span);
                    if (!TimeZone.CurrentTimeZone.IsDaylightSavingTime(DateTime.Now))
                        order.Status.ApplyTimeOffset(new TimeSpan(-1, 0, 0));                     
					
				}
				// Listeners hear the update before the order is sorted into the tables.
				OnOrderUpdate(new OrderEventArgs(order));				
				StoreOrderByItsStatus(order);				
			}
			
		}	

		private void m_Broker_OpenOrderArrived(object sender, OrderEventArgs e)
		{							   			
			// Remove comes first because SortedList.Add throws on a key already present; the
			// arrived order object replaces any one kept before.
			m_Orders.Remove(e.Order.ID);
			m_Orders.Add(e.Order.ID, e.Order);
			StoreOrderByItsStatus(e.Order);
			OnOrderUpdate(new OrderEventArgs(e.Order));	
		}

		private void m_Broker_PortfolioItemArrived(object sender, PortfolioItemEventArgs e)
		{
			// A quantity of 0 means the position is closed, so its row is removed instead of
			// updated.
			if (e.Item.Quantity!=0)
				m_PortfolioDataTable.AddOrUpdatePortfolioItem(e.Item);
			else
				m_PortfolioDataTable.RemovePortfolioItemRow(e.Item);	
			RaiseOrderStored();
		}

		#endregion 

		private SymbolInfo GetSymbolInfoForSymbol(Symbol s)
		{				
			 // Returns null when the exchange is empty and the user declines or leaves the mapping
			 // editor without OK. After OK, the info is read again so the edited exchange is used.
			 SymbolInfo sInfo=m_Broker.SymbolNameMap.GetInfoForSymbol(s);
			if (string.IsNullOrEmpty(sInfo.Exchange))
			{
				bool answer=Messenger.Qustion("No exchange was provided for symbol. Would you like to specify it now?");
				if (!answer) return null;
				if (SymbolNameMapEditor.EditSymbol(s)==DialogResult.OK)
					sInfo=m_Broker.SymbolNameMap.GetInfoForSymbol(s);
				else return null;
			}
			return sInfo;
		}             

		private void StoreOrderByItsStatus(Order order)
		{
			// Placing and partly executed orders stay open, executed ones move to the execution
			// and history tables, and cancelled, rejected and unknown ones move to history only.
			// Other statuses leave all tables as they are, but OrderStored is raised anyway.
			switch(order.Status.EOrderStatus)
			{
				case EOrderStatus.OS_BrokerPlacingAndAcknowledgingOrder:
				// A partly filled order still works, so it stays open.
				case EOrderStatus.OS_PartiaExecuted:
					m_OpenOrders.AddOrRefreshOrderRow(order);					
					break;
				case EOrderStatus.OS_Executed :					
					m_OpenOrders.RemoveOrderRow(order);
					m_ExecutionOrders.AddOrRefreshOrderRow(order);
					m_HistoryOrders.AddOrRefreshOrderRow(order);
					break;      
				case EOrderStatus.OS_Cancelled :
				case EOrderStatus.OS_Rejected:
				case EOrderStatus.OS_UnknownStatus :
					m_OpenOrders.RemoveOrderRow(order);
					m_HistoryOrders.AddOrRefreshOrderRow(order);
					// other statuses can be ignored
					break;
			}
			RaiseOrderStored();
		}

		private void RaiseOrderStored()
        {			
			// Also runs Save, so every table or portfolio change rewrites the history file.
			int openOrders=m_OpenOrders.NumberOfOrders;
			int executionOrders=m_ExecutionOrders.NumberOfOrders;
			int historyOrders=m_HistoryOrders.NumberOfOrders;		
			int numberOfRecords = m_PortfolioDataTable.NumberOfElements;

			double unrealizedPL = m_PortfolioDataTable.SummaryUnrealizedPL;

            PortfolioStatEventArgs e = new PortfolioStatEventArgs(0, unrealizedPL, openOrders, executionOrders, historyOrders, numberOfRecords);
            OnOrderStored(e);
			Save();
		}

		string HistoryFileName
		{
			// With the Interactive Brokers broker this gives DataFolder\History-Interactive
			// Brokers.dat.
			get{return String.Format("{0}\\History-{1}.dat", Folders.DataFolder, m_Broker!=null ? m_Broker.Name : String.Empty);}
		}

		#endregion

		#region Nested classes
		private class SymbolMDRequests : SortedList<int, Symbol>
		{
			/// <summary>
			/// A linear scan returns the first ID whose symbol matches, or -1; RequestMarketData
			/// keeps each symbol in the map at most once.
			/// </summary>
			public int GetIdBySymbol(Symbol symbol)
			{
				int id=-1;
				foreach(KeyValuePair<int, Symbol> pair in this)
					if (pair.Value==symbol) 
					{
						id=pair.Key;
						break;
					}
				return id;
			}
		}
		#endregion
	}
}
