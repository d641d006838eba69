/*
 * Follows which chart window is the active document in the main dock panel and re-raises its
 * changes as this class's own events, so listeners need not track chart windows themselves. A
 * single, lazily created instance subscribes to the dock panel. When a chart form is activated, it
 * detaches from the previous form and attaches to the new form's FormClosed event, its ChartSet
 * list and main-series events, and each bar series' PropertiesChanged. It then raises the
 * active-chart, main-series and list events. A main-series change cascades into the
 * symbol-or-timeframe and symbol events, which fire only when the remembered values show a real
 * change.
 */
using System;
using System.Collections.Generic;
using AlveNia.Symbols;
using AlveNia.Indicators;
using WeifenLuo.WinFormsUI.Docking;
using pair = AlveNia.Symbols.Data.SymbolTimeFramePair;
using System.Windows.Forms;

namespace AlveNia.Main
{
	/// <summary>
	/// Tracking the current activated chart
	/// </summary>
	internal class ChartTracker
	{
		/// <summary>
		/// Carries the bar series behind an event; the first entry is treated as the chart's main
		/// series.
		/// </summary>
		public class BarSeriesEventArgs : EventArgs
		{
			public IList<Charts.Core.BarSeriesDO> BarSeriesList = new List<Charts.Core.BarSeriesDO>();

			/// <summary>
			/// Replaces the default empty list with the given list object, so handlers see that
			/// same list.
			/// </summary>
			public BarSeriesEventArgs(IList<Charts.Core.BarSeriesDO> list)
			{
				BarSeriesList = list;
			}
			/// <summary>
			/// Appends to the default list even when obj is null, which gives a one-entry list
			/// whose MainBarSeries is null; the close and non-chart paths rely on this.
			/// </summary>
			public BarSeriesEventArgs(Charts.Core.BarSeriesDO obj)
			{
				BarSeriesList.Add(obj);
			}

			public Charts.Core.BarSeriesDO MainBarSeries
			{
				get
				{
					// Returns null for an empty list as well as for a null first entry.
					return BarSeriesList.Count > 0 && BarSeriesList[0] != null ? BarSeriesList[0] : null;
				}
			}
		}

		/// <summary>
		/// Same pattern as BarSeriesEventArgs for indicators: the list constructor keeps the given
		/// list, and the single-object constructor appends to a new list.
		/// </summary>
		public class IndicatorEventArgs : EventArgs
		{
			public List<Charts.Core.IndicatorDO> IndicatorsList = new List<Charts.Core.IndicatorDO>();

			public IndicatorEventArgs(List<Charts.Core.IndicatorDO> list)
			{
				IndicatorsList = list;
			}
			public IndicatorEventArgs(Charts.Core.IndicatorDO obj)
			{
				IndicatorsList.Add(obj);
			}
		}

		private static ChartTracker m_Instance = null;

		/// <summary>
		/// Last symbol and time frame seen by IsRaiseMainSymbolOrTimeFrameNeeded; null means that
		/// no main series was last reported.
		/// </summary>
		private pair m_LastSymbolAndTimeFrame = null;
		/// <summary>
		/// Last symbol seen by IsRaiseMainSymbolNeeded, compared by reference.
		/// </summary>
		private Symbol m_LastSymbol = null;
		/// <summary>
		/// Main series cached when the active chart or its main series changes; the MainBarSeriesDO
		/// property reads the live value from the form instead.
		/// </summary>
		private Charts.Core.BarSeriesDO m_MainBarSeriesDO = null;

		/// <summary>
		/// Created on first access; creating it subscribes to the main form's dock panel, so that
		/// panel must exist by then.
		/// </summary>
		public static ChartTracker Instance
		{
			get
			{
				if(m_Instance == null)
					m_Instance = new ChartTracker();
				return m_Instance;
			}

		}


