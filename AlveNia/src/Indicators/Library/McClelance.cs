/*
 * Turns two bar series into one oscillator series. It subtracts the second series' close from the
 * first's on dates both series hold, runs two EMA passes over that net series, and passes their
 * difference through an SMA. Each stage returns an empty series at once when nothing is left to
 * smooth.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;

namespace AlveNia.Indicators.Library
{
  /// <summary>
  /// McClellan oscillator: the 19-bar EMA of the net advances A minus D on shared dates, less
  /// their 39-bar EMA; smoothed further by an SMA over Period, where 0 leaves it as it is.
  /// </summary>
  class McClelance : IIndicator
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
      get { return new double[1]; }
    }

    public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
    {
      BarSeriesProxy A = symbols[0];
      BarSeriesProxy D = symbols[1];
      int N = (int) parameters["Period"];

      TimeSeries net = new TimeSeries();

      int openIndex = A.FindIndex(begin);
      int closeIndex = A.FindIndex(end);

      while (openIndex <= closeIndex)
      {
        // FindIndex can return a bar with another date, so the check below keeps only exact date
        // matches; a date the first series has but D lacks adds no point.
        int D_index = D.FindIndex(A[openIndex].DateTime);
        if (D[D_index].DateTime == A[openIndex].DateTime)
          net.Add(A[openIndex].DateTime, A[openIndex].Close - D[D_index].Close);
        openIndex++;
      }

      TimeSeries result = new TimeSeries();
      if (net.Count == 0)
        return result;

      EMA ema = new EMA();
      TimeSeries fast = ema.CalculateValue(net, net.Keys[0], net.Keys[net.Count - 1], 19);
      TimeSeries slow = ema.CalculateValue(net, net.Keys[0], net.Keys[net.Count - 1], 39);

      // This walks the slow series' dates and reads the fast series by the same date; fast 12.5
      // and slow 10.0 on one date give 2.5.
      foreach (DateTime t in slow.Keys)
        result.Add(t, fast[t] - slow[t]);

      if (result.Count == 0)
        return result;

      SMA sma = new SMA();

      result = sma.CalculateValue(result, result.Keys[0], result.Keys[result.Keys.Count - 1], N);

      return result;
    }

    #endregion
  }
}
