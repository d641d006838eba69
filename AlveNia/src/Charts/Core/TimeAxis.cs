using System;
using System.Collections.Generic;
using System.Drawing;
using AlveNia.CommonTypes;
using AlveNia.Symbols;



namespace AlveNia.Charts.Core
{
    /// <summary>
    /// Class derived from AbstractAxis, implemnting time axis logic -
    /// management of time pats bar coorrespondence, 
    /// storing and changing visible time ranges, zooming.
    /// </summary>
    public class TimeAxis : AbstractAxis
    {
        #region Helper class PostponedVisibleRange, used for ChartSet.ShowSymbol

        /// <summary>
        /// Additional info about visible range after update
        /// </summary>
        private class PostponedVisibleRange
        {
            /// <summary>
            /// Date of the last bar to show once coordinates are rebuilt.
            /// </summary>
            public DateTime LastDate;
            public int NumOfBars;

            public PostponedVisibleRange(DateTime lastDate, int numOfBars)
            {
                LastDate = lastDate;
                NumOfBars = numOfBars;
            }
        }

        #endregion

        #region Member variables
        /// <summary>
        /// Only these objects feed the time map; other connected objects do not add time points.
        /// </summary>
        private List<BarsRelatedDrawingObject> m_BarsDrawingObjects = new List<BarsRelatedDrawingObject>();
        /// <summary>
        /// Sorted ascending list of distinct bar times; an index in this list is the time
        /// coordinate used by the axis.
        /// </summary>
        private List<DateTime> m_TimeMap = new List<DateTime>();
        private TimeFrame m_TimeFrame = null;
        private ChartSet m_ChartSet = null;

        private VisibleRangeAfterUpdate m_VisibleRangeMode = VisibleRangeAfterUpdate.ShowSameRange;
        /// <summary>
        /// When false, every coordinate update resets the view to the whole total range.
        /// </summary>
        private bool m_bRetainVisibleRange = true;
        
        /// <summary>
        /// Consumed and cleared by the next UpdateCoordinates in ExactRange mode.
        /// </summary>
        private PostponedVisibleRange m_PostponedVisibleRange = null;
        #endregion

        #region Events
        public event EventHandler CoordinatesUpdated;
        #endregion

        #region Enums
        /// <summary>
        /// What to do while updating coordinates [with new bars]
        /// </summary>
        public enum VisibleRangeAfterUpdate
        {
            ShowSameRange,  // Keep the same visible range, update range acoording to TimeMap size
            ShowTotal,      // Set the visible range to the entire table range
            ExactRange      // Set the visible range with data from PostponedVisibleRange
        }
        #endregion

        #region Accessors
        /// <summary> 
        /// Whether the time axis contains any time coordinates 
        /// </summary>
        public bool IsEmpty
        { 
            get 
            {
                return m_TimeMap.Count == 0; 
            } 
        }

        /// <summary>  Time axis coordinates, shortcut for TimeMap </summary>
        public List<DateTime> Coordinates
        {
            get { return m_TimeMap; }
        }

        /// <summary> Parent ChartSet object </summary>
        public ChartSet ChartSet
        {
            get { return m_ChartSet; }
            set { m_ChartSet = value; }
        }

        /// <summary> Time axis coordinates </summary>
        public List<DateTime> TimeMap
        {
            get { return m_TimeMap; }
        }

        /// <summary> Range of actually displayed time </summary>
        public TimeSpan TimeRange
        {
            get
            {
                // An empty map or a zero-width view yields a zero span.
                if (m_TimeMap.Count == 0 || m_VisibleRange.Width == 0)
                    return new TimeSpan(0);

                // Visible range may run from -1 to Count, so the ends are clamped to valid
                // indexes.
                int min = (int)Math.Max(0, Math.Round(m_VisibleRange.Min));
                int max = (int)Math.Min(m_TimeMap.Count - 1, Math.Round(m_VisibleRange.Max));

                return m_TimeMap[max] - m_TimeMap[min];
            }
        }

        /// <summary> The most frequent time frame of the drawing object attached to the axis </summary>
        public TimeFrame TimeFrame
        {
            get
            {
                return m_TimeFrame;
            }
        }

        /// <summary> What to do while updating coordinates [with new bars] </summary>
        public VisibleRangeAfterUpdate VisibleRangeMode
        {
            get
            {
                return m_VisibleRangeMode;
            }
            set
            {
                m_VisibleRangeMode = value;
            }
        }

