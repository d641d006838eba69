/*
 * Runs the SMA on the same parameters object through the overload without begin and end. For each
 * bar from begin it then subtracts that bar's SMA from the Source value M bars later, where M is
 * Period / 2 + 1. Results are dated at the later bar, and bars where the SMA has no value are
 * skipped.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.Indicators;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
  /// <summary>
  /// Source price minus the Period SMA taken from half a period plus one bars earlier.
  /// </summary>
  class Detrend : IIndicator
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
      get
      {
        double[] result = new double[1];

        return result;
      }
    }

    public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
    {
      BarSeriesProxy symbol1 = symbols[0];

      int M = (int)parameters["Period"];
      IndicatorSource src = (IndicatorSource)parameters["Source"];

      TimeSeries result = new TimeSeries();

      int openIndex = symbol1.FindIndex(begin);
      int closeIndex = symbol1.FindIndex(end);

      // Period must fit inside begin..end, otherwise the result is empty.
      if ((M < 1) || ((closeIndex - openIndex) < M))
        return result;

      SMA sma = new SMA();
      TimeSeries SMALine = sma.CalculateValue(symbols, parameters);

      // Period 14 gives 14 * 0.5 + 1 = 8; Period 5 gives (int)3.5 = 3.
      M = (int)(M * 0.5 + 1);

      // The loop stops while the later bar still lies at or before end, so the last M bars in
      // range produce no SMA lookups.
      while (openIndex + M <= closeIndex)
      {
        if (!SMALine.ContainsKey(symbol1[openIndex].DateTime))
        {
          openIndex++;
          continue;
        }

        double averagePrice = SMALine[symbol1[openIndex].DateTime];

        // The price is taken from Source, as the SMA is.
        double currentValue = symbol1[openIndex + M].GetSourseValue(src);
        currentValue -= averagePrice;

        result.Add(symbol1[openIndex + M].DateTime, currentValue);
        openIndex++;
      }

      Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("Detrend");

      return result;
    }

    #endregion
  }
}
