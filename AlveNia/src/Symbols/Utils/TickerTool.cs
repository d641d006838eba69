/*
 * Maintains the shared symbol base held by SymbolProvider in bulk. It exports names and IDs,
 * applies a tab-separated add, remove and rename file, fills market sector and industry from a
 * Yahoo Finance page and a local class table, and marks capitalization leaders. One lazily created
 * instance holds the provider, and callers reach it through Instance. Sector lookups share a
 * static class table that is read from disk once and then reused. SetLeadersByCapitalization
 * groups stocks by whatever MarketSector and Industry values exist when it runs, so updating
 * sectors first changes its groups.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using AlveNia.CommonTypes;
using System.Net;

using Wintellect.PowerCollections;

namespace AlveNia.Symbols.Utils
{


	public class TickerTool
	{
		/// <summary>
		/// Created on the first read and kept afterwards; the constructor binds it to
		/// SymbolProvider.Instance.
		/// </summary>
		public static TickerTool Instance
		{
			get
			{
				if ( m_Instance == null )
					m_Instance = new TickerTool();
				return m_Instance;
			}
		}

		//Exports the symbol names and ID of the symbol base to a text file
		public void Export( string textFileName )
		{
			StreamWriter sw = null;
			try
			{
				// The whole text is built in memory and written in one call, and the file is
				// overwritten, not appended. Each line is name, colon, ID, so a symbol ABC with ID
				// 7 gives ABC:7.
				StringBuilder sb = new StringBuilder();
				sw = new StreamWriter( textFileName, false, Encoding.Default );
				foreach ( Symbol s in m_SP.Symbols )
					sb.AppendLine( s.Name + ":" + s.ID.ToString() );
				sw.Write( sb.ToString() );
			}
			catch ( IOException )
			{ }
			catch ( NotSupportedException )
			{ }
			finally
			{
				// Export returns normally on I/O or unsupported-path errors; the writer is closed
				// here either way.
				if ( sw != null )
					sw.Close();
			}
		}

		/// <summary>
		/// Each line holds two tab-separated fields, and a dash stands for an empty side. Name TAB
		/// newname renames, name TAB dash removes, and dash TAB name adds. Lines without exactly
		/// two non-empty fields, or with dashes on both sides, are skipped. Successful changes are
		/// counted for the summary built at the end.
		/// </summary>
		public void ApplyConfigFile( string filename )
		{
			bool fSuccess = false;
			int iNewSymbolsCount = 0;
			int iRemovedSymbolsCount = 0;
			int iRenamedSymbolsCount = 0;

			StreamReader sr = null;
			try
			{
				// Reads with the same Encoding.Default that Export writes with.
				sr = new StreamReader( filename, Encoding.Default );
				do
				{
					string temp = sr.ReadLine();
					// Splitting with None keeps empty fields, so a line with a trailing tab gives
					// an empty second field and fails the next check, while ABC TAB XYZ gives two
					// fields.
					string[] strValues = temp.Split( m_separator, StringSplitOptions.None );
					if ( strValues.Length == 2 && strValues[0] != string.Empty && strValues[1] != string.Empty )
					{
						// rename ticker
						if ( strValues[0] != m_emptyString && strValues[1] != m_emptyString )
						{
							if ( Rename( strValues[0], strValues[1] ) )
								++iRenamedSymbolsCount;

						}

						//remove ticker
						else if ( strValues[0] != m_emptyString && strValues[1] == m_emptyString )
						{
							if ( Remove( strValues[0] ) )
								++iRemovedSymbolsCount;
						}

							// add ticker
						else if ( strValues[0] == m_emptyString && strValues[1] != m_emptyString )
						{
							if ( Add( strValues[1] ) )
								++iNewSymbolsCount;
						}
					}
				
				} while ( !sr.EndOfStream );
				
				// The provider is saved once, after all lines are processed; an IOException while
				// reading skips the save and leaves fSuccess false.
				m_SP.Save();

				fSuccess = true;
			}
			catch ( IOException )
			{
				fSuccess = false;
			}
			finally
			{
				if ( sr != null )
					sr.Close();
			}

			// The counts are added only when the file was read and saved.
			StringBuilder sbRes = new StringBuilder();
			sbRes.AppendFormat( "Success: {0}\n", fSuccess?"Yes":"No" );
			if ( fSuccess )
			{
				sbRes.AppendFormat( "Added: {0}\n", iNewSymbolsCount );
				sbRes.AppendFormat( "Removed: {0}", iRemovedSymbolsCount );
				sbRes.AppendFormat( "Renamed: {0}", iRenamedSymbolsCount );
			}
			string res = sbRes.ToString();
		}

		/// <summary>
		/// Returns false when no symbol has that name, so missing tickers are not counted as
		/// renamed.
		/// </summary>
		bool Rename( string currentName, string newName )
		{
			Symbol s = m_SP.GetSymbol( currentName );
			return Rename( s, newName );
		}

		bool Rename( Symbol symbol, string newName )
		{
			if ( symbol != null )
			{
				m_SP.RenameSymbol( symbol, newName );
				return true;
			}

			return false;
		}

		/// <summary>
		/// Only names not already in the base are created; a duplicate add returns false and is not
		/// counted.
		/// </summary>
		bool Add( string name )
		{
			if ( !m_SP.IsInBase( name ) )
			{
				Symbol s = m_SP.NewSymbol( name );
				return true;
			}

			return false;
		}

		/// <summary>
		/// The result comes from the provider's RemoveSymbol; an unknown name returns false without
		/// calling it.
		/// </summary>
		bool Remove( string name )
		{
			Symbol s = m_SP.GetSymbol( name );
			if ( s != null )
			{
				return m_SP.RemoveSymbol( s );
			}

			return false;
		}

		public void UpdateMarketSectorAndIndustryForAllStocks()
		{
			UpdateMarketSectorAndIndustryForAllSymbols( true );
		}

		/// <summary>
		/// Each eligible symbol costs one web request. PseudoSymbol entries are always skipped, and
		/// with stocksOnly so are non-stock types. An empty lookup result leaves the existing
		/// sector or industry unchanged.
		/// </summary>
		public void UpdateMarketSectorAndIndustryForAllSymbols( bool stocksOnly )
		{
			foreach ( Symbol s in SymbolProvider.Instance.Symbols )
			{
				if ( s is PseudoSymbol )
					continue;

				if ( stocksOnly && s.Properties.Type != SymbolType.Stock )
					continue;

				Pair<string, string> hemscottSectorAndIndustry = GetHemscotSectorAndIndustry( s.Name );
				if ( !string.IsNullOrEmpty( hemscottSectorAndIndustry.First ) )
					s.Properties.MarketSector = hemscottSectorAndIndustry.First;

				if ( !string.IsNullOrEmpty( hemscottSectorAndIndustry.Second ) )
					s.Properties.Industry = hemscottSectorAndIndustry.Second;
			}
		}

		/// <summary>
		/// Sector-to-industries cache filled by GetHemscottClassTable and shared by all calls; null
		/// means not yet loaded or failed to load.
		/// </summary>
		static MultiDictionary<string, string> m_classMap = null;
		/// <summary>
		/// The industry comes from the web page, and the sector is the first key in the class table
		/// holding that industry when all spaces are removed, so Oil&amp;Gas matches Oil &amp; Gas.
		/// The result pairs sector, then industry. An empty industry gives two empty strings, and
		/// an unmatched industry leaves the sector empty.
		/// </summary>
		public static Pair<string, string> GetHemscotSectorAndIndustry( string symbolName )
		{
			Pair<string, string> res = new Pair<string, string>( "", "" );

			string industry = GetHemscottIndustryInfo( symbolName );
			if ( industry.Length == 0 )
				return res;
            res.Second = industry;

			MultiDictionary<string, string> cm = GetHemscottClassTable();
			if ( cm == null )
				return res;

			foreach ( string mtSector in cm.Keys )
			{
				foreach ( string value in cm[mtSector] )
					if ( value.Replace( " ", "" ) == industry.Replace( " ", "" ) )
					{
						res.First = mtSector;
						return res;
					}
			}

			return res;
		}

		/// <summary>
		/// A line whose first space-separated token has two characters starts a sector named by the
		/// text from the fourth character on, so AB Metals gives Metals. Every other line is an
		/// industry under the latest sector, taken from the fifth character and trimmed of spaces.
		/// The map allows duplicate values. On IOException the cache is null again, so the next
		/// call retries the load.
		/// </summary>
		private static MultiDictionary<string, string> GetHemscottClassTable()
		{
			if ( m_classMap == null )
			{
				try
				{
					StreamReader sr = new StreamReader( Folders.DataFolder + "/Classes.dat" );
					m_classMap = new MultiDictionary<string, string>( true );
					string curSector = "";
					while ( !sr.EndOfStream )
					{
						string temp = sr.ReadLine();

						string[] mtSector = temp.Split( new Char[] { ' ' } );
						if ( mtSector[0].Length == 2 )
							curSector = temp.Substring( 3, temp.Length - 3 );
						else
						{
							// classmap.dat has leading and trailing spaces in some lines
							string industry = temp.Substring( 4, temp.Length - 4 );
							while( industry[0] == ' ' )
								industry = industry.Substring( 1, industry.Length - 1 );
							while ( industry[industry.Length-1] == ' ' )
								industry = industry.Substring( 0, industry.Length - 1 );

							m_classMap.Add( curSector, industry );
						}
					}
				}
				catch ( IOException )
				{
					m_classMap = null;
				}
			}

			return m_classMap;
		}

		/// <summary>
		/// Fetches the symbol's industry page and returns the industry from the first line with
		/// Industry: followed later by for; a failure to get the response returns an empty string.
		/// </summary>
		private static string GetHemscottIndustryInfo( string symbolName )
		{
			string url = @"http://finance.yahoo.com/q/in?s=" + symbolName;

			Uri uri = new Uri( url );
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create( uri );
			request.Method = "GET";

			HttpWebResponse response = null;
			StreamReader reader = null;
			try
			{
				response = (HttpWebResponse)request.GetResponse();
				reader = new StreamReader( response.GetResponseStream(), Encoding.Default );
			}
			catch ( Exception e )
			{
				string errText = e.ToString();
				return "";
			}
			string res = string.Empty;
			while ( !reader.EndOfStream )
			{
				string templine = reader.ReadLine();

				int found = templine.IndexOf( "Industry:" );
				if ( found < 0 )
					continue;

				//Start=    "Industry:"      Industry        "for"   
				found += 9;
				// For Industry: Oil &amp; Gas for ABC, found moves past the 9-character label, the
				// +1 skips the following space, and the substring stops before for, giving Oil
				// &amp; Gas.
				int to = templine.IndexOf( " for ", found );
				if ( to < 0 )
					continue;
				res = templine.Substring( found + 1, to - found - 1 );
				break;
			}

			// Undoes the HTML escape of ampersands so the name can match entries in the class
			// table.
			res = res.Replace( "&amp;", "&" );

			reader.Close();

			return res;
		}

		/// <summary>
		/// Runs the non-stock normalizing action on every symbol in the base.
		/// </summary>
		public void NormalizePropertiesForNonStocks()
		{
			SymbolAction act = SymbolActions.NormalizeNonStockProperties;
			DoActionForAllSymbols(act);
		}

		/// <summary>
		/// Stock groups keyed by sector or industry name, filled by SetLeadersByCapitalization and
		/// cleared at the start of each call.
		/// </summary>
		Dictionary<string, List<Symbol>> m_MarketSymbols = new Dictionary<string, List<Symbol>>();
		Dictionary<string, List<Symbol>> m_IndustrySymbols = new Dictionary<string, List<Symbol>>();

		/// <summary>
		/// The largest stock in each market sector becomes a MarketSector leader. Industries with 3
		/// to 6 stocks mark their largest as Industry leader, and those with more than 6 mark their
		/// two largest. A stock already marked MarketSector keeps that mark.
		/// </summary>
		public void SetLeadersByCapitalization()
		{
			m_MarketSymbols.Clear();
			m_IndustrySymbols.Clear();
			List<Symbol> stockSymbols = new List<Symbol>();
			foreach ( Symbol s in m_SP.Symbols )
			{
				Symbol stock = s;
				if ( stock.Properties.Type == SymbolType.Stock )
					stockSymbols.Add( stock );
			}

			foreach ( Symbol s in stockSymbols )
			{
				Symbol stock = s;
				
				List<Symbol> msSymbols;
				if ( !m_MarketSymbols.TryGetValue( stock.Properties.MarketSector, out msSymbols ) )
				{
					msSymbols = new List<Symbol>();
					m_MarketSymbols.Add( stock.Properties.MarketSector, msSymbols );
				}
				msSymbols.Add( stock );

				List<Symbol> indSymbols;
				if ( !m_IndustrySymbols.TryGetValue( stock.Properties.Industry, out indSymbols ) )
				{
					indSymbols = new List<Symbol>();
					m_IndustrySymbols.Add( stock.Properties.Industry, indSymbols );
				}
				indSymbols.Add( stock );
			}

			foreach ( List<Symbol> ss in m_MarketSymbols.Values )
			{
				Symbol s = GetSymbolWithMaxCapitalization( ss );
				if ( s != null )
					s.Properties.Leader = Leader.MarketSector;
			}

			foreach ( List<Symbol> ss in m_IndustrySymbols.Values )
			{
				// With 2 stocks nothing is marked, with 5 only the largest, and with 7 the two
				// largest.
				if ( ss.Count < 3 )
					continue;
				else if ( ss.Count > 6 )
				{
					Symbol s1 = GetSymbolWithMaxCapitalization( ss );
					if ( s1 != null )
					{
						if ( s1.Properties.Leader != Leader.MarketSector )
							s1.Properties.Leader = Leader.Industry;
						// Taking out the top stock lets the next search find the runner-up; this
						// also shortens the list kept in m_IndustrySymbols.
						ss.Remove( s1 );
					}

					Symbol s2 = GetSymbolWithMaxCapitalization( ss );
					if ( s2 != null )
					{
						if ( s2.Properties.Leader != Leader.MarketSector )
							s2.Properties.Leader = Leader.Industry;
					}
					continue;
				}

				Symbol s = GetSymbolWithMaxCapitalization( ss );
				if ( s != null )
				{
					if ( s.Properties.Leader == Leader.MarketSector )
						continue;
					s.Properties.Leader = Leader.Industry;
				}
			}
		}

		/// <summary>
		/// A linear scan in which the strict greater-than keeps the earliest symbol on ties; an
		/// empty list gives null.
		/// </summary>
		Symbol GetSymbolWithMaxCapitalization( List<Symbol> symbols )
		{
			if ( symbols.Count > 0 )
			{
				Symbol res = symbols[0];
				double maxCap = symbols[0].StatInfo.Capitalization;
				for ( int i = 1; i < symbols.Count; i++ )
				{
					if ( symbols[i].StatInfo.Capitalization > maxCap )
					{
						maxCap = symbols[i].StatInfo.Capitalization;
						res = symbols[i];
					}
				}
				return res;
			}
			else
				return null;
		}

		/// <summary>
		/// Calls the delegate once for each symbol in the provider's list.
		/// </summary>
		void DoActionForAllSymbols( SymbolAction action )
		{
			foreach ( Symbol s in m_SP.Symbols )
				action( s );
		}

		#region [ Variables ]

		/// <summary>
		/// A dash in either config-file field means that side is empty.
		/// </summary>
		const string m_emptyString = "-";

		SymbolProvider m_SP;

		static TickerTool m_Instance;
		/// <summary>
		/// Tab is the only field separator in config files.
		/// </summary>
		string[] m_separator = new string[] {"\t"};

		#endregion [ Variables ]

		#region [ Constructors ]

		TickerTool()
		{
			m_SP = SymbolProvider.Instance;
		}

		#endregion [ Constructors ]
	}
}
