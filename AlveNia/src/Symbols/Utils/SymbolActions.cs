/*
 * Supplies a symbol action that overwrites the industry and market sector of each non-stock symbol
 * with a fixed marker text and leaves stocks unchanged.
 */
using System;

namespace AlveNia.Symbols.Utils
{
	public class SymbolActions
	{
		public static SymbolAction NormalizeNonStockProperties
		{
			get
			{
				return new SymbolAction( ClearSysavoSectorAndIndustryForNonStocks );
			}
		}

		const string NonStock = "Stocks only";

		private static void ClearSysavoSectorAndIndustryForNonStocks( Symbol s )
		{
			SymbolProperties properties = s.Properties;
			if ( properties.Type != SymbolType.Stock )
			{
				properties.Industry = NonStock;
				properties.MarketSector = NonStock;
			}
		}
	}
}
