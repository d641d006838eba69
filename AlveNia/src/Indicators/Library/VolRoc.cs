using System;

namespace AlveNia.Indicators.Library
{
    //*****************************************************************************
    //  Class: VolRoc
    //
    /// <summary>
    ///  The volume rate of change indicator shows the
    ///  trendlines of volume at spectrum
    ///  use an input period of choice.
    /// </summary>
    //*****************************************************************************
    class VolRoc : IIndicator
    {
        private static FormalParameters m_DefParams;

        //
        /// <summary>
        ///  Symbol indicator belongs to
        /// </summary>
        public override string GroupName
        {
            get{ return IndDescriptor.MarketStrenghtGroup;}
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
                    m_DefParams.Add("Period", 14);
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
            // Output is empty unless more than period bars lie between begin and end.
            if (period < 1 || last - index < period) return result;

            while (index + period <= last)
            {
                double value2 = ts[index + period].Volume;
                double value1 = ts[index].Volume;
                // This is a fractional change, not a percentage: 100 to 150 gives 0.5. A base
                // volume of zero gives no output point for that bar.
                if (value1 != 0)
                {
                    value1 = (value2 - value1) / value1;
                    result.Add(ts[index + period].DateTime, value1);
                }

                ++index;
            }
            UsageStatistics.Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("VolRoc");
            return result;
        }
    }
}
