/*
 * Smooths the DMI series for the same bars into an average directional value. A DMI instance gets
 * cloned defaults with Period overridden and is asked for the begin..end range. The first symbol's
 * bars are then walked from the first date DMI covers up to end. The first output is that DMI
 * value divided by Period, and each later one is (previous * (Period - 1) + new DMI) / Period.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

#pragma warning disable
namespace AlveNia.Indicators.Library
{
  class ADX : IIndicator
  {
    /// <summary>
    /// Created once and shared by every instance, so CalculateValue clones defaults before changing
    /// Period, which leaves the shared copy untouched.
    /// </summary>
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
      get 
      {
        double[] result = new double[1];
        // A single threshold at 30.
        result[0] = 30;
        return result;
      }
    }

    public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
    {
      BarSeriesProxy symbol1 = symbols[0];

      int M = (int)parameters["Period"];

      TimeSeries result = new TimeSeries();
      // Periods below 2 return an empty series before DMI is computed.
      if (M < 2)
        return result;

      DMI dmi = new DMI();
      FormalParameters dmiParams = (FormalParameters)dmi.DefaultFormalParameters.Clone();
      dmiParams["Period"] = M;

      TimeSeries DMIResult = dmi.CalculateValue(symbols, begin, end, dmiParams);

      if (DMIResult.Count == 0)
        return result;

      int openIndex = symbol1.FindIndex(begin);
      int closeIndex = symbol1.FindIndex(end);

      if ((M < 1) || ((closeIndex - openIndex) < M))
        return result;

      // DMI writes nothing for the bar at begin, since it compares each bar with the one before,
      // so bars are skipped until one has a DMI value.
      while (!DMIResult.ContainsKey(symbol1[openIndex].DateTime))
        openIndex++;

      if (openIndex >= symbol1.Count)
        return result;

      // With Period 14 and a first DMI of 28 the seed is 2; a next DMI of 42 gives (2 * 13 + 42) /
      // 14 ≈ 4.86.
      double prevAdx = DMIResult[symbol1[openIndex].DateTime] / M;
      result.Add(symbol1[openIndex].DateTime, prevAdx);
      openIndex++;

      while (openIndex <= closeIndex)
      {
        double currentAdx;
        if (DMIResult.TryGetValue(symbol1[openIndex].DateTime, out currentAdx))
        {
          prevAdx = ((prevAdx * (M - 1)) + currentAdx) / M;
          result.Add(symbol1[openIndex].DateTime, prevAdx);
        }
        else
        {
          // A bar without a DMI value outputs 0 but leaves prevAdx as it was, so smoothing resumes
          // from the last real value.
          result.Add(symbol1[openIndex].DateTime, 0.0);
        }
        
        openIndex++;
      }

      Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("ADX");

      return result;
    }

    #endregion
  }
}
#pragma warning restore
