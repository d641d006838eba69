using System;
using System.Drawing;
using AlveNia.Lamps;
using ReadWriteLib;

namespace AlveNia.Indicators.UI.IndicatorPalette
{
	/// <summary>
	/// What a palette row keeps of its indicator: the indicator, its parameters, the colour it is
	/// drawn with on a chart and how its strip is coloured. The palette file stores these.
	/// </summary>
	public class IndicatorPaletteItemProperties : IReadWritable
	{
		private IIndicator m_Indicator;
		private Color m_Color = Color.FromArgb(255, 128, 0);
		private FormalParameters m_FormalParameters;
		private IndicatorStripParameters m_StripParameters;
		private ReadWriteHelper m_RW = null;

		/// <summary>
		/// For reading from the palette file only.
		/// </summary>
		public IndicatorPaletteItemProperties()
		{
		}

		/// <summary>
		/// Starts from a copy of the indicator's default parameters and its default strip colours.
		/// </summary>
		public IndicatorPaletteItemProperties(IIndicator indicator)
		{
			m_Indicator = indicator;
			m_FormalParameters = (FormalParameters)indicator.DefaultFormalParameters.Clone();
			m_StripParameters = new IndicatorStripParameters();
			m_StripParameters.ColorParams = indicator.GetDefaultColorParameters();
		}

		public IIndicator Indicator
		{
			get { return m_Indicator; }
		}

		public Color Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public FormalParameters FormalParameters
		{
			get { return m_FormalParameters; }
			set { m_FormalParameters = value; }
		}

		public IndicatorStripParameters StripParameters
		{
			get { return m_StripParameters; }
			set { m_StripParameters = value; }
		}

		#region IReadWritable Members

		public ReadWriteHelper RW_Helper
		{
			get
			{
				if (m_RW == null)
					m_RW = new ReadWriteHelper(this);
				return m_RW;
			}
		}

		public RW_Version RW_Version
		{
			get { return new RW_Version(1); }
		}

		/// <summary>
		/// An indicator that is no longer in the dictionary reads as null.
		/// </summary>
		public void Read_v1(ReadWriter rw)
		{
			m_Indicator = rw.ReadByReference<IIndicator, IndicatorDictionary>("Indicator", IndicatorDictionary.Instance);
			m_Color = rw.ReadColor("Color");
			rw.Read<FormalParameters>("FormalParameters", ref m_FormalParameters);
			rw.Read<IndicatorStripParameters>("StripParameters", ref m_StripParameters);
		}

		public void Write(ReadWriter rw)
		{
			rw.WriteByReference<IndicatorDictionary>("Indicator", m_Indicator);
			rw.Write("Color", m_Color);
			rw.Write("FormalParameters", m_FormalParameters);
			rw.Write("StripParameters", m_StripParameters);
		}

		#endregion
	}
}
