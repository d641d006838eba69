/*
 * Builds a composite symbol whose minute and daily bars are derived from a list of child symbols
 * rather than loaded from a feed. Recalculate walks both time frames; each needs a cached bar list
 * from every child, copies it through when there is one child, or otherwise averages the
 * children's bars at matching times by weight. Results go into the inherited cache, and later runs
 * append only bars newer than the last cached one. CreateBarProxy and RefreshList both recalculate
 * before the cache is used.
 */
using System;
using System.Collections.Generic;

namespace AlveNia.Symbols
{
	internal class PseudoSymbol : Symbol
	{
		#region static fields
		/// <summary>
		/// Only these two time frames are ever computed, cached or cleared for a composite.
		/// </summary>
		private static readonly TimeFrame[] CalculatableTimeFrames = new TimeFrame[]{TimeFrame.TF_MINUTE,
																					 TimeFrame.TF_DAILY};
		#endregion
		
		#region initializer					  
		private static SymbolProperties DefaultSymbolProperties
		{
			get
			{
				SymbolProperties props = new SymbolProperties();
				
				props.Type = SymbolType.Custom_Index;
				props.Description = SymbolDescr.CompositeIndex;
				props.ExchangeName = string.Empty;
				props.Industry = string.Empty;
				props.MarketSector = string.Empty;
				
				return props;
			}
		}
		#endregion

		
		#region fields
		bool								m_AllChildsUpdated = false;
		List<Symbol>						m_ChildSymbols;
		PseudoSymbolCalcMethod				m_Method;
		#endregion
		#region construction

		public PseudoSymbol(IList<Symbol> symbols,
							  PseudoSymbolCalcMethod method,
						      string name,
							  int id
				) : base(name,id, DefaultSymbolProperties, AlveNia.Symbols.DataFeeds.PseudoData.Instance)
		{
			m_ChildSymbols = new List<Symbol>(symbols);
			m_Method = method;
		}
		#endregion

		#region methods
		/// <summary>
		/// Once every child reports up-to-date intraday data, the true result is kept in the field
		/// and the children are not checked again.
		/// </summary>
		public bool AllChildsUpdated
		{
			get
			{
				if(m_AllChildsUpdated)
					return true;
				
				foreach(Symbol child in m_ChildSymbols)	
				{
					if(!PriceDataUpdater.Instance.IsUpToDate(child, AlveNia.Symbols.Data.PriceDataPeriodicityType.Intraday))
						return false;
				}
				
				m_AllChildsUpdated = true;
				return m_AllChildsUpdated;
			}
		}

		public override BarSeriesProxy CreateBarProxy(Data.BarSeriesInfo bsInfo)
		{
			// Recomputes first so the proxy is built from the current composite cache.
			Recalculate();
			return base.CreateBarProxy(bsInfo);
		}
				
		public void Recalculate()
		{
			if(m_ChildSymbols.Count == 0)
				return;
				
			foreach(TimeFrame tf in CalculatableTimeFrames)
				ProcessTimeFrame(tf);
		}
		
		
		/// <summary>
		/// The given list is stored as is, and both cached time frames are cleared so the next
		/// calculation rebuilds from row 0.
		/// </summary>
		internal void RefreshList(List<Symbol> iList)
		{
			m_ChildSymbols = iList;
			foreach(TimeFrame tf in CalculatableTimeFrames)
				m_Cache.Remove( tf);
			
			Recalculate();
		}
				
		public void UpdateChildSymbols()
		{
			foreach(Symbol child in m_ChildSymbols)
				SymbolProvider.Instance.UpdateSymbol(child);
		}
		
		private class SymbolPair
		{
			public BarList m_BarList;
			public SymbolProperties m_Properties;
		}
		
		private class BarPair
		{
			public Bar m_Bar;
			public double m_Weight;
		}
		
		private void ProcessTimeFrame(TimeFrame tf)
		{
			List<SymbolPair> barLists = new List<SymbolPair>();
			BarList bl;
			SymbolPair sp;
			
			// If any child lacks a cached list for this time frame, the method returns and the
			// existing cache entry is left unchanged.
			foreach(Symbol s in m_ChildSymbols)
			{
				bl = s.GetCachedBarListClone(tf);
				if(bl != null)
				{
					sp = new SymbolPair();
					sp.m_BarList = bl;
					sp.m_Properties = s.Properties;;
                    barLists.Add(sp);
				}
				else
					return;
			}
			
			// With a single child, its cloned list replaces the cache entry directly and no
			// averaging takes place.
			if(barLists.Count == 1)
			{
				m_Cache.Remove(tf);
				m_Cache.Add(tf, barLists[0].m_BarList);
				return;
			}
			else if(barLists.Count > 1)
				CalculateOwnPriceData(tf, barLists);
		}
		