        public bool RetainVisibleRange
        {
            get
            {
                return m_bRetainVisibleRange;
            }
            set
            {
                m_bRetainVisibleRange = value;
            }
        }

        #endregion

        /// <summary>
        /// Find closest time point to coordinate
        /// </summary>
        /// <param name="coord">coordinate value</param>
        /// <returns>time point</returns>
        public DateTime FindClosestTime(double coord)
        {
            // Coordinates are rounded and clamped to the map; the map must not be empty or
            // indexing throws.
            int i = (int)Math.Round(coord);
            if (i < 0)
                i = 0;
            if (i >= m_TimeMap.Count)
                i = m_TimeMap.Count - 1;

            return m_TimeMap[i];
        }

        /// <summary>
        /// Find closest coordinate to time
        /// </summary>
        /// <param name="time">time</param>
        /// <returns>coordinate</returns>
        public double FindClosestCoordinate(DateTime time)
        {
            // Relies on the map being sorted ascending.
            int tmPos = m_TimeMap.BinarySearch(time);
            if (tmPos < 0)
            {
                // The bitwise complement of a negative BinarySearch result is the insertion index.
                tmPos = ~tmPos;
                if (tmPos == 0 && (m_TimeMap.Count == 0 || time < m_TimeMap[0]))
                    tmPos = -1;
                else if (tmPos > 0)
                {
                    if (tmPos < m_TimeMap.Count)
                    {
                        DateTime dt1 = m_TimeMap[tmPos - 1];
                        DateTime dt2 = m_TimeMap[tmPos];
                        // Picks the nearer neighbour by comparing the distances to the earlier
                        // and the later point; a tie keeps the earlier one, as BarList does.
                        if (tmPos == m_TimeMap.Count || time - dt1 <= dt2 - time)
                            tmPos--;
                    }
                    else
                        tmPos = m_TimeMap.Count - 1;
                }
            }
            return tmPos;
     
        }

        #region AbstractAxis methods

        /// <summary>
        /// Convert time coordinate into time
        /// </summary>
        /// <param name="x">time coordinate</param>
        /// <param name="drawRect">Rectangle available for drawing</param>
        /// <returns>time</returns>
        public override double Pixels_To_Coord(int x, Rectangle drawRect)
        {
            if (drawRect.Width == 0)
                return 0;

            // Left edge maps to VisibleRange.Min: with range 0..100 and width 200, x=50 gives
            // coordinate 25.
            double val = (double)(x - drawRect.Left) / drawRect.Width;
            return VisibleRange.Min + VisibleRange.Width * val;
        }

        /// <summary>
        /// Convert time into pixel coordinate
        /// </summary>
        /// <param name="coord">Time coordinate</param>
        /// <param name="drawRect"> Rectangle available for drawing </param>
        public override int Coord_To_Pixels(double coord, Rectangle drawRect) // left, right
        {
            if (VisibleRange.Width == 0)
                return 0;

            // A zero-width range returns pixel 0 to avoid dividing by zero.
            double val = (coord - VisibleRange.Min) / VisibleRange.Width;
            return (int)(drawRect.Left + drawRect.Width * val);
        }

        /// <summary>
        /// Connect drawing object to the axis
        /// </summary>
        /// <param name="item">Object to connect</param>
        public override void ConnectDrawingObject(DrawingObject item)
        {
            base.ConnectDrawingObject(item);
            BarsRelatedDrawingObject brdo = item as BarsRelatedDrawingObject;
            if (brdo != null)
            {
                m_BarsDrawingObjects.Add(brdo);

                // Objects without bars add no time points, so the map is only rebuilt when the new
                // object has bars.
                if (brdo.Bars != null && brdo.Bars.Count > 0)
                    UpdateCoordinates();
            }
        }

        /// <summary>
        /// Disconnect object from the axis (after it's removed from the axis)
        /// </summary>
        /// <param name="item">Object to disconnect</param>
        public override bool DisconnectDrawingObject(DrawingObject item)
        {
            if (base.DisconnectDrawingObject(item))
            {
                BarsRelatedDrawingObject brdo = item as BarsRelatedDrawingObject;
                if (brdo != null)
                {
                    m_BarsDrawingObjects.Remove(brdo);
                }
                item.TimeAxis = null;
                // Always rebuilt after removal, so the map loses times that only the removed
                // object supplied.
                UpdateCoordinates();
                return true;
            }
            else
                return false;
        }
        #endregion

