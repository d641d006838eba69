/*
 * Keeps chart drawing objects for the active trading connection's orders in step with the chart's
 * main bar series. The constructor subscribes to ChartProperties.Changed and to the main series'
 * PriceAxisChanged. Each event first moves the axis handler if the main series was replaced, then
 * rebuilds. Update clears old objects, queries filled orders, delayed orders and the portfolio
 * record for the chart symbol, and adds drawing objects to the main series' panel on its price
 * axis. It then sorts the lists by time and repaints. Dispose unhooks both handlers.
 */
using System;
using System.Collections.Generic;
using Tradecision;
using AlveNia.Symbols;
using AlveNia.Symbols.Brokers;
using AlveNia.Charts.Orders;

namespace AlveNia.Charts
{
	// Allows to display orders in BarSeriesDO
	public class ChartOrders : IDisposable
	{
		private ChartSet m_ChartSet;
		/// <summary>
		/// The series whose PriceAxisChanged is currently subscribed, kept so the handler can be
		/// removed from it once the main series changes.
		/// </summary>
		private Core.BarSeriesDO m_MainBarSeries;

		// Data
		private List<Order> m_FilledOrders;
		/// <summary>
		/// Held so Clear can remove it from its panel before the next rebuild.
		/// </summary>
		private FilledOrderListDO m_FilledOrderListDO;
		/// <summary>
		/// One entry per drawing object, so a STOP_LIMIT order has two entries: one stop and one
		/// limit.
		/// </summary>
		private List<Item> m_DelayedOrders;
		/// <summary>
		/// Null when the portfolio has no record for the symbol.
		/// </summary>
		private ProfitLossItem m_ProfitLoss;

		public ChartOrders(ChartSet cs)
		{
			m_ChartSet = cs;
			m_FilledOrders = new List<Order>();
			m_DelayedOrders = new List<Item>();
			cs.ChartProperties.Changed += new EventHandler(ChartProperties_Changed);
			UpdateMainBarSeriesConnection();
			Update();
		}

		private void ChartProperties_Changed(object sender, EventArgs e)
		{
			UpdateMainBarSeriesConnection();
			Update();
		}

		/// <summary>
		/// Compares by reference and moves the handler from the old series to the new one, so only
		/// the current main series triggers Update; a null new series leaves nothing subscribed.
		/// </summary>
		private void UpdateMainBarSeriesConnection()
		{
			Core.BarSeriesDO bs = m_ChartSet.ChartProperties.MainBarSeriesDO;
			if(m_MainBarSeries!=bs)
			{
				if(m_MainBarSeries!=null)
				{
					m_MainBarSeries.PriceAxisChanged -= new EventHandler(m_MainBarSeries_PriceAxisChanged);
				}
				if(bs!=null)
					bs.PriceAxisChanged += new EventHandler(m_MainBarSeries_PriceAxisChanged);
				m_MainBarSeries = bs;
			}

		}

		private void m_MainBarSeries_PriceAxisChanged(object sender, EventArgs e)
		{
			Update();
		}

		public Order LastFilledOrder
		{
			// Update sorts this list with Order.TimeComparer, so the last element is the latest by
			// that comparer; null when there are no filled orders.
			get{ return m_FilledOrders.Count>0 ? m_FilledOrders[m_FilledOrders.Count-1] : null; }
		}

		public List<Item> DelayedOrders
		{
			get{ return m_DelayedOrders; }
		}

		public ProfitLossItem ProfitLoss
		{
			get{ return m_ProfitLoss; }
		}

