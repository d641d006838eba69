using System;

using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
	/// <summary>
	/// Relative Strength Index: 100 - 100/(1 + average gain / average loss) of the bar-to-bar
	/// changes of the source, with Wilder's smoothing over Period bars.
	/// </summary>
	internal class RSI : IIndicator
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
					m_DefParams.Add("Source", IndicatorSource.Close);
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
				return new double[]{30, 70};
			}
		}

		public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters)
		{
			BarSeriesProxy barInput = symbols[0];
			int period = (int)parameters["Period"];
			IndicatorSource source = (IndicatorSource)parameters["Source"];

			TimeSeries result = new TimeSeries();

			int beginIdx = barInput.FindIndex(begin); 
			int endIdx = barInput.FindIndex(end);

			// Period changes need period+1 bars.
			if (period < 1 || ((endIdx - beginIdx) < period))
				return result;

			// The first averages are plain means of the first period changes.
			double gain = 0, loss = 0;
			for (int i = beginIdx + 1; i <= beginIdx + period; i++)
			{
				double change = barInput[i].GetSourseValue(source) - barInput[i - 1].GetSourseValue(source);
				if (change > 0) gain += change; else loss -= change;
			}
			gain /= period;
			loss /= period;

			int idx = beginIdx + period;
			while (true)
			{
				// No losses at all reads 100; a flat window reads 50.
				double value = 50;
				if (loss == 0 && gain > 0) value = 100;
				else if (loss != 0) value = 100 - 100 / (1 + gain / loss);
				result.Add(barInput[idx].DateTime, value);

				if (++idx > endIdx) break;
				double change = barInput[idx].GetSourseValue(source) - barInput[idx - 1].GetSourseValue(source);
				gain = (gain * (period - 1) + Math.Max(change, 0)) / period;
				loss = (loss * (period - 1) + Math.Max(-change, 0)) / period;
			}

			Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("RSI");

			return result;
		}
	}
}
