/*
 * Produces a per-bar movement value: the change in half the bar's range, minus the previous bar's
 * change, divided by Volume over range and scaled by 1,000,000. prevMdm carries the last
 * half-range and prevEmv1 the last change in it across iterations. index counts bars so that the
 * first two output 0.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

#pragma warning disable
namespace AlveNia.Indicators.Library
{
  class EaseOfMov : IIndicator
  {
    static private FormalParameters m_DefParams;

    #region IIndicator Members

    public override string GroupName
    {
      get { return IndDescriptor.MarketStrenghtGroup; }
    }

    public override FormalParameters DefaultFormalParameters
    {
      get
      {
        if (m_DefParams == null)
        {
          m_DefParams = new FormalParameters();
        }
        return m_DefParams;
      }
    }

    public override int GetInputsCount()
    {
      return 0;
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

      TimeSeries result = new TimeSeries();

      int openIndex = symbol1.FindIndex(begin);
      int closeIndex = symbol1.FindIndex(end);

      int index = 0;
      double prevMdm = 0;
      double prevEmv1 = 0;
      while (openIndex <= closeIndex)
      {
        double distance = symbol1[openIndex].High - symbol1[openIndex].Low;
        double MdMTemp = distance * 0.5;
        double currentMdM = 0;
        // The first bar has no earlier half-range, so its change stays 0.
        if (index > 0)
          currentMdM = MdMTemp - prevMdm;

        double BRR = 0;
        double currentEmv1 = 0;
        // A zero range leaves BRR at 0, which forces the output to 0 below.
        if (distance != 0)
          BRR = symbol1[openIndex].Volume / distance;
        else
          currentEmv1 = 0;

        // Half-ranges 1, 1.5 and 2.5 give changes 0.5 and 1; with Volume 2000 and range 5, BRR is
        // 400, so (1 - 0.5) / 400 * 1e6 = 1250.
        if (BRR != 0 && (index > 1))
          currentEmv1 = 1000000.0 * ((currentMdM - prevEmv1) / BRR);
        else
          currentEmv1 = 0;

        result.Add(symbol1[openIndex].DateTime, currentEmv1);
        prevMdm = MdMTemp;
        // prevEmv1 takes this bar's change in half-range, not the output, and the next bar
        // subtracts it.
        prevEmv1 = currentMdM;
        index++;
        openIndex++;

      }

      Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("EaseOfMov");

      return result;
    }

    #endregion
  }
}
#pragma warning restore