        #region Coordinates access

        /// <summary>
        /// Checks whether the axis contains time dt
        /// </summary>
        /// <param name="dt">Time to check</param>
        public bool ContainsTime(DateTime dt)
        {
            // Checks only the first and last times, not whether dt is an exact point in the map.
            return m_TimeMap.Count > 0 && dt >= m_TimeMap[0] && dt <= m_TimeMap[m_TimeMap.Count - 1];
        }

        #endregion

        #region Zoom

        /// <summary>
        /// "Rubber band"-type zoom
        /// </summary>
        /// <param name="x1">time coordinate of the leftmost point </param>
        /// <param name="x2">time coordinate of the rightmost point </param>
        /// <param name="drawRect">Rectangle available for drawing</param>
        public void Zoom(int x1, int x2, Rectangle drawRect)
        {
            double x = Pixels_To_Coord(x1, drawRect);
            double y = Pixels_To_Coord(x2, drawRect);

            // A selection inside a single bar is ignored.
            if ((int)Math.Round(x) == (int)Math.Round(y))
                return;

            // One extra bar of margin is added on each side, then clamped to the total range.
            m_VisibleRange.Min = (int)Math.Round(Math.Min(x, y)) - 1;
            if (m_VisibleRange.Min < m_TotalRange.Min)
                m_VisibleRange.Min = m_TotalRange.Min;

            m_VisibleRange.Max = (int)Math.Round(Math.Max(x, y)) + 1;
            if (m_VisibleRange.Max > m_TotalRange.Max)
                m_VisibleRange.Max = m_TotalRange.Max;

            if (m_ChartSet != null)
            {
                m_ChartSet.Repaint();
            }
        }

        /// <summary>
        /// Zoom with a fixed zoom factor (30%!)
        /// </summary>
        public void ZoomIn()
        {
            // Moves only the left edge right by 30% of the width; the right edge stays put.
            m_VisibleRange.Min = (int)Math.Min(m_VisibleRange.Min + m_VisibleRange.Width * 0.3,
                                                m_TotalRange.Max);
            if (m_ChartSet != null)
                m_ChartSet.Repaint();
        }

        /// <summary>
        /// "Zoom out" with a fixed zoom factor (30%!)
        /// </summary>
        public void ZoomOut()
        {
            double offset = m_VisibleRange.Width * 0.3;
            // Part of the 30% step that cannot be taken on the left because it hits the total
            // range start; it is given to the right edge instead.
            double rightTail = offset - (m_VisibleRange.Min - m_TotalRange.Min);
            m_VisibleRange.Min = (int)Math.Max(m_VisibleRange.Min - offset,
                                                m_TotalRange.Min);
            if (rightTail > 0)
                m_VisibleRange.Max = (int)Math.Min(m_VisibleRange.Max + rightTail,
                                                m_TotalRange.Max);
            if (m_ChartSet != null)
                m_ChartSet.Repaint();
        }

        /// <summary>
        /// Shift left/right by offset bars
        /// </summary>
        /// <param name="offset">Bars to shift </param>
        public void ZoomNumberOfBars(int offset)
        {
            if (offset > 0)
            {
                // A positive offset narrows the view from the left, never past the right edge.
                m_VisibleRange.Min = (int)Math.Min(m_VisibleRange.Min + offset, m_VisibleRange.Max);
            }
            else
            {
                int noffset = -offset;
                // A negative offset widens to the left; any shortfall at the left limit extends
                // the right edge.
                double rightTail = noffset - (m_VisibleRange.Min - m_TotalRange.Min);
                m_VisibleRange.Min = (int)Math.Max(m_VisibleRange.Min - noffset, m_TotalRange.Min);
                if (rightTail > 0)
                    m_VisibleRange.Max = (int)Math.Min(m_VisibleRange.Max + rightTail, m_TotalRange.Max);
            }

            if (m_ChartSet != null)
                m_ChartSet.Repaint();
        }

