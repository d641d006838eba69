using System;

using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.Lamps;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
	/// <summary>
	/// Triangular moving average: a simple average of a simple average, so the middle of the
	/// window weighs most. Period 5 averages a 3-bar average over 3 bars.
	/// </summary>
	internal class TMA : IIndicator
	{
		private static FormalParameters	m_DefParams;

		public override double[] Thresholes
		{
			get{ return null; }
		}

		public override string GroupName
		{
			get { return IndDescriptor.MovAvgGroup; }
		}

		public override FormalParameters DefaultFormalParameters 
		{
			get 
			{
				if(m_DefParams==null)
				{
					m_DefParams = new FormalParameters();
					m_DefParams.Add("Period", 5);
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
			int period				= (int)parameters["Period"];
			IndicatorSource source	= (IndicatorSource)parameters["Source"];

			TimeSeries result = new TimeSeries();
			if(period < 1) return result;

			// The two window lengths add up to period+1, e.g. 3 and 3 for period 5, 3 and 2 for 4.
			int first	= (period + 2) / 2;
			int second	= (period + 1) / 2;

			SMA sma = new SMA();
			TimeSeries inner = sma.CalculateValue(new SeriesTranslatorBarSeries(symbol, source), begin, end, first);
			if(inner.Count == 0) return result;
			result = sma.CalculateValue(inner, inner.Keys[0], inner.Keys[inner.Count - 1], second);

			Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("TMA");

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
