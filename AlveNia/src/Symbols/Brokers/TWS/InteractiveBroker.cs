/*
 * Adapts the generic broker base for one broker through a single shared instance. Before market
 * data or order requests it fills in a missing exchange, it creates the broker COM adapter, and it
 * marks the connection online on a specific message text, then asks for portfolio updates. Orders
 * placed here are tracked by ID, so executed fills are added up and only one executed status,
 * carrying the total, is passed on once the requested quantity is reached. Order and open-order
 * timestamps before 1980 are replaced with the current time before the base class sees them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using Tradecision;
namespace AlveNia.Symbols.Brokers.TWS
{
	class InteractiveBroker : TradecisionBroker
	{
		#region fields
		static InteractiveBroker m_Instance;
		#endregion

		#region constructors
		protected InteractiveBroker()
		{}
		#endregion

		#region properties
		/// <summary>
		/// Created on first access; every later access returns the same instance.
		/// </summary>
		public static InteractiveBroker Instance
		{
			get
			{
                if (m_Instance == null) 
                    m_Instance = new InteractiveBroker();
				return m_Instance;
			}
		}

        public override string Name
        {
            get { return string.Intern("Interactive Brokers"); }
        }

        public override string ShortName
        {
            get { return string.Intern("IB"); }
        }

        public override string DefaultExchange
        {
            get { return "SMART"; }
        }
        #endregion

        #region public methods
		public override int RequestMarketData(SymbolInfo sInfo)
		{
			// Returns -1 without calling the base when no exchange can be found for the symbol.
			if (!TryFixExchange(sInfo)) return -1;
			return base.RequestMarketData (sInfo);
		}

		public override int PlaceOrder(SymbolInfo sInfo, OrderInfo orderInfo)
		{			
			if (!TryFixExchange(sInfo)) return -1;
			int id = base.PlaceOrder(sInfo, orderInfo);
			PositionInfo pi=new PositionInfo(orderInfo.Position);
			// Remembers the requested quantity under the returned ID, so OnOrderStatusUpdated can
			// add up fills against it.
			m_RequestPositions.Add(id, pi);
			return id;
		}

		private bool TryFixExchange(SymbolInfo sInfo)
		{
			// A set exchange is kept. Otherwise the symbol is looked up by its broker-mapped name,
			// then by plain name, and its exchange short name is written into sInfo, which the
			// caller then sends on.
			if (!string.IsNullOrEmpty(sInfo.Exchange)) return true;
			Symbol s=m_SymbolNameMap.GetSymbolByItsMappedName(sInfo.Name);
			if (s==null) 
			{
				s=SymbolProvider.Instance.GetSymbol(sInfo.Name);
				if (s==null)
					return false;
			}
			sInfo.Exchange = s.Properties.Exchange.ShortName;
			return true;
		}

		private SortedList<int, PositionInfo> m_RequestPositions=new SortedList<int, PositionInfo>();
		#endregion

		#region protected methods

		#region init
		protected override void InitComClass()
		{
			try
			{
				m_Broker=new TWSBrokerLib.TWSBrokerAdapterClass();
			}
			catch (Exception)
			{
				// If the adapter can't be created, the broker is marked unavailable and has no
				// adapter.
				m_BrokerAvailable=false;
				m_Broker=null;	
			}
		}
		#endregion

		protected override void OnBrokerMessage(BrokerMessageEventArgs e)
		{
			base.OnBrokerMessage(e);
            if (e.Message.Contains("Market data farm connection is OK"))
                State = ConnectionState.Online;
		}

		protected override void OnStateChanged()
		{
			base.OnStateChanged ();
			if (m_State==ConnectionState.Online)
				ReqPortfolioUpdates();
		}

		protected override void OnOrderStatusUpdated(OrderStatusEventArgs e)
		{
			if(e.Status.DateTime.Year<1980) e.Status.DateTime=DateTime.Now;
			// Executed fills for a tracked order are added up and held back until complete. With
			// 100 requested, a fill of 40 is swallowed; a fill of 60 brings Filled to 100, the
			// entry is removed, and one executed status with position 100 is forwarded. Untracked
			// orders and other statuses pass straight through.
			if (e.Status.EOrderStatus==EOrderStatus.OS_Executed)
			{
				PositionInfo pi;
				if (m_RequestPositions.TryGetValue(e.OrderID, out pi))
				{
					pi.Filled+=e.Status.Position;
					if (pi.Completed)
					{
						m_RequestPositions.Remove(e.OrderID);
						e.Status.Position  = pi.Filled;
						base.OnOrderStatusUpdated(e);
					}
				}
				else
				{
					base.OnOrderStatusUpdated(e);
				}
			}
			else
			{
				base.OnOrderStatusUpdated(e);
			}
		}

		protected override void OnOpenOrderArrived(OrderEventArgs e)
		{
			if(e.Order.Status.DateTime.Year<1980) e.Order.Status.DateTime=DateTime.Now;
			base.OnOpenOrderArrived (e);
		}		
		#endregion

		#region private members
		class PositionInfo
		{
			int m_requested;
			int m_filled;

			public PositionInfo(int requested)
			{
				m_requested=requested;
			}

			public int Requesed
			{
				get{return m_requested;}
			}

			public int Filled
			{
				get{return m_filled;}
				set{m_filled=value;}
			}

			public bool Completed
			{
				get{return m_filled==m_requested;}
			}
		}
		#endregion
	}
}
