using System;

using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
	/// <summary>
	/// Williams %R: where the close lies in the high-low range of the last Period bars, from 0 at
	/// the highest high down to -100 at the lowest low.
	/// </summary>
	internal class PercentR : IIndicator
	{
		private static FormalParameters m_DefParams;

		public override string GroupName
		{
			get{ return IndDescriptor.MomentumGroup;}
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
				return new double[]{-80, -20};
			}
		}

		public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
		{
			BarSeriesProxy barInput = symbols[0];
			int period = (int)parameters["Period"];

			TimeSeries result = new TimeSeries();

			int beginIdx = barInput.FindIndex(begin); 
			int endIdx = barInput.FindIndex(end);

			if (period < 1 || ((endIdx - beginIdx) < period - 1))
				return result;

			// The first point has a full window of period bars ending at it.
			for (int idx = beginIdx + period - 1; idx <= endIdx; idx++)
			{
				double high = barInput[idx].High;
				double low = barInput[idx].Low;
				for (int i = 1; i < period; i++)
				{
					high = Math.Max(high, barInput[idx - i].High);
					low = Math.Min(low, barInput[idx - i].Low);
				}
				// A flat window has no range; it reads as the middle, -50.
				double value = -50;
				if (high != low)
					value = (high - barInput[idx].Close) / (high - low) * -100;
				result.Add(barInput[idx].DateTime, value);
			}

			Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("PercentR");

			return result;
		}
	}
}
