/*
 * Computes the first series' close as a percentage of the sum of both closes on dates the two
 * share, then smooths it with an SMA over Period. Bars of the first series between begin and end
 * with no exact date match in the second are skipped. The SMA then covers the collected series
 * from its first date to its last.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;

#pragma warning disable
namespace AlveNia.Indicators.Library
{
  class BreathTrust : IIndicator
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
      return 2;
    }

    public override double[] Thresholes
    {
      get { return null; }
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
        int D_index = D.FindIndex(A[openIndex].DateTime);
        // The date comparison drops any bar where the index returned for D holds another date.
        if (D[D_index].DateTime != A[openIndex].DateTime)
        {
          openIndex++;
          continue;
        }

        // Closes 30 and 70 give 30 / (30 + 70) * 100 = 30, so equal closes give 50.
        result.Add(A[openIndex].DateTime, A[openIndex].Close / (A[openIndex].Close + D[D_index].Close) * 100.0);
        openIndex++;
      }

      // An empty series returns early because there is no first or last key for the SMA range.
      if (result.Count == 0)
        return result;

      SMA sma = new SMA();

      result = sma.CalculateValue(result, result.Keys[0], result.Keys[result.Keys.Count - 1], N);

      return result;
    }

    #endregion
  }
}
#pragma warning restore
