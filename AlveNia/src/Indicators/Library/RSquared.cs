/*
 * Reports the squared Pearson correlation between bar index and source value over the last Period
 * bars, which is the coefficient of determination of a straight-line fit over a sliding window.
 * Each window is processed in two passes: the first gets the means, and the second gets the sums
 * of products and squares. Subtracting Period times the product of the means then turns those sums
 * into centred sums. Defaults are the close and a period of 10, with no thresholds.
 */
using System;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
    class RSquared : IIndicator
    {
        public override string GroupName
        {
            get { return IndDescriptor.TrendGroup; }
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

            int barBegin = symbol.FindIndex(begin);
            int barEnd = symbol.FindIndex(end);

            if (periods < 1 || barEnd - barBegin < periods)
                return timeSeries;
            // The first output bar is begin + Period, and its window covers begin + 1 through
            // itself. Later bars use their own trailing windows.
            barBegin += periods;

            while (barBegin <= barEnd)
            {
                double Xt = 0;
                double Yt = 0;
                for (int j = 0; j < periods; j++)
                {
                    // The x coordinate is the absolute bar index. The correlation depends only on
                    // the spacing of the indices, not on where they start.
                    Xt += barBegin - j;
                    Yt += symbol[barBegin - j].GetSourseValue(source);
                }

                Xt /= periods;
                Yt /= periods;

                double numerator = 0;
                double denominatorX = 0;
                double denominatorY = 0;

                for (int j = 0; j < periods; j++)
                {
                    double Xs = barBegin - j;
                    double Ys = symbol[barBegin - j].GetSourseValue(source);
                    numerator += Xs * Ys;
                    denominatorX += Xs * Xs;
                    denominatorY += Ys * Ys;
                }

                // Σxy − n·x̄·ȳ equals the centred sum of products, and the same holds for the
                // squares, so these become the covariance and variance sums times n.
                numerator -= periods * Xt * Yt;
                denominatorX -= periods * Xt * Xt;
                denominatorY -= periods * Yt * Yt;

                double denominator = 0;
                // If either variance sum is zero, as with a flat price or a Period of 1, the
                // product is not positive. The denominator then stays 0, giving an output of 0.
                if (denominatorX * denominatorY > 0)
                    denominator = Math.Sqrt(denominatorX * denominatorY);

                double result = 0;

                if (denominator != 0)
                {
                    double tempResult = numerator / denominator;

                    // Rounding can push the ratio just outside [-1, 1], and such values are
                    // replaced by 0 rather than clipped. For prices rising exactly linearly the
                    // ratio is 1 and the output is 1.
                    if (tempResult <=1 && tempResult >=-1)
                        result = tempResult;
                }

                // Squaring discards the sign, so falling and rising fits score alike.
                timeSeries.Add(symbol[barBegin].DateTime, Math.Pow(result,2));
                barBegin++;
            }

            Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("RSquared");

            return timeSeries;
        }
    }
}
