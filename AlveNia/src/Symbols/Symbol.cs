/*
 * Keeps one symbol's price bars per time frame in a cache backed by a binary file, and builds bar
 * series from them for callers. New data enters through GetLatestData (CSV feeds only),
 * OnBarListArrived and OnSetOfTicksArrived. Each of these changes the cache under
 * m_cacheLockObject and then calls Refresh, which recomputes the 52-week high and low flags from
 * the last minute bars. CreateBarProxy first loads the saved cache and derives any missing time
 * frame from the minute list, then cuts out the requested range, following Trainer.CurrentTime
 * where the range is tied to now. SaveCacheData writes the cache only after a bar-list change, and
 * Write/Read_v3 persist the name, feed, ID, properties and statistics.
 */
namespace AlveNia.Symbols
{
    using System;
    using System.Collections.Generic;
    using ReadWriteLib;
    using AlveNia.Symbols.Data;
    using static AlveNia.Symbols.Data.PriceRange;
    using AlveNia.Symbols.DataFeeds;
    using AlveNia.CommonTypes;
    using AlveNia.TrainingMode;
    
    /// <summary>
    /// A symbol's cached bars, its 52-week statistics and its serialized description, with all
    /// cache access done under one lock.
    /// </summary>
    public class Symbol : ISymbol, IReadWriteByReference<SymbolProvider>, IReadWritable
    {
        /// <summary>
        /// Built on first use of RW_Helper.
        /// </summary>
        private ReadWriteHelper m_RW;  
        protected string		  m_Name;
        /// <summary>
        /// Maps each time frame to its BarList; it is loaded from and saved to BinaryFileName, so
        /// it can exist only once m_ID is known.
        /// </summary>
        protected CacheKeeper m_Cache;
        protected SymbolProperties	  m_Properties;
        private AlveNia.Symbols.DataFeeds.DataFeed     m_DataFeed;
        protected int m_ID;
        /// <summary>
        /// Read and written only when the data feed is a CSVFile.
        /// </summary>
        protected string m_CSVFileName = string.Empty;
        protected SymbolStatInfo m_StatInfo;
        /// <summary>
        /// Set by bar-list arrivals and CSV loads, and cleared only by a successful SaveCacheData.
        /// </summary>
        private bool m_Dirty = false;
        /// <summary>
        /// Guards m_Cache and the updates to m_StatInfo; every public cache reader and writer takes
        /// it except LoadAllCache.
        /// </summary>
        private object m_cacheLockObject = new object();
        
        #region Consctructors

        public Symbol( string name, int id, SymbolProperties symbolProperties, DataFeed dataFeed)
        {
            m_Name = name;
            m_ID = id;
            m_DataFeed = dataFeed;
            m_Properties = symbolProperties;
            m_Properties["Name"] = name;
            m_StatInfo = SymbolStatInfo.Default;

            // Must run after m_ID is set, because the cache file name is built from the ID.
            CreateCacheKeeper();                          
        }

        /// <summary>
        /// Leaves every field at its default, m_Cache included; a Read_v method fills the fields
        /// and creates the cache keeper.
        /// </summary>
        public Symbol()
        {
        }

        #endregion
        #region public properties

        public string Name 
        {
            get { return m_Name;  }
        }
        public string AlternativeName
        {
            get 
            { 
                string ldrPostfix = "";
                // The postfix is added only when leader identification is on and the leader is a
                // market sector or industry; in every other case the plain name is returned.
                if (Preferences.Instance.UseLeaderIdentification)
                {
                    if (Properties.Leader == Symbols.Leader.MarketSector)
                        ldrPostfix = Preferences.Instance.MarketSectorLeaderPostfix;
                    else if (Properties.Leader == Symbols.Leader.Industry)
                        ldrPostfix = Preferences.Instance.IndustryLeaderPostfix;
                }

                return m_Name + ldrPostfix; 
            }
        }
        public AlveNia.Symbols.DataFeeds.DataFeed DataFeed
        {
            get { return m_DataFeed; }
            set { m_DataFeed = value; }
        }
        public SymbolProperties Properties
        {
            get { return m_Properties;}
            set { m_Properties = value;}
        }
        public SymbolStatInfo StatInfo
        {
            get { return m_StatInfo;}
        }
        public Bar LastBar( TimeFrame timeFrame )
        {
            Bar result = null;
            BarList barList;
            int count;          
            lock (m_cacheLockObject)
            {
                // Returns a clone of the newest bar, so callers cannot change the cached bar;
                // gives null when the time frame is not cached or its list is empty.
                if (m_Cache.TryGetValue( timeFrame, out barList))
                {
                   count =  barList.Count;
                   if (count > 0)
                       result = (Bar)barList[count - 1].Clone();
                }
            }
            return result;
        }

