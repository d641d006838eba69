/*
 * Pairs each bar of the first series in the range with the second series' bar of the same date and
 * turns the pair into a percentage. That percentage series then goes through EMA's TimeSeries
 * overload. The first series decides which dates are visited; the second only supplies values.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;

namespace AlveNia.Indicators.Library
{
  /// <summary>
  /// STIX: the advancing share A/(A+D) in percent on shared dates, smoothed by an EMA over
  /// Period (21 bars by default).
  /// </summary>
  class Stix : IIndicator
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
          m_DefParams["Period"] = 21;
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
      get { return new double[] { 45, 56 }; }
    }

    public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
    {
      BarSeriesProxy A = symbols[0];
      BarSeriesProxy D = symbols[1];
      int N = (int) parameters["Period"];

      TimeSeries result = new TimeSeries();

      int openIndex = A.FindIndex(begin);
      int closeIndex = A.FindIndex(end);

      while (openIndex <= closeIndex)
      {
        // When the bar found in the second series has another date, the pair is dropped; a zero
        // sum would divide by zero.
        int D_index = D.FindIndex(A[openIndex].DateTime);
        double sum = A[openIndex].Close + D[D_index].Close;
        if (D[D_index].DateTime != A[openIndex].DateTime || sum == 0)
        {
          openIndex++;
          continue;
        }

        // With A=600 and D=400 the value is 60.
        result.Add(A[openIndex].DateTime, A[openIndex].Close / sum * 100.0);
        openIndex++;
      }

      // Without smoothing the raw share is the result.
      if (result.Count == 0 || N < 1)
        return result;

      EMA ema = new EMA();

      // The smoothing runs over the whole collected series: with Period 21 the first point is the
      // 21st shared date, and fewer shared dates give an empty result.
      result = ema.CalculateValue(result, result.Keys[0], result.Keys[result.Keys.Count - 1], N);

      return result;
    }

    #endregion
  }
}
