using System;

namespace AlveNia.Indicators.Library
{
    //*****************************************************************************
    //  Class: UlcerIndex
    //
    /// <summary>
    ///  The Ulcer Index (UI) is a measure of the depth and duration of price declines.
    /// The greater the value of the Ulcer Index, the greater the risk. The Ulcer Index
    /// increases as the price moves further away from a recent high and falls as the
    /// price makes new highs. The indicator, which is usually calculated over a 14 or
    /// 20 day period, has an average value of 5.0. The greater the value of the Ulcer
    /// Index, the worse the ulcers.
    /// </summary>
    //*****************************************************************************
    class UlcerIndex : IIndicator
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
                    m_DefParams.Add("Source",IndicatorSource.Close);
                    m_DefParams.Add("Period", 20);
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
            IndicatorSource source = (IndicatorSource)parameters["Source"];

            CommonTypes.TimeSeries result = new CommonTypes.TimeSeries();


            int index = ts.FindIndex(begin);
            int last = ts.FindIndex(end);
            // Output is empty unless more than period bars lie between begin and end.
            if (period < 1 || last - index < period) return result;

            index += period;

            while (index <= last)
            {
                double res = 0;
                // The running high starts at the oldest bar of the window and is only raised as
                // the loop walks towards the current bar.
                double max = ts[index - period+1].GetSourseValue(source);
                for (int i = period - 1; i >= 0; i--)
                {
                    // A bar below the running high adds its percentage drawdown, squared, to the
                    // sum. The drawdown is rounded to two decimals, so 0.123456 becomes 12.35. A
                    // high of zero is skipped to avoid dividing by zero.
                    if (max > ts[index - i].GetSourseValue(source) && max != 0)
                        res += Math.Pow(Math.Round((max - ts[index - i].GetSourseValue(source)) / max * 10000) / 100, 2);
                    else
                        max = ts[index - i].GetSourseValue(source);
                }

                // This is the root mean square of the drawdowns over the full period. Bars that
                // set a new high count as zero in the mean.
                result.Add(ts[index].DateTime, Math.Sqrt(res / period));

                ++index;
            }
            UsageStatistics.Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("UlcerIndex");
            return result;
        }
    }
}
