/*
 * Computes a rolling standard deviation of the source value. An SMA over Period bars is calculated
 * once. For each bar, the squared distances of the last Period values from that bar's SMA are
 * summed, divided by Period and square-rooted. Defaults are the close and a period of 10, with no
 * thresholds.
 */
using System;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
    class StdDev : IIndicator
    {
        public override string GroupName
        {
            get { return IndDescriptor.VolatilityGroup; }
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
                    m_DefParams.Add("Period", 10);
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

            int barBeginD, barBegin;            
            barBeginD = barBegin= symbol.FindIndex(begin);
            int barEnd = symbol.FindIndex(end);

            if (periods < 1 || barEnd - barBeginD < periods)
                return timeSeries;

            SMA indSMA = new SMA();
            // The bar series is wrapped with the chosen source so the SMA is taken over the same
            // values that are read below.
            TimeSeries smaTemp = indSMA.CalculateValue(new SeriesTranslatorBarSeries(symbol,source),begin,end,periods);


            // Output starts at begin itself rather than after a warm-up, and bars whose SMA is not
            // present get 0.
            while (barBegin <= barEnd)
            {                
                double sum = 0;
                for(int j = 0 ; j < periods ; j++)
                {
                    // The walk back stops at the first bar that lies before begin or has no SMA
                    // value, so partial windows add fewer terms but are still divided by Period.
                    // The check at j = 0 guarantees that the current bar's SMA exists before it is
                    // read.
                    if (barBegin - j < barBeginD || !smaTemp.ContainsKey(symbol[barBegin - j].DateTime))
                        break;
                    // Every term is measured against the SMA of the current bar, not against the
                    // SMA of bar barBegin − j.
                    sum += Math.Pow(symbol[barBegin-j].GetSourseValue(source) - smaTemp[symbol[barBegin].DateTime],2);
                }
                timeSeries.Add(symbol[barBegin].DateTime,Math.Sqrt(sum / periods));
                barBegin++;
            }
            Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("StdDev");

            return timeSeries;
        }
    }
}
