/*
 * Noise what-if setting with only the base strength.
 */
namespace AlveNia.Symbols.WhatIf
{
	public sealed class NoiseConfig : WhatIfConfig
	{
		public NoiseConfig( int strength ): base( strength )
		{
		}
	}
}