		/// <summary>
		/// Returns null when no chart form is active.
		/// </summary>
		public Charts.Core.BarSeriesDO MainBarSeriesDO
		{
			get
			{
				Charts.Core.BarSeriesDO ret = null;
				if(m_ActiveForm != null)
					ret = m_ActiveForm.ChartSet.ChartProperties.MainBarSeriesDO;
				return ret;
      }
		}

		public Charts.ChartSet ActiveChart
		{
			get
			{
				return m_ActiveForm != null ? m_ActiveForm.ChartSet : null;
			}
		}

		#region Events
    public delegate void BarSeriesEventHandler(object Sender, BarSeriesEventArgs args);
    public delegate void IndicatorEventArgsEventHandler(object Sender, BarSeriesEventArgs args);

    public event EventHandler ActiveChartChanged;
    protected void Raise_ActiveChartChanged()
    {
			if(ActiveChartChanged != null)
				ActiveChartChanged(this, EventArgs.Empty);
    }

    public event BarSeriesEventHandler BarSeriesListChanged;
    protected void Raise_BarSeriesListChanged(BarSeriesEventArgs args)
    {
			if(BarSeriesListChanged != null)
      	BarSeriesListChanged(this, args);
    }

    public event BarSeriesEventHandler BarSeriesChanged;
    protected void Raise_BarSeriesChanged(BarSeriesEventArgs args)
    {
			if(BarSeriesChanged != null)
      	BarSeriesChanged(this, args);
    }

    public event BarSeriesEventHandler MainBarSeriesChanged;
    protected void Raise_MainBarSeriesChanged(BarSeriesEventArgs args)
    {
			if(MainBarSeriesChanged != null)
      	MainBarSeriesChanged(this, args);
      // Every main-series notification also goes through the symbol-or-timeframe check, whether or
      // not MainBarSeriesChanged has subscribers.
      Raise_MainSymbolOrTimeFrameChanged(args);
    }

		public event BarSeriesEventHandler MainSymbolOrTimeFrameChanged;
		protected void Raise_MainSymbolOrTimeFrameChanged(BarSeriesEventArgs e)
		{
      // The check updates m_LastSymbolAndTimeFrame as it runs, so it must be made exactly once per
      // notification; the symbol event is only considered after this check passes.
      if(IsRaiseMainSymbolOrTimeFrameNeeded(e))
      {
        if(MainSymbolOrTimeFrameChanged != null)
          MainSymbolOrTimeFrameChanged(this, e);
        Raise_MainSymbolChanged(e);
      }
		}

		public event BarSeriesEventHandler MainSymbolChanged;
		protected void Raise_MainSymbolChanged(BarSeriesEventArgs e)
		{
      // Because && short-circuits, IsRaiseMainSymbolNeeded and its update of m_LastSymbol run only
      // while MainSymbolChanged has subscribers.
      if(MainSymbolChanged != null && IsRaiseMainSymbolNeeded(e))
        MainSymbolChanged(this, e);
		}

		/// <summary>
		/// Compares the new main series with m_LastSymbolAndTimeFrame and stores the new pair when
		/// they differ. A switch between having no main series and having one counts as a change.
		/// When both exist, the pairs are compared with !=. When both are null, the result is still
		/// true.
		/// </summary>
		private bool IsRaiseMainSymbolOrTimeFrameNeeded(BarSeriesEventArgs e)
		{
      Charts.Core.BarSeriesDO mainbarseries = e.MainBarSeries;
      if((m_LastSymbolAndTimeFrame == null && mainbarseries != null) || (m_LastSymbolAndTimeFrame != null && mainbarseries == null))
      {
        pair symbolandtimeframe;
        if(mainbarseries != null)
        {
          AlveNia.Symbols.Data.BarSeriesInfo bsi = mainbarseries.BarSeriesInfo;
          symbolandtimeframe = new pair(bsi.Symbol as Symbols.Symbol, bsi.TimeFrame);
          m_LastSymbolAndTimeFrame = symbolandtimeframe;
        }
        else
          m_LastSymbolAndTimeFrame = null;
        return true;
      }
      else if( m_LastSymbolAndTimeFrame != null && mainbarseries != null )
      {
        AlveNia.Symbols.Data.BarSeriesInfo bsi = mainbarseries.BarSeriesInfo;
        pair symbolandtimeframe = new pair(bsi.Symbol as Symbols.Symbol, bsi.TimeFrame);
        // Uses the pair type's != operator on a newly built pair, so the result depends on how
        // that type defines equality.
        bool isdiffer = (symbolandtimeframe != m_LastSymbolAndTimeFrame);
        if(isdiffer)
          m_LastSymbolAndTimeFrame = symbolandtimeframe;
        return isdiffer;
      }
      else
        return true;
		}

