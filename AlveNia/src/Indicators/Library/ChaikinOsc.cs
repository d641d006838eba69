/*
 * Builds a running accumulation/distribution line and returns the slow EMA of it minus the fast
 * EMA. Each bar adds (Close - Open) / (High - Low) * Volume to the running total, and the first
 * bar starts the total. Both EMAs run over that line for begin..end, and the output takes the slow
 * EMA's dates.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

#pragma warning disable
namespace AlveNia.Indicators.Library
{
  class ChaikinOsc : IIndicator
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
          m_DefParams.Add("PeriodFast", 3);
          m_DefParams.Add("PeriodSlow", 13);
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

      int N1 = (int)parameters["PeriodFast"];
      int N2 = (int)parameters["PeriodSlow"];

      TimeSeries result = new TimeSeries();

      int openIndex = symbol1.FindIndex(begin);

      if (N1 < 1 || N2 < 1)
        return result;

      int closeIndex = symbol1.FindIndex(end);

      //Вычислим первое значение
      bool first = true;
      double prevAD = 0;


      //Сначала посчитаем ADi
      while (openIndex <= closeIndex)
      {
        double ADi = 0;
        // A bar with zero range or volume adds nothing: the first bar gets 0 and later ones repeat
        // prevAD, which avoids dividing by zero. Open 10, Close 12, High 13, Low 9 and Volume 1000
        // add (12 - 10) / (13 - 9) * 1000 = 500.
        if(first && ((symbol1[openIndex].High - symbol1[openIndex].Low) * symbol1[openIndex].Volume > 0))
          ADi = ((symbol1[openIndex].Close - symbol1[openIndex].Open) / (symbol1[openIndex].High - symbol1[openIndex].Low)) * symbol1[openIndex].Volume;

        if (!first)
          if ((symbol1[openIndex].High - symbol1[openIndex].Low) * symbol1[openIndex].Volume > 0)
            ADi = prevAD + ((symbol1[openIndex].Close - symbol1[openIndex].Open) / (symbol1[openIndex].High - symbol1[openIndex].Low)) * symbol1[openIndex].Volume;
          else
            ADi = prevAD;

        result.Add(symbol1[openIndex].DateTime, ADi);
        prevAD = ADi;
        first = false;
        openIndex++;
      }

      EMA ema = new EMA();
      TimeSeries ema1 = ema.CalculateValue(result, begin, end, N1);
      TimeSeries ema2 = ema.CalculateValue(result, begin, end, N2);

      TimeSeries finalResult = new TimeSeries();
      // Each date of the slow EMA is looked up in the fast one.
      foreach (DateTime t in ema2.Keys)
        finalResult.Add(t, ema2[t] - ema1[t]);

      Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("ChaikinOsc");

      return finalResult;
    }

    #endregion
  }
}
#pragma warning restore