		public void Update()
		{
			// Clearing first keeps repeated calls from stacking duplicate objects; it also runs
			// when the symbol check below fails, leaving the chart with no order objects.
			Clear();
			TradingConnection conn = ConnectionPool.Instance.ActiveConnection;

			Symbol s = m_ChartSet.ChartProperties.Symbol as Symbol;
			if(s==null)
				return;
			Charts.Core.BarSeriesDO bs = m_ChartSet.ChartProperties.MainBarSeriesDO;
			
			// Filled Orders
			m_FilledOrders = conn.HistoryOrdersDataSource.GetFilledOrders(s);
			m_FilledOrderListDO = new FilledOrderListDO(m_FilledOrders, bs);
			bs.ChartPanel.AddItem(m_FilledOrderListDO, bs.PriceAxis);
			
			// Delayed Orders
			List<Order> delayedOrders = conn.OpenOrdersDataSource.GetDelayedOrders(s);
			StopOrderDO so;
			LimitOrderDO lo;
			foreach(Order o in delayedOrders)
			{
				// Two independent checks rather than else-if: a STOP_LIMIT order passes both and
				// gets a stop object and a limit object.
				if(o.Info.Type == EOrderType.STOP || o.Info.Type == EOrderType.STOP_LIMIT)
				{
					so = new StopOrderDO(o);
					bs.ChartPanel.AddItem(so, bs.PriceAxis);
					m_DelayedOrders.Add(new Item(o, so));
				}
				if(o.Info.Type == EOrderType.LIMIT || o.Info.Type == EOrderType.STOP_LIMIT)
				{
					lo = new LimitOrderDO(o);
					bs.ChartPanel.AddItem(lo, bs.PriceAxis);
					m_DelayedOrders.Add(new Item(o, lo));
				}
			}
			// end of Delayed Orders

			// Average price
			PortfolioTableItem pti = conn.PortfolioDataSource.GetRecordForSymbol(s);
			ProfitLossDO pld;
			if(pti!=null)
			{
				pld = new ProfitLossDO(pti);
				bs.ChartPanel.AddItem(pld, bs.PriceAxis);
				m_ProfitLoss = new ProfitLossItem(pti, pld);
			}

			m_FilledOrders.Sort(Order.TimeComparer);
			// Item compares by Status.DateTime, so delayed entries end up oldest first.
			m_DelayedOrders.Sort();
			m_ChartSet.Repaint();
		}

		/// <summary>
		/// Removes each object through its own ChartPanel reference, so this works even if the main
		/// series has changed since the objects were added.
		/// </summary>
		public void Clear()
		{
			if(m_FilledOrderListDO!=null)
				m_FilledOrderListDO.ChartPanel.RemoveItem(m_FilledOrderListDO);
			m_FilledOrderListDO = null;
			m_FilledOrders.Clear();
			Core.DrawingObject dobj;
			foreach(Item dd in m_DelayedOrders)
			{
				dobj = dd.DrawingObject;
				dobj.ChartPanel.RemoveItem(dobj);
			}
			m_DelayedOrders.Clear();
			if(m_ProfitLoss!=null)
			{
				m_ProfitLoss.DrawingObject.ChartPanel.RemoveItem(m_ProfitLoss.DrawingObject);
				m_ProfitLoss = null;
			}
		}

		#region IDisposable Members

		private bool disposed = false;

		public void Dispose()
		{
			DisposeMy(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// With disposing false (finalizer path) no event handlers are touched; disposed is set
		/// either way, so later calls do nothing.
		/// </summary>
		protected void DisposeMy(bool disposing)
		{
			if(!this.disposed)
			{
				if(disposing)
				{
					if(m_ChartSet!=null)
						m_ChartSet.ChartProperties.Changed -= new EventHandler(ChartProperties_Changed);
					if(m_MainBarSeries!=null)
						m_MainBarSeries.PriceAxisChanged -= new EventHandler(m_MainBarSeries_PriceAxisChanged);
				}
			}
			disposed = true;
		}

		~ChartOrders()
		{
			DisposeMy(false);
		}
		#endregion

		/// <summary>
		/// Pairs an order with the drawing object that shows it, so Clear can remove the object.
		/// </summary>
		public class Item : IComparable<Item>
		{
			public Order Info;
			public Core.DrawingObject DrawingObject;
			
			public Item(Order info, Core.DrawingObject dobj)
			:base()
			{
				Info = info;
				DrawingObject = dobj;
			}

			#region IComparable Members

			/// <summary>
			/// Orders ascending by Status.DateTime; equal times give 0, and List.Sort does not keep
			/// their relative order.
			/// </summary>
			public int CompareTo(Item other)
			{
				if(this.Info.Status.DateTime > other.Info.Status.DateTime)
					return 1;
				else if(this.Info.Status.DateTime < other.Info.Status.DateTime)
					return -1;
				else
					return 0;
			}

			#endregion
		}

		/// <summary>
		/// Pairs the symbol's portfolio record with its profit/loss drawing object.
		/// </summary>
		public class ProfitLossItem
		{
			public PortfolioTableItem Info;
			public ProfitLossDO DrawingObject;

			public ProfitLossItem(PortfolioTableItem info, ProfitLossDO dobj)
			:base()
			{
				Info = info;
				DrawingObject = dobj;
			}
		}


	}
}
