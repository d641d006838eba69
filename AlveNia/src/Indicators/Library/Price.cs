/*
 * Copies one chosen price of each bar in the requested date range into a time series, one point
 * per bar keyed by the bar's date, and counts each call in the usage statistics. The Source
 * parameter, Close by default, picks which price is taken.
 */
using System;

using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
	/// <summary>
	/// The chosen price of each bar itself, so it can be drawn over a bar series.
	/// </summary>
	internal class Price : IIndicator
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

		public override FormalParameters DefaultFormalParameters 
		{
			get 
			{
				if(m_DefParams==null)
				{
					m_DefParams = new FormalParameters();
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
			BarSeriesProxy symbol	= symbols[0];
			// The cast expects an IndicatorSource value under Source, as the default set stores.
			IndicatorSource source	= (IndicatorSource)parameters["Source"];

			TimeSeries result = new TimeSeries();
			int barBegin = symbol.FindIndex(begin);
			int barEnd = symbol.FindIndex(end);

			// The Count check stops at the last bar even when barEnd lies beyond it.
			for(int i = barBegin; i <= barEnd && i < symbol.Count; i++)
				result.Add(symbol[i].DateTime, symbol[i].GetSourseValue(source));

			Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("Price");

			return result;
		}
	}
}
