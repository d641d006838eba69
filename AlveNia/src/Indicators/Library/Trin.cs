/*
 * Copies the closes of the single input over the requested dates and smooths them with a simple
 * moving average over Period bars, 10 by default. No ratio is computed here; the input's closes
 * are used as they stand.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;

namespace AlveNia.Indicators.Library
{
  /// <summary>
  /// Arms index (TRIN): the feed's TRIN series, the advance/decline ratio divided by the
  /// upside/downside volume ratio, smoothed by an SMA over Period. Below 1 buying volume
  /// dominates, above 1 selling.
  /// </summary>
  class Trin : IIndicator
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
          m_DefParams["Period"] = 10;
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
      get { return new double[] { 1 }; }
    }

    public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
    {
      BarSeriesProxy T = symbols[0];
      int N = (int) parameters["Period"];

      TimeSeries result = new TimeSeries();

      int openIndex = T.FindIndex(begin);
      int closeIndex = T.FindIndex(end);

      // The Count check ends the copy at the last bar if closeIndex lies past it.
      for (; openIndex <= closeIndex && openIndex < T.Count; openIndex++)
        result.Add(T[openIndex].DateTime, T[openIndex].Close);

      // An empty range returns at once, because the SMA call below reads a first and a last key.
      if (result.Count == 0)
        return result;

      SMA sma = new SMA();

      // The SMA spans the first to the last copied date, with N as its window.
      result = sma.CalculateValue(result, result.Keys[0], result.Keys[result.Keys.Count - 1], N);

      return result;
    }

    #endregion
  }
}
