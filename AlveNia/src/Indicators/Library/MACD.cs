/*
 * Builds the MACD line by running EMA's SeriesTranslator overload twice over the same bars and
 * source, once per period, then subtracting the slow result from the fast one on the dates both
 * results hold. Parameters come from a shared default set that is created lazily on first use. The
 * history requirement is sized from the larger of the two periods.
 */
using System;

using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
	/// <summary>
	/// Moving Average Convergence/Divergence: the fast EMA of the source minus the slow one.
	/// </summary>
	internal class MACD : IIndicator
	{
		private static FormalParameters m_DefParams;

		public override string GroupName
		{
			get{ return IndDescriptor.TrendGroup;}
		}

		public override FormalParameters DefaultFormalParameters
		{
			get
			{
				if (m_DefParams == null)
				{
					m_DefParams = new FormalParameters();
					m_DefParams.Add("PeriodFast", 12);
					m_DefParams.Add("PeriodSlow", 26);
					m_DefParams.Add("Source", IndicatorSource.Close);
				}
				return m_DefParams;
			}
		}

		/// <summary>
		/// The slow average needs three of its periods of history, like Period elsewhere.
		/// </summary>
		public override int GetCoutToCalculate(FormalParameters par)
		{
			// With the defaults 12 and 26 this asks for 78 bars; the larger period is used even
			// when PeriodFast exceeds PeriodSlow.
			return Math.Max((int)par["PeriodFast"], (int)par["PeriodSlow"]) * 3;
		}

		public override int GetInputsCount()
		{
			return 1;
		}

		public override double[] Thresholes
		{
			get
			{
				// One threshold at 0, the array's default value: the line crosses it where the two
				// averages meet.
				return new double[1];
			}
		}

		public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
		{
			BarSeriesProxy symbol = symbols[0];
			int fast = (int)parameters["PeriodFast"];
			int slow = (int)parameters["PeriodSlow"];
			IndicatorSource source = (IndicatorSource)parameters["Source"];

			TimeSeries result = new TimeSeries();
			// A period below 1 returns the empty series before any averaging or usage counting.
			if (fast < 1 || slow < 1)
				return result;

			EMA ema = new EMA();
			TimeSeries emaFast = ema.CalculateValue(new SeriesTranslatorBarSeries(symbol, source), begin, end, fast);
			TimeSeries emaSlow = ema.CalculateValue(new SeriesTranslatorBarSeries(symbol, source), begin, end, slow);

			// Points exist where both averages have started.
			foreach (DateTime t in emaSlow.Keys)
				if (emaFast.ContainsKey(t))
					result.Add(t, emaFast[t] - emaSlow[t]);

			Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("MACD");

			return result;
		}
	}
}
