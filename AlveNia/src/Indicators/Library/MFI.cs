/*
 * Computes a volume-weighted money flow ratio for one bar series over a sliding window of bars,
 * scaled to 0–100, with a default 14-bar period and threshold levels at 20 and 80. Each completed
 * calculation increments the shared usage counters.
 */
using System;
using System.Windows.Forms;

using AlveNia;
using AlveNia.Symbols;
using AlveNia.Indicators;
using AlveNia.CommonTypes;
using AlveNia.UsageStatistics;


namespace AlveNia.Indicators.Library
{
	internal class MFI : IIndicator
	{
		private static FormalParameters m_DefParams;

		public override string GroupName
		{
			get{ return IndDescriptor.MarketStrenghtGroup;}
		}



		public override FormalParameters DefaultFormalParameters
		{
			get
			{
				// Default parameters are created lazily, once, and shared by all instances through
				// the static field.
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
				return new double[]{20, 80};
			}
		}


		public override TimeSeries CalculateValue(BarSeriesProxy[] symbols,
			DateTime begin, 
			DateTime end,
			FormalParameters parameters)
		{
			BarSeriesProxy barInput = symbols[0];
			int period = (int)parameters["Period"];

			TimeSeries result = new TimeSeries();

			int beginIdx = barInput.FindIndex(begin); 
			int endIdx = barInput.FindIndex(end);

			// Ranges no longer than the period return an empty series and skip the usage counters.
			if (period < 1 || ((endIdx - beginIdx) < period))
				return result;

			// The first output is period+1 bars after begin, so the oldest bar read
			// (beginIdx-period) is begin+1; e.g. period 14 and begin index 0 give a first output
			// at 15 reading bars 1 to 15.
			beginIdx = beginIdx + period + 1;
			while (beginIdx <= endIdx)
			{
				double pmf = 0, nmf = 0;
				for (int i = 0; i < period; i++)
				{
					// Close+High+Low is not divided by three; the factor cancels in the pmf/nmf
					// ratio.
					double typicalPrice = barInput[beginIdx-i].Close + barInput[beginIdx-i].High + barInput[beginIdx-i].Low;
					double prevTypPrice = barInput[beginIdx-i-1].Close + barInput[beginIdx-i-1].High + barInput[beginIdx-i-1].Low;
					if (typicalPrice >= prevTypPrice)
						pmf += typicalPrice * barInput[beginIdx-i].Volume;
					// nmf collects the flow of every bar, rising or not, so the result is the
					// rising share of the total.
					nmf += typicalPrice * barInput[beginIdx-i].Volume;
				}
				double value = 0;
				// Zero total flow, e.g. all volumes zero, gives 0 instead of a division by zero.
				if (nmf != 0)
					value = pmf / nmf;
				result.Add(barInput[beginIdx].DateTime, 100*value);
				beginIdx++;
			}

			AlveNia.UsageStatistics.Stats.Instance
				.IncCounter("IndicatorLibrary")
				.IncCounter("MFI");

			return result;
		}
	}
}