        /// <summary>
        /// shrink-expand of both sides
        /// </summary>
        /// <param name="left"> relative(rel) coef for left (-bigger,-smaller,+smaller,+bigger)</param>
        /// <param name="right"> relative(rel) coef for right  (-bigger,-smaller,+smaller,+bigger)</param>
        public void ZoomCustom(double left, double right)
        {
            // Opposite-signed coefficients are ignored.
            if (left * right < 0) // logically this should not happen, ignore.
                return;

            double leftBorder = m_VisibleRange.Min + left;
            double rightBorder = m_VisibleRange.Max - right;
       
            // When the borders cross, the view collapses to a one-unit range ending at the right
            // border.
            if (leftBorder >= rightBorder)
            {
                m_VisibleRange.Max = rightBorder;
                m_VisibleRange.Min = rightBorder - 1;
            }
            else
            {
                // The left edge stops at -1, the total range start, and the overshoot shifts the
                // right edge by the same amount.
                if (leftBorder < -1)
                {
                    rightBorder -= leftBorder;
                    leftBorder = -1;
                }
                if (rightBorder > m_TotalRange.Max)
                {
                    rightBorder = m_TotalRange.Max;
                }
                m_VisibleRange.Min = leftBorder;
                m_VisibleRange.Max = rightBorder;
            }

            if (m_ChartSet != null)
                m_ChartSet.Repaint();
        }

       /// <summary>
        /// Shrink the visible time interval to eliminate parts where no data displayed
       /// </summary>
        public void ZoomOutMax()
        {
            VisibleRange = (Range)TotalRange.Clone();
             
            if (m_ChartSet != null)
                m_ChartSet.Repaint();
        }

        /// <summary>
        /// Set visible range to show a given number of bars, with the last bar
        /// on the given date
        /// </summary>
        /// <param name="lastDate">Last visible bar date</param>
        /// <param name="numOfBars">how many bars to show</param>
        public void SetVisibleRange(DateTime lastDate, int numOfBars)
        {
            int tmPos = m_TimeMap.IndexOf(lastDate);
            if (tmPos != -1)
            {
                // The view ends at the bar with that exact date; if the date is absent the whole
                // range is shown.
                m_VisibleRange.Min = Math.Max(m_TotalRange.Min, tmPos - numOfBars);
                m_VisibleRange.Max = tmPos;
            }
            else
            {
                VisibleRange = (Range)TotalRange.Clone();
            }
        }

        /// <summary>
        ///  Saves visible range, that should be set when coordinates are updated
        ///  Needed for ChartSet.ShowSymbol - we want to set visible range after
        ///  setting symbol (with the old visible range)
        /// </summary>
        /// <param name="lastDate">Last visible bar date</param>
        /// <param name="numOfBars">how many bars to show</param>
        public void SetPostponedVisibleRange(DateTime lastDate, int numOfBars)
        {
            m_PostponedVisibleRange = new PostponedVisibleRange(lastDate, numOfBars);
            // The next UpdateCoordinates will apply this range instead of keeping the current one.
            m_VisibleRangeMode = VisibleRangeAfterUpdate.ExactRange;
        }
        #endregion

        #region TimeMap calculation

