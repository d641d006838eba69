/*
 * Computes TRIX on the logarithm of the source. The log series is smoothed by an EMA three times
 * in a row, each pass with the same period. The output is the bar-to-bar change of the
 * triple-smoothed value times 10000. Because a difference of logs approximates the fractional
 * change, the result reads roughly in hundredths of a percent. Defaults are the close and a period
 * of 18, with no thresholds.
 */
using System;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
    class TRIX : IIndicator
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
                    m_DefParams.Add("Period", 18);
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
                return null;
            }
        }

        public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
        {
            BarSeriesProxy symbol = symbols[0];

            int periods = (int)parameters["Period"];

            IndicatorSource source = (IndicatorSource)parameters["Source"];

            TimeSeries timeSeries = new TimeSeries();

            int barBegin, barBeginD, barEndD;
            barBeginD = barBegin = symbol.FindIndex(begin);
            barEndD = symbol.FindIndex(end);

            // A period below one or too short a range gives an empty series and skips the usage
            // counter.
            if (periods < 1 || barEndD - barBeginD < periods)
                return timeSeries;

            TimeSeries log = new TimeSeries();

            while (barBegin <= barEndD)
            {
                log.Add(symbol[barBegin].DateTime, Math.Log(symbol[barBegin].GetSourseValue(source)));
                barBegin++;
            }
            EMA ema = new EMA();
            TimeSeries tr1 = ema.CalculateValue(log, begin, end, periods);
            // Each pass smooths the output of the pass before it, using the same begin, end and
            // period.
            TimeSeries tr2 = ema.CalculateValue(tr1, begin, end, periods);
            TimeSeries tr3 = ema.CalculateValue(tr2, begin, end, periods);
       
            barBegin = barBeginD;

            double prev = 0;
            int iter = 0;
            while (barBegin <= barEndD)
            {
                DateTime time = symbol[barBegin].DateTime;

                // Bars with no triple-smoothed value are skipped. Because prev keeps the last
                // value found, the next present bar is measured against the value before the gap.
                if (!tr3.ContainsKey(time))
                {
                    barBegin++;
                    continue;
                }

                // The first smoothed value only seeds prev. Example: 4.6052 followed by 4.6054
                // gives 0.0002 × 10000 = 2.
                if (iter>0)
                    timeSeries.Add(time, (tr3[time] - prev) * 10000);

                prev = tr3[time];
                iter++;

                barBegin++;
            }

            Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("TRIX");

            return timeSeries;
        }
    }
}
