/*
 * Computes a cumulative volume-weighted trend. Each bar after the first takes its fractional
 * change in the chosen source value against the previous bar, multiplies it by that bar's volume,
 * and adds it to a running total. The default parameter set names only the source, and the single
 * threshold is zero.
 */
using System;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
    class PriceVolTrend : IIndicator
    {
        public override string GroupName
        {
            get { return IndDescriptor.MarketStrenghtGroup; }
        }

        #region default parameters

        // default parameters
        static private FormalParameters m_DefParams;

        public override FormalParameters DefaultFormalParameters
        {
            get
            {
                // Built once and cached in the static field, so every call and every instance of
                // the class gets the same object.
                if (m_DefParams == null)
                {
                    m_DefParams = new FormalParameters();
                    m_DefParams.Add("Source", IndicatorSource.Close);
                }
                return m_DefParams;
            }
        }

        #endregion

        public override int GetInputsCount()
        {
            return 1;
        }

        public override double[] Thresholes
        {
            get
            {
                double[] th = new double[1];
                return th;
            }
        }

        public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end,
                                                  FormalParameters parameters)
        {
            BarSeriesProxy symbol = symbols[0];

            IndicatorSource source = (IndicatorSource)parameters["Source"];
            TimeSeries timeSeries = new TimeSeries();
            int barBegin = symbol.FindIndex(begin);
            int barEnd = symbol.FindIndex(end);

            // Counts the bars processed. The first bar only seeds the previous value and gets no
            // output, because there is no earlier value to compare it with.
            int barIndut = 0;

            double prev = 0;
            double prevMA = 0;

            while (barBegin <= barEnd)
	        { 
                double retVal = 0;
                
                // The second bar starts the total, and from the third bar on each change is added
                // to it. Example: a previous value of 100, a current value of 102 and a volume of
                // 1000 give 0.02 × 1000 = 20, which is added to the prior total.
                if (barIndut>1)
                    retVal = prev + (symbol[barBegin].GetSourseValue(source) - prevMA)/prevMA*symbol[barBegin].Volume;
                else if (barIndut > 0)
                    retVal = (symbol[barBegin].GetSourseValue(source) - prevMA) / prevMA * symbol[barBegin].Volume;

                if (barIndut > 0)
                    timeSeries.Add(symbol[barBegin].DateTime, retVal);
                
                barIndut++;
                // Despite its name, prevMA holds the raw source value of the bar just processed,
                // not an average.
                prevMA = symbol[barBegin].GetSourseValue(source);
                prev = retVal;
                barBegin++;
            }
            Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("PriceVolTrend");

            return timeSeries;
        }
    }
}
