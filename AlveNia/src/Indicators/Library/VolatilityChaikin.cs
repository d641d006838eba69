/*
 * Computes Chaikin volatility for one bar series. For each bar it takes the percentage change
 * between the mean High-Low range of the last MAPeriod bars and the mean range of a same-length
 * window ending Period bars earlier. Output begins Period + MAPeriod bars after the bar found for
 * begin and runs through the bar found for end.
 */
using System;
using System.Windows.Forms;

using AlveNia.CommonTypes;
using AlveNia.Lamps;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
	/// <summary>
	/// Summary description for VolatilityChaikin.
	/// </summary>
	internal class VolatilityChaikin	:	IIndicator
	{
		private static FormalParameters m_DefParams;
		
		public override double[] Thresholes
		{
			get{ return null; }
		}

		public override string GroupName
		{
			get{ return IndDescriptor.VolatilityGroup; }
		}

		public override FormalParameters DefaultFormalParameters 
		{
			get 
			{
				if(m_DefParams==null)
				{
					m_DefParams = new FormalParameters();
					m_DefParams.Add("Period",	10);
					m_DefParams.Add("MAPeriod", 10);
				}
				return m_DefParams;
			}
		}

		public override int GetCoutToCalculate(FormalParameters par)
		{
			// The oldest bar read for an output at index k is k - Period - MAPeriod + 1, so the
			// first output needs this many bars counted from begin.
			return (int)par["Period"] + (int)par["MAPeriod"] + 1;
		}

		public override int GetInputsCount()
		{
			return 1;
		}

		public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters) 
		{
			BarSeriesProxy symbol	= symbols[0];
			int period				= (int)parameters["Period"];
			int maPeriod			= (int)parameters["MAPeriod"];

			TimeSeries result	= new TimeSeries();
			if(period < 1 || maPeriod < 1) return result;
			

			int b = symbol.FindIndex(begin);
			int e = symbol.FindIndex(end);
			if(period < 1 || e - b < period ) return result;

			// With the defaults of 10 and 10 and begin at index 0, the first output is at 20 and
			// compares bars 11 to 20 with bars 1 to 10. Mean ranges of 2.2 and 2.0 give (2.2 / 2.0
			// - 1) * 100 = 10.
			b += period + maPeriod;
			while(b <= e)
			{
				Bar bar		= symbol[b];
				double aMA	= 0.0;
				
				//Чайкин:
				for(int i = b; i > b - maPeriod; i--)
				{
					Bar old	= symbol[i];
					aMA		+= (old.High - old.Low);
				}
				aMA			/= maPeriod;
				
				double aOldMA = 0.0;
				for(int i = b - period; i > b - maPeriod - period; i--)
				{
					Bar old	= symbol[i];
					aOldMA	+= (old.High - old.Low);
				}
				aOldMA		/= maPeriod;
				
				// A zero older mean range is recorded as 0 instead of being divided by.
				if(aOldMA == 0.0) result.Add(bar.DateTime, 0.0);
				else result.Add(bar.DateTime, (aMA / aOldMA - 1) * 100);
				b++;
			}
			Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("VolatilityChaikin");

			return result;
		}

		public override ColorPresenterParams GetDefaultColorParameters()
		{
			ColorPresenterParams p			= new ColorPresenterParams();
			p.Type							= ColorPresenterParams.ColorPresentType.TwoPole;
			p.G0							= 0;
			return p;
		}
	}
}
