/*
 * Computes the average true range of the first input bar series between begin and end over a
 * Period-bar window. Each true range is the larger of the previous close and the bar's high, minus
 * the smaller of the previous close and the bar's low. A running sum adds each new true range and,
 * once the window is full, drops the one Period bars back; until then the raw true range is
 * output.
 */
using AlveNia.Symbols;
using AlveNia.CommonTypes;
using System;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
    class AvgTrueRange : IIndicator 
    {
        static FormalParameters m_DefParams;

        public override string GroupName
        {
            get { return IndDescriptor.VolatilityGroup; }
        }

        public override FormalParameters DefaultFormalParameters
        {
            get
            {
                // Created once and shared by every instance; callers get the same object each
                // time.
                if (m_DefParams == null)
                {
                    m_DefParams = new FormalParameters();
                    m_DefParams.Add("Period", 14);
                }
                return m_DefParams;
            }
        }

        public override int GetInputsCount()
        {
            return 1;
        }

        public override double[] Thresholes
        {
            get
            {
                return null;
            }
 
        }

        public override AlveNia.CommonTypes.TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
        {
            BarSeriesProxy srProxy = symbols[0];
            int period = (int)parameters["Period"];

            TimeSeries AtrSeries = new TimeSeries();

            if (period < 2) return AtrSeries;
            if (srProxy.Count < period) return AtrSeries;

            int begIndex = srProxy.FindIndex(begin);
            int endIndex = srProxy.FindIndex(end);
            if (period < 1 || endIndex - begIndex < period) return AtrSeries;

            // Starts one bar after begin so that each bar has a previous close to compare with.
            begIndex++;

            double sum = 0;
            int firstIndex = begIndex;
            while (begIndex <= endIndex)
            {
                double _t_max = srProxy[begIndex - 1].Close > srProxy[begIndex].High ? srProxy[begIndex - 1].Close : srProxy[begIndex].High;
                double _t_min = srProxy[begIndex - 1].Close < srProxy[begIndex].Low ? srProxy[begIndex - 1].Close : srProxy[begIndex].Low;
                double t_i = _t_max - _t_min;
                sum += t_i;

                // Example with Period 14 and firstIndex 11: bars 11 to 24 output their raw true
                // range; at bar 25 the sum holds 15 ranges, and dropping bar 11's leaves bars 12
                // to 25, divided by 14.
                if (begIndex - period >= firstIndex)
                {
                    int t = begIndex - period;

                    double _t_max1 = srProxy[t - 1].Close > srProxy[t].High ? srProxy[t - 1].Close : srProxy[t].High;
                    double _t_min1 = srProxy[t - 1].Close < srProxy[t].Low ? srProxy[t - 1].Close : srProxy[t].Low;
                    
                    double t_i1 = _t_max1 - _t_min1;
                    sum -= t_i1;

                    AtrSeries.Add(srProxy[begIndex].DateTime, sum / period);
                }
                else
                    AtrSeries.Add(srProxy[begIndex].DateTime, t_i);

                begIndex++;
            }

            Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("AvgTrueRange");
            return AtrSeries;
        }
    }
}