		/// <summary>
		/// Same transitions as the pair check, except that going from no series to no series
		/// returns false, and two present symbols count as different only if they are different
		/// objects.
		/// </summary>
		private bool IsRaiseMainSymbolNeeded(BarSeriesEventArgs e)
		{
      Charts.Core.BarSeriesDO mainbarseries = e.MainBarSeries;
      if((m_LastSymbol == null && mainbarseries != null) || (m_LastSymbol != null && mainbarseries == null))
      {
        m_LastSymbol = mainbarseries == null ? null : mainbarseries.BarSeriesInfo.Symbol as Symbol;
        return true;
      }
      else if(mainbarseries == null && m_LastSymbol == null)
        return false;
      else
      {
        bool isdiffer = ! object.ReferenceEquals(m_LastSymbol,mainbarseries.BarSeriesInfo.Symbol);
        if(isdiffer)
          m_LastSymbol = mainbarseries.BarSeriesInfo.Symbol as Symbol;
        return isdiffer;
      }
		}
		#endregion

		#region Internal Subscritions
		protected ChartTracker()
		{
			ResubscribeOnDocumentsChanged();
		}

		public void ResubscribeOnDocumentsChanged()
		{
			AlveNia.CommonTypes.Forms.Main.DockPanel.ActiveDocumentChanged += new EventHandler(DockPanel_ActiveDocumentChanged);
		}

		protected void DockPanel_ActiveDocumentChanged(object sender, EventArgs e)
		{
			 // Documents that are not forms are ignored, so the tracked chart stays as it was.
			 IDockContent doc = AlveNia.CommonTypes.Forms.Main.DockPanel.ActiveDocument;
			Form frm = doc as Form;
			if(frm != null)
			  OnDocumentActivated(frm);
		}

		frmChart m_ActiveForm = null;
		protected void OnDocumentActivated(Form frm)
		{
			frmChart tmpfrm = frm as frmChart;
			// Computed before Unsubscribe, so reactivating the same chart re-attaches its handlers
			// without raising any events.
			bool rais = m_ActiveForm != frm;
			// Detaches from the previous chart first, so its events stop reaching this tracker.
			Unsubscribe();
			if(tmpfrm != null)
			{
				m_ActiveForm = tmpfrm;
				tmpfrm.FormClosed += new FormClosedEventHandler(ActiveFormClosed);
				Charts.ChartSet set = m_ActiveForm.ChartSet;
				IList<Charts.Core.BarSeriesDO> list = set.BarSeriesList;
				set.BarSeriesListChanged += new EventHandler(BarSeriesList_Changed);
        set.MainBarSeriesChanged += new EventHandler(MainBarSeries_Changed);
				foreach(Charts.Core.BarSeriesDO bsdo in list)
				{
					bsdo.PropertiesChanged += new EventHandler(OnBarSeriesInfo_Changed);
				}
        // Order of events: the active chart first, then the main series with its cascade, then the
        // full list.
        if (rais)
        {
          Raise_ActiveChartChanged();
          m_MainBarSeriesDO = m_ActiveForm.ChartSet.ChartProperties.MainBarSeriesDO;
          Raise_MainBarSeriesChanged( new BarSeriesEventArgs ( m_MainBarSeriesDO) );
          Raise_BarSeriesListChanged(new BarSeriesEventArgs(m_ActiveForm.ChartSet.BarSeriesList));
        }
			}
			else
			{
				// A form that is not a chart was activated: listeners are told there is no main
				// series and no bar series.
				Raise_ActiveChartChanged();
				Raise_MainBarSeriesChanged( new BarSeriesEventArgs ( (Charts.Core.BarSeriesDO) null));
				Raise_BarSeriesListChanged(new BarSeriesEventArgs(new List<AlveNia.Charts.Core.BarSeriesDO>()));
			}
		}

