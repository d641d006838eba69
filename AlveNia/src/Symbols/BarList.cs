/*
 * Holds price bars of one time frame in time order and provides lookups by time, conversion to a
 * coarser time frame, and merging of newly fetched bars. Add, AddRange, GetRange and Clone share
 * one lock object, but the indexer, BinarySearch, Sort and the search and merge methods do not
 * take it. The searches assume the list is sorted by DateTime, and Check can remove bars that
 * break that order. JoinLists relies on FindClosestIndexByTime and FindByTimeExact of the added
 * list to decide which of its bars go before and after the existing ones.
 */
using System;
using System.Collections.Generic;
using AlveNia.Symbols.Data;

namespace AlveNia.Symbols
{
    [Serializable]
    public class BarList: List<Bar>, ICloneable
    {
        /// <summary>
        /// Orders bars by DateTime alone, so the zero prices of the probe bar in FindByTimeExact
        /// play no part in the search.
        /// </summary>
        private static readonly IComparer<Bar> m_BarComparer = new BarComparer();
        
        private class BarComparer : IComparer<Bar>
        {
            public int Compare(Bar x, Bar y) { return x.DateTime.CompareTo(y.DateTime); }
        }

        /// <summary>
        /// Chooses the merge path in JoinLists, where daily lists take their own branch.
        /// </summary>
        private TimeFrame m_TimeFrame;

        /// <summary>
        /// Taken by the Add, AddRange, GetRange and Clone members declared here. Because they hide
        /// the List methods with new, calls made through a List&lt;Bar&gt; or IList reference skip
        /// this lock.
        /// </summary>
        private object m_lockObject = new object();

        public BarList(TimeFrame tf) 
        {
            m_TimeFrame = tf;
        }

        public new void Add(Bar bar)
        {
            lock(m_lockObject)
            {
                base.Add(bar);
            }
        }

        public new void AddRange(IEnumerable<Bar> collection)
        {
            lock(m_lockObject)
            {
                base.AddRange(collection);
            }
        }

        public new List<Bar> GetRange(int index, int count)
        {
            lock(m_lockObject)
            {
                return base.GetRange(index, count);
            }
        }

        /// <summary>
        /// Returns the index of the bar nearest in time on a non-empty list, using Bar's default
        /// comparison. With bars at 10:00, 10:05 and 10:10, a time of 10:03 gives ~1, and 10:05 (2
        /// min away) beats 10:00 (3 min), so the result is 1. A time of 10:02:30 ties and returns
        /// 0. A time of 11:00 maps to index 2.
        /// </summary>
        public int FindClosestIndexByTime(DateTime time)
        {
            Bar searchBar = new Bar(time, 0, 0, 0, 0, 0);
            int iDirectIndex = BinarySearch(searchBar);
            if (iDirectIndex >= 0)
                return iDirectIndex;

            // The complement of a miss is the insertion point, which equals Count for times after
            // the last bar. Clamping to Count - 1 makes such a time compare the last two bars.
            int iNearestToEndIndex = Math.Min(~iDirectIndex, Count - 1);
            // Insertion point 0 means the time precedes the first bar, so there is no earlier bar
            // to compare with.
            if (iNearestToEndIndex == 0)
                return iNearestToEndIndex;

            // Both spans are the absolute distance between bar and time, so the nearer bar wins.
            TimeSpan tsPrevBar = (this[iNearestToEndIndex - 1].DateTime - time).Duration();
            TimeSpan tsNext = (this[iNearestToEndIndex].DateTime - time).Duration();
            if (tsPrevBar <= tsNext)
                return iNearestToEndIndex - 1;
            else
                return iNearestToEndIndex;
        }

        /// <summary>
        /// Matches only a bar whose DateTime equals time exactly, and returns -1 otherwise.
        /// </summary>
        public int FindByTimeExact(DateTime time)
        {
            Bar searchBar = new Bar(time, 0, 0, 0, 0, 0);
            int iDirectIndex = BinarySearch(searchBar, m_BarComparer);
            int iFinalIndex = (iDirectIndex >= 0) ? iDirectIndex : -1;
            return iFinalIndex;
        }

        /// <summary>
        /// Returns the exact index, or otherwise the insertion point. That point can be Count when
        /// time is after every bar, so it is not always a valid index.
        /// </summary>
        public int FindByTime(DateTime time)
        {
            Bar searchBar = new Bar(time, 0, 0, 0, 0, 0);
            int iDirectIndex = BinarySearch(searchBar);
            int iFinalIndex = (iDirectIndex >= 0) ? iDirectIndex : ~iDirectIndex;
            return iFinalIndex;
        }

