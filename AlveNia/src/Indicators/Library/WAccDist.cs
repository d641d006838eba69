using System;

namespace AlveNia.Indicators.Library
{
    //*****************************************************************************
    //  Class: WAccDist
    //
    /// <summary>
    ///  The Accum/Dist calculation compares the current close with the
    ///  previous close and accumulates the move measured from the true
    ///  low or true high of the current bar.
    /// </summary>
    //*****************************************************************************
    class WAccDist : IIndicator
    {
        private static FormalParameters m_DefParams;

        //
        /// <summary>
        ///  Symbol indicator belongs to
        /// </summary>
        public override string GroupName
        {
            get {return IndDescriptor.MomentumGroup;}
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
            get { return null;}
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

            CommonTypes.TimeSeries result = new CommonTypes.TimeSeries();


            int index, i;
            // index is set but not read after this point. i is the bar cursor.
            index = i = ts.FindIndex(begin);
            int last = ts.FindIndex(end);
            double yestval = 0;
            double yestAccuml = 0;
            // z counts the bars processed. The first bar only seeds yestval, and the second bar is
            // the first to produce a move.
            int z = 0;

            while (i <= last)
            {
                double fir1 = 0;
                double fir2 = 0;
                double volume = 0;
                double ad = 0;

                if (z>0)
                {

                // The true low extends the bar's low down to the previous close. The true high on
                // the next step extends the high up to it.
                if (yestval < ts[i].Low)
                    fir1 = yestval;
                else
                    fir1 = ts[i].Low;

                if (yestval > ts[i].High)
                    fir2 = yestval;
                else
                    fir2 = ts[i].High;

                // An up close adds its distance from the true low, a down close adds a negative
                // distance from the true high, and an unchanged close adds nothing.
                if (ts[i].Close>yestval)
                    volume = ts[i].Close - fir1;
                else if (ts[i].Close<yestval)
                    volume = ts[i].Close - fir2;
                else
                    volume =0;

                ad = volume;
                }

                // Output starts at the third bar processed, but the second bar's move is already
                // counted in the accumulated total.
                if (z > 1)
                    result.Add(ts[i].DateTime, ad + yestAccuml);
                yestAccuml = ad + yestAccuml;
                yestval = ts[i].Close;
                z++;
                i++;
            }
            UsageStatistics.Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("WAccDist");
            return result;
        }
    }
}
