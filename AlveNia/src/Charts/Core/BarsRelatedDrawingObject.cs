using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

using ReadWriteLib;

namespace AlveNia.Charts.Core
{
    /// <summary>
    /// A <see cref="DrawingObject"/> that depends on bars of a <see cref="AlveNia.Symbols.Symbol"/>. 
    /// </summary>
    public abstract class BarsRelatedDrawingObject : DrawingObject, IDisposable
    {
        #region Public Events
        /// <summary>
        /// Occurs when calculation bars have been obtained.
        /// </summary>
        [field:NonSerializedAttribute]
        public event EventHandler BarsUpdated;
        protected virtual void Raise_BarsUpdated()
        {
            if (BarsUpdated != null) BarsUpdated(this, EventArgs.Empty);
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Returns bars that are used in calculations. 
        /// Bars may located on upper/lower timeframes (for example 5-min bars vs HH bars and 15-min bars).
        /// There shlould be no missing bars between successive time points returned by <see cref="TimePoints"/>
        /// to ensure that calculations can proceed
        /// </summary>
        /// <remarks>Bars are loaded asynchronously: at the beginning you need to call <see cref="UpdateBars"/></remarks>
        public BarSeriesProxy Bars { get { return m_Bars; } }
        /// <summary>
        /// Returns time points list that is based on bars upon which calculations are based. 
        /// Typically time points are aligned with bars (nBars and X_coords shoud be the same for 
        /// <see cref="TimePoints" ) and <see cref="Bars"/>.
        /// <remarks>On many occasions time points list  is the same as bars time points list in <see cref="Bars"/>.</remarks>
        /// </summary>
        public List<DateTime> TimePoints { get { return m_TimePoints; } }
        #endregion
        #region Protected Fields
        /// <summary>
        /// Stores a datetime associated with each point (value-pair), this field is filled in <see cref="PrepareTimePoints"/>
        /// </summary>
        protected List<DateTime> m_TimePoints = new List<DateTime>();
        protected BarSeriesProxy m_Bars = null;
        /// <summary>
        /// If there is a little bit delay in delivering data from bar provider then this flag can be used to indicate
        /// that calculations cannot proceed until data comes in 
        /// </summary>
        protected bool m_WaitingForData = false;
        #endregion
        #region Protected Fields
        protected long m_SubscriptionHandle = -1;
        protected bool m_bDependsOnMainBarSeries = true;
        protected BarSeriesDO m_MainBarSeries = null;
        #endregion
        public override void OnTimeAxisAssigned()
        {
            base.OnTimeAxisAssigned();
            Initialize();
        }
        /// <summary>
        /// Returns a <see cref="BarSeriesInfo"/>, which defines what bars are used 
        /// to perform calculations
        /// </summary>
        /// <returns></returns>
        public abstract BarSeriesInfo GetBarSeriesInfo();
        /// <summary>
        /// Update bars that are used for calculations
        /// </summary>
        public virtual void UpdateBars ()
        {
            // Objects that do not follow the main series get their bars through
            // SubscribeToBarsUpdate instead.
            if (m_bDependsOnMainBarSeries == false) return;
            if (this.ChartSet == null) return;
            if( this.ChartSet.ChartProperties.MainBarSeriesExists() == false)
            {
                // With no main series, time points are cleared so nothing is drawn at stale times.
                m_TimePoints.Clear();
                Initialize();
                Raise_BarsUpdated();
            }
            else
            {
                BarSeriesInfo bsi = this.GetBarSeriesInfo();
                BarSeriesDO mainBSDO = this.ChartSet.ChartProperties.MainBarSeriesDO;   
                // While the main series is still loading or empty, own bars are dropped and the
                // object is marked as waiting. UpdateBars runs again when the main series raises
                // BarsUpdated.
                if (mainBSDO.WaitingForData == true || mainBSDO.Bars == null || mainBSDO.Bars.Count == 0)
                {
                    m_Bars = null;
                    Initialize();
                    m_WaitingForData = true;
                }
                else
                {
                    m_WaitingForData = false;
                    bsi.RangeType = PriceRange.RangeType.DateToDate;
                    bsi.StartDate = mainBSDO.MinTime;
                    bsi.EndDate = mainBSDO.MaxTime;
                    // A MinValue bound means the main series has no time range yet. The method
                    // returns with nothing changed, no BarsUpdated raised and the waiting flag
                    // left false.
                    if (bsi.StartDate == DateTime.MinValue || bsi.EndDate == DateTime.MinValue)
                    {
                        return;
                    }
                    // Moves the start back by five main-series bars so bars just before the first
                    // main bar are also fetched. For example, with 15-minute main bars the start
                    // moves 75 minutes earlier.
                    bsi.StartDate = bsi.StartDate.AddMinutes(-5 * mainBSDO.BarSeriesInfo.TimeFrame.TimeSpan.TotalMinutes);
                    try
                    {
                        m_Bars = SymbolProvider.Instance.GetBarSeriesFromCache(bsi);
                        m_WaitingForData = false;
                    }
                    catch (SymbolsException)
                    {
                        m_Bars = BarSeriesProxy.Empty(bsi.TimeFrame);
                    }
                    PrepareTimePoints();
                    Initialize();
                    Raise_BarsUpdated();
                    // Axis coordinates are rebuilt from the new time points before the repaint.
                    if (this.TimeAxis != null) this.TimeAxis.UpdateCoordinates();
                    if (this.ChartSet != null) this.ChartSet.Repaint();
                }
            }
        }
        /// <summary>
        /// Returns a <see cref="AlveNia.Symbols.Bar"/> 
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public Bar GetBarByTime(DateTime dt)
        {
 	        Bar result = null;
            if (m_Bars != null && m_Bars.Count > 0)
            {
                Bar bar = m_Bars.FindBar(dt);
                // Only a bar whose time equals dt exactly is returned; otherwise the result is
                // null.
                if (bar.DateTime == dt) result = bar;
            }
            return result;
        }
        /// <summary>
        /// Subscribes for bars update if they are not available at the moment. 
        /// 
        /// This method is defined here, because bars may be needed in a variety of 
        /// objects - indicator, drawing objects 
        /// </summary>
        protected void SubscribeToBarsUpdate()
        {
            BarSeriesInfo bsi = GetBarSeriesInfo();
            // Ranges with a fixed start are created at once. Any other range type is registered
            // with the provider and delivered later to OnBarsArrived.
            if (bsi.RangeType == PriceRange.RangeType.DateToDate || bsi.RangeType == PriceRange.RangeType.NBarsFromDate)
            {
                try
                {
                    m_Bars = bsi.Symbol.CreateBarProxy(bsi);
                    m_WaitingForData = false;
                }
                catch (SymbolsException)
                {
                    m_Bars = BarSeriesProxy.Empty(bsi.TimeFrame);
                    m_WaitingForData = true;
                }
                PrepareTimePoints();
                Initialize();
                Raise_BarsUpdated();
                if (TimeAxis != null) TimeAxis.UpdateCoordinates();
                if (this.ChartSet != null) this.ChartSet.Repaint();
                // After a direct creation, an earlier subscription is dropped so a late
                // OnBarsArrived cannot overwrite the new bars.
                if (m_SubscriptionHandle != -1)
                {
                    SymbolProvider.Instance.UnRegisterSubscriber(m_SubscriptionHandle);
                    m_SubscriptionHandle = -1;
                }
            }
            else
            {
                m_Bars = null;
                Initialize();
                m_WaitingForData = true;
                Raise_BarsUpdated();
                if (TimeAxis != null) TimeAxis.UpdateCoordinates();
                if (this.ChartSet != null) this.ChartSet.Repaint();
                // The old handle is released before a new one is taken, so the object holds at
                // most one subscription. A handle of -1 means none.
                if (m_SubscriptionHandle != -1)
                {
                    SymbolProvider.Instance.UnRegisterSubscriber(m_SubscriptionHandle);
                }
                m_SubscriptionHandle = SymbolProvider.Instance.RegisterSubscriber(bsi, new BarsArrived(OnBarsArrived), false);
            }

        }
        /// <summary>
        /// Handles bars arrivale (probably bars for RT symbol
        /// </summary>
        /// <param name="results"></param>
        protected void OnBarsArrived(BSRequestResults results)
        {
            // Bars queued for a subscription dropped since then are stale.
            if (results.Handle != m_SubscriptionHandle)
                return;
            m_WaitingForData = false;
            m_bError = false;
            m_sErrorMessage = string.Empty;
            // Bars are taken even when the request failed. The error flag and message are cleared
            // on every arrival and set again only on failure.
            m_Bars = results.Bars;
            if (results.Success == false)
            {
                // something's wrong, cancel subscriptions
                UndoRTSubstription();
                m_bError = true;
                m_sErrorMessage = results.ErrorMessage;
            }
            PrepareTimePoints();
            Initialize();
            Raise_BarsUpdated();
            if (TimeAxis != null) TimeAxis.UpdateCoordinates();
            if (this.ChartSet != null)
            {
                this.ChartSet.Repaint();
            }
        }
        protected override void TimeAxis_CoordinatesUpdated(object sender, EventArgs e)
        {
            Initialize();
        }
        /// <summary>
        /// This method should be called when bars are available
        /// </summary>
        protected abstract void Initialize();
        protected override void OnDisconnected()
        {
            base.OnDisconnected();
            // Unhooked so a disconnected object no longer reacts to chart property changes.
            this.ChartSet.ChartProperties.Changed -= new EventHandler(ChartProperties_Changed);
            if (m_MainBarSeries != null) m_MainBarSeries.BarsUpdated -= MainBarSeries_BarsUpdated;
            m_MainBarSeries = null;
        }
        protected override void OnConnected(ChartPanel oldPanel)
        {
            base.OnConnected(oldPanel);
            ChartSet.ChartProperties.Changed += new EventHandler(ChartProperties_Changed);
            m_MainBarSeries = this.ChartSet.ChartProperties.MainBarSeriesDO;

            // The main series itself does not listen to its own updates.
            if (m_MainBarSeries != null && ReferenceEquals(m_MainBarSeries, this) == false)
                m_MainBarSeries.BarsUpdated += MainBarSeries_BarsUpdated;

            if (m_bDependsOnMainBarSeries)
                UpdateBars();
        }
        private void ChartProperties_Changed(object sender, EventArgs e)
        {
            // Acts only when the main series object has changed. The old handler is removed before
            // the new one is added so handlers are never doubled.
            if (ReferenceEquals(m_MainBarSeries, this.ChartSet.ChartProperties.MainBarSeriesDO) == false)
            {
                if (m_MainBarSeries != null) m_MainBarSeries.BarsUpdated -= MainBarSeries_BarsUpdated;
                m_MainBarSeries = this.ChartSet.ChartProperties.MainBarSeriesDO;
                if (m_MainBarSeries != null && ReferenceEquals(m_MainBarSeries, this) == false)
                    m_MainBarSeries.BarsUpdated += MainBarSeries_BarsUpdated;
                // With no main series left, UpdateBars clears the time points and raises
                // BarsUpdated.
                if (m_MainBarSeries == null)
                    UpdateBars();
            }
        }
        private void MainBarSeries_BarsUpdated(object sender, EventArgs e)
        {
            BarSeriesDO mainBarsDO = this.ChartSet != null ? this.ChartSet.ChartProperties.MainBarSeriesDO : null;
            // Events from a series that is no longer the main one are ignored.
            if (m_bDependsOnMainBarSeries && sender != this && sender == mainBarsDO)
                UpdateBars();
        }
        
        protected void UndoRTSubstription()
        {
            if (m_SubscriptionHandle != -1)
            {
                SymbolProvider.Instance.UnRegisterSubscriber(m_SubscriptionHandle);
                m_SubscriptionHandle = -1;
            }
        }
        /// <summary>
        /// This method fills the list of datetime points on which calcs are based.
        /// </summary>
        protected virtual void PrepareTimePoints()
        {
            m_TimePoints.Clear();
            if (m_Bars != null)
            {
                foreach (Bar bar in m_Bars)
                    m_TimePoints.Add(bar.DateTime);
            }
        }
        #region	Dispose Pattern
		/// <summary>
		/// Call Dispose to free resources explicitly.  You can also rely on the
		/// object's finalizer to automatically free resources, but because the exact
		/// garbage collection time is indeterminate, explicitly disposing of expensive
		/// resources is preferred.
		/// </summary>
		public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

		private bool disposed = false;

		protected void Dispose(bool disposing)
		{
			if(!disposed)
			{
				if(disposing)
				{
					// Terminate any downloading data
					if (this.TimeAxis != null) this.TimeAxis.CoordinatesUpdated -= new EventHandler(TimeAxis_CoordinatesUpdated);
                    // Unregistered so the provider stops calling OnBarsArrived on a disposed
                    // object.
                    if (m_SubscriptionHandle != -1)
                    {
                        SymbolProvider.Instance.UnRegisterSubscriber(m_SubscriptionHandle);
                        m_SubscriptionHandle = -1;
                    }
				}
			}
			// Set on every path, so a second Dispose call does nothing.
			disposed = true;
		}

		/// <summary>
		/// Close/release all resources used.
		/// 
		/// WARNING - This method cannot safely reference any
		/// class data members since the object may not be in a valid state
		/// to be referenced. Consider setting pointers to null instead.
		/// </summary>
		~BarsRelatedDrawingObject()
		{
			Dispose(false);
		}
        #endregion

         [OnDeserializing]
        internal void OnDeserializing(StreamingContext context)
         {
             // Field initialisers do not run when the formatter deserialises, so the list, flag
             // and -1 handle are set here. A stored handle would have no meaning after loading.
             m_TimePoints = new List<DateTime>();
             m_WaitingForData = false;
             m_SubscriptionHandle = -1;
         }
         [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            // Bars are not saved, so they are fetched again after loading.
            if(m_bDependsOnMainBarSeries)
                UpdateBars();
            else
                SubscribeToBarsUpdate();
        }
         protected bool m_bError = false;
         protected string m_sErrorMessage = string.Empty;

         private ReadWriteHelper m_RW = null;
		 public override ReadWriteHelper RW_Helper
		 {
			 get
			 {
				 if( m_RW == null)
				 {
					 // Created once on first use and reused afterwards.
					 m_RW = new ReadWriteHelper(Write, Read_v1);
				 }
				 return m_RW;
			 }
		 }
		 public override RW_Version RW_Version
		 {
			 get { return new RW_Version(1);}
		 }
		 public void Read_v1( ReadWriteLib.ReadWriter rw)
		 {
			 RW_Version version = rw.ReadVersion();
             base.RW_Helper.Read(rw,version);
             rw.Read("DependsOnMain", ref m_bDependsOnMainBarSeries);
		 }
		 public void Write( ReadWriteLib.ReadWriter rw)
		 {
		 	rw.WriteVersion(base.RW_Version);
			// Write order must match Read_v1: version, base data, then the DependsOnMain flag
			// under the same key.
			base.RW_Helper.Write(rw);
            rw.Write("DependsOnMain", m_bDependsOnMainBarSeries);
		 }
	}	
}