    private void MainBarSeries_Changed(object sender, EventArgs e)
    {
      // Reads the new main series from the form's chart properties rather than from the sender.
      m_MainBarSeriesDO = m_ActiveForm.ChartSet.ChartProperties.MainBarSeriesDO;
      Raise_MainBarSeriesChanged(new BarSeriesEventArgs(m_MainBarSeriesDO));
    }

    /// <summary>
    /// Clears the active form before raising, so ActiveChart and MainBarSeriesDO read null inside
    /// the handlers.
    /// </summary>
    protected void ActiveFormClosed(object sender, FormClosedEventArgs e)
		{
			Unsubscribe();
			m_ActiveForm = null;
			Raise_ActiveChartChanged();
			Raise_MainBarSeriesChanged( new BarSeriesEventArgs ( (Charts.Core.BarSeriesDO) null));
			Raise_BarSeriesListChanged(new BarSeriesEventArgs(new List<AlveNia.Charts.Core.BarSeriesDO>()));
		}

		/// <summary>
		/// Removes FormClosed, ChartSet list, main-series and per-series handlers.
		/// </summary>
		protected void Unsubscribe()
		{
			if(m_ActiveForm != null)
			{
				m_ActiveForm.FormClosed -= new FormClosedEventHandler(ActiveFormClosed);
				m_ActiveForm.ChartSet.BarSeriesListChanged -= new EventHandler(BarSeriesList_Changed);
				m_ActiveForm.ChartSet.MainBarSeriesChanged -= new EventHandler(MainBarSeries_Changed);
				IList<Charts.Core.BarSeriesDO> list = m_ActiveForm.ChartSet.BarSeriesList;
				foreach(Charts.Core.BarSeriesDO bsdo in list)
				{
					bsdo.PropertiesChanged -= new EventHandler(OnBarSeriesInfo_Changed);
				}
			}
		}

		protected void BarSeriesList_Changed(object sender, EventArgs e)
		{
			if (m_ActiveForm == null || m_ActiveForm.ChartSet == null) return;
			// Removing before adding keeps one handler per series, because removing a handler that
			// is not attached does nothing; series newly added to the list get their first handler
			// here.
			foreach (Charts.Core.BarSeriesDO bsdo in m_ActiveForm.ChartSet.BarSeriesList)
				if (bsdo != null)
				{
					bsdo.PropertiesChanged -= new EventHandler(OnBarSeriesInfo_Changed);
					bsdo.PropertiesChanged += new EventHandler(OnBarSeriesInfo_Changed);
				}
			Raise_BarSeriesListChanged(new BarSeriesEventArgs(m_ActiveForm.ChartSet.BarSeriesList));
		}

		protected void OnBarSeriesInfo_Changed(object sender, EventArgs e)
		{
      // If sender is not a BarSeriesDO, the event carries a single null entry.
      Charts.Core.BarSeriesDO bsdo = sender as Charts.Core.BarSeriesDO;
			Raise_BarSeriesChanged(new BarSeriesEventArgs(bsdo));
			Raise_BarSeriesListChanged(new BarSeriesEventArgs(m_ActiveForm.ChartSet.BarSeriesList));
		}
		#endregion
	}
}
