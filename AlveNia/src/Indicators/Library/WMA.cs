using AlveNia.Indicators;

namespace AlveNia.Indicators.Library
{
    using System;



    //*****************************************************************************
    //  Class: WMA
    //
    /// <summary>
    ///  The Weighted Moving Average puts more weight/importance on recent data and 
    ///  less weight on past data.  It is obtained by a mathematical operation that 
    ///  includes the closing prices over the period called for by the user with a 
    ///  straight or simple Weighted Moving Average each days data taken for 
    ///  calculation has an equal weight value.  In a Weighted Moving Average, 
    ///  each days price has a weighted effect applied to its value in accordance 
    ///  to the days position as an input to the formula.  A improved effect 
    ///  allows for more emphasis on recent data, and less on past data.
    /// </summary>
    //*****************************************************************************
    class WMA : IIndicator
    {

        private static FormalParameters m_DefParams;

        public override double[] Thresholes
        {
            get
            {
                return null;
            }
        }

        //
        /// <summary>
        ///  Symbol indicator belongs to
        /// </summary>
        public override string GroupName
        {
            get
            {
                return IndDescriptor.MovAvgGroup;
            }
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
                    m_DefParams.Add("Period", 5);
                    m_DefParams.Add("Source", IndicatorSource.Close);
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

        //
        /// <summary>
        ///  Calculates value that indicator represents.
        /// </summary>
        /// <param name="symbols">Time series that will be used for calculation.</param>
        /// <param name="begin">Start indicator calculation from this time.</param>
        /// <param name="end">Calculate ends at this time.</param>
        /// <param name="parameters">Indicator details.</param>
        /// <returns>Calculated indicator values</returns>
        public override CommonTypes.TimeSeries CalculateValue(Symbols.BarSeriesProxy[] symbols, DateTime begin, DateTime end,
                                                     FormalParameters parameters)
        {
            Symbols.BarSeriesProxy ts = symbols[0];

            int period = (int)parameters["Period"];
            IndicatorSource source = (IndicatorSource) parameters["Source"];

            return CalculateValue(new SeriesTranslatorBarSeries(ts, source), begin, end, period);
            
        }

        //
        /// <summary>
        ///  Calculates value that indicator represents.
        /// </summary>
        /// <param name="input">Time series that will be used for calculation.</param>
        /// <param name="begin">Start indicator calculation from this time.</param>
        /// <param name="end">Calculate ends at this time.</param>
        /// <param name="period">Indicator period.</param>
        /// <returns>Calculated indicator values</returns>
        public CommonTypes.TimeSeries CalculateValue(CommonTypes.TimeSeries input, DateTime begin, DateTime end,
                                        int period)
        {
            return CalculateValue(new SeriesTranslatorTimeseries(input), begin, end, period);            
        }

        public CommonTypes.TimeSeries CalculateValue(SeriesTranslator input, DateTime begin, DateTime end, int period)
        {
            CommonTypes.TimeSeries result = new CommonTypes.TimeSeries();
            // A period below 1 returns an empty series, so the weight sum below is never zero.
            if (period < 1) return result;

            int index, last;
            double value, wsum;
            int j;

            index = input.FindClosestIndex(begin);
            last = input.FindClosestIndex(end);

            // easy case - not enough points for calculation - just return these points
            if (last <= period)
            {
                index=0;
                while (index <= last)
                {
                    result.Add(input.GetDateTimeByIndex(index), input.GetValueByIndex(index));
                    index++;
                }
                return result;
            }

            // Unlike the other indicators, output starts at begin itself. Near the start of the
            // data, the window is cut short at index 0.
            while (index <= last)
            {
                value = 0;
                wsum = 0;
                j = 0;

                // Weights fall linearly from period for the current point to 1 for the oldest.
                // With period 3 and values 10, 20, 30 (newest last), the result is (30*3 + 20*2 +
                // 10*1)/6 = 23.33.
                while (j < period && index - j >= 0)
                {
                    value += input.GetValueByIndex(index - j) * (period - j);
                    wsum += (period - j);
                    ++j;
                }

                // wsum is positive because the loop always runs at least once when period is 1 or
                // more and index is 0 or more.
                value /= wsum;
                result.Add(input.GetDateTimeByIndex(index), value);

                ++index;
            }
            UsageStatistics.Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("WMA");
            return result;
        }

        //
        /// <summary>
        /// Default parameters for color presenter
        /// </summary>
        /// <returns>ColorPresenterParams</returns>
        public override Lamps.ColorPresenterParams GetDefaultColorParameters()
        {
            Lamps.ColorPresenterParams color_params = new Lamps.ColorPresenterParams();

            // The two-pole colouring is centred on 0.
            color_params.Type = Lamps.ColorPresenterParams.ColorPresentType.TwoPole;
            color_params.G0 = 0.0;

            return color_params;
        }
    }


}
