/*
 * Divides the first input's close by the second's and reports the percent change of that ratio
 * between each bar and the bar Period minus one offsets further back, walking from the end of both
 * series. Bars are paired by the offset passed to FromLast, not by date, and each point is keyed
 * by the first series' date.
 */
using System;
using AlveNia.Symbols;
using AlveNia.CommonTypes;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
    class RelativeStrength : IIndicator
    {
        static FormalParameters m_DefParams;

        public override string GroupName
        {
            get { return IndDescriptor.OtherGroup; }
        }

        public override FormalParameters DefaultFormalParameters
        {
            get
            {
                if (m_DefParams == null)
                {
                    m_DefParams = new FormalParameters();
                    m_DefParams.Add("Period", 5);
                }
                return m_DefParams;
            }
        }

        public override int GetInputsCount()
        {
            return 2;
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
            BarSeriesProxy[] proxies = symbols;
            
            // Смещение от полного дня:
            int period = (int)parameters["Period"];
            // Period 5 compares offsets 0 and 4; Period 0 stays 0, so each point compares a bar
            // with itself and gives 0.
            if (period >= 1) period--;

            TimeSeries ret = new TimeSeries();

            int cur = 0;

            // Last usable offset of the shorter series; the loop stops once cur plus period passes
            // it.
            int min = Math.Min(proxies[0].Count, proxies[1].Count) - 1;
            while (!(cur + period > min))
            {
                double value = proxies[0].FromLast(cur + period).Close / proxies[1].FromLast(cur + period).Close;
                double current = proxies[0].FromLast(cur).Close / proxies[1].FromLast(cur).Close;

                if (value != 0)
                {
                    value = (current - value) / value * 100;

                }
                else
                {
                    // With a zero earlier ratio this simply yields the current ratio.
                    value = current - value;
                } 

                ret.Add(proxies[0].FromLast(cur).DateTime, value);
                cur++;
            }
            
            return ret;
        }
    }
}
