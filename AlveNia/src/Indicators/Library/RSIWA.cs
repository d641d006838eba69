/*
 * Computes a relative strength index from simple averages. For each bar it sums the gains and the
 * losses of the source value over the last Period bar-to-bar changes and divides both by Period.
 * It then reports the gains as a percentage of gains plus losses. Defaults are the close and a
 * period of 14, with thresholds at 20 and 80.
 */
using System;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
    class RSIWA  : IIndicator
    {
        public override string GroupName
        {
            get { return IndDescriptor.MomentumGroup; }
        }
 
        #region default parameters

        // default parameters
        static private FormalParameters m_DefParams; 

        public override FormalParameters DefaultFormalParameters
        {
            get
            {
                if (m_DefParams == null)
                {
                    m_DefParams = new FormalParameters();
                    m_DefParams.Add("Source", IndicatorSource.Close);
                    m_DefParams.Add("Period", 14);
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
                double[] th = new double[2];
                th[0] = 20;
                th[1] = 80;
                return th;
            }
        }

        public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
        {
            BarSeriesProxy symbol = symbols[0];

            int periods = (int)parameters["Period"];

            IndicatorSource source = (IndicatorSource)parameters["Source"];

            TimeSeries timeSeries = new TimeSeries();

            int barBegin = symbol.FindIndex(begin);
            int barEnd = symbol.FindIndex(end);            

            // Returns an empty series when the period is below one or the range holds too few
            // bars, and the usage counter is then not incremented. When the range spans exactly
            // Period bars after begin, the offset below already passes barEnd, so the series is
            // also empty.
            if (periods < 1 || barEnd - barBegin < periods)
                return timeSeries;

            // The first output bar is begin + Period + 1, so its window of Period changes reaches
            // back only to begin + 1. With Period 14 and begin at index 100, output starts at 115
            // and uses the changes 101→102 through 114→115.
            barBegin += (periods + 1);
            while (barBegin <= barEnd)
            {              
                double rsi = 0;

                double diff = 0;
                double positiveValue = 0;
                double negativeValue = 0;

                for (int j = 1; j <= periods; j++)
                {
                    diff = symbol[barBegin - j + 1].GetSourseValue(source) - symbol[barBegin - j].GetSourseValue(source);
                    if (diff > 0)
                       positiveValue += diff;                         
                    // Losses are accumulated as positive amounts, and zero changes add to neither
                    // side.
                    if (diff < 0)
                        negativeValue -= diff;
                }
              
                positiveValue /= periods;
                negativeValue /= periods;

                // A window with no movement leaves both averages at zero, and the value stays 0
                // instead of dividing by zero. Example: an average gain of 2 and an average loss
                // of 1 give 2 × 100 / 3 ≈ 66.67.
                if (positiveValue + negativeValue != 0)
                    rsi = positiveValue * 100 / (positiveValue + negativeValue);

                timeSeries.Add(symbol[barBegin].DateTime, rsi);
                barBegin++;
            }

            Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("RSIWA");

            return timeSeries;            
        }        
    }
}