        /// <summary>
        /// Aggregates consecutive bars into bars of newTimeFrame. Each new bar starts as a clone of
        /// the first source bar of its interval, is stamped with the interval end from
        /// ClosestLaterTime, and takes the max High, the min Low, the last Close and the summed
        /// Volume. The list must hold at least one bar because this[0] is read first.
        /// </summary>
        public BarList Transform(TimeFrame newTimeFrame)
        {
            BarList newBarList = new BarList(newTimeFrame);
            Bar pvNewBar = null;

            DateTime dtCurrentIntervalEnd = newTimeFrame.ClosestLaterTime(this[0].DateTime);

            for (int i = 0; i < Count; i++)
            {
                Bar pvBar = this[i];
                if (pvNewBar == null)
                {
                    // This runs only for the first bar, since pvNewBar is null only before the
                    // loop's first pass.
                    pvNewBar = (Bar)pvBar.Clone();
                    pvNewBar.DateTime = dtCurrentIntervalEnd;
                }

                if (pvBar.DateTime <= dtCurrentIntervalEnd)
                {
                    // Bar 0 is the clone itself, so merging it again would double its volume.
                    if (i > 0)
                    {
                        pvNewBar.High = Math.Max(pvBar.High, pvNewBar.High);
                        pvNewBar.Low = Math.Min(pvBar.Low, pvNewBar.Low);
                        pvNewBar.Close = pvBar.Close;
                        pvNewBar.Volume += pvBar.Volume;
                    }
                }
                else
                {
                    // A bar past the interval end closes the aggregated bar and opens a new
                    // interval from its own time. If ClosestLaterTime gives 10:05 for 10:01, bars
                    // at 10:01 and 10:03 merge into one bar stamped 10:05, and a bar at 10:06
                    // starts the next one.
                    newBarList.Add(pvNewBar);
                    dtCurrentIntervalEnd = newTimeFrame.ClosestLaterTime(pvBar.DateTime);
                    pvNewBar = (Bar)pvBar.Clone();
                    pvNewBar.DateTime = dtCurrentIntervalEnd;
                }
            }

            // Flushes the bar still being built when the loop ends.
            if (pvNewBar != null)
                newBarList.Add(pvNewBar);
            
            return newBarList;
        }

