namespace AlveNia.Symbols.WhatIf
{
	/// <summary>
	/// Common part of the what-if changes: how strongly they alter the bars, in units of the
	/// bars' average volatility.
	/// </summary>
	public abstract class WhatIfConfig
	{
		protected WhatIfConfig( int strength )
		{
			m_Strength = strength;
		}

		int m_Strength;
		public int Strength
		{
			get
			{
				return m_Strength;
			}
			set
			{
				m_Strength = value;
			}
		}
	}
}
