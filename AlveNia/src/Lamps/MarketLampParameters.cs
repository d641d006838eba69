/*
 * Holds the settings of a market-breadth lamp: the market index, a smoothing length, the exchange
 * and the periodicity, plus color thresholds derived from them. GetDefaultColorParameters picks
 * the thresholds from the current index, exchange and periodicity, and the Type and Exchange
 * setters call it, so changing either replaces any custom coloring. State is saved two ways:
 * ISerializable (the private constructor and GetObjectData) and ReadWriteLib's versioned
 * ReadWriter (Write and Read_v1). In both, base state is handled before the three local fields, in
 * matching order.
 */
namespace AlveNia.Lamps
{
	using System;

	using AlveNia.Indicators;
	using AlveNia.Indicators.Library;
	using AlveNia.Symbols;
	using AlveNia.UsageStatistics;
	using System.Runtime.Serialization;

	using ReadWriteLib;

	[Serializable]
	public class MarketLampParameters : CommonLampParameters, ISerializable, ReadWriteLib.IReadWritable, ICloneable
	{
		public override string ToString()
		{
			// Concatenates with no separator, so the defaults give "AdvanceDeclineRatio10NYSE".
			return m_Index.ToString() + m_Smooth + m_Exchange;
		}

		public MarketLampParameters()
		{
			m_Index = MarketIndices.AdvanceDeclineRatio;
			m_Smooth = 10;
			m_Exchange = ExchangeType.NYSE;
			// Periodicity must be set before the call below, because GetDefaultColorParameters
			// reads m_Index, m_Exchange and m_Periodicity.
			m_Periodicity = TimeFrame.TF_DAILY;
			m_ColorParams = GetDefaultColorParameters();
		}

