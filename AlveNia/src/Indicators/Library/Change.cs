/*
 * Gives the difference between the Source value at a bar and at the bar Period bars earlier, dated
 * at the later bar. Both bars of each pair lie within begin..end, so the first output falls Period
 * bars after begin.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
  class Change : IIndicator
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
          m_DefParams.Add("Source", IndicatorSource.Close);
          m_DefParams.Add("Period", 12);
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
        // One threshold at zero, since new array elements default to 0.
        double[] result = new double[1];
        return result;
      }
    }

    public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
    {
      BarSeriesProxy symbol1 = symbols[0];
      int M = (int) parameters["Period"];
      IndicatorSource srcType = (IndicatorSource) parameters["Source"];
      TimeSeries result = new TimeSeries();

      int openIndex = symbol1.FindIndex(begin);
      int closeIndex = symbol1.FindIndex(end);

      // If Period exceeds the span from begin to end, the loop never runs and the series stays
      // empty; Period 12 with closes 100 and 106 twelve bars apart outputs 6.
      while (openIndex + M <= closeIndex)
      {
        double currentValue = symbol1[openIndex + M].GetSourseValue(srcType);
        double prevValue = symbol1[openIndex].GetSourseValue(srcType);
        // prevValue is reused to hold the difference.
        prevValue = currentValue - prevValue;

        result.Add(symbol1[openIndex + M].DateTime, prevValue);
        openIndex++;
      }

      Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("Change");

      return result;
    } 

    #endregion
  }
}
