using System;

using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
	/// <summary>
	/// How far the close is below its 52-week high, in percent: 0 at a new high, -10 ten percent
	/// under it. The high is the highest high of the bars of the last 52 weeks; the symbol's own
	/// statistics, when they are up to date, supply it for the last bar.
	/// </summary>
	internal class HighLevel52 : IIndicator
	{
		private static FormalParameters m_DefParams;

		public override string GroupName
		{
			get{ return IndDescriptor.NotChartableGroup;}
		}

		public override FormalParameters DefaultFormalParameters
		{
			get
			{
				if (m_DefParams == null)
					m_DefParams = new FormalParameters();
				return m_DefParams;
			}
		}

		public override int GetInputsCount()
		{
			return 1;
		}

		public override double[] Thresholes
		{
			get{ return null; }
		}

		public override TimeSeries CalculateValue(SymbolStatInfo info, BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
		{
			BarSeriesProxy barInput = symbols[0];
			TimeSeries result = new TimeSeries();

			int beginIdx = barInput.FindIndex(begin); 
			int endIdx = barInput.FindIndex(end);

			for (int idx = beginIdx; idx <= endIdx && idx < barInput.Count; idx++)
			{
				DateTime from = barInput[idx].DateTime.AddDays(-364);
				double high = barInput[idx].High;
				for (int i = idx - 1; i >= 0 && barInput[i].DateTime > from; i--)
					high = Math.Max(high, barInput[i].High);
				if (idx == barInput.Count - 1 && info != null && info.IsValid)
					high = Math.Max(high, info.High52);
				if (high > 0)
					result.Add(barInput[idx].DateTime, (barInput[idx].Close - high) / high * 100);
			}

			Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("HighLevel52");

			return result;
		}
	}
}
