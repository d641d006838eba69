/*
 * Expresses Bollinger band width as a percentage of the middle band: (upper - lower) / SMA * 100.
 * The SMA is looked up by name in the indicator dictionary and run on cloned defaults with Period
 * overridden. For each bar, the population standard deviation of the last Period closes around
 * that SMA sets the bands at ave plus or minus stdDev times the up and down multipliers. Bars
 * below index Period and bars with a zero SMA get no entry.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

#pragma warning disable
namespace AlveNia.Indicators.Library
{
  class BBWidth : IIndicator
  {
    static private FormalParameters m_DefParams;

    #region IIndicator Members

    public override string GroupName
    {
      get { return IndDescriptor.VolatilityGroup; }
    }

    public override FormalParameters DefaultFormalParameters
    {
      get
      {
        if (m_DefParams == null)
        {
          m_DefParams = new FormalParameters();
          m_DefParams.Add("Period", 20);
          m_DefParams.Add("StdDevUp", 2);
          m_DefParams.Add("StdDevDown", 2);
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
        return null;
      }
    }

    public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
    {
      BarSeriesProxy symbol1 = symbols[0];
      int n = (int) parameters["Period"];
      // Both multipliers are read as int.
      int stdDevUp = (int) parameters["StdDevUp"];
      int stdDevDown = (int)parameters["StdDevDown"];

      TimeSeries result = new TimeSeries();

      //It's must be > 0
      if (n < 1)
        return result;

      IIndicator sma = IndicatorDictionary.Instance.GetIndicatorByName("SMA");
      FormalParameters SMAParameters = (FormalParameters)sma.DefaultFormalParameters.Clone();
      SMAParameters["Period"] = n;
      TimeSeries SMA20 = sma.CalculateValue(symbols, SMAParameters);

      int openIndex = symbol1.FindIndex(begin);
      int closeIndex = symbol1.FindIndex(end);

      if ((n < 1) || ((closeIndex - openIndex) < n))
        return result;

      // The bar at begin is skipped, so output starts one bar later.
      openIndex++;

      while (openIndex <= closeIndex)
      {
        if (openIndex < n)
        {
          openIndex++;
          continue;
        }

        double ave = SMA20[symbol1[openIndex].DateTime];
        double stdDev = 0;
        // The squared deviations of the n closes ending at this bar are summed and then divided by
        // n, not n - 1.
        for (int i = openIndex; i > openIndex - n; i--)
          stdDev += (ave - symbol1[i].Close) * (ave - symbol1[i].Close);

        stdDev = Math.Sqrt(stdDev / n);

        // With ave 100, stdDev 2 and both multipliers 2, the bands are 104 and 96 and the width is
        // (104 - 96) / 100 * 100 = 8.
        double upWidth = ave + stdDev * stdDevUp;
        double downWidth = ave - stdDev * stdDevDown;

        // A zero average leaves the bar out instead of dividing by zero.
        if (!(ave == 0))
          result[symbol1[openIndex].DateTime] = (upWidth - downWidth) / ave * 100.0;
        openIndex++;
      }

      Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("BBWidth");

      return result;
    }

    #endregion
  }
}
#pragma warning restore
