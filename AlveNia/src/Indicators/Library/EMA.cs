using System;

using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.Lamps;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
	/// <summary>
	/// Exponential moving average: each point is the previous average moved towards the new value
	/// by 2/(period+1). It starts at the simple average of the first period values.
	/// </summary>
	internal class EMA : IIndicator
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

			Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("EMA");

			return CalculateValue(new SeriesTranslatorBarSeries(symbol,source), begin, end, period);
		}

		public TimeSeries CalculateValue(TimeSeries input, DateTime begin, DateTime end, int period)
		{
			// An empty input has no keys to look up, so it gives an empty result.
			if(input.Count == 0) return new TimeSeries();
			return CalculateValue(new SeriesTranslatorTimeseries(input),begin,end,period);
		}

		/// <summary>
		/// The first point sits period-1 values after begin; fewer values than period give an empty
		/// series. With period 3 and values 1,2,3,4 the points are 2 and 2+(4-2)*0.5 = 3.
		/// </summary>
		public TimeSeries CalculateValue(SeriesTranslator input, DateTime begin, DateTime end, int period)
		{
			TimeSeries ema	= new TimeSeries();
			if(period<1)	return ema;

			int i = input.FindClosestIndex(begin);
			int j = input.FindClosestIndex(end);
			// Neither translator answers -1; these only guard against it by using the whole series.
			if(i < 0) i = 0;
			if(j < 0) j = input.FindClosestIndex(DateTime.MaxValue);
			if(j-i+1 < period) return ema;

			double s = 0.0;
			for(int k = 0; k < period; k++)
				s += input.GetValueByIndex(i+k);
			double value = s/period;
			i += period-1;
			ema.Add(input.GetDateTimeByIndex(i), value);

			double k1 = 2.0/(period+1);
			for(i++; i <= j; i++)
			{
				value += (input.GetValueByIndex(i) - value)*k1;
				ema.Add(input.GetDateTimeByIndex(i), value);
			}
			return ema;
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
