/*
 * Holds one symbol's what-if state, an on/off flag and a config for each of gap and noise. Flags
 * start false and configs null, and each is set on its own, so a flag can be on without a config.
 */
namespace AlveNia.Symbols.WhatIf
{
	public class SymbolWhatIfSettings
	{
		bool m_GapEnabled = false;
		bool m_NoiseEnabled = false;
		GapConfig m_GapConfig;
		NoiseConfig m_NoiseConfig;

		public SymbolWhatIfSettings()
		{ }

		public bool GapEnabled
		{
			get
			{
				return m_GapEnabled;
			}
			set
			{
				m_GapEnabled = value;
			}
		}

		public bool NoiseEnabled
		{
			get
			{
				return m_NoiseEnabled;
			}
			set
			{
				m_NoiseEnabled = value;
			}
		}

		public GapConfig GapConfig
		{
			get
			{
				return m_GapConfig;
			}
			set
			{
				m_GapConfig = value;
			}
		}

		public NoiseConfig NoiseConfig
		{
			get
			{
				return m_NoiseConfig;
			}
			set
			{
				m_NoiseConfig = value;
			}
		}
	}
}
