/*
 * Computes a rolling Pearson correlation of closes between two series over Period bars, counting
 * back from the last bar of each. The window slides from the newest bars toward older ones. Each
 * result is stamped with the oldest date in its window, taken from the first series.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.Indicators;

namespace AlveNia.Indicators.Library
{
  class CollrelationPirson : IIndicator
  {
    static private FormalParameters m_DefParams;
    #region IIndicator Members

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
      BarSeriesProxy symbol1 = symbols[0];
      BarSeriesProxy symbol2 = symbols[1];
      int period = (int)parameters["Period"];

      TimeSeries result = new TimeSeries();

      int index = 0;
      int j = 0;
      // The limit uses the shorter series, so both are indexed with the same offset from
      // their end.
      for (index = 0; index <= (Math.Min(symbol1.Count, symbol2.Count) - 1) - period + 1; index++)
      {
        // The two window means; cnt equals period after the loop, so it is zero only when period
        // is not positive.
        double ave_x = 0;
        double ave_y = 0;
        int cnt = 0;
        for (j = index; j < (index + period); j++)
        {
          ave_x += (double)symbol1.FromLast(j).Close;
          ave_y += (double)symbol2.FromLast(j).Close;
          cnt++;
        }

        if (cnt > 0)
        {
          ave_x /= cnt;
          ave_y /= cnt;
        }

        double cov_xy = 0;
        double var_x = 0;
        double var_y = 0;

        for (j = index; j < (index + period); j++)
        {
          cov_xy += (double)(symbol1.FromLast(j).Close - ave_x) * (symbol2.FromLast(j).Close - ave_y);
          var_x += Math.Pow((double)(symbol1.FromLast(j).Close - ave_x), 2.0);
          var_y += Math.Pow((double)(symbol2.FromLast(j).Close - ave_y), 2.0);
        }

        // Window closes x = 1, 2, 3 and y = 2, 4, 6 give cov 4, var_x 2 and var_y 8, so 4 /
        // sqrt(16) = 1.
        result.Add(symbol1.FromLast(index + period - 1).DateTime, cov_xy / Math.Sqrt(var_x * var_y));
      }
      
      return result;
    }

    #endregion
  }
}
