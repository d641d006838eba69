/*
 * Maps a fixed set of feed-neutral market indicator IDs to the ticker names that each data feed
 * uses, so callers can ask for a symbol by meaning instead of by a feed-specific name. The private
 * constructor builds one name table for IQFeed and one for VelleMex and stores them keyed by the
 * feed object. Every lookup picks the table for DataFeedPool's current online feed at the time of
 * the call. SymbolInfo resolves its Symbol through SymbolProvider on first use and caches it. The
 * first access to Instance also passes each resolvable symbol of the feed that is current at that
 * moment to SymbolProvider.UpdateSymbol.
 */
using System.Collections.Generic;

using AlveNia.Symbols.DataFeeds;

namespace AlveNia.Symbols
{
	class SymbolNamesArbiter
	{
		/// <summary>
		/// GetSymbolByID and GetSymbolNameByID index the current feed's table directly, so an ID
		/// missing from that table throws KeyNotFoundException.
		/// </summary>
		internal enum SymbolID
		{
			SnP_500,
			NYSE_ISSUES_ADVANCES,
			NYSE_ISSUES_DECLINES,
			NASDAQ_ISSUES_ADVANCES,
			NASDAQ_ISSUES_DECLINES,
			AMEX_ISSUES_ADVANCES,
			AMEX_ISSUES_DECLINES,
			NYSE_TRIN,
			NASDAQ_TRIN,
			AMEX_TRIN,
			NYSE_ISSUES_VOLUME_UP,
			NYSE_ISSUES_VOLUME_DOWN,
			NASDAQ_ISSUES_VOLUME_UP,
			NASDAQ_ISSUES_VOLUME_DOWN,
			AMEX_ISSUES_VOLUME_UP,
			AMEX_ISSUES_VOLUME_DOWN,
			DOW_JONES_30_INDUSTRIALS,
			RUSSELL_2000,
			NASDAQ_COMPOSITE_INDEX,
			GOLD_INDEX,
			OIL_INDEX,
			BAR_EUR_USD,
			CBOE_TREASURY_YIELD_10_YEAR,
			NIKKEI_225,
			FRANKFURT_XETRA_DAX,
			MINI_FTSE_100,
			HONG_KONG_HANG_SENG,
			PARIS_CAC_40,
			NASDAQ_100,
			NYSE_COMPOSITE,
			SnP_400_MIDCAP_PREMIUM,
			SnP_100,
			DOW_JONES_20_TRANSPORT,
			DOW_JONES_15_UTILITIES,
		}

		static SymbolNamesArbiter m_Instance;
		/// <summary>
		/// Keyed by DataFeed objects with the default equality comparer; a table is found only when
		/// CurrentOnlineDataFeed returns a key equal to one registered here.
		/// </summary>
		NameArbiter m_Arbiter;

