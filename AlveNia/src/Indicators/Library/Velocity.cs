using System;

namespace AlveNia.Indicators.Library
{
    //*****************************************************************************
    //  Class: Velocity
    //
    /// <summary>
    ///  The velocity indicator shows the average price change
    ///  per bar over the input period.
    /// </summary>
    //*****************************************************************************
    class Velocity : IIndicator
    {
        private static FormalParameters m_DefParams;

        //
        /// <summary>
        ///  Symbol indicator belongs to
        /// </summary>
        public override string GroupName
        {
            get { return IndDescriptor.MomentumGroup; }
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
                    m_DefParams.Add("Source", IndicatorSource.Close);
                    m_DefParams.Add("Period", 10);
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
            get
            {
                // The single threshold is 0, which separates rising velocity from falling
                // velocity.
                double[] res = new double[1];
                return res;
            }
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

            // Each value compares the bar at index+period with the bar period bars earlier, and is
            // stamped with the later bar's time.
            while (index + period <= last)
            {
                double value2 = ts[index + period].GetSourseValue(source);
                double value1 = ts[index].GetSourseValue(source);
                // For close prices 100 and 110 with period 10, this gives (110-100)/10 = 1 per
                // bar.
                value1 = (value2 - value1)/ period;
                result.Add(ts[index + period].DateTime, value1);

                ++index;
            }
            UsageStatistics.Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("Velocity");
            return result;
        }
    }
}
