using System;
using AlveNia.CommonTypes;
using System.Windows.Forms;
using Tradecision;

namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Abstract broker
    /// </summary>
    abstract class Broker
    {

        /// <summary>
        /// Event user to notigy about state changes
        /// </summary>
        public event EventHandler StateChanged;

        /// <summary>
        /// Event generates when new currecnt account data comes
        /// </summary>
        public event EventHandler<AccountEventArgs> AccountUpdate;

        /// <summary>
        /// Event generates when new bid value arrives 
        /// </summary>
        public event EventHandler<BidEventArgs> BidUpdate;

        /// <summary>
        /// Event generates when new ask value arrives
        /// </summary>
        public event EventHandler<AskEventArgs> AskUpdate;

        /// <summary>
        /// Event generates when it recives message from broker
        /// </summary>
        public event EventHandler<BrokerMessageEventArgs> BrokerMessage;

        /// <summary>
        /// Event generates when order status updated
        /// </summary>
        public event EventHandler<OrderStatusEventArgs> OrderStatusUpdated;

        /// <summary>
        /// Event generates when open order arrived
        /// </summary>
        public event EventHandler<OrderEventArgs> OpenOrderArrived;

        /// <summary>
        /// Event generates when item of portfolio arrived
        /// </summary>
        public event EventHandler<PortfolioItemEventArgs> PortfolioItemArrived;

        /// <summary>
        /// Connection state
        /// </summary>
        protected ConnectionState m_State = ConnectionState.Offline;

        /// <summary>
        /// Symbol name map
        /// </summary>
        protected SymbolNameMap m_SymbolNameMap = null;

        /// <summary>
        /// The name of the broker
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// The short name of the broker
        /// </summary>
        public abstract string ShortName { get; }

        /// <summary>
        /// The description for the default exchange
        /// </summary>
        public abstract string DefaultExchange { get; }


        /// <summary>
        /// Constructor
        /// </summary>
        protected Broker()
        {
            // Every broker subscribes to the main form's close event so that it saves its symbol
            // name map. Forms.Main must already exist when a broker is constructed.
            Forms.Main.FormClosed += new FormClosedEventHandler(Main_FormClosed);
            // Calls the abstract Name, through SymbolNameMapFileName, from the base constructor,
            // so derived Name must not depend on fields set in the derived constructor.
            InitSymbolNameMap();
        }

        /// <summary>
        /// Whether the broker is available for use or not
        /// </summary>
        public virtual bool Available
        {
            get { return true; }
        }

        /// <summary>
        /// Connect
        /// </summary>
        public abstract void Connect();

        /// <summary>
        /// Disconnect
        /// </summary>
        public abstract void Disconnect();

        #region Market data


        /// <summary>
        /// Request market data
        /// </summary>
        /// <param name="sInfo">Symbol info</param>
        /// <returns>Request id to be used to canacel the request</returns>
        public abstract int RequestMarketData(SymbolInfo sInfo);

        /// <summary>
        /// Cancel market data request
        /// </summary>
        /// <param name="requestId">Request id</param>
        public abstract void CancelMarketDataRequest(int requestId);

        #endregion

        #region Trading

        /// <summary>
        /// Place order
        /// </summary>
        /// <param name="sInfo">Symbol info</param>
        /// <param name="orderInfo">Order info</param>
        /// <returns>Order ID to be used to modify or cancel order</returns>
        public abstract int PlaceOrder(SymbolInfo sInfo, OrderInfo orderInfo);

        /// <summary>
        /// Cancel place order
        /// </summary>
        /// <param name="orederID">Order ID</param>
        public abstract void CancelPlaceOrder(int orederID);

        /// <summary>
        /// Modify order
        /// </summary>
        /// <param name="orderId">Order ID</param>
        /// <param name="orderInfo">Order info</param>
        public abstract void ModifyOrder(int orderId, OrderInfo orderInfo);

        /// <summary>
        /// Get previous open orders
        /// </summary>
        public abstract void ReqOpenOrders();

        /// <summary>
        /// Request portfolio item values
        /// </summary>
        public abstract void ReqPortfolioUpdates();

        /// <summary>
        /// Cancel request for portfolio item values
        /// </summary>
        public abstract void CancelPortfolioUpdates();

        #endregion

        #region Events

        /// <summary>
        /// Raises StateChanged event
        /// </summary>
        protected virtual void OnStateChanged()
        {
            // Raised through State's setter only when the value actually changes.
            if (StateChanged != null)
                StateChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises AccountUpdate event 
        /// </summary>
        /// <param name="e">Event data</param>
        protected void OnAccountUpdate(AccountEventArgs e)
        {
            if (AccountUpdate != null)
                AccountUpdate(this, e);
        }

        /// <summary>
        /// Raises BidUpdate event 
        /// </summary>
        /// <param name="e">Event data</param>
        protected virtual void OnBidUpdate(BidEventArgs e)
        {
            if (BidUpdate != null)
                BidUpdate(this, e);
        }

        /// <summary>
        /// Raises AskUpdate event
        /// </summary>
        /// <param name="e">Event data</param>
        protected virtual void OnAskUpdate(AskEventArgs e)
        {
            if (AskUpdate != null)
                AskUpdate(this, e);
        }

        /// <summary>
        /// Raises BrokerMessage event
        /// </summary>
        /// <param name="e">Event data</param>
        protected virtual void OnBrokerMessage(BrokerMessageEventArgs e)
        {
            if (BrokerMessage != null)
                BrokerMessage(this, e);
        }


        /// <summary>
        /// Raises OrderStatusUpdated event
        /// </summary>
        /// <param name="e">Event data</param>
        protected virtual void OnOrderStatusUpdated(OrderStatusEventArgs e)
        {
            if (OrderStatusUpdated != null)
                OrderStatusUpdated(this, e);
        }


        /// <summary>
        /// Raises OpenOrderArrived event
        /// </summary>
        /// <param name="e">Event data</param>
        protected virtual void OnOpenOrderArrived(OrderEventArgs e)
        {
            if (OpenOrderArrived != null)
                OpenOrderArrived(this, e);
        }

        /// <summary>
        /// Raises PortfolioItemArrived event
        /// </summary>
        /// <param name="e">Event data</param>
        protected virtual void OnPortfolioItemArrived(PortfolioItemEventArgs e)
        {
            if (PortfolioItemArrived != null)
                PortfolioItemArrived(this, e);
        }

        #endregion

        /// <summary>
        /// Connection state
        /// </summary>
        public ConnectionState State
        {
            get { return m_State; }
            protected set
            {
                // Setting the same state again raises no event.
                if (m_State != value)
                {
                    m_State = value;
                    OnStateChanged();
                }
            }
        }


        #region Symbol Name Map

        /// <summary>
        /// Initialises symbol name map for the broker
        /// </summary>
        private void InitSymbolNameMap()
        {
            m_SymbolNameMap = SymbolNameMap.LoadOrDefault(SymbolNameMapFileName);
        }

        /// <summary>
        /// Get symbol name map for the broker
        /// </summary>
        public SymbolNameMap SymbolNameMap
        {
            get { return m_SymbolNameMap; }
        }


        /// <summary>
        /// Name of the file in which symbol name map is stored
        /// </summary>
        private string SymbolNameMapFileName
        {
            // One file per broker, keyed by Name, for example DataFolder\SNM-<Name>.dat; renaming
            // a broker loses its saved map.
            get { return string.Format(@"{0}\SNM-{1}.dat", Folders.DataFolder, Name); }
        }

        /// <summary>
        /// Occures when main form closed
        /// Saves symbol map 
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event data</param>
        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Save errors are not caught here and surface from the form-closed handler.
            m_SymbolNameMap.Save(SymbolNameMapFileName);
        }

        #endregion


    }
}
