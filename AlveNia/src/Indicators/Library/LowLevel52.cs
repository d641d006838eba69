using System;

using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
	/// <summary>
	/// How far the close is above its 52-week low, in percent: 0 at a new low, 10 ten percent
	/// over it. The low is the lowest low of the bars of the last 52 weeks; the symbol's own
	/// statistics, when they are up to date, supply it for the last bar.
	/// </summary>
	internal class LowLevel52 : IIndicator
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
				double low = barInput[idx].Low;
				for (int i = idx - 1; i >= 0 && barInput[i].DateTime > from; i--)
					low = Math.Min(low, barInput[i].Low);
				if (idx == barInput.Count - 1 && info != null && info.IsValid)
					low = Math.Min(low, info.Low52);
				if (low > 0)
					result.Add(barInput[idx].DateTime, (barInput[idx].Close - low) / low * 100);
			}

			Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("LowLevel52");

			return result;
		}
	}
}
