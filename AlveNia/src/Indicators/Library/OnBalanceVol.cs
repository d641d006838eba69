/*
 * Builds an on-balance volume running total for one bar series. Each bar adds or subtracts its
 * volume depending on whether its close rose or fell from the previous close, and leaves the total
 * unchanged on equal closes.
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
	internal class OnBalanceVol : IIndicator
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
				// The indicator takes no parameters, so the cached set stays empty.
				if (m_DefParams == null)
				{
					m_DefParams = new FormalParameters();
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
				// Null means no threshold levels.
				return null;
			}
		}


		public override TimeSeries CalculateValue(BarSeriesProxy[] symbols,
			DateTime begin, 
			DateTime end,
			FormalParameters parameters)
		{
			BarSeriesProxy barInput = symbols[0];

			TimeSeries result = new TimeSeries();

			int beginIdx = barInput.FindIndex(begin); 
			int endIdx = barInput.FindIndex(end);
			int iterAll=0;
			double prev=0;
			double prevClose=0;
			// If begin maps past end, the loop never runs and an empty series is returned, but the
			// counters are still incremented.
			while (beginIdx <= endIdx)
			{
				double value = 0;
				// The first bar has no predecessor in the range, so the total starts at its
				// volume; e.g. volumes 100, 50, 30 with closes 10, 11, 11 give 100, 150, 150.
				if (iterAll == 0)
					value = barInput[beginIdx].Volume;
				else if (barInput[beginIdx].Close > prevClose)
					value = prev + barInput[beginIdx].Volume;
				else if (barInput[beginIdx].Close < prevClose)
					value = prev - barInput[beginIdx].Volume;
				else
					value = prev;
				result.Add(barInput[beginIdx].DateTime, value);
				prevClose = barInput[beginIdx].Close;
				prev = value;
				beginIdx++;
				iterAll++;
			}

			AlveNia.UsageStatistics.Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("OnBalanceVol");

			return result;
		}


	}
}
