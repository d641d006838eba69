using System;

using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
	/// <summary>
	/// The volume of each bar; charts draw it as a histogram.
	/// </summary>
	internal class Volume : IIndicator
	{
		private static FormalParameters	m_DefParams;

		public override double[] Thresholes
		{
			get{ return null; }
		}

		public override string GroupName
		{
			get { return IndDescriptor.OtherGroup; }
		}

		/// <summary>
		/// Volume takes no parameters, so the set is empty.
		/// </summary>
		public override FormalParameters DefaultFormalParameters 
		{
			get 
			{
				if(m_DefParams==null)
					m_DefParams = new FormalParameters();
				return m_DefParams;
			}
		}

		public override int GetInputsCount()
		{
			return 1;
		}

		public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters) 
		{
			BarSeriesProxy symbol	= symbols[0];

			TimeSeries result = new TimeSeries();
			int barBegin = symbol.FindIndex(begin);
			int barEnd = symbol.FindIndex(end);

			for(int i = barBegin; i <= barEnd && i < symbol.Count; i++)
				result.Add(symbol[i].DateTime, symbol[i].Volume);

			Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("Volume");

			return result;
		}
	}
}