		private SymbolNamesArbiter()
		{
			m_Arbiter = new NameArbiter();

			// --- IQFeed table
			NameDictionary iqfeedNames = new NameDictionary();
			// Dictionary.Add throws ArgumentException on a repeated key, so each ID can appear
			// only once per table.
			iqfeedNames.Add(SymbolID.SnP_500, new SymbolInfo("SPX.XO"));
			iqfeedNames.Add(SymbolID.NYSE_ISSUES_ADVANCES, new SymbolInfo("IINA.Z"));
			iqfeedNames.Add(SymbolID.NYSE_ISSUES_DECLINES, new SymbolInfo("IIND.Z"));
			iqfeedNames.Add(SymbolID.NASDAQ_ISSUES_ADVANCES, new SymbolInfo("IIQA.Z"));
			iqfeedNames.Add(SymbolID.NASDAQ_ISSUES_DECLINES, new SymbolInfo("IIQD.Z"));
			iqfeedNames.Add(SymbolID.AMEX_ISSUES_ADVANCES, new SymbolInfo("IIAA.Z"));
			iqfeedNames.Add(SymbolID.AMEX_ISSUES_DECLINES, new SymbolInfo("IIAD.Z"));
			iqfeedNames.Add(SymbolID.NYSE_TRIN, new SymbolInfo("TRIN.Z"));
			iqfeedNames.Add(SymbolID.NASDAQ_TRIN, new SymbolInfo("NASTRIN.Z"));
			iqfeedNames.Add(SymbolID.AMEX_TRIN, new SymbolInfo("AMXTRIN.Z"));
			iqfeedNames.Add(SymbolID.NYSE_ISSUES_VOLUME_UP, new SymbolInfo("VINA.Z"));
			iqfeedNames.Add(SymbolID.NYSE_ISSUES_VOLUME_DOWN, new SymbolInfo("VIND.Z"));
			iqfeedNames.Add(SymbolID.NASDAQ_ISSUES_VOLUME_UP, new SymbolInfo("VIQA.Z"));
			iqfeedNames.Add(SymbolID.NASDAQ_ISSUES_VOLUME_DOWN, new SymbolInfo("VIQD.Z"));
			iqfeedNames.Add(SymbolID.AMEX_ISSUES_VOLUME_UP, new SymbolInfo("VIAA.Z"));
			iqfeedNames.Add(SymbolID.AMEX_ISSUES_VOLUME_DOWN, new SymbolInfo("VIAD.Z"));
			iqfeedNames.Add(SymbolID.DOW_JONES_30_INDUSTRIALS, new SymbolInfo("INDU.X"));
			iqfeedNames.Add(SymbolID.RUSSELL_2000, new SymbolInfo("RUT.XO"));
			iqfeedNames.Add(SymbolID.NASDAQ_COMPOSITE_INDEX, new SymbolInfo("COMPX.X"));
			iqfeedNames.Add(SymbolID.GOLD_INDEX, new SymbolInfo("GOX.XO"));
			iqfeedNames.Add(SymbolID.OIL_INDEX, new SymbolInfo("OIX.XO"));
			iqfeedNames.Add(SymbolID.BAR_EUR_USD, new SymbolInfo("BEURUSD"));
			iqfeedNames.Add(SymbolID.CBOE_TREASURY_YIELD_10_YEAR, new SymbolInfo("TNX.XO"));
			iqfeedNames.Add(SymbolID.NIKKEI_225, new SymbolInfo("NIK.X"));
			iqfeedNames.Add(SymbolID.FRANKFURT_XETRA_DAX, new SymbolInfo("DAX.X"));
			iqfeedNames.Add(SymbolID.MINI_FTSE_100, new SymbolInfo("UKX.XI"));
			iqfeedNames.Add(SymbolID.HONG_KONG_HANG_SENG, new SymbolInfo("HKHI.X"));
			iqfeedNames.Add(SymbolID.PARIS_CAC_40, new SymbolInfo("CAC.X"));
			iqfeedNames.Add(SymbolID.NASDAQ_100, new SymbolInfo("NDX.X"));
			iqfeedNames.Add(SymbolID.NYSE_COMPOSITE, new SymbolInfo("NYA.X"));
			iqfeedNames.Add(SymbolID.SnP_400_MIDCAP_PREMIUM, new SymbolInfo("MD-PREM.Z"));
			iqfeedNames.Add(SymbolID.SnP_100, new SymbolInfo("OEX.XO"));
			iqfeedNames.Add(SymbolID.DOW_JONES_20_TRANSPORT, new SymbolInfo("TRAN.X"));
			iqfeedNames.Add(SymbolID.DOW_JONES_15_UTILITIES, new SymbolInfo("UTIL.X"));

			m_Arbiter.Add(IQFeed.Instance, iqfeedNames);

			// --- velleMex table
			NameDictionary vellemexNames = new NameDictionary();
			// The velleMex table covers the same IDs as the IQFeed table; a new SymbolID needs an
			// entry in both.
			vellemexNames.Add(SymbolID.DOW_JONES_30_INDUSTRIALS, new SymbolInfo("$INDU"));
			vellemexNames.Add(SymbolID.SnP_500, new SymbolInfo("$SPX"));
			vellemexNames.Add(SymbolID.RUSSELL_2000, new SymbolInfo("$RUT"));
			vellemexNames.Add(SymbolID.NASDAQ_COMPOSITE_INDEX, new SymbolInfo("$COMPQ"));
			vellemexNames.Add(SymbolID.GOLD_INDEX, new SymbolInfo("$XAU"));
			vellemexNames.Add(SymbolID.OIL_INDEX, new SymbolInfo("$OGX"));
			vellemexNames.Add(SymbolID.BAR_EUR_USD, new SymbolInfo("EUR A0-FX"));
			vellemexNames.Add(SymbolID.CBOE_TREASURY_YIELD_10_YEAR, new SymbolInfo("$TNX"));
			vellemexNames.Add(SymbolID.MINI_FTSE_100, new SymbolInfo("$UKX-FTSE"));
			vellemexNames.Add(SymbolID.NIKKEI_225, new SymbolInfo("$NI225-NKI"));
			vellemexNames.Add(SymbolID.FRANKFURT_XETRA_DAX, new SymbolInfo("$DAX-XET"));
			vellemexNames.Add(SymbolID.NYSE_ISSUES_ADVANCES, new SymbolInfo("$ADV"));
			vellemexNames.Add(SymbolID.NYSE_ISSUES_DECLINES, new SymbolInfo("$DECL"));
			vellemexNames.Add(SymbolID.NASDAQ_ISSUES_ADVANCES, new SymbolInfo("$ADVQ"));
			vellemexNames.Add(SymbolID.NASDAQ_ISSUES_DECLINES, new SymbolInfo("$DECLQ"));
			vellemexNames.Add(SymbolID.AMEX_ISSUES_ADVANCES, new SymbolInfo("$ADVA"));
			vellemexNames.Add(SymbolID.AMEX_ISSUES_DECLINES, new SymbolInfo("$DECLA"));
			vellemexNames.Add(SymbolID.NYSE_TRIN, new SymbolInfo("$TRIN"));
			vellemexNames.Add(SymbolID.NASDAQ_TRIN, new SymbolInfo("$TRINQ"));
			vellemexNames.Add(SymbolID.AMEX_TRIN, new SymbolInfo("$TRINA"));
			vellemexNames.Add(SymbolID.NYSE_ISSUES_VOLUME_UP, new SymbolInfo("$UVOL"));
			vellemexNames.Add(SymbolID.NYSE_ISSUES_VOLUME_DOWN, new SymbolInfo("$DVOL"));
			vellemexNames.Add(SymbolID.NASDAQ_ISSUES_VOLUME_UP, new SymbolInfo("$UVOLQ"));
			vellemexNames.Add(SymbolID.NASDAQ_ISSUES_VOLUME_DOWN, new SymbolInfo("$DVOLQ"));
			vellemexNames.Add(SymbolID.AMEX_ISSUES_VOLUME_UP, new SymbolInfo("$UVOLA"));
			vellemexNames.Add(SymbolID.AMEX_ISSUES_VOLUME_DOWN, new SymbolInfo("$DVOLA"));
			vellemexNames.Add(SymbolID.HONG_KONG_HANG_SENG, new SymbolInfo("$HSI.X-HKG"));
			vellemexNames.Add(SymbolID.PARIS_CAC_40, new SymbolInfo("$PX1-PAR"));
			vellemexNames.Add(SymbolID.NASDAQ_100, new SymbolInfo("$NDX"));
			vellemexNames.Add(SymbolID.NYSE_COMPOSITE, new SymbolInfo("$NYA"));
			vellemexNames.Add(SymbolID.SnP_400_MIDCAP_PREMIUM, new SymbolInfo("$MID"));
			vellemexNames.Add(SymbolID.SnP_100, new SymbolInfo("$OEX"));
			vellemexNames.Add(SymbolID.DOW_JONES_20_TRANSPORT, new SymbolInfo("$TRAN"));
			vellemexNames.Add(SymbolID.DOW_JONES_15_UTILITIES, new SymbolInfo("$UTIL"));

			m_Arbiter.Add(VelleMex.Instance, vellemexNames);
		}

