/*
 * Represents one price bar: a timestamp with open, close, high, low and volume values, ordered by
 * time and equal only when all six fields match exactly. Besides its accessors, it builds new bars
 * by shifting every price by one amount or by randomly moving the high and low while keeping open
 * and close at the same relative place in the range. It also computes the price an indicator reads
 * for a chosen source. The noise uses one Random shared by every bar.
 */
using System;

using AlveNia.Indicators;

namespace AlveNia.Symbols {
	[Serializable]
	public class Bar : IComparable<Bar>, ICloneable, IEquatable<Bar> {
		private DateTime m_DateTime;

		private double m_Open;
		private double m_Close;
		private double m_High;
		private double m_Low;
		private double m_Volume;
		public const int BinaryLength = 48;

        private static Random m_Random=new Random();

		public Bar(DateTime dateTime, double open, double close, double high, double low, double volume) {
			m_DateTime = dateTime;
			m_Open = open;
			m_Close = close;
			m_High = high;
			m_Low = low;
			m_Volume = volume;
		}

		public DateTime DateTime {
			get { return m_DateTime;}
			set { m_DateTime = value;}
		}

		public double Open{
			get{return m_Open;}
			set{m_Open=value;}
		}

		public double High{
			get{return m_High;}
			set{m_High=value;}
		}

		public double Low{
			get{return m_Low;}
			set{m_Low=value;}
		}

		public double Close{
			get{return m_Close;}
			set{m_Close=value;}
		}

		public double Volume{
			get{return m_Volume;}
			set{m_Volume=value;}
		}

	    /// <summary>
	    /// Widens the range so that it contains the close. The open is not checked.
	    /// </summary>
	    public void ArrangeHightLowWithClose() {
		    m_Low = Math.Min(m_Low, m_Close);
		    m_High = Math.Max(m_High, m_Close);
	    }

	    /// <summary>
	    /// Moves high and low by half the strength, up or down at random, and swaps them if they
	    /// cross. Open and close keep their fraction of the old range. Example: H=10, L=8, O=8.5,
	    /// C=9.5 and strength 2 give ns=1. With high up and low down, the range is 7..11, the
	    /// fractions 0.25 and 0.75 give O=8 and C=10, and time and volume are copied.
	    /// </summary>
	    public Bar AddNoise(double noiseStrength) {
            double ns = noiseStrength / 2;
            double h0 = m_High + ns * PlusOrMinus();
            double l0 = m_Low + ns * PlusOrMinus();
            double hN = Math.Max(h0, l0);
            double lN = Math.Min(h0, l0);

            double ochl = m_High - m_Low;
            double hlRange = hN - lN;
            double o0, cN;
            // A flat bar has no fractions, so its open goes to the new low and its close to the
            // new high.
            if (ochl != 0) {
                o0 = (m_Open - m_Low) / ochl;
                cN = (m_Close - m_Low) / ochl;
            }else {
                o0 = 0;
                cN = 1;
            }
            // When both moves give the same value, the range is widened upward by ns. With zero
            // strength it stays flat.
            if (hlRange == 0) {
                hlRange += ns;
                hN += ns;
            }
            double oN = o0 * hlRange + lN;
            double cNN = cN * hlRange + lN;
            return new Bar(m_DateTime, oN, cNN, hN, lN, m_Volume);
	    }

        public Bar Move(double d) {
            double o = m_Open + d;
            double c = m_Close + d;
            double h = m_High + d;
            double l = m_Low + d;
            return new Bar(m_DateTime, o, c, h, l, m_Volume);
        }
    	
        private double PlusOrMinus(){
            // Returns -1 or +1, and 0 only when NextDouble returns exactly 0.5.
            return Math.Sign(m_Random.NextDouble() - 0.5);
        }

        public override string ToString() {
			return String.Format("DT: {0}, O: {1}, H: {2}, L: {3}, C: {4}, V: {5}",
				m_DateTime, m_Open, m_High, m_Low, m_Close, m_Volume);
		}

        #region IComparable<Bar> Members
        /// <summary>
        /// Orders by time alone, so bars with the same time compare as 0.
        /// </summary>
        public int CompareTo(Bar other) {
			return m_DateTime.CompareTo(other.m_DateTime);
		}

        #endregion

        #region ICloneable Members

        public object Clone() {
			return MemberwiseClone();
		}
		#endregion

        #region IEquatable<Bar> Members

        /// <summary>
        /// Uses exact double comparison, so a field holding NaN makes the result false.
        /// </summary>
        public bool Equals(Bar other) {
			if(m_DateTime!=other.m_DateTime)return false;
			if(m_Open!=other.m_Open)return false;
			if(m_Close!=other.m_Close)return false;
			if(m_High!=other.m_High)return false;
			if(m_Low!=other.m_Low)return false;
			if(m_Volume!=other.m_Volume)return false;
			return true;
		}
		#endregion

        public double GetSourseValue(IndicatorSource sourse) {
			switch(sourse) {
				case IndicatorSource.Close:
					return m_Close;
				case IndicatorSource.Open:
					return m_Open;
				case IndicatorSource.High:
					return m_High;
				case IndicatorSource.Low:
					return m_Low;
				case IndicatorSource.HLC:
					return (m_High + m_Low + m_Close)/3.0;
				case IndicatorSource.HL:
					return (m_High + m_Low)/2.0;
				case IndicatorSource.OHLC:
					return (m_High + m_Low + m_Close + m_Open)/4.0;
				// Any source not listed here gives 0.
				default:
					return 0;
			}
		}

        /// <summary>
        /// Gives the same value as the HL source.
        /// </summary>
        public double MiddlePrice {
			get { return (m_High + m_Low) / 2.0; }
		}

	}
}
