/*
 * Averages each ADX value with the ADX value Period - 1 bars earlier and dates the result at the
 * later bar. ADX is computed through the overload without begin and end, using the same parameters
 * object, so both use the same Period. Pairs where either date has no ADX value are skipped rather
 * than filled.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

#pragma warning disable
namespace AlveNia.Indicators.Library
{
  class ADXR : IIndicator
  {
    static private FormalParameters m_DefParams;

    #region IIndicator Members

    public override string GroupName
    {
      get { return IndDescriptor.TrendGroup; }
    }

    public override FormalParameters DefaultFormalParameters
    {
      get
      {
        if (m_DefParams == null)
        {
          m_DefParams = new FormalParameters();
          m_DefParams.Add("Source", IndicatorSource.Close);
          m_DefParams.Add("Period", 14);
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
      get { return null; }
    }

    public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
    {
      BarSeriesProxy symbol1 = symbols[0];

      int M = (int)parameters["Period"];

      TimeSeries result = new TimeSeries();

      int openIndex = symbol1.FindIndex(begin);
      int closeIndex = symbol1.FindIndex(end);
      // Period must fit inside begin..end, otherwise the result is empty.
      if ((M < 1) || ((closeIndex - openIndex) < M))
        return result;

      ADX adx = new ADX();

      TimeSeries ADXResult = adx.CalculateValue(symbols, parameters);

      // After the decrement, Period 14 pairs the bar at openIndex with the one 13 bars later: the
      // output at t is (ADX[t - 13] + ADX[t]) / 2.
      M--;

      while (openIndex + M <= closeIndex)
      {
        if(!ADXResult.ContainsKey(symbol1[openIndex].DateTime) || !ADXResult.ContainsKey(symbol1[openIndex + M].DateTime))
        {
          openIndex++;
          continue;
        }

        double currentValue = (ADXResult[symbol1[openIndex].DateTime] + ADXResult[symbol1[openIndex + M].DateTime]) / 2.0;

        result.Add(symbol1[openIndex + M].DateTime, currentValue);
        openIndex++;
      }

      Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("ADXR");

      return result;
    }

    #endregion
  }
}
#pragma warning restore
