/*
 * Computes an adaptive moving average of one price source. The bar overload wraps the chosen
 * Source of the first symbol in a SeriesTranslator and delegates to the translator overload. There
 * the per-bar smoothing constant is (fastSC + ER * (slowSC - fastSC)) squared, where ER is the net
 * move over Period bars divided by the sum of absolute bar-to-bar moves. Output starts at index 0
 * rather than at begin, with the first Period + 1 values copied from the input.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

#pragma warning disable
namespace AlveNia.Indicators.Library
{
  class AMA : IIndicator
  {
    static private FormalParameters m_DefParams;

    #region IIndicator Members

    public override double[] Thresholes
    {
      get { return null; }
    }

    public override string GroupName
    {
      get { return IndDescriptor.MovAvgGroup; }
    }

    public override FormalParameters DefaultFormalParameters
    {
      get 
      {
        if (m_DefParams == null)
        {
          m_DefParams = new FormalParameters();
          m_DefParams.Add("Period", 9);
          m_DefParams.Add("Source", IndicatorSource.Close);
        }
        return m_DefParams; 
      }
    }

    public override int GetInputsCount()
    {
      return 1;
    }

    public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
    {
      BarSeriesProxy symbol1 = symbols[0];
      IndicatorSource srcType = (IndicatorSource)parameters["Source"];

      return CalculateValue(new SeriesTranslatorBarSeries(symbol1, srcType), begin, end, parameters);
    }

    public TimeSeries CalculateValue(SeriesTranslator input, DateTime begin, DateTime end, FormalParameters parameters)
    {
      TimeSeries result = new TimeSeries();

      int openIndex = input.FindClosestIndex(begin); 
      int closeIndex = input.FindClosestIndex(end);
      // fastPeriod 26 gives fastSC = 2 / 27 ≈ 0.074 and slowPeriod 3 gives slowSC = 0.5, so A ≈
      // 0.426.
      int fastPeriod = 26;
      int slowPeriod = 3;
      int period = (int)parameters["Period"];

      if (period < 1 || fastPeriod < 2 || slowPeriod < 2)
        return result;

      double fastSC = 2.0 / (fastPeriod + 1.0);
      double slowSC = 2.0 / (slowPeriod + 1.0);
      double A = slowSC - fastSC;

      // When the input up to the end holds Period bars or fewer, the raw input is returned unsmoothed.
      if (closeIndex <= period)
      {
        for (openIndex = 0; openIndex <= closeIndex; openIndex++)
        {
          result.Add(input.GetDateTimeByIndex(openIndex), input.GetValueByIndex(openIndex));
        }
        return result;
      }

      // Seeding Period + 1 raw values gives the first computed bar both a previous output and
      // Period earlier inputs to look back on.
      for (openIndex = 0; openIndex < period + 1; openIndex++)
      {
        result.Add(input.GetDateTimeByIndex(openIndex), input.GetValueByIndex(openIndex));
      }
      double ER = 0;

      while (openIndex <= closeIndex)
      {
        double numerator = Math.Abs(input.GetValueByIndex(openIndex) - input.GetValueByIndex(openIndex - period));
        double denomenator = 0;
        for (int i = 0; i < period; i++)
          denomenator += Math.Abs(input.GetValueByIndex(openIndex - i) - input.GetValueByIndex(openIndex - i - 1));
        // A flat window, with every difference zero, gives ER 0, so the constant drops to fastSC
        // squared.
        if (denomenator > 0)
          ER = numerator / denomenator;
        else
          ER = 0;

        // ER 1 gives 0.5 squared = 0.25, so the output moves a quarter of the way to the input; ER
        // 0 gives about 0.0055.
        double smoothingConstant = Math.Pow(fastSC + ER*A,2);

        // The previous output is read back from result by date, so each new value builds on the
        // one just added.
        result.Add(input.GetDateTimeByIndex(openIndex), result[input.GetDateTimeByIndex(openIndex - 1)] + smoothingConstant * (input.GetValueByIndex(openIndex) - result[input.GetDateTimeByIndex(openIndex - 1)]));
        openIndex++;
      }

      Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("AMA");

      return result;
    }

    public override Lamps.ColorPresenterParams GetDefaultColorParameters()
    {
      Lamps.ColorPresenterParams result = new Lamps.ColorPresenterParams();

      result.Type = Lamps.ColorPresenterParams.ColorPresentType.TwoPole;
      result.G0 = 0;

      return result;
    }

    #endregion
  }
}
#pragma warning restore
