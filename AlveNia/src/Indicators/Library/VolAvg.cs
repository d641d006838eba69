using System;

namespace AlveNia.Indicators.Library
{
    //*****************************************************************************
    //  Class: VolAvg
    //
    /// <summary>
    ///  The volume an average indicator  shows the
    ///  trendlines of volume at spectrum
    ///  use an input period of choice.
    /// </summary>
    //*****************************************************************************
    class VolAvg : IIndicator
    {
        private static FormalParameters m_DefParams;

        //
        /// <summary>
        ///  Symbol indicator belongs to
        /// </summary>
        public override string GroupName
        {
            get { return IndDescriptor.MarketStrenghtGroup; }
        }

        //
        /// <summary>
        ///  Provides default formal parameters for given indicator.
        /// </summary>
        public override FormalParameters DefaultFormalParameters
        {
            get
            {
                if (m_DefParams == null)
                {
                    m_DefParams = new FormalParameters();
                    m_DefParams.Add("Period", 50);
                }
                return m_DefParams;
            }
        }

        /// <summary>
        /// Gets inputs count 
        /// </summary>
        /// <returns></returns>
        public override int GetInputsCount()
        {
            return 1;
        }

        /// <summary>
        /// Gets recommended thresholde values 
        /// </summary>
        public override double[] Thresholes
        {
            get { return null; }
        }

        /// <summary>
        /// Calculates value that indicator represents.
        /// </summary>
        /// <param name="symbols">Time series that will be used for calculation.</param>
        /// <param name="begin">Start indicator calculation from this time.</param>
        /// <param name="end">Calculate ends at this time.</param>
        /// <param name="parameters">Indicator details.</param>
        /// <returns>Calculated indicator values.</returns>
        public override CommonTypes.TimeSeries CalculateValue(Symbols.BarSeriesProxy[] symbols, DateTime begin,
                                                     DateTime end, FormalParameters parameters)
        {

            Symbols.BarSeriesProxy ts = symbols[0];
            int period = (int)parameters["Period"];

            CommonTypes.TimeSeries result = new CommonTypes.TimeSeries();


            int index = ts.FindIndex(begin);
            int last = ts.FindIndex(end);
            // This guard runs before any copying, so a short range returns an empty series instead
            // of the SMA's own result.
            if (period < 1 || last - index < period) return result;

            //Copy to timeseries
            CommonTypes.TimeSeries inp_ts = new CommonTypes.TimeSeries();

            // Only bars from begin to end are copied, so the SMA sees no history before begin.
            while (index <= last)
            {
                inp_ts.Add(ts[index].DateTime, ts[index].Volume);
                ++index;
            }

            SMA sma = new SMA();
            // The volume series is handed to the time-series overload of SMA, with the same begin
            // and end.
            result = sma.CalculateValue(inp_ts, begin, end, period);
            UsageStatistics.Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("VolAvg");
            return result;
        }
    }
}
