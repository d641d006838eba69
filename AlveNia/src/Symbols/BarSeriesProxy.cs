using System;
using System.Collections.Generic;
using System.Diagnostics;
using AlveNia.Symbols.WhatIf;

namespace AlveNia.Symbols {
    /// <summary>
    /// This class brings Indexation capability
    /// for all symbol types : the index is independent on the different indices of the bars
    /// </summary>
    public class BarSeriesProxy : IEnumerable<Bar> {
        BarList m_Bars;
        TimeFrame m_TimeFrame;

        public BarSeriesProxy(BarList barList, TimeFrame timeFrame) {
            m_Bars = barList;
            m_TimeFrame = timeFrame;
        }

        public static BarSeriesProxy Empty(TimeFrame tf) {
            return new BarSeriesProxy(new BarList(tf), tf);
        }

        public Bar this[int pos] { get { return m_Bars[pos]; } }
        public int Count { get { return m_Bars.Count; } }
        public TimeFrame TimeFrame { get { return m_TimeFrame; } }
        /// <summary>
        /// Finds bar nearest (but not later) to the specified date
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public int FindIndex(DateTime time) {
            int res = m_Bars.FindClosestIndexByTime(time);
            res = Math.Min(res, m_Bars.Count - 1);
            res = Math.Max(res, 0);
            return res;
        }

        public Bar FindBar(DateTime time) {
            int ind = FindIndex(time);
            return m_Bars[ind];
        }

        public Bar LastBar {
            get {
                Bar bar = null;
                // Null rather than an exception on an empty series.
                if (m_Bars.Count > 0) bar = m_Bars[m_Bars.Count - 1];
                return bar;
            }
        }

        /// <summary>
        /// FromLast(0) is the last bar; index must be below Count.
        /// </summary>
        public Bar FromLast(int index) {
            return m_Bars[m_Bars.Count - 1 - index];
        }

        public int NumberOfDays { get { return m_Bars.NumberOfDays; } }

        #region What-if test methods
        //It adds noise and gap to the m_Bars after final loading
        public void ApplyWhatIfConfig(WhatIf.SymbolWhatIfSettings settings) {
            if (m_Bars.Count == 0) return;
            if (settings.NoiseEnabled)
                AddNoise(settings.NoiseConfig);
            if (settings.GapEnabled)
                AddGap(settings.GapConfig);
        }

        /// <summary>
        /// Shared by all instances and not thread-safe.
        /// </summary>
        private static Random m_random = new Random();

        private void AddGap(GapConfig config) {
            // Gap size ranges from 0.4 times the average volatility up to (0.4 + Strength) times
            // it; with volatility 2 and Strength 1 it falls between 0.8 and 2.8.
            double gap = m_Bars.AverageVolatility * 0.4 +
                         m_Bars.AverageVolatility * config.Strength * m_random.NextDouble();
            if (gap == 0.0) return;
            // Picks a random bar to copy as the gap template; the clamps keep the index valid when
            // Count is 1.
            int ind = (int)Math.Floor(m_random.NextDouble() * (Count-1));
            ind = Math.Max(ind, 0);
            ind = Math.Min(Count - 1, ind);

            Bar Gb0 = FromLast(ind);
            Bar Gb1 = null;
            switch (config.Direction) {
                case GapConfig.GapDirection.Positive: {
                        double deltaX = FromLast(0).High - Gb0.Low;
                        // Shifts the template so its Low sits on the last High, then lifts it
                        // further by the gap.
                        Gb0 = Gb0.Move(deltaX); // Set gap bar so to be contigous to the last bar in m_Bars
                        Gb1 = Gb0.Move(gap);
                        break;
                    }
                case GapConfig.GapDirection.Negative: {
                        double deltaX = FromLast(0).Low - Gb0.High;
                        Gb0 = Gb0.Move(deltaX); // Set gap bar so to be contigous to the last bar in m_Bars
                        Gb1 = Gb0.Move(-gap);
                        break;
                    }
            }
            if (Gb1 != null) {
                // The new bar is dated one timeframe step after the current last bar.
                Gb1.DateTime = FromLast(0).DateTime + TimeFrame.TimeSpan; ;
                // Drops the oldest bar so Count stays the same after the gap bar is added.
                m_Bars.RemoveAt(0); // To make sure that m_Bars is not increasing
                m_Bars.Add(Gb1);
            }
        }

        private void AddNoise(NoiseConfig config) {
            // Each bar gets noise scaled to Strength times the average volatility; the list is
            // replaced, so the original bars are left unchanged.
            double noise = m_Bars.AverageVolatility * config.Strength;
            if (noise == 0.0) return;
            BarList noiseBars = new BarList(m_TimeFrame);
            foreach (Bar b in m_Bars) {
                noiseBars.Add(b.AddNoise(noise));
            }
            m_Bars = noiseBars;
        }

        #endregion
        #region Debug methods
        public void Check() {
        }
        #endregion

        #region IEnumerable<Bar> Members

        public IEnumerator<Bar> GetEnumerator() {
            return m_Bars.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return m_Bars.GetEnumerator();
        }

        #endregion
    }
}
