/*
 * Holds a trading panel's order settings (order type, position size, stop and limit prices) and
 * saves or restores them field by field through ReadWriteLib, starting from a market order of 100
 * with both prices at -1.
 */
using System.Windows.Forms; 

using Crad.Windows.Forms.Actions; 

using Tradecision; 

using AlveNia.Symbols.Brokers; 

namespace AlveNia.Symbols.Brokers.UI.TradingPanel
{ 
	public class TradeSettings : ReadWriteLib.IReadWritable 
	{ 
		private ReadWriteLib.ReadWriteHelper m_RW = null; 
		public Tradecision.EOrderType OrderType; 
		public int Position; 
		public double StopPrice; 
		public double LimitPrice; 

		public TradeSettings() 
		{ 
			OrderType = EOrderType.MARKET; 
			Position = 100; 
			StopPrice = -1; 
			LimitPrice = -1; 
		} 

		#region RW_Helper 

		public ReadWriteLib.ReadWriteHelper RW_Helper 
		{ 
			get 
			{ 
				if (m_RW == null) 
					m_RW = new ReadWriteLib.ReadWriteHelper(this); 
				return m_RW; 
			} 
		} 

		public ReadWriteLib.RW_Version RW_Version 
		{ 
			get 
			{ 
				return new ReadWriteLib.RW_Version(1); 
			} 
		} 

		public void Read_v1(ReadWriteLib.ReadWriter rw) 
		{ 
			// The stored enum is cast back to EOrderType, and the four keys are read in the same
			// order Write emits them.
			OrderType = (EOrderType)rw.ReadEnum("OrderType"); 
			rw.Read("Position", ref Position); 
			rw.Read("StopPrice", ref StopPrice); 
			rw.Read("LimitPrice", ref LimitPrice); 
		} 

		public void Write(ReadWriteLib.ReadWriter rw) 
		{ 
			rw.WriteEnum("OrderType", OrderType); 
			rw.Write("Position", Position); 
			rw.Write("StopPrice", StopPrice); 
			rw.Write("LimitPrice", LimitPrice); 
		} 

		#endregion RW_Helper 
	} 
} 
