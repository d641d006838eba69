/*
 * Computes, for each bar from begin plus Period through end, the change of the chosen source value
 * against the bar Period positions earlier, as a fraction of the earlier value. Default parameters
 * are built once and shared by every instance.
 */
using AlveNia.Symbols;
using AlveNia.CommonTypes;
using System;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
    class PercentChange : IIndicator 
    {
        static FormalParameters m_DefParams;

        public override double[] Thresholes
        {
            get
            {
                // A single threshold at zero, because a new array of doubles is filled with 0.
                double[] ret = new double[1];
                return ret;
            }
        }

        public override string GroupName
        {
            get { return IndDescriptor.OtherGroup; }
        }

        public override FormalParameters DefaultFormalParameters
        {
            get
            {
                if (m_DefParams == null)
                {
                    m_DefParams = new FormalParameters();
                    m_DefParams.Add("Period", 5);
                    m_DefParams.Add("Source", IndicatorSource.Close);
                }
                return m_DefParams;
            }
        }

        public override int GetInputsCount()
        {
            return 1;
        }

        public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
        {
            BarSeriesProxy srProxy = symbols[0];
            int period = (int)parameters["Period"];
            IndicatorSource inptType = (IndicatorSource)parameters["Source"];

            TimeSeries PctCHSeries = new TimeSeries();

            int begIndex;
            int endIndex;

            begIndex = srProxy.FindIndex(begin);

            endIndex = srProxy.FindIndex(end);

            // Needs at least Period bars between the begin and end indexes, otherwise an empty
            // series is returned.
            if (period < 1 || endIndex - begIndex < period) return PctCHSeries;

            double CurVal;
            double PrevVal;

            // Example with begIndex 0, endIndex 10 and Period 5: the pairs (0,5) up to (5,10) give
            // six points.
            while (begIndex + period <= endIndex)
            {
                CurVal = srProxy[begIndex + period].GetSourseValue(inptType);
                PrevVal = srProxy[begIndex].GetSourseValue(inptType);
                
                // A previous value of 0 gives no output point for that bar.
                if (PrevVal != 0)
                {
                    // A fraction, not multiplied by 100: 110 against 100 gives 0.1.
                    PrevVal = (CurVal - PrevVal) / PrevVal;

                    PctCHSeries.Add(srProxy[begIndex + period].DateTime, PrevVal);
                }

                begIndex++;
            }

            // Counted only when the calculation gets past the early return.
            Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("PercentChange");
            return PctCHSeries;
        }
    }
}