		private void CalculateOwnPriceData(TimeFrame tf, List<SymbolPair> barLists)
		{
			// The first child supplies the timeline; a composite bar is tried for each of its
			// bars.
			BarList source =  barLists[0].m_BarList;
			
			BarPair newBar = new BarPair();
			// A zero weight setting counts as 1.0.
			newBar.m_Weight = barLists[0].m_Properties.GetNumericValue(CommonTypes.Preferences.Instance.CustomIndexWeight ) == 0 ? 1.0 :
			                  barLists[0].m_Properties.GetNumericValue(CommonTypes.Preferences.Instance.CustomIndexWeight );
			
			// The first child is removed so that barLists holds only the children matched against
			// the source.
			barLists.RemoveAt(0);
			
			int startRow = 0;
			BarList barList;
			if( m_Cache.TryGetValue(tf, out barList))
			{
				// obtain last bar from PseudoCalculated price data.
				Bar lastBar = barList.LastBar;
				if(  lastBar != null)
				{
					// Only bars after the last cached one are added. If that time is not in the
					// first child, the composite is rebuilt from row 0.
					int lastRow = source.FindByTimeExact( lastBar.DateTime);
					if(lastRow < 0)
					{
						m_Cache.Remove(tf);
						barList = new BarList(tf);
					}
					else
						startRow = lastRow + 1;
				}
			}
			else
				barList = new BarList(tf);

			// Example: if the last cached bar is found at source row 41, rows 42 onward are
			// appended to the cached list.
			for(int i = startRow; i < source.Count; ++i)
			{
				newBar.m_Bar = source[i];
				Bar  averagedBar = CreateAccumBar(newBar, barLists);
				if (averagedBar != null)
					barList.Add( averagedBar );

			}
			barList.Check();
			// A newly built list is cached only when it has bars; an existing entry was extended
			// in place.
			if(!m_Cache.ContainsKey(tf))
				if (barList.Count > 0)
					m_Cache.Add(tf, barList);
		}
		
		private Bar CreateAccumBar(BarPair b, List<SymbolPair> barLists)
		{
			DateTime time = b.m_Bar.DateTime;
			List<BarPair> averagingBarList = new  List<BarPair>();
			averagingBarList.Add(b);
			
			foreach(SymbolPair sp in barLists)
			{
				int row = sp.m_BarList.FindByTimeExact(time);
				// return only a common set of symbols
				if ( row == -1) return null;
				
				BarPair bp = new BarPair();
				bp.m_Bar = sp.m_BarList[row];
				bp.m_Weight =  sp.m_Properties.GetNumericValue( CommonTypes.Preferences.Instance.CustomIndexWeight) == 0 ? 1.0 :
									sp.m_Properties.GetNumericValue( CommonTypes.Preferences.Instance.CustomIndexWeight);
				averagingBarList.Add(bp);
			}
			
			return CreateBarFromSources(averagingBarList);
		}
		
		private Bar CreateBarFromSources(List<BarPair> sources)
		{
			return CalculateWaigtedAverage(sources);
		}

        /// <summary>
        /// Each field is summed with signed weights and divided by the sum of absolute weights:
        /// closes 10 (weight 1) and 20 (weight 3) give (10+60)/4 = 17.5.
        /// </summary>
        private static Bar CalculateWaigtedAverage(List<BarPair> bars)
		{
			double open = 0.0;
			double close = 0.0;
			double high = 0.0;
			double low =0.0;
			double volume =0.0;
			double totalWeight =0.0;
			
			foreach( BarPair b in bars)
			{
				Bar source = b.m_Bar;
				open += ((double)source.Open )  * b.m_Weight;
				close += ((double)source.Close)  * b.m_Weight;
				high += ((double)source.High)  * b.m_Weight;
				low += ((double)source.Low)  * b.m_Weight;
				volume += ((double)source.Volume)  * b.m_Weight;
				totalWeight += Math.Abs(b.m_Weight);
			}

			if(totalWeight == 0)
				totalWeight = 1;

			// The time is taken from the first bar, which is the source child's bar.
			return new Bar( bars[0].m_Bar.DateTime, open/totalWeight, close/totalWeight, 
				high/totalWeight, low/totalWeight, volume/totalWeight);
		}
		
		/// <summary>
		/// Returns false and saves nothing for the composite.
		/// </summary>
		public override bool SaveCacheData()
		{
			return false;
		}

		/// <summary>
		/// Does nothing: composite bars come only from recalculation over the children.
		/// </summary>
		public override void GetLatestData(Data.BarSeriesInfo bsInfo)
		{
			return;
		}

		#endregion
	}
}