        /// <summary>
        /// Merges addition into this list; both lists must be non-empty. Bars of addition strictly
        /// earlier than our first bar are prepended. Then daily lists take their own branch, and
        /// other lists replace our last bar with addition's bar at the same time and append the
        /// bars after it. If no bar matches that time, only addition bars strictly later than our
        /// last bar are appended.
        /// </summary>
        public void JoinLists(BarList addition)
        {
            // if addition has earlier data - insert them into the list first
            DateTime dtAdditionFirstBarDateTime = addition[0].DateTime;
            DateTime dtAdditionLastBarDateTime = addition[addition.Count - 1].DateTime;
            DateTime dtOurFirstBarDateTime = this[0].DateTime;
            DateTime dtOurLastBarDateTime = this[Count - 1].DateTime;

            if (dtAdditionFirstBarDateTime < dtOurFirstBarDateTime)
            {
                Sort();
                // Finds how many bars of addition come before our first bar. A nearest bar that is
                // earlier than ours is counted too, so only strictly earlier bars are inserted.
                int iEarlierBarsCount = addition.FindClosestIndexByTime(dtOurFirstBarDateTime);
                if (iEarlierBarsCount != -1)
                {
                    // Example: addition has 09:00, 09:05 and 09:10. If our first bar is 09:12, the
                    // nearest index is 2 and 09:10 is earlier, so the count becomes 3 and all
                    // three bars are inserted. If our first bar is 09:05, the index is 1 and that
                    // bar is not earlier, so only 09:00 is inserted.
                    if (addition[iEarlierBarsCount].DateTime < dtOurFirstBarDateTime)
                        iEarlierBarsCount++;
                    InsertRange(0, addition.GetRange(0, iEarlierBarsCount));
                }
            }

            // join quotes list with the rest of data
            // on daily charts check last bar! 
            // It may be updated on this daily update
            if (m_TimeFrame == TimeFrame.TF_DAILY)
            {
                // Captured before the loop, so later writes to the last slot do not move the
                // cutoff.
                Bar oldLastBar = this[Count - 1];
                for (int count = 0; count < addition.Count; count++)
                {
                    if (addition[count].DateTime < oldLastBar.DateTime)
                        continue;
                    // The first addition bar at or after our last bar overwrites that bar even
                    // when it is later. With our last bar on Monday and addition bars for Monday
                    // and Tuesday, Monday is replaced and Tuesday is appended. If every addition
                    // bar is earlier, nothing changes.
                    this[Count - 1] = addition[count];
                    if (count < addition.Count - 1)
                        AddRange(addition.GetRange(count + 1, addition.Count - count - 1));
                    break;
                }
                // Daily lists never reach the general path below.
                return;
            }

            // Runs only when addition reaches at least the time of our last bar. Otherwise nothing
            // is appended.
            if (dtAdditionLastBarDateTime >= dtOurLastBarDateTime)
            {
                int iFoundIndex = addition.FindByTimeExact(dtOurLastBarDateTime);
                if (iFoundIndex >= 0)
                {
                    // Addition's bar at our last time replaces ours, and every later addition bar
                    // is appended after it.
                    this[Count - 1] = addition[iFoundIndex];
                    iFoundIndex++;
                    if (iFoundIndex < addition.Count)
                        AddRange(addition.GetRange(iFoundIndex, addition.Count - iFoundIndex));
                }
                else
                {
                    // Without an exact match, a linear scan finds the first addition bar strictly
                    // later than our last bar.
                    int iFirstFuturesIndex = -1;
                    for (int i = 0; i < addition.Count; i++)
                    {
                        if (addition[i].DateTime > dtOurLastBarDateTime)
                        {
                            iFirstFuturesIndex = i;
                            break;
                        }
                    }

                    if (iFirstFuturesIndex >= 0)
                        AddRange(addition.GetRange(iFirstFuturesIndex, addition.Count - iFirstFuturesIndex));
                }
            }
        }

        public void Check()
        {
            Check("BarList is corrupt", false);
        }

        public void Check(string errorMessage)
        {
            Check(errorMessage, false);
        }

        /// <summary>
        /// Walks adjacent pairs looking for a bar whose time is not later than the one before it.
        /// With removeWrongBars it removes each such bar; without it, it stops at the first one.
        /// Example: times 1, 3, 2, 4 lose the 2, and then 3 is compared with 4.
        /// </summary>
        public void Check(string errorMessage, bool removeWrongBars)
        {
            if (Count > 1)
            {
                bool bErrorFound = false;
                for (int i = 1; i < Count; i++)
                {
                    if (this[i - 1].DateTime >= this[i].DateTime)
                    {
                        if (removeWrongBars)
                        {
                            RemoveAt(i);
                            // After the removal, the next bar sits at index i, so stepping back
                            // compares it with the same predecessor.
                            i--;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null on an empty list rather than an exception.
        /// </summary>
        public Bar LastBar
        {
            get
            {
                Bar lastBar = null;
                if (Count > 0)
                    lastBar = this[Count - 1];

                return lastBar;
            }
        }

        public int NumberOfDays
        {
            get
            {
                // Counts distinct calendar dates with a linear Contains, so the cost grows with
                // the number of days times the number of bars.
                List<DateTime> allDates = new List<DateTime>();
                foreach (Bar bar in this)
                {
                    DateTime d = bar.DateTime.Date;
                    if (!allDates.Contains(d))
                        allDates.Add(d);
                }

                return allDates.Count;
            }
        }

        /// <summary>
        /// Mean of High - Low over all bars. On an empty list this is 0 divided by 0, which gives
        /// NaN in double arithmetic.
        /// </summary>
        public double AverageVolatility
        {
            get
            {
                double averageVolatility = 0;
                foreach (Bar bar in this)
                    averageVolatility += bar.High - bar.Low;

                return averageVolatility / Count;
            }
        }

        public TimeFrame TimeFrame
        {
            get { return m_TimeFrame; }
            set { m_TimeFrame = value; }
        }

        #region ICloneable Members

        /// <summary>
        /// The copy shares the same Bar objects and time frame. Only the source is locked while
        /// copying.
        /// </summary>
        public object Clone()
        {
            BarList cloned = new BarList(m_TimeFrame);
            lock(m_lockObject)
            {
                cloned.AddRange(this);
            }

            return cloned;
        }

        #endregion

    }
}
