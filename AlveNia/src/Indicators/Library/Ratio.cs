using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;

namespace AlveNia.Indicators.Library
{
  /// <summary>
  /// Ratio of the two closes, A over D, on shared dates, smoothed by an SMA over Period; with
  /// advancing and declining issues (or volumes) it is the Advance/Decline (Upside/Downside) ratio.
  /// </summary>
  class Ratio : IIndicator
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
      get { return new double[] { 1 }; }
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
        // A date missing from D, or a zero in D, gives no point.
        if (D[D_index].DateTime != A[openIndex].DateTime || D[D_index].Close == 0)
        {
          openIndex++;
          continue;
        }

        // With A=300 and D=200 the value is 1.5.
        result.Add(A[openIndex].DateTime, A[openIndex].Close / D[D_index].Close);
        openIndex++;
      }

      if (result.Count == 0)
        return result;

      SMA sma = new SMA();

      result = sma.CalculateValue(result, result.Keys[0], result.Keys[result.Keys.Count - 1], N);

      return result;
    }

    #endregion
  }
}
