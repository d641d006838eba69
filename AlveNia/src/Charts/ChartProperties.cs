/*
 * Holds chart-wide settings (main bar series, time frame, price range) and mirrors changes into
 * the main series' BarSeriesInfo. Setters that change a value make the series recalculate and
 * raise Changed; time frame and price range changes also raise DisplayIntervalChanged.
 * SetMainBarSeries swaps the series and moves the PropertiesChanged subscription, so edits made on
 * the series flow back into m_TimeFrame and m_PriceRange. m_BlockChangedEvent suppresses Changed
 * while MainBarSeriesInfo is assigned, so listeners get a single event. Persistence uses
 * ReadWriteHelper: version 2 stores time frame and price range, and version 1 data is read as a
 * last-N-bars range.
 */
using System;
using ReadWriteLib;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using AlveNia.Charts.Core;

namespace AlveNia.Charts
{
	// Easy for read-write through Command
	public class ChartProperties : IReadWritable
	{
		public event EventHandler Changed;
		/// <summary>
		/// Suppressed while m_BlockChangedEvent is set; DisplayIntervalChanged has no such block.
		/// </summary>
		protected void Raise_Changed()
		{
			if(Changed!=null && !m_BlockChangedEvent)
				Changed(this, EventArgs.Empty);
		}

		public event EventHandler DisplayIntervalChanged;
		protected void Raise_DisplayIntervalChanged()
		{
			if(DisplayIntervalChanged!=null)
				DisplayIntervalChanged(this, EventArgs.Empty);
		}

		#region Properties
		public class TimeRange
		{
			public DateTime StartDate;
			public DateTime EndDate;
			public TimeRange(DateTime s, DateTime e)
			{
				StartDate = s;
				EndDate = e;
			}
		}

		public ISymbol Symbol
		{
			// Null when no main series is set.
			get{ return MainBarSeriesInfo!=null ? MainBarSeriesInfo.Symbol : null; }
			set
			{
				// Without a main series the value is dropped, not stored; the check compares
				// interface references.
				if(MainBarSeriesInfo!=null && MainBarSeriesInfo.Symbol!=value)
				{
					UsageStatistics.Stats.Charts.GetCounter("SymbolChanged").Increment();
					MainBarSeriesInfo.Symbol = value;
					m_MainBarSeries.NotifyCalculationPropertiesChanged();
					Raise_Changed();
				}
			}
		}

		public TimeFrame TimeFrame
		{
			get{ return m_TimeFrame; }
			set
			{
				// m_TimeFrame is stored even with no main series, so it survives until one is set
				// and is written on save.
				if(m_TimeFrame!=value)
				{
					UsageStatistics.Stats.Charts.ChangeTimeFrame.Inc(value);
					m_TimeFrame = value;
					if(MainBarSeriesInfo!=null)
					{
						MainBarSeriesInfo.TimeFrame = m_TimeFrame;
						m_MainBarSeries.NotifyCalculationPropertiesChanged();
					}
					Raise_Changed();
					Raise_DisplayIntervalChanged();
				}
			}
		}

		public TimeRange VisibleRange
		{
			get
			{
				// Null when there is no series, no bar list or no bars.
				if(m_MainBarSeries!=null && m_MainBarSeries.Bars!=null &&m_MainBarSeries.Bars.Count>0)
					return new TimeRange(m_MainBarSeries.Bars[0].DateTime, m_MainBarSeries.Bars.FromLast(0).DateTime);
				return null;
			}
		}
	
		/// <summary>
		/// To avoid dependency between ChartAnalyzer and BarSeriesDO we 
		/// don't return BarSeriesDO but info about it (at least for now)
		/// </summary>
		public BarSeriesInfo MainBarSeriesInfo
		{
			get{ return m_MainBarSeries!=null ? m_MainBarSeries.BarSeriesInfo : null; }
			set
			{
				// Equals keeps an equal value from triggering anything. The handler is detached
				// during assignment so the series' own PropertiesChanged does not re-enter
				// MainBarSeries_BarSeriesInfoChanged. With the block flag set, the TimeFrame
				// setter's Changed is dropped and only the final Raise_Changed fires, though its
				// DisplayIntervalChanged still fires.
				if(m_MainBarSeries!=null && !m_MainBarSeries.BarSeriesInfo.Equals(value))
				{
					m_BlockChangedEvent = true; //a small HACK -- avoid multiple calling
						// of heavy function Raise_Changed()
					
					m_MainBarSeries.PropertiesChanged -= new EventHandler(MainBarSeries_BarSeriesInfoChanged);
					m_MainBarSeries.BarSeriesInfo = value;
					m_MainBarSeries.PropertiesChanged += new EventHandler(MainBarSeries_BarSeriesInfoChanged);
					
					TimeFrame = value.TimeFrame;
					// Set on the field, bypassing the PriceRange setter and its
					// DisplayIntervalChanged.
					m_PriceRange = value.PriceRange;
					m_BlockChangedEvent = false;
					
					Raise_Changed();
				}
			}
		}

		public BarSeriesDO MainBarSeriesDO
		{
			get{ return m_MainBarSeries; }
		}

