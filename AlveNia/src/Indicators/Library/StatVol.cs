/*
 * Estimates volatility from close-to-close log returns. It builds the return series and takes its
 * simple moving average. For each bar it sums the squared deviations of the last Period returns
 * from the average on the same date. The root of that sum divided by Period is scaled by a fixed
 * factor and held within 0 to 2.99. The calculation always uses Close, its only parameter is the
 * period (default 30), and it has no thresholds.
 */
using System;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
    class StatVol : IIndicator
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
                    m_DefParams.Add("Period", 30);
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

            TimeSeries timeSeries = new TimeSeries();

            int barBeginD, barBegin;
            barBeginD = barBegin = symbol.FindIndex(begin);
            int barEndD = symbol.FindIndex(end);

            if (periods < 1 || barEndD - barBeginD < periods)
                return timeSeries;

            int i = 0;

            TimeSeries preSMA = new TimeSeries();
            // The return for bar i is ln(Close[i] / Close[i−1]), so the first bar of the range
            // yields none and the series starts at begin + 1.
            for (i = barBeginD; i <= barEndD; i++)
            {
                if (i != barBeginD)
                    preSMA.Add(symbol[i].DateTime, Math.Log(symbol[i].Close / symbol[i - 1].Close));
            }

            SMA sma = new SMA();
            // The averaged series is keyed by dates, which lets the loop below pair each return
            // with the average on the same date.
            TimeSeries smaOfdif = sma.CalculateValue(preSMA, begin, end, periods);

            barBegin += periods;

            while (barBegin <= barEndD)
            {
                double sum = 0;
                for (i = 0; i < periods; i++)
                {
                    DateTime date = symbol[barBegin - i].DateTime;
                    // Dates lacking either a return or an average are skipped, but the sum is
                    // still divided by the full Period, so windows near the start of the range
                    // come out smaller.
                    if (barBegin - i < barBeginD || !smaOfdif.ContainsKey(date) || !preSMA.ContainsKey(date))
                        continue;
                    sum += Math.Pow((preSMA[date] - smaOfdif[date]), 2);
                }

                double result = Math.Sqrt(sum / periods) * 15.90957;

                // The output is held within 0 to 2.99.
                if (result <= 0) 
                    result = 0;
                if (result >= 2.99)
                    result = 2.99;

                timeSeries.Add(symbol[barBegin].DateTime, result);
                barBegin++;
            }
            Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("StatVol");

            return timeSeries;
        }
    }
}
