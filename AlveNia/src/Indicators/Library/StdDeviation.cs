using System;
using AlveNia.Symbols;

namespace AlveNia.Indicators.Library
{
    /// <summary>
    /// Standard deviation of the closes of a whole bar series around their mean, in price units.
    /// Fewer than two bars give NaN.
    /// </summary>
    static class StdDeviation
    {
        public static double Calculate(BarSeriesProxy bars)
        {
            int n = bars.Count;
            if (n < 2)
                return double.NaN;

            double sum = 0;
            for (int i = 0; i < n; i++)
                sum += bars[i].Close;
            double mean = sum / n;

            double sq = 0;
            for (int i = 0; i < n; i++)
                sq += (bars[i].Close - mean) * (bars[i].Close - mean);
            return Math.Sqrt(sq / (n - 1));
        }
    }
}
