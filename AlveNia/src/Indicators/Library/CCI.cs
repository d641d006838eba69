/*
 * Computes the commodity channel index over Period bars, using High + Low + Close per bar. For
 * each bar the window average of that sum is taken, then the mean absolute deviation from it. The
 * bar's own deviation is divided by 0.015 times that mean deviation. Summing rather than averaging
 * the three prices scales both numerator and deviation by 3, so the ratio is unchanged.
 */
#pragma warning disable
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.Indicators;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
  class CCI : IIndicator
  {
    static private FormalParameters m_DefParams;

    #region IIndicator Members

    public override string GroupName
    {
      get { return IndDescriptor.MomentumGroup; }
    }

    public override FormalParameters DefaultFormalParameters
    {
      get
      {
        if (m_DefParams == null)
        {
          m_DefParams = new FormalParameters();
          m_DefParams.Add("Period", 20);
        }

        return m_DefParams;
      }
    }

    public override int GetInputsCount()
    {
      return 1;
    }

    public override double[] Thresholes
    {
      get 
      {
        double[] result = new double[2];
        // Thresholds at -100 and 100.
        result[0] = -100;
        result[1] = 100;

        return result;
      }
    }

    public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
    {
      BarSeriesProxy symbol1 = symbols[0];
      int M = (int)parameters["Period"];

      TimeSeries result = new TimeSeries();
      int openIndex = symbol1.FindIndex(begin);
      
      if (M < 1)
        return result;

      int closeIndex = symbol1.FindIndex(end);
      if ((M < 1) || ((closeIndex - openIndex) < M))
        return result;

      while (openIndex <= closeIndex)
      {
        // Near the start of the data the window is shortened: with Period 20 at index 5 it starts
        // at 0 and averages 6 bars.
        int localBegin = openIndex - M + 1 < 0 ? 0 : openIndex - M + 1;
        double typicalPriceMA = 0;
        for (int i = localBegin; i <= openIndex; i++)
          typicalPriceMA += symbol1[i].Close + symbol1[i].High + symbol1[i].Low;
        typicalPriceMA /= openIndex - localBegin + 1;

        double typicalPriceMD = 0;
        for (int i = localBegin; i <= openIndex; i++)
          typicalPriceMD += Math.Abs(symbol1[i].Close + symbol1[i].High + symbol1[i].Low - typicalPriceMA);
        typicalPriceMD /= openIndex - localBegin + 1;

        // A window of identical sums has zero deviation, and 0 is written instead of dividing by
        // zero.
        if (typicalPriceMD == 0)
          result.Add(symbol1[openIndex].DateTime, 0);
        else
          result.Add(symbol1[openIndex].DateTime, (symbol1[openIndex].Close + symbol1[openIndex].High + symbol1[openIndex].Low - typicalPriceMA) / (0.015 * typicalPriceMD));

        openIndex++;
      }

      Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("CCI");

      return result;

    }

    #endregion
  }
}
#pragma warning restore