        /// <summary>
        /// Build TimeMap and adjust visible range
        /// </summary>
        public void UpdateCoordinates()
        {
            List<List<DateTime>> tpLists = new List<List<DateTime>>();

            // Bars can have different time frames, but price area only supports one
            // So, for time axis update select only bars with the most frequent time frame
            // (NB: currently drawn indicators are attached to price area)

            TimeFrame mostFrequentTimeFrame = TimeFrame.TF_UNKNOWN;
            BarsRelatedDrawingObject brdo;
            foreach (BarsRelatedDrawingObject o in m_BarsDrawingObjects)
            {
                brdo = o;
                if (brdo.Bars == null || brdo.Bars.Count == 0)
                    continue;

                // Smallest TimeFrame value wins; only objects with that time frame feed the map.
                if (mostFrequentTimeFrame == TimeFrame.TF_UNKNOWN ||
                    brdo.Bars.TimeFrame < mostFrequentTimeFrame)
                {
                    mostFrequentTimeFrame = brdo.Bars.TimeFrame;
                }
            }

            foreach (BarsRelatedDrawingObject o in m_BarsDrawingObjects)
            {
                brdo = o;
                if (brdo.Bars == null || brdo.Bars.Count == 0)
                    continue;

                if (brdo.Bars.TimeFrame == mostFrequentTimeFrame)
                    tpLists.Add(brdo.TimePoints);
            }

            m_TimeFrame = mostFrequentTimeFrame;

            // Uses optimisation based on assumption that time points are 
            // in ascending order [in each of tpLists[i] and TimeMap]
            // otherwise, might work a bit longer, but should still produce valid coordinate map
            LinkedList<DateTime> ll = new LinkedList<DateTime>();
            foreach (List<DateTime> tpList in tpLists)
            {
                // Each list is merged into the ordered linked list; the cursor only moves forward
                // because lists are ascending.
                LinkedListNode<DateTime> lln = ll.First;
		        for (int i = 0; i < tpList.Count; i++)
		        {
                    DateTime dt = tpList[i];

                    // Requires m_ChartSet to be set; times outside the chart's visible date range,
                    // or all times when it is null, are dropped.
                    ChartProperties.TimeRange timeRange = m_ChartSet.ChartProperties.VisibleRange;
                    if (timeRange == null ||
                        dt < timeRange.StartDate || dt > timeRange.EndDate)
                    {
                        continue;
                    }

                    if (lln == null)
                        ll.AddLast(dt);
                    else if (dt < lln.Value)
                        ll.AddBefore(lln, dt);
                    else if (dt - lln.Value < new TimeSpan(0, 0, 0, 1))
                    {                                                   // skip crossover times
                        lln = lln.Next;               
                    }
                    else
                    { 
                        // not found, insert
                        for (; lln != null && dt > lln.Value; lln = lln.Next) ;
                        if (lln != null)
                        {
                            if (lln.Value != dt)
                                ll.AddBefore(lln, dt);
                        }
                        else
                        {
                            ll.AddLast(dt);
                        }
                    }
                }
            }
            m_TimeMap.Clear();
            foreach (DateTime val in ll)
            {
                DateTime dt = val;
                m_TimeMap.Add(dt);
            }

            if (m_TimeMap.Count > 0)
            {
                // Total range runs from -1 to Count, one unit past each end of the map: 10 points
                // give -1..10.
                m_TotalRange.Min = -1;
                m_TotalRange.Max = m_TimeMap.Count;

                // The whole range is shown when asked for, when the old view is empty or past the
                // new end outside ExactRange mode, or when retention is off.
                if (m_VisibleRangeMode == VisibleRangeAfterUpdate.ShowTotal
                    || (m_VisibleRangeMode != VisibleRangeAfterUpdate.ExactRange
                        && (VisibleRange.Width == 0 || VisibleRange.Max > m_TotalRange.Max))
                    || !m_bRetainVisibleRange)
                {
                    VisibleRange = (Range)TotalRange.Clone();
                }
                else
                {
                    DateTime date = new DateTime();
                    int nBars = 0;
                    if (m_VisibleRangeMode == VisibleRangeAfterUpdate.ExactRange)
                    {
                        // ExactRange needs a postponed range set first; it is used once and then
                        // discarded.
                        date = m_PostponedVisibleRange.LastDate;
                        nBars = m_PostponedVisibleRange.NumOfBars;
                        m_PostponedVisibleRange = null;
                    }
                    else
                    {
                        // Keeps the same last bar by date: Max is one past the last visible index,
                        // so Max - 1 is that bar.
                        date = VisibleRange.Max > 0 
                                ? m_TimeMap[(int)VisibleRange.Max - 1]
                                : m_TimeMap[m_TimeMap.Count - 1];
                        nBars = (int)VisibleRange.Width;
                    }
                    
                    // One past the found index, so the view ends just after the last bar; -1 from
                    // IndexOf becomes 0, meaning not found.
                    int tmPos = m_TimeMap.IndexOf(date) + 1;
                    if (tmPos != 0)
                    {
                        m_VisibleRange.Min = Math.Max(m_TotalRange.Min, tmPos - nBars);
                        m_VisibleRange.Max = tmPos;
                    }
                    else
                    {
                        VisibleRange = (Range)TotalRange.Clone();
                    }
                }

                // Every update resets the mode, so ShowTotal and ExactRange apply to one rebuild
                // only.
                m_VisibleRangeMode = VisibleRangeAfterUpdate.ShowSameRange;
                Raise_CoordinatesUpdated(new EventArgs());
            }
        }
        #endregion

        #region Event raisers
        /// <summary>
        /// Raises CoordinatesUpdated event
        /// </summary>
        protected virtual void Raise_CoordinatesUpdated(EventArgs e)
        {
            if (CoordinatesUpdated != null)
                CoordinatesUpdated(this, e);
        }
        #endregion
    }
}