        public bool Dirty {
            get { return m_Dirty;}
        }

        #endregion
        #region public methods

        /// <summary>
        /// Throws SymbolsException if the symbol provider already holds the new name, and leaves
        /// the symbol unchanged in that case.
        /// </summary>
        public void Raname(string newName)
        {
            if (SymbolProvider.Instance.IsInBase(newName))
                throw new SymbolsException(string.Format(SymbolDescr.SymbolWithSameNameExsist, newName));

            m_Name  = newName;
            // Keeps the "Name" property in step with m_Name, as the constructor and the Read
            // methods do.
            this.Properties["Name"] = newName;        
        }
        /// <summary>
        /// Recomputes the "near" and "today" 52-week flags from the minute list, and does nothing
        /// when the statistics are invalid or no minute bars exist.
        /// </summary>
        public void Refresh()
        {       
            BarList barList;
            Bar lastBar;
            int barCount;
            Bar bar;

            lock (m_cacheLockObject)
            {
                if (!m_StatInfo.IsValid)
                    return;

                if (m_Cache.TryGetValue(TimeFrame.TF_MINUTE, out barList))
                {
                    if (barList.Count > 0)
                    {
                        lastBar = barList[barList.Count - 1];

                        // Near the high means the close is more than 95% of High52: with a high of
                        // 100, a close of 96 sets the flag and a close of 95 does not. A zero high
                        // leaves the flag false instead of dividing by zero.
                        if ( m_StatInfo.High52 != 0)
                            m_StatInfo.IsHigh52Near = (lastBar.Close/ m_StatInfo.High52 * 100) > 95;
                        else
                            m_StatInfo.IsHigh52Near = false;

                        // Near the low means the close is less than 5% above Low52: with a low of
                        // 50, a close of 52 gives 4 and sets the flag, while 53 gives 6 and does
                        // not.
                        if (m_StatInfo.Low52 != 0)
                            m_StatInfo.IsLow52Near = (lastBar.Close / m_StatInfo.Low52 - 1) * 100 < 5;
                        else
                            m_StatInfo.IsLow52Near = false;

                        m_StatInfo.IsHigh52Today = false;
                        m_StatInfo.IsLow52Today = false;

                        // Walks back from the bar before the last through the bars dated the same
                        // day as the last bar. It stops at a null bar, at a change of date, or
                        // once both "today" flags are set.
                        barCount = 1;
                        while (barCount < barList.Count)
                        {
                            bar = barList[barList.Count - 1 - barCount];
                            if (bar == null) break;
                            if (bar.DateTime.Date != lastBar.DateTime.Date) break;
                            
                            if (!m_StatInfo.IsHigh52Today  && bar.High >= m_StatInfo.High52) m_StatInfo.IsHigh52Today = true;
                            if (!m_StatInfo.IsLow52Today && bar.Low <= m_StatInfo.Low52) m_StatInfo.IsLow52Today = true;
                            
                            if (m_StatInfo.IsLow52Today && m_StatInfo.IsHigh52Today) break;

                            barCount++;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Widens High52 and Low52 from the bars in every cached time frame that lie within 364
        /// days before LastUpdateDate; it only ever raises the high or lowers the low.
        /// </summary>
        public void RecheckHighLow52()
        {       
            double high;
            double low;

            lock (m_cacheLockObject)
            {
                high = 0;
                low = double.MaxValue;

                foreach (KeyValuePair<TimeFrame, BarList> kvp in m_Cache)
                {
                    foreach (Bar bar in kvp.Value)
                    {
                        // The difference is negative for bars after LastUpdateDate, so those bars
                        // are included.
                        if ((m_StatInfo.LastUpdateDate - bar.DateTime).Days > 364) continue;

                        high = Math.Max(high, bar.High);
                        low = Math.Min(low, bar.Low);
                    }
                }
                // If no bar qualified, high is still 0 and low is still double.MaxValue, so both
                // stored values stay as they were.
                m_StatInfo.High52 = Math.Max(m_StatInfo.High52, high);
                m_StatInfo.Low52 = Math.Min(m_StatInfo.Low52, low);
            }
        }
        public override string ToString()
        {
            return m_Name;
        }
        #endregion
        #region ISymbol Members

        /// <summary>
        /// Returns unique id of the symbol
        /// </summary>
        public int ID
        {
            get { return m_ID;}
            set { m_ID = value;}
        }
        /// <summary>
        /// Returns name of cache file for given symbol 
        /// </summary>
        public string BinaryFileName
        {
            get 
            {
                // The ID is zero-padded to six digits, so ID 42 gives s000042.dat in the symbols
                // cache folder.
                return string.Format(Folders.SymbolsCache + @"\s{0:D6}.dat", m_ID);
            }
        }
        public string CSVFileName
        {
            get { return m_CSVFileName; }
            set { m_CSVFileName = value; }
        }
        /// <summary>
        /// save priceList to binary file if dirty
        /// </summary>
        /// <returns></returns>
        public virtual bool SaveCacheData()
        {
            lock (m_cacheLockObject)
            {
                // Save is attempted only when something changed, and the flag is cleared only when
                // it succeeds, so a failed save is tried again on the next call.
                if ( m_Dirty && m_Cache.Save() ) 
                {
                    m_Dirty = false;
                    return true;
                }
                else return false;
            }
        }
        /// <summary>
        /// load all cached data from cache file
        /// </summary>
        public CacheKeeper LoadAllCache()
        {
            // Runs without taking m_cacheLockObject, unlike the other cache accessors.
            return m_Cache.LoadAllCahce();
        }
        /// <summary>
        /// Returns a clone of the cached list, or null when the time frame has no list.
        /// </summary>
        public BarList GetCachedBarListClone( TimeFrame tf )
        {
            BarList result = null;
            BarList srcBarList;
            lock (m_cacheLockObject)
            {
                if (m_Cache.TryGetValue(tf, out srcBarList))
                    result = (BarList)srcBarList.Clone();
            }            

            return result;
        }
        
        public virtual BarSeriesProxy CreateBarProxy(BarSeriesInfo bsInfo)
        {
            // The bars an earlier session saved are read once, before the lists are first used.
            lock (m_cacheLockObject) m_Cache.LoadAllCahce();
            // Builds a missing derived time frame from the minute list before the range is cut;
            // this takes the lock on its own, so it runs between the two locked blocks.
            PrepareDataForTimeFrame(bsInfo.TimeFrame);
            BarSeriesProxy barListProxy = null;
            DateTime dt;
            lock (m_cacheLockObject)
            {
                switch (bsInfo.RangeType)
                {
                    case RangeType.LastNBars:
                        barListProxy = CreateBarProxy(bsInfo.Number, bsInfo.TimeFrame);
                        break;
                    case RangeType.DateToDate:
                        barListProxy = CreateBarProxy(bsInfo.StartDate, bsInfo.EndDate, bsInfo.TimeFrame);
                        break;
                    case RangeType.DateToNow:
						// DateToNow and the LastN weeks, months and years ranges end at
						// Trainer.CurrentTime, so in training mode they stop at the simulated
						// clock.
						barListProxy = CreateBarProxy(bsInfo.StartDate, Trainer.CurrentTime, bsInfo.TimeFrame);
                        break;
                    case RangeType.NBarsFromDate:
                        barListProxy = CreateBarProxy(bsInfo.EndDate, bsInfo.Number, bsInfo.TimeFrame);
                        break;
                    case RangeType.All:
                        barListProxy = CreateBarProxy(bsInfo.TimeFrame);
                        break;
                    case RangeType.LastNDays:
                        barListProxy = CreateBarProxy(bsInfo.TimeFrame, bsInfo.Number);
                        break;
                    case RangeType.LastNWeeks:
						// LastNWeeks goes back seven days per week: with Number 2 the range starts
						// 14 days before the current time.
						dt = Trainer.CurrentTime.AddDays(- bsInfo.Number * 7);
						barListProxy = CreateBarProxy(dt, Trainer.CurrentTime, bsInfo.TimeFrame);
                        break;
                    case RangeType.LastNMonthes:
						dt = Trainer.CurrentTime.AddMonths(-bsInfo.Number);
						barListProxy = CreateBarProxy(dt, Trainer.CurrentTime, bsInfo.TimeFrame);
                        break;
                    case RangeType.LastNYears:
						dt = Trainer.CurrentTime.AddYears(-bsInfo.Number);
						barListProxy = CreateBarProxy(dt, Trainer.CurrentTime, bsInfo.TimeFrame);
                        break;
                }
            }
            // Null here means the range type matched none of the cases; a missing time frame has
            // already thrown NoPriceDataException in the helper.
            if( barListProxy == null) throw new SymbolsException();   

            // A symbol under a what-if test gets its gap and noise on every series made of it.
            WhatIf.SymbolWhatIfSettings whatIf;
            if (WhatIf.WhatIfSymbols.Instance.TryGetSettings(this, out whatIf))
                barListProxy.ApplyWhatIfConfig(whatIf);

            return barListProxy;
        }

        #region inner formers of BarList

        /// <summary>
        /// Takes the last numOfBars bars, either of the whole list or of the bars up to
        /// Trainer.CurrentTime in training mode; throws NoPriceDataException when the time frame is
        /// not cached.
        /// </summary>
        private BarSeriesProxy CreateBarProxy(int numOfBars, TimeFrame timeFrame)
        {
            BarList barList;
            if (m_Cache.TryGetValue(timeFrame, out barList))
            {
                BarList clonedList = new BarList(timeFrame);
                
                int startIndex = 0;
                int afterEndIndex = 0;
                switch (Trainer.State)
                {
                    case TrainingState.Off:
                        // The second value is a count passed to GetRange, not an index. With 10
                        // bars and numOfBars 3 it takes bars 7 to 9; with numOfBars 20 it takes
                        // all 10 from index 0.
                        startIndex = Math.Max( barList.Count - numOfBars, 0);
                        afterEndIndex = Math.Min(numOfBars, barList.Count);
                        break;
                    case TrainingState.On:
                        // Steps back off a bar that is later than the clock, then moves forward
                        // over every following bar still at or before it, so beforeEndindex ends
                        // on the last bar not after the current time.
                        int beforeEndindex = barList.FindClosestIndexByTime(Trainer.CurrentTime);
                        if (beforeEndindex > 0 && barList[beforeEndindex].DateTime > Trainer.CurrentTime) beforeEndindex--;
                        // When that index is 0 or below, start and count stay 0 and the series is
                        // empty.
                        if (beforeEndindex > 0)
                        {
                            while (beforeEndindex < barList.Count - 1 && barList[beforeEndindex + 1].DateTime <= Trainer.CurrentTime)
                                beforeEndindex++;
                            
                            // With beforeEndindex 5 and numOfBars 3, this takes the three bars 3
                            // to 5.
                            startIndex = Math.Max(0, beforeEndindex - numOfBars + 1);
                            afterEndIndex = Math.Min(numOfBars, beforeEndindex + 1);
                        }
                        break;
                }
                clonedList.AddRange(barList.GetRange( startIndex, afterEndIndex ));
                return new BarSeriesProxy(clonedList, timeFrame);
            }
            else throw new NoPriceDataException(this, timeFrame);
        }
        /// <summary>
        /// Returns the bars from the one found for startTime through the last one not after
        /// endTime, both ends included and clamped to the list.
        /// </summary>
        private BarSeriesProxy CreateBarProxy(DateTime startTime, DateTime endTime, TimeFrame timeFrame)
        {
            BarList barList;
            if (m_Cache.TryGetValue(timeFrame, out barList))
            {
                int startIndex = barList.FindClosestIndexByTime( startTime );
                int afterEndIndex = barList.FindClosestIndexByTime(endTime);
                // The end bar steps back one when the closest bar lies after endTime, so no bar
                // later than endTime is included.
                if (afterEndIndex > 0 && barList[afterEndIndex].DateTime > endTime) afterEndIndex--;
                
                startIndex = Math.Max( startIndex, 0 );
                afterEndIndex = Math.Min(barList.Count - 1, afterEndIndex);

                BarList clonedList = new BarList(timeFrame);
                // The range is inclusive: a start of 2 and an end of 6 give five bars.
                clonedList.AddRange(barList.GetRange(startIndex, afterEndIndex - startIndex + 1));
                return new BarSeriesProxy(clonedList, timeFrame);
            }
            else throw new NoPriceDataException(this, timeFrame);

        }
        /// <summary>
        /// Takes up to numOfBars bars ending at the last bar not after endTime.
        /// </summary>
        private BarSeriesProxy CreateBarProxy(DateTime endTime, int numOfBars, TimeFrame timeFrame)
        {
            BarList barList;
            if (m_Cache.TryGetValue(timeFrame, out barList))
            {
                int endIndex = barList.FindClosestIndexByTime(endTime);
                if (barList[endIndex].DateTime > endTime) endIndex--;
                // With endIndex 9 and numOfBars 4, the start is 6 and bars 6 to 9 are taken; a
                // start below 0 is raised to 0.
                int startIndex = endIndex - numOfBars + 1;
                startIndex = Math.Max(startIndex, 0);
                endIndex = Math.Min(barList.Count - 1, endIndex);

                BarList clonedList = new BarList(timeFrame);
                clonedList.AddRange(barList.GetRange(startIndex, endIndex - startIndex + 1));
                return new BarSeriesProxy(clonedList, timeFrame);
            }
            else throw new NoPriceDataException(this, timeFrame);
        }
        /// <summary>
        /// Copies the whole cached list for the time frame into a new BarList.
        /// </summary>
        private BarSeriesProxy CreateBarProxy(TimeFrame timeFrame)
        {
            BarList barList;
            if (m_Cache.TryGetValue(timeFrame, out barList))
            {
                BarList clonedList = new BarList(timeFrame);
                clonedList.AddRange(barList);
                return new BarSeriesProxy(clonedList, timeFrame);
            }
            else throw new NoPriceDataException(this, timeFrame);
        }
        /// <summary>
        /// Returns the bars of the last numOfDays distinct dates, ending at the newest bar, or in
        /// training mode at the last bar not after Trainer.CurrentTime.
        /// </summary>
        private BarSeriesProxy CreateBarProxy(TimeFrame timeFrame, int numOfDays)
        {
            BarList barList;
            if (m_Cache.TryGetValue(timeFrame, out barList))
            {
                int endIndex = 0;
                switch (Trainer.State)
                {
                    case TrainingState.Off:
                        endIndex = barList.Count - 1;
                        break;
                    case TrainingState.On:
                        endIndex = barList.FindClosestIndexByTime(Trainer.CurrentTime);
                        if (endIndex > 0 && barList[endIndex].DateTime > Trainer.CurrentTime) endIndex--;
                        break;
                }

                int afterEndIndex = endIndex;

                // Starts at -1 so the date of the end bar counts as 0. The loop stops once it
                // steps past the first bar met of the date that would be one too many.
                int daysCounter = -1;
                DateTime prevDate = new DateTime(0);
                DateTime dt;
                while (daysCounter < numOfDays && endIndex >= 0)
                {
                    dt = barList[endIndex].DateTime.Date;
                    if (dt != prevDate) daysCounter++;
                    prevDate = dt;
                    endIndex--;
                }
                // Example: dates [1,1,2,2,3,3] with numOfDays 2 stop with endIndex 0 after
                // reaching date 1, so +2 starts at index 2 and gives dates 2 and 3. If the list
                // runs out first, endIndex is -1 and +1 starts at 0.
                endIndex = daysCounter < numOfDays ? endIndex + 1 : endIndex + 2;
                BarList clonedList = new BarList(timeFrame);
                clonedList.AddRange(barList.GetRange(endIndex, afterEndIndex - endIndex + 1));
                return new BarSeriesProxy(clonedList, timeFrame);
            }
            else throw new NoPriceDataException(this, timeFrame);
        }

        #endregion

        /// <summary>
        /// Adds one to the volume of the newest minute bar; does nothing without a non-empty minute
        /// list.
        /// </summary>
        public void Add1ToVolume()
        {
            BarList barList;
            lock (m_cacheLockObject)
            {
                if (m_Cache.TryGetValue(TimeFrame.TF_MINUTE, out barList))
                {
                    if( barList.Count > 0 )
                        barList.LastBar.Volume += 1;
                }
            }
        }
        
        /// <summary>
        /// Merges ticks into the minute list and returns true when a close price changed or a new
        /// minute bar was started. Ticks are ignored if the symbol has no minute bars yet.
        /// </summary>
        public bool OnSetOfTicksArrived( List<Tick> tickSet )
        {
            bool res = false;                        
            BarList minuteList;
            Bar minuteBar;
            List<TimeFrame> keysToRemove;
            BarList newBSProxy;
            
            lock (m_cacheLockObject)
            {
                if (!m_Cache.TryGetValue(TimeFrame.TF_MINUTE, out minuteList)) return res;
                if (minuteList.Count == 0) return res;

                minuteBar = minuteList.LastBar;
                if (minuteBar == null) return res;

                foreach (Tick tick in tickSet)
                {                    
                    // Seconds are ignored: with a last bar at 10:15, a tick at 10:15:40 updates
                    // that bar, and one at 10:16:20 starts a new bar. Ticks older than the current
                    // bar are dropped.
                    if (DateTimeBelognsToSameMinute(minuteBar.DateTime, tick.DateTime))
                    {
                        // A tick that adds only volume, at an unchanged price, does not count as a
                        // change.
                        if (!res) 
                            res = minuteBar.Close != tick.Price;

                        minuteBar.Close = tick.Price;
                        minuteBar.ArrangeHightLowWithClose();
                        minuteBar.Volume += tick.Size;
                    }
                    else if (tick.DateTime > minuteBar.DateTime)
                    {
                        // Later ticks in the set are compared with this new bar.
                        minuteBar = CreateMinuteBarByFirstTick(tick);
                        minuteList.Add(minuteBar);
                        res = true;
                    }
                }
                if (res)
                {//minute data changed - rebuild the other time frames
                    // The keys are collected first so the cache is not changed while its keys are
                    // being enumerated. Daily bars come from the feed and are left as they are.
                    keysToRemove = new List<TimeFrame>();
                    foreach (TimeFrame key in m_Cache.Keys)
                    {
                        switch (key)
                        {
                            case TimeFrame tf when tf == TimeFrame.TF_MINUTE || tf == TimeFrame.TF_DAILY:
                                break;
                            default:
                                keysToRemove.Add(key);
                                break;
                        }
                    }

                    foreach (TimeFrame tFrame in keysToRemove)
                    {
                        m_Cache.Remove(tFrame);
                        // Each derived time frame is rebuilt in full from the minute list.
                        newBSProxy = minuteList.Transform(tFrame);
                        m_Cache.Add(tFrame, newBSProxy);
                    }
                    
                }
            }
            // Refresh runs after the lock is released and takes the lock itself.
            if (res)
                Refresh();

            return res;
        }
        /// <summary>
        /// Merges a bar list from a feed into the cache and marks the symbol dirty so the next
        /// SaveCacheData writes it.
        /// </summary>
        public void OnBarListArrived(BarList barList)
        {
			BarList listInCache;
            lock (m_cacheLockObject)
            {
                this.SetDirty();
                // New bars join the bars an earlier session saved.
                m_Cache.LoadAllCahce();

                // The first list for a time frame is stored as given; later lists are joined into
                // the cached one.
                if (!m_Cache.TryGetValue(barList.TimeFrame, out listInCache))
                    m_Cache.Add(barList.TimeFrame, barList);
                else
                    listInCache.JoinLists(barList);
            }
            Refresh();
        }
        /// <summary>
        /// Only a CSV feed loads synchronously, and it replaces the whole list for the time frame.
        /// Like the online feeds it fills the base lists, minute or daily by the request's
        /// periodicity; the other time frames are built from the minute list. A null or empty
        /// result leaves the cache as it was.
        /// </summary>
        public virtual void GetLatestData(BarSeriesInfo bsInfo)
        {            
            if(DataFeed is CSVFile)
            {                  
                // The request is cloned so changing its time frame does not affect the caller's
                // object.
                bsInfo = (BarSeriesInfo)bsInfo.Clone();
                // Daily periodicity selects the daily list; any other periodicity selects the
                // minute list.
                bsInfo.TimeFrame = bsInfo.PeriodicityType == PriceDataPeriodicityType.Daily ? TimeFrame.TF_DAILY : TimeFrame.TF_MINUTE;
                BarList barList = m_DataFeed.GetBarData( bsInfo );
                if (barList != null && barList.Count > 0)
                {
                    lock (m_cacheLockObject)
                    {
                        SetDirty();
                        // Saved bars are read first, so no later read puts them under the new list.
                        m_Cache.LoadAllCahce();
                        // Any existing list for the time frame is dropped rather than joined,
                        // unlike OnBarListArrived.
                        m_Cache.Remove(bsInfo.TimeFrame);
                        m_Cache.Add(bsInfo.TimeFrame, barList);                       
                    }
                    Refresh();
                }
            }
            else if (DataFeed is OnlineDataFeed)
            {
                // data to list wii begin arrive asynchronously
            }
        }

        #endregion
        #region private
        /// <summary>
        /// Builds a derived time frame from the minute list the first time it is asked for. Minute
        /// and daily lists come only from feeds.
        /// </summary>
        private void PrepareDataForTimeFrame ( TimeFrame tf )
        {
            BarList src, newList;
            if (tf == TimeFrame.TF_MINUTE || tf == TimeFrame.TF_DAILY) return;
			
            lock (m_cacheLockObject)
            {
                // An existing list is reused, so a derived time frame is built only once until
                // OnSetOfTicksArrived rebuilds it.
                if (!m_Cache.ContainsKey(tf))
                {
                    if (m_Cache.TryGetValue(TimeFrame.TF_MINUTE, out src))
                    {
                        // Transform reads the source's TimeFrame, so the minute list is labelled
                        // as minutes before the conversion.
                        src.TimeFrame = TimeFrame.TF_MINUTE;
                        newList = src.Transform(tf);
                        // An empty result is not stored, so the next call tries again, and the
                        // range helpers throw NoPriceDataException meanwhile.
                        if (newList.Count > 0)
                            m_Cache.Add(tf, newList);
                    }
                    else
                        return;
                }
            }
        }
        /// <summary>
        /// Replaces any cache keeper already held; the file name comes from the current m_ID.
        /// </summary>
        private void CreateCacheKeeper()
        {
            m_Cache = new CacheKeeper(this.BinaryFileName);
        }
        /// <summary>
        /// The version that Write produces; RW_Helper maps versions 1 to 3 to their readers.
        /// </summary>
        public ReadWriteLib.RW_Version RW_Version
        {
            get 
            {
                return new RW_Version(3);
            }
        }
        public ReadWriteHelper RW_Helper
        {
            get
            {
                // Created once, with the writer and a reader registered for each known version.
                if (m_RW == null)
                {
                    m_RW = new ReadWriteHelper();

                    m_RW.WriteMethod = new WriteDelegate(this.Write);

                    m_RW.SetReadMethod(new RW_Version(1), new ReadDelegate(this.Read_v1));
                    m_RW.SetReadMethod(new RW_Version(2), new ReadDelegate(this.Read_v2));
                    m_RW.SetReadMethod(new RW_Version(3), new ReadDelegate(this.Read_v3));
                    
                }

                return m_RW;
            }
        }
        /// <summary>
        /// Version 1 stores the feed as a plain name under "DataFeedName".
        /// </summary>
        public void Read_v1(ReadWriter rw)
        {
            m_Name = rw.ReadString("Name");

            string dataFeedName = rw.ReadString("DataFeedName");
            m_DataFeed = DataFeedPool.Instance.GetByName(dataFeedName);

            if(DataFeed is CSVFile)
                m_CSVFileName = rw.ReadString("CSVFileName");

            m_ID = rw.ReadInt("ID");

            // The order of reads after the optional CSV file name is the same in every version:
            // ID, properties, then statistics.
            rw.Read<SymbolProperties>("SymbolProperties", ref m_Properties);
            rw.Read<SymbolStatInfo>("SymbolStatInfo", ref m_StatInfo);

            m_Properties["Name"] = m_Name;

            // The cache keeper is created only after m_ID is read, since its file name depends on
            // the ID.
            CreateCacheKeeper();
            Refresh();
        }
        public void Read_v2(ReadWriter rw)
        {
            m_Name = rw.ReadString("Name");

            // Version 2 stores the feed as a reference resolved through the data feed pool.
            m_DataFeed = rw.ReadByReference<DataFeed, DataFeedPool>
                ("DataFeed", DataFeedPool.Instance);

            if(DataFeed is CSVFile)
                m_CSVFileName = rw.ReadString("CSVFileName");

            m_ID = rw.ReadInt("ID");

            rw.Read<SymbolProperties>("SymbolProperties", ref m_Properties);
            rw.Read<SymbolStatInfo>("SymbolStatInfo", ref m_StatInfo);

            m_Properties["Name"] = m_Name;

            CreateCacheKeeper();
            Refresh();
        }
        /// <summary>
        /// Reads the same names in the same order as Write writes them.
        /// </summary>
        public void Read_v3(ReadWriter rw)
        {
            m_Name = rw.ReadString("Name");

            string dataFeedName = rw.ReadString("DataFeed");
            // "Online" is bound to whatever online feed is current in the pool, not to one stored
            // by name.
            if (dataFeedName == "Online")
                m_DataFeed = DataFeedPool.Instance.CurrentOnlineDataFeed;
            else
                m_DataFeed = DataFeedPool.Instance.GetByName(dataFeedName);

            // The CSV file name is present only when the resolved feed is a CSVFile, matching the
            // condition in Write.
            if (DataFeed is CSVFile)
                m_CSVFileName = rw.ReadString("CSVFileName");

            m_ID = rw.ReadInt("ID");

            rw.Read<SymbolProperties>("SymbolProperties", ref m_Properties);
            rw.Read<SymbolStatInfo>("SymbolStatInfo", ref m_StatInfo);

            m_Properties["Name"] = m_Name;

            CreateCacheKeeper();
            Refresh();
        }
        /// <summary>
        /// Writes the version 3 layout: name, feed, the optional CSV file name, ID, properties,
        /// statistics.
        /// </summary>
        public void Write(ReadWriter rw)
        {
            rw.Write("Name", m_Name);

            // No online feed is stored by name; every online feed is written as "Online".
            if(DataFeed is OnlineDataFeed)
            {
                rw.Write("DataFeed", "Online");
            }
            else
            {
                rw.Write("DataFeed", m_DataFeed.Name);

                if (DataFeed is CSVFile)
                    rw.Write("CSVFileName", m_CSVFileName);
            }

            rw.Write("ID", m_ID);

            rw.Write("SymbolProperties", (IReadWritable)m_Properties);
            rw.Write("SymbolStatInfo", (IReadWritable)m_StatInfo);
        }
        
        /// <summary>
        /// mark current Symbol object as changed 
        /// </summary>
        private void SetDirty()
        {
            // Only sets the flag; clearing it is left to SaveCacheData.
            if (!m_Dirty) 
                m_Dirty = true;
        }
        /// <summary>
        /// Starts a minute bar whose open, high, low and close all equal the tick price and whose
        /// volume is the tick size.
        /// </summary>
        private Bar CreateMinuteBarByFirstTick(Tick tick)
        {
            double price = tick.Price;
            DateTime dt = tick.DateTime;

            // Seconds are cut, so a tick at 10:16:20 gives a bar at 10:16:00.
            if (dt.Second != 0)
                dt = dt.AddSeconds(-dt.Second);

            return new Bar(dt, price, price, price, price, tick.Size);
        }
        /// <summary>
        /// True when both times fall on the same date, hour and minute; seconds and smaller parts
        /// are ignored.
        /// </summary>
        private bool DateTimeBelognsToSameMinute( DateTime dt1, DateTime dt2)
        {
            if (dt1.Date != dt2.Date) return false;
            if (dt1.Hour != dt2.Hour) return false;
            if (dt1.Minute != dt2.Minute) return false;

            return true;
        }
        #endregion
        
        #region IReadWriteByReference<SymbolProvider> Members

        /// <summary>
        /// Symbols are stored by reference as their name, which Raname keeps unique.
        /// </summary>
        public string StringID
        {
            get { return Name; }
        }

        /// <summary>
        /// References are resolved through the single SymbolProvider instance.
        /// </summary>
        public SymbolProvider Factory
        {
            get { return SymbolProvider.Instance; }
        }

        #endregion
    }
}