		public static SymbolNamesArbiter Instance 
		{
			get
			{
				if (m_Instance == null)
				{
					m_Instance = new SymbolNamesArbiter();
					// Runs once, after m_Instance is assigned, so any Instance access reached
					// during subscription returns this object instead of building a second one.
					m_Instance.SubscribeSpecialSymbols();
				}

				return m_Instance;
			}
		}

		/// <summary>
		/// Linear scan of the current feed's names using case-sensitive ordinal string equality;
		/// with IQFeed current, a symbol named "TRIN.Z" gives true and "$TRIN" gives false. Unlike
		/// SubscribeSpecialSymbols, the indexer throws KeyNotFoundException when the current feed
		/// has no table.
		/// </summary>
		public bool IsSpecialSymbol(Symbol symbol)
		{
			bool isSpecial = false;

			// The table is looked up at each call, so the answer follows feed switches made after
			// construction.
			NameDictionary names = m_Arbiter[DataFeedPool.Instance.CurrentOnlineDataFeed];

			foreach (SymbolInfo info in names.Values)
				if (info.SymbolName == symbol.Name)
				{
					isSpecial = true;
					break;
				}

			return isSpecial;
		}

		/// <summary>
		/// Reading info.Symbol triggers the SymbolProvider lookup on first use for this ID on this
		/// feed.
		/// </summary>
		public Symbol GetSymbolByID(SymbolID symbolID)
		{
			NameDictionary names = m_Arbiter[DataFeedPool.Instance.CurrentOnlineDataFeed];
			SymbolInfo info = names[symbolID];

			return info.Symbol;
		}

