using System;
using AlveNia.Symbols;
using AlveNia.CommonTypes;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
    /// <summary>
    /// Ratio of two instruments' closes on shared dates, rebased to 100 at the first of them: 120
    /// means the first instrument has gained 20 percent on the second since then.
    /// </summary>
    class RelativeStrength100 : IIndicator
    {
        static FormalParameters m_DefParams;

        public override string GroupName
        {
            get { return IndDescriptor.OtherGroup; }
        }

        /// <summary>
        /// No parameters: the base is always the first shared bar.
        /// </summary>
        public override FormalParameters DefaultFormalParameters
        {
            get
            {
                if (m_DefParams == null)
                    m_DefParams = new FormalParameters();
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
                return new double[] { 100 };
            }
        }

        public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
        {
            BarSeriesProxy A = symbols[0];
            BarSeriesProxy B = symbols[1];

            TimeSeries ret = new TimeSeries();

            int openIndex = A.FindIndex(begin);
            int closeIndex = A.FindIndex(end);

            double baseRatio = 0;
            for (; openIndex <= closeIndex; openIndex++)
            {
                int B_index = B.FindIndex(A[openIndex].DateTime);
                // Dates missing from the second series, and zero prices, give no point.
                if (B[B_index].DateTime != A[openIndex].DateTime || B[B_index].Close == 0)
                    continue;

                double ratio = A[openIndex].Close / B[B_index].Close;
                if (baseRatio == 0)
                {
                    if (ratio == 0)
                        continue;
                    baseRatio = ratio;
                }
                ret.Add(A[openIndex].DateTime, ratio / baseRatio * 100);
            }

            Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("RelativeStrength100");

            return ret;
        }
    }
}
