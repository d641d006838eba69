using System;
using AlveNia.Symbols;

namespace AlveNia.Indicators.Library
{
    /// <summary>
    /// Volatility of a whole bar series in price units: the standard deviation of the bar-to-bar
    /// changes of the close. Fewer than two changes give NaN.
    /// </summary>
    static class Volatility
    {
        public static double Calculate(BarSeriesProxy bars)
        {
            int n = bars.Count - 1;
            if (n < 2)
                return double.NaN;

            double sum = 0;
            for (int i = 1; i <= n; i++)
                sum += bars[i].Close - bars[i - 1].Close;
            double mean = sum / n;

            double sq = 0;
            for (int i = 1; i <= n; i++)
            {
                double d = bars[i].Close - bars[i - 1].Close - mean;
                sq += d * d;
            }
            return Math.Sqrt(sq / (n - 1));
        }
    }
}