		/// <summary>
		/// Returns the raw feed-specific ticker, for example "$SPX" for SnP_500 when VelleMex is
		/// current, without touching SymbolProvider.
		/// </summary>
		public string GetSymbolNameByID(SymbolID symbolID)
		{
			NameDictionary names = m_Arbiter[DataFeedPool.Instance.CurrentOnlineDataFeed];
			SymbolInfo info = names[symbolID];

			return info.SymbolName;
		}

		/// <summary>
		/// Covers only the feed that is current when Instance is first read; symbols of the other
		/// feed are not passed to UpdateSymbol by this method, and a feed without a table is
		/// skipped.
		/// </summary>
		protected void SubscribeSpecialSymbols()
		{
			DataFeed currentDataFeed = DataFeedPool.Instance.CurrentOnlineDataFeed;

			NameDictionary names;

			if (m_Arbiter.TryGetValue(currentDataFeed, out names))
			{
				foreach (SymbolInfo info in names.Values)
				{
					// Reading Symbol here resolves and caches it; entries whose name the provider
					// cannot resolve are skipped.
					if (info.Symbol == null)
						continue;

					SymbolProvider.Instance.UpdateSymbol(info.Symbol);
				}
			}
		}


		/// <summary>
		/// Per-feed table from indicator ID to that feed's ticker name.
		/// </summary>
		private class NameDictionary : Dictionary<SymbolID, SymbolInfo>
		{
		}

		/// <summary>
		/// Pairs a feed-specific ticker name with the Symbol it resolves to, which is fetched
		/// lazily.
		/// </summary>
		private class SymbolInfo
		{
			Symbol m_Symbol;
			string m_SymbolName;

			public SymbolInfo(string sName)
			{
				m_SymbolName = sName;
			}

			public Symbol Symbol
			{
				get 
				{ 
					// A null result is not cached, so the provider lookup is retried on the next
					// read until it succeeds.
					if (m_Symbol == null)
						m_Symbol = SymbolProvider.Instance.GetSymbol(SymbolName);

					return m_Symbol; 
				}
			}

			public string SymbolName
			{
				get { return m_SymbolName; }
			}
		}

		/// <summary>
		/// Top-level map from each data feed to its NameDictionary.
		/// </summary>
		private class NameArbiter : Dictionary<DataFeed, NameDictionary>
		{
		}
	}
}
