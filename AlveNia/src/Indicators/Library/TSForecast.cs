using System;

namespace AlveNia.Indicators.Library
{
    //*****************************************************************************
    //  Class: TSForecast
    //
    /// <summary>
    ///  The time series forecast fits a least squares regression line
    ///  over the input period and projects it by the target offset.
    /// </summary>
    //*****************************************************************************
    class TSForecast : IIndicator
    {
        private static FormalParameters m_DefParams;

        //
        /// <summary>
        ///  Symbol indicator belongs to
        /// </summary>
        public override string GroupName
        {
            get { return IndDescriptor.TrendGroup; }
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
                    m_DefParams.Add("Period", 5);
                    m_DefParams.Add("TargetB", 7);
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
            int TargetB = (int)parameters["TargetB"];

            CommonTypes.TimeSeries result = new CommonTypes.TimeSeries();


            int index = ts.FindIndex(begin);
            int last = ts.FindIndex(end);
            // Nothing is returned unless at least one bar past a full window lies between begin
            // and end, and a period below 1 also yields an empty series.
            if (period < 1 || last - index < period) return result;

            // The first output bar is the one at begin plus period, so every window ending here
            // stays inside the begin..end range.
            index += period;

            while (index <= last)
            {
                double timeline = 0;
                double timelinesquare = 0;
                double SigmaXY = 0;
                double SigmaX = 0;
                double SigmaY = 0;
                int n = period;

                // x runs from 0 to n-1, counted backwards from the current bar. For n = 5, the sum
                // of x is 10.
                timeline = n * (n - 1) * 0.5;
                // This is the sum of x squared for x from 0 to n-1, done in integer arithmetic.
                // For n = 5 it is 4*5*9/6 = 30, and the product always divides exactly by 6.
                timelinesquare = (n - 1) * n * (2 * n - 1) / 6;
                for (int i = 0; i < n; i++)
                {
                    // x is the age of the bar, so x = 0 is the current bar and x = n-1 is the
                    // oldest one.
                    SigmaXY = SigmaXY + (i) * ts[index - i].GetSourseValue(source);
                    SigmaY = SigmaY + ts[index - i].GetSourseValue(source);
                }
                SigmaX = timeline * SigmaY;
                double denom1 = SigmaX - n * SigmaXY;
                // The denominator is negated, and so is the numerator, so the slope keeps the
                // usual least-squares sign. It is zero only when n = 1, and then the slope falls
                // back to 0.
                double denom2 = timeline * timeline - n * (timelinesquare);
                double slope = 0;
                if (denom2 != 0)
                    slope = denom1 / denom2;
                else
                    slope = 0;
                double intercept = (SigmaY - slope * timeline) / n;
                // Because x counts backwards, n-1 is the oldest bar. Subtracting TargetB moves the
                // projection forward in time by TargetB bars past the oldest point.
                double forecast = intercept + slope * ((double)((double)n - 1) - TargetB);

                result.Add(ts[index].DateTime, forecast);

                ++index;
            }
            UsageStatistics.Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("TSForecast");
            return result;
        }
    }
}
