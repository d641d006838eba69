/*
 * Takes the absolute difference of closes between two series, then averages it with an SMA over
 * Period. Bars of the first series between begin and end are matched to the second by exact date,
 * and bars with no match are dropped. The SMA runs over the collected series from its first key to
 * its last.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;

namespace AlveNia.Indicators.Library
{
  class AbsDifference : IIndicator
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
          m_DefParams["Period"] = 0;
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
        // The date check drops any bar where the index returned for D holds a different date.
        if (D[D_index].DateTime != A[openIndex].DateTime)
        {
          openIndex++;
          continue;
        }

        result.Add(A[openIndex].DateTime, Math.Abs(A[openIndex].Close - D[D_index].Close));
        openIndex++;
      }

      // An empty series has no first or last key to give the SMA, so it is returned as is.
      if (result.Count == 0)
        return result;

      SMA sma = new SMA();

      // For example, closes 50 and 53 give 3, and so do 53 and 50, before averaging.
      result = sma.CalculateValue(result, result.Keys[0], result.Keys[result.Keys.Count - 1], N);

      return result;
    }

    #endregion
  }
}
