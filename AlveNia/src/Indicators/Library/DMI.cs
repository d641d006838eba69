/*
 * Computes a directional movement index per bar: 100 * |+DI - -DI| / (+DI + -DI), the value ADX
 * smooths further. Plus movement, minus movement and true range are kept as running sums updated
 * as sum - sum / Period + new, seeded with 0, 0 and the first bar's High - Low. +DI and -DI are
 * those movement sums as percentages of the range sum. Output starts one bar after begin because
 * each bar is compared with the one before.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
  class DMI : IIndicator
  {
    static private FormalParameters m_DefParams;

    #region IIndicator Members

    public override string GroupName
    {
      get { return IndDescriptor.TrendGroup; }
    }

    public override FormalParameters DefaultFormalParameters
    {
      get
      {
        if (m_DefParams == null)
        {
          m_DefParams = new FormalParameters();
          m_DefParams.Add("Period", 14);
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
        return null;
      }
    }

    public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
    {
      BarSeriesProxy symbol1 = symbols[0];
      int M = (int)parameters["Period"];

      TimeSeries result = new TimeSeries();

      if (M < 1)
        return result;

      int openIndex = symbol1.FindIndex(begin);
      int closeIndex = symbol1.FindIndex(end);

      if ((M < 1) || ((closeIndex - openIndex) < M))
        return result;

      //Первое значение будет равно нулю, т.к. не с чем сравнивать....
      double PDM = 0;
      double NDM = 0;
      double TR = symbol1[openIndex].High - symbol1[openIndex].Low;
      openIndex++;

      while (openIndex <= closeIndex)
      {
       double UpMove = symbol1[openIndex].High - symbol1[openIndex - 1].High;
        if (UpMove < 0)
          UpMove = 0;

        double DownMove = symbol1[openIndex - 1].Low - symbol1[openIndex].Low;
        if (DownMove < 0)
          DownMove = 0;

        // The previous close widens the range: the upper end is the higher of it and this High,
        // the lower end the lower of it and this Low, so a gap between bars counts.
        double IDay = symbol1[openIndex - 1].Close > symbol1[openIndex].High ? symbol1[openIndex - 1].Close : symbol1[openIndex].High;
        double INight = symbol1[openIndex - 1].Close < symbol1[openIndex].Low ? symbol1[openIndex - 1].Close : symbol1[openIndex].Low;

        double I = IDay - INight;

        double currentPDM = UpMove;
        double currentNDM = DownMove;


        // Only the larger move is kept and equal moves zero both: UpMove 3 with DownMove 1 gives
        // +DM 3 and -DM 0, while 2 and 2 give 0 and 0.
        if (UpMove >= DownMove)
          currentNDM = 0;

        if (UpMove <= DownMove)
          currentPDM = 0;

        // With Period 14, a sum of 28 and a new move of 3 becomes 28 - 2 + 3 = 29.
        NDM = NDM - NDM / M + currentNDM;
        PDM = PDM - PDM / M + currentPDM;
        TR = TR - TR / M + I;

        // A zero range sum or no directional movement writes 0 instead of dividing by zero.
        if (TR != 0)
        {
          double PDI = PDM * 100 / TR;
          double NDI = NDM * 100 / TR;
          if (PDI + NDI != 0)
          {
            // +DI 30 and -DI 10 give 100 * 20 / 40 = 50.
            result.Add(symbol1[openIndex].DateTime, 100.0*Math.Abs(PDI - NDI)/(PDI + NDI));
          }
          else
          {
            result.Add(symbol1[openIndex].DateTime, 0.0);
          }
        }
        else
        {
          result.Add(symbol1[openIndex].DateTime, 0.0);
        }
        openIndex++;
      }

      Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("DMI");

      return result;
    }

    #endregion
  }
}