		public ExchangeType Exchange
		{
			get
			{
				return m_Exchange;
			}
			set
			{
				m_Exchange = value;
				// Several indices scale their thresholds by exchange, so a new exchange recomputes
				// the coloring and drops any custom thresholds.
				Coloring = GetDefaultColorParameters();
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.MergableProperty(false)]
		public MarketIndices Type
		{
			get
			{
				return m_Index;
			}
			set
			{
				m_Index = value;
				// Changing the index resets smoothing to 5, not to the constructor's 10, and then
				// recomputes the coloring for the new index.
				Smoothing = 5;
				Coloring = GetDefaultColorParameters();
			}
		}
		public int Smoothing
		{
			get
			{
				return m_Smooth;
			}
			set
			{
				// Accepts 0 through 300 inclusive; an out-of-range value throws and leaves
				// m_Smooth unchanged.
				if(value < 0 || value > 300)
					throw(new Exception(LampsDescr.SmoothingRange));
				m_Smooth = value;
			}
		}

		/// <summary>
		/// Builds a fresh parameter object each call; ThreePole cases set two limits through
		/// SetG1G2 and TwoPole cases set the single G0.
		/// </summary>
		private ColorPresenterParams GetDefaultColorParameters()
		{
			ColorPresenterParams par = new ColorPresenterParams();
			switch(m_Index)
			{
				case MarketIndices.AdvanceDeclineRatio:
					par.Type = ColorPresenterParams.ColorPresentType.ThreePole;
					par.SetG1G2(0.9, 1.25);
					break;
				case MarketIndices.AdvanceMinusDecline:
					par.Type = ColorPresenterParams.ColorPresentType.ThreePole;
					// Daily data uses the full limits and any other periodicity uses 70% of them,
					// truncated by the int casts; for example, NYSE daily gives -1000 and 1000.
					double correction = 0.7;
					if( m_Periodicity == TimeFrame.TF_DAILY)
						correction = 1.0;

					// An exchange other than these three sets no limits here, leaving whatever a
					// new ColorPresenterParams holds.
					switch(m_Exchange)
					{
						case ExchangeType.AMEX:
						{
							par.SetG1G2(-(int)(300 * correction), (int)(300 * correction));
							break;
						}
						case ExchangeType.NYSE:
						{
							par.SetG1G2(-(int)(1000 * correction), (int)(1000 * correction));
							break;
						}
						case ExchangeType.NASDAQ:
						{
							par.SetG1G2(-(int)(900 * correction), (int)(900 * correction));
							break;
						}
					}
					break;
				case MarketIndices.BreadthThrust:
					par.Type = ColorPresenterParams.ColorPresentType.ThreePole;
					par.SetG1G2(40.0, 60.0);
					break;
				case MarketIndices.Arms:
					par.Type = ColorPresenterParams.ColorPresentType.ThreePole;
					par.SetG1G2(0.7, 1.25);
					break;
				case MarketIndices.UpsideDownsideRatio:
					par.Type = ColorPresenterParams.ColorPresentType.TwoPole;
					par.G0 = 1;
					break;
				case MarketIndices.UpsideMinusDownside:
				case MarketIndices.McCLELLAN:
					par.Type = ColorPresenterParams.ColorPresentType.ThreePole;
					// Reuses the correction variable declared in the AdvanceMinusDecline case,
					// since all sections of one switch share a scope.
					correction = 0.7;
					if( m_Periodicity == TimeFrame.TF_DAILY)
						correction = 1.0;

					switch(m_Exchange)
					{
						case ExchangeType.AMEX:
						{
							par.SetG1G2(-(int)(5000 * correction), (int)(5000 * correction));
							break;
						}
						case ExchangeType.NYSE:
						{
							// For example, NYSE daily gives limits of -200000 and 200000 for both
							// UpsideMinusDownside and McClellan.
							par.SetG1G2(-(int)(200000 * correction), (int)(200000 * correction));
							break;
						}
						case ExchangeType.NASDAQ:
						{
							par.SetG1G2(-(int)(300000 * correction), (int)(300000 * correction));
							break;
						}
					}
					break;
				case MarketIndices.Stix:
					par.Type = ColorPresenterParams.ColorPresentType.ThreePole;
					par.SetG1G2(43, 57);
					break;
				case MarketIndices.AbsoluteBreadthIndex:
					par.Type = ColorPresenterParams.ColorPresentType.TwoPole;
					correction = 0.7;
					if( m_Periodicity == TimeFrame.TF_DAILY)
						correction = 1.0;

					switch(m_Exchange)
					{
						case ExchangeType.AMEX:
						{
							par.G0 = (int)(150 * correction);
							break;
						}
						case ExchangeType.NYSE:
						{
							// For example, NYSE daily gives a single threshold of 500.
							par.G0 = (int)(500 * correction);
							break;
						}
						case ExchangeType.NASDAQ:
						{
							par.G0 = (int)(450 * correction);
							break;
						}
					}
					break;
			}
			return par;
		}

		#region Serialization


		private MarketIndices	m_Index;
		private int				m_Smooth;
		private ExchangeType	m_Exchange;


		/// <summary>
		/// Deserialization constructor; its keys must match the names written by GetObjectData.
		/// </summary>
		private MarketLampParameters( SerializationInfo info, StreamingContext context): base(info, context)
		{
			m_Index		= (MarketIndices)info.GetValue("m_Index", typeof(MarketIndices));
			m_Smooth	= info.GetInt32		("m_Smooth");
			m_Exchange	= (ExchangeType)info.GetValue("m_Exchange", typeof(ExchangeType));
		}

		public void GetObjectData( SerializationInfo info, StreamingContext context)
		{
			// Base data is added first, under the same info object as the local fields.
			base.GetObjectData(info, context);
			info.AddValue("m_Index",		m_Index);
			info.AddValue("m_Smooth",		m_Smooth);
			info.AddValue("m_Exchange",		m_Exchange);
		}
		#endregion

		#region ICloneable Members

		public override object Clone()
		{
			// MemberwiseClone copies the m_RW reference, so it is cleared here; the clone's
			// RW_Helper then builds a helper bound to the clone's own Write and Read_v1, not the
			// original's.
			MarketLampParameters o = (MarketLampParameters)this.MemberwiseClone();
			o.m_RW = null;
			o.ResetReadWriteHelper();
			return o;
		}

		#endregion


        #region IReadWritable Members

		[System.ComponentModel.Browsable(false)]
        public override ReadWriteLib.ReadWriteHelper RW_Helper 
        { 
            get
            {
                // Created lazily on first access; Clone relies on this by setting m_RW to null.
                if (this.m_RW == null)
                    this.m_RW = new ReadWriteLib.ReadWriteHelper(
                        new ReadWriteLib.WriteDelegate(this.Write), 
                        new ReadWriteLib.ReadDelegate(this.Read_v1));
                return this.m_RW;
            }
        }

		private ReadWriteHelper m_RW = null;

		[System.ComponentModel.Browsable(false)]
        public override ReadWriteLib.RW_Version RW_Version 
        {
            get { return new ReadWriteLib.RW_Version(1); }
        }

        public virtual void Read_v1(ReadWriteLib.ReadWriter rw)
        {
            ReadWriteLib.RW_Version version = rw.ReadVersion();
            // The version read here is the one Write stores from base.RW_Version, and it is passed
            // on to the base helper.
            base.RW_Helper.Read(rw, version);

			m_Index		= (MarketIndices)rw.ReadEnum("m_Index");
			rw.Read("m_Smooth", ref m_Smooth);
			m_Exchange	= (ExchangeType)rw.ReadEnum("m_Exchange");

			// Each loaded index increments its own counter under "MarketBeaconsUsage"; an index
			// not listed counts nothing.
			switch(m_Index)
			{
				case MarketIndices.AbsoluteBreadthIndex:
					Stats.Instance.IncCounter("MarketBeaconsUsage").IncCounter("AbsBredth");
					break;
				case MarketIndices.AdvanceDeclineRatio:
					Stats.Instance.IncCounter("MarketBeaconsUsage").IncCounter("ADR");
					break;
				case MarketIndices.AdvanceMinusDecline:
					Stats.Instance.IncCounter("MarketBeaconsUsage").IncCounter("AMD");
					break;
				case MarketIndices.Arms:
					Stats.Instance.IncCounter("MarketBeaconsUsage").IncCounter("ARMS");
					break;
				case MarketIndices.BreadthThrust:
					Stats.Instance.IncCounter("MarketBeaconsUsage").IncCounter("Bredth");
					break;
				case MarketIndices.McCLELLAN:
					Stats.Instance.IncCounter("MarketBeaconsUsage").IncCounter("Maclelan");
					break;
				case MarketIndices.Stix:
					Stats.Instance.IncCounter("MarketBeaconsUsage").IncCounter("Stics");
					break;
				case MarketIndices.UpsideDownsideRatio:
					Stats.Instance.IncCounter("MarketBeaconsUsage").IncCounter("UDR");
					break;
				case MarketIndices.UpsideMinusDownside:
					Stats.Instance.IncCounter("MarketBeaconsUsage").IncCounter("UMD");
					break;

			}
        }

        public virtual void Write(ReadWriteLib.ReadWriter rw)
        {
            // Writes the base class's version, not this class's RW_Version, before the base data;
            // the field order below must match Read_v1.
            rw.WriteVersion(base.RW_Version);
            base.RW_Helper.Write(rw);

			rw.WriteEnum("m_Index",		m_Index);
			rw.Write("m_Smooth",		m_Smooth);
			rw.WriteEnum("m_Exchange",	m_Exchange);
        }
        #endregion
    }
}
