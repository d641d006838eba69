/*
 * Gap what-if setting: the strength kept by WhatIfConfig, plus a positive or negative direction.
 */
namespace AlveNia.Symbols.WhatIf
{
	public sealed class GapConfig : WhatIfConfig
	{
		public GapConfig( int strength, GapDirection direction ):base( strength )
		{
			m_Direction = direction;
		}

		public enum GapDirection { Positive, Negative }

		GapDirection m_Direction;
		public GapDirection Direction
		{
			get
			{
				return m_Direction;
			}
			set
			{
				m_Direction = value;
			}
		}
	}
}