		public PriceRange PriceRange
		{
			get{ return m_PriceRange; }
			set
			{
				// The value is stored even with no main series; the event needs one.
				PriceRange prev = m_PriceRange;
				m_PriceRange = value;
				if(MainBarSeriesInfo!=null)
				{
					MainBarSeriesInfo.PriceRange = value;
					m_MainBarSeries.NotifyCalculationPropertiesChanged();
				}
				// PriceRange has no events, so a changed reference
				// raises DisplayIntervalChanged event
				if(MainBarSeriesInfo!=null && prev!=MainBarSeriesInfo.PriceRange)
					Raise_DisplayIntervalChanged();
			}
		}
		#endregion

		#region Main BarSeries
		public bool MainBarSeriesExists()
		{
			return m_MainBarSeries!=null;
		}

		/// <summary>
		/// Takes the time frame from the new series but keeps the current m_PriceRange; a null
		/// series keeps the old time frame. The handler is attached only after Changed is raised.
		/// </summary>
		public void SetMainBarSeries(BarSeriesDO bsDO)
		{
			if(m_MainBarSeries==bsDO)
				return;
			if(bsDO!=null && bsDO.BarSeriesInfo.Symbol!=this.Symbol)
				UsageStatistics.Stats.Charts.IncCounter("SymbolChanged");

			if(m_MainBarSeries!=null)
			{
				m_MainBarSeries.PropertiesChanged -= new EventHandler(MainBarSeries_BarSeriesInfoChanged);
			}
			m_MainBarSeries = bsDO;
			if(m_MainBarSeries!=null)
			{
				TimeFrame tf = m_MainBarSeries.BarSeriesInfo.TimeFrame;
				if(m_TimeFrame!=tf)
					UsageStatistics.Stats.Charts.ChangeTimeFrame.Inc(tf);
				m_TimeFrame = tf;
			}

			Raise_Changed();
			if(m_MainBarSeries!=null)
				m_MainBarSeries.PropertiesChanged += new EventHandler(MainBarSeries_BarSeriesInfoChanged);
		}

		/// <summary>
		/// Runs when the series reports a property change: pulls time frame and price range back
		/// from its info and raises both events.
		/// </summary>
		private void MainBarSeries_BarSeriesInfoChanged(object sender, EventArgs e)
		{
			TimeFrame tf = m_MainBarSeries.BarSeriesInfo.TimeFrame;
			if(m_TimeFrame!=tf)
				UsageStatistics.Stats.Charts.ChangeTimeFrame.Inc(tf);
			m_TimeFrame = tf;;
			m_PriceRange = m_MainBarSeries.BarSeriesInfo.PriceRange;

			Raise_Changed();
			Raise_DisplayIntervalChanged();
		}
		#endregion

		#region Read-Write
		private ReadWriteHelper m_RW = null;

		/// <summary>
		/// Created on first use: Write saves, Read_v1 is the default reader, and Read_v2 is
		/// registered for version 2.
		/// </summary>
		public ReadWriteHelper RW_Helper
		{
			get
			{
				if(m_RW == null)
				{
					m_RW = new ReadWriteHelper(new WriteDelegate(Write), new ReadDelegate(Read_v1));
	
					m_RW.SetReadMethod(new RW_Version(2), new ReadDelegate(Read_v2));
				}
				return m_RW;
			}
		}
		#region IReadWritable Members

		public RW_Version RW_Version
		{
			// Version 2 matches the layout Write produces.
			get{ return new RW_Version(2); }
		}
		#endregion
		/// <summary>
		/// The old format stored only a bar count; it becomes a LastNBars range of that many bars.
		/// Like Read_v2, it sets fields directly, raising no events and leaving the main series
		/// untouched.
		/// </summary>
		public void Read_v1(ReadWriter rw)
		{
			m_TimeFrame = AlveNia.Symbols.TimeFrame.Read("TimeFrame", rw);
			int numOfBars=0;
			rw.Read("NumOfBars", ref numOfBars);
			m_PriceRange.Range = AlveNia.Symbols.Data.PriceRange.RangeType.LastNBars;
			m_PriceRange.Number = numOfBars;
		}

		public void Read_v2(ReadWriter rw)
		{
			m_TimeFrame = AlveNia.Symbols.TimeFrame.Read("TimeFrame", rw);
			rw.Read<PriceRange>("PriceRange", ref m_PriceRange);
		}

		public void Write(ReadWriter rw)
		{
			m_TimeFrame.Write("TimeFrame", rw);
			rw.Write("PriceRange", m_PriceRange);
		}
		#endregion

		#region Member Variables
		private BarSeriesDO m_MainBarSeries = null;
		/// <summary>
		/// Defaults used until a main series or saved data supplies values.
		/// </summary>
		private TimeFrame m_TimeFrame = TimeFrame.TF_MINUTE;
		private AlveNia.Symbols.Data.PriceRange m_PriceRange = AlveNia.Symbols.Data.PriceRange.Default;
		private bool m_BlockChangedEvent = false;
		#endregion
	}
}
