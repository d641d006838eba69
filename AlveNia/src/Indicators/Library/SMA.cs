/*
 * Computes a simple moving average over one input, either a bar series reduced to one price field
 * or a plain time series, with both routes ending in the SeriesTranslator overload. Output runs
 * from index 0 to the bar closest to end. The first period points copy the input, and each later
 * point is the mean of the last period values, kept as a running sum.
 */
using System;
using System.Windows.Forms;

using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.Lamps;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library
{
	/// <summary>
	/// Summary description for SMA.
	/// </summary>
	internal class SMA : IIndicator
	{
		/// <summary>
		/// Built on first read of DefaultFormalParameters and shared by all instances, so edits to
		/// the returned object change the defaults everywhere.
		/// </summary>
		private static FormalParameters	m_DefParams;
		
		public SMA()
		{
		}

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

			Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("SMA");

			return CalculateValue(new SeriesTranslatorBarSeries(symbol,source), begin, end, period);
		}
		/// <summary>
		/// Calculate staff
		/// </summary>
		public TimeSeries CalculateValue(TimeSeries input, DateTime begin, DateTime end, int period)
		{
			// A non-positive period returns the input series object itself.
			if(period <= 0) return input;
			return CalculateValue(new SeriesTranslatorTimeseries(input),begin,end,period);
		}
	
		/// <summary>
		/// Calculate staff
		/// </summary>

		public TimeSeries CalculateValue(SeriesTranslator input, DateTime begin, DateTime end, int period)
		{
			TimeSeries sma	= new TimeSeries();
			if(period<1)	return sma;
			int i,j;
			double s,a,b;

			i = 0;
			s = 0.0;
			a = 0.0;
			b = 0.0;

			i = input.FindClosestIndex(begin);
			j = input.FindClosestIndex(end);

			// When the input up to j holds no more than period bars, the raw values from index 0 to
			// j are copied unaveraged.
			if(j<=period)
			{
				i = 0;
				for(; i<=j;i++)
				{
					sma.Add(input.GetDateTimeByIndex(i),input.GetValueByIndex(i));
				}
				return sma;
			}
			// Seeds the running sum and copies the first period values: with period 3 over 1, 2,
			// 3, 4, 5 this emits 1, 2, 3 and leaves s = 6 and i = 3.
			for(s = 0.0, i = 0;i<period;i++)
			{
				s+= input.GetValueByIndex(i);
				sma.Add(input.GetDateTimeByIndex(i),input.GetValueByIndex(i));
			}

			while (i <= j)//compute the remaining values in if loop
			{
				// Slides the window by one bar, dropping the value period bars back: i = 3 gives s
				// = 6 - 1 + 4 = 9 and emits 3, then i = 4 gives 12 and emits 4.
				a = input.GetValueByIndex(i-period);
				b = input.GetValueByIndex(i);
				s = s-a+b;
				sma.Add(input.GetDateTimeByIndex(i),s/period);
				i++;
			}
			return sma;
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
