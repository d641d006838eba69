/*
 * Implements two library indicators on the first input bar series. AccDist accumulates a
 * volume-weighted close-minus-open share of each bar's range. Acceleration computes a Velocity
 * series over the whole input and reports its change across Period bars divided by Period. Both
 * keep their default parameters in a lazily built static shared by all instances, and both
 * increment a usage counter after computing.
 */
using System;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.UsageStatistics;

namespace AlveNia.Indicators.Library {
	class AccDist:IIndicator {
		static FormalParameters m_DefParams;

		public override string GroupName {
			get { return IndDescriptor.MarketStrenghtGroup; }
		}

		public override FormalParameters DefaultFormalParameters {
			get {
				if (m_DefParams == null) {
					m_DefParams = new FormalParameters();
				}
				return m_DefParams;
			}
		}


		public override int GetInputsCount() {
			return 1;
		}

		public override double[] Thresholes {
			get { return null; }
		}

		public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters) {
			BarSeriesProxy ser = symbols[0];
			TimeSeries arr = new TimeSeries();
			int start = ser.FindIndex(begin);
			int stop = ser.FindIndex(end);
			double prev=0;
			int count = 0;
			while (start <= stop) {
				double next = 0;
				// A bar whose range times volume is not positive adds 0; e.g. open 10, close 12,
				// high 13, low 9 and volume 100 add 2/4*100 = 50 to the running total.
				if ((ser[start].High - ser[start].Low) * ser[start].Volume > 0)
					next = (ser[start].Close - ser[start].Open) / (ser[start].High - ser[start].Low) * ser[start].Volume;
				if(count>0)
					next=prev+next;
				arr.Add(ser[start].DateTime, next);
				prev=next;
				count++;
				start++;
			}
			Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("AccDist");
			return arr;
		}
	}

	class Acceleration : IIndicator {
		static FormalParameters m_DefParams;

		public override string GroupName {
			get { return IndDescriptor.MomentumGroup; }
		}

		public override FormalParameters DefaultFormalParameters {
			get {
				if (m_DefParams == null) {
					m_DefParams = new FormalParameters();
					m_DefParams.Add("Source", IndicatorSource.Close);
					m_DefParams.Add("Period", 10);
				}
				return m_DefParams;
			}
		}


		public override int GetInputsCount() {
			return 2;
		}

		public override double[] Thresholes {
			get {
				// A single zero threshold, which yields a two-pole colour scheme split at 0.
				double[] lev = new double[1];
				return lev;
			}
		}

		public override TimeSeries CalculateValue(BarSeriesProxy[] symbols, DateTime begin, DateTime end, FormalParameters parameters) {			
			BarSeriesProxy ser = symbols[0];
			int period = (int)parameters["Period"];
			IndicatorSource source = (IndicatorSource)parameters["Source"];
			TimeSeries arr = new TimeSeries();
			int start = ser.FindIndex(begin);
			int stop = ser.FindIndex(end);
			// Returns an empty series when Period is below 1 or the requested range spans fewer
			// than Period bars.
			if (period < 1 || stop - start <period)
				return arr;

			IIndicator velInd = new Velocity();
			TimeSeries vel = velInd.CalculateValue(symbols, parameters);
			
			// Bars lacking a velocity value at either end are skipped; e.g. with Period 10,
			// velocities 5 and 7 give (7 - 5) / 10 = 0.2.
			while (start + period <= stop) {
				if (!vel.ContainsKey(ser[start + period].DateTime)
					|| !vel.ContainsKey(ser[start].DateTime)) {
					start++;
					continue;
				}
				double next = vel[ser[start + period].DateTime];
				double prev = vel[ser[start].DateTime];
				prev = (next - prev) / period;
				arr.Add(ser[start + period].DateTime, prev);
				start++;
			}
			Stats.Instance.IncCounter("IndicatorLibrary").IncCounter("Acceleration");
			return arr;
		}
	}
}
