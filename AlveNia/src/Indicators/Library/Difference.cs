/*
 * Subtracts the second series' close from the first's on dates both share, then smooths the result
 * with an SMA over Period. Bars of the first series with no exact match in the second are dropped.
 * The SMA covers the collected series from its first date to its last.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;

namespace AlveNia.Indicators.Library
{
  class Difference : IIndicator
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

      // Bounds are the range of A; each bar of A is matched to D by date.
      int openIndex = A.FindIndex(begin);
      int closeIndex = A.FindIndex(end);

      while (openIndex <= closeIndex)
      {
        int D_index = D.FindIndex(A[openIndex].DateTime);
        // Any index returned for D whose date differs from A's bar is treated as no match.
        if (D[D_index].DateTime != A[openIndex].DateTime)
        {
          openIndex++;
          continue;
        }

        // The sign follows A minus D: closes 50 and 47 give 3, while 47 and 50 give -3.
        result.Add(A[openIndex].DateTime, A[openIndex].Close - D[D_index].Close);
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
