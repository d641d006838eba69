/*
 * Keeps a process-wide, in-memory list of index records for the Indexer screen, each pairing a
 * Symbol with a long name, a short name and a group. IndexMap.Instance builds the list on first
 * access from a fixed default set. Entries whose symbol SymbolNamesArbiter cannot resolve are
 * skipped. Lookups scan the list by long name. IndexerRecord serializes only the symbol's name and
 * both display names, and rebuilds its Symbol through SymbolProvider when read back. A
 * TypeConverter lets property grids show an IndexNameRef as its Name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using System.Xml.Serialization;

using AlveNia.CommonTypes;

namespace AlveNia.Symbols 
{
	[Serializable()]
	internal class IndexerRecord: ISerializable
	{

		public IndexerRecord() { }

		private IndexGroup m_Group;
		private Symbol m_Symbol = null;
		/// <summary>
		/// Starts as "Index" plus a random non-negative integer (for example Next() returning 42
		/// gives "Index42"), so a record always has some name until MnemoName is set.
		/// </summary>
		private string m_Name = "Index" + (new Random()).Next();
		private string m_ShortName = "";


		public IndexGroup Group
		{
			get{ return m_Group; }
			set{ m_Group = value; }
		}

		public Symbol Symbol
		{
			get{ return m_Symbol; }
			set{ m_Symbol = value; }
		}

		public string MnemoName
		{
			get{ return m_Name; }
			set{ m_Name = value; }
		}

		public string ShortMnemoName
		{
			get{ return m_ShortName; }
			set{ m_ShortName = value; }
		}

		/// <summary>
		/// Writes only Symbol.Name and the two names, so m_Symbol must be non-null here and Group
		/// is not stored.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Symbol", m_Symbol.Name);
			info.AddValue("MnemoName", m_Name);
			info.AddValue("ShortMnemoName", this.m_ShortName);
		}
		/// <summary>
		/// Deserialization constructor. Symbol is resolved by name through SymbolProvider.Instance,
		/// so it depends on that provider knowing the saved name. Group stays unset.
		/// </summary>
		private IndexerRecord(SerializationInfo info, StreamingContext context)
		{
			string symbolName = info.GetString("Symbol");
			SymbolProvider provider = SymbolProvider.Instance;
			this.m_Symbol = provider.GetSymbol(symbolName);
			this.m_Name = info.GetString("MnemoName");
			this.m_ShortName = info.GetString("ShortMnemoName");
		}
	}

	[Serializable()]
	internal class IndexMap: System.Collections.Generic.List<IndexerRecord>
	{
		[NonSerialized] // Is required because delegates are not Serializable... .NET Framework 2.0
		private UpdateDependent cu;

		/// <summary>
		/// Both accessors are synchronized on the instance, so concurrent subscribe and unsubscribe
		/// calls do not overwrite each other's update of cu.
		/// </summary>
		public event UpdateDependent UpdateDependentEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				cu += value;
  			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				cu -= value;
			}
		}

		private IndexMap() {}

		private static IndexMap m_Self;

		/// <summary>
		/// The first access builds the map through Load and caches it in m_Self. Later accesses
		/// return that same object.
		/// </summary>
		public static IndexMap Instance 
		{
			get 
			{
				if(m_Self == null)
					m_Self = Load();	
				return m_Self;
			} 
		}

		/// <summary>
		/// Built by joining DataFolder and the file name with a backslash separator.
		/// </summary>
		private static string FILE_NAME = Folders.DataFolder + @"\IndexMap.dat";

		/// <summary>
		/// Invokes every subscribed handler. It does nothing when there are none.
		/// </summary>
		public void OnUpdateDependent() 
		{
			if(cu != null)
				cu();
		}

		/// <summary>
		/// Linear, case-sensitive comparison against MnemoName, the long name passed to AddNew, not
		/// the short one.
		/// </summary>
		public bool IsNameExists(string name) 
		{
			foreach(IndexerRecord record in this) 
			{
				if(record.MnemoName == name) 
					return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the Symbol of the first record whose long name matches exactly, or null when
		/// none does.
		/// </summary>
		public ISymbol GetByName(string name) 
		{
			foreach(IndexerRecord record in this) 
			{
				if(record.MnemoName == name) 
					return record.Symbol;
			}
			return null;
		}

		/// <summary>
		/// Same scan as GetByName. It returns the short name of the first match, or null when no
		/// record matches.
		/// </summary>
		public string GetShortName(string name) 
		{
			foreach(IndexerRecord record in this) 
			{
				if(record.MnemoName == name) 
					return record.ShortMnemoName;
			}
			return null;
		}

		/// <summary>
		/// Serializes the whole list with BinaryFormatter. Any exception is swallowed, so a failed
		/// write leaves no trace, and the stream is closed in finally either way.
		/// </summary>
		public void Save() 
		{
			FileStream fs = null;
			try 
			{
				fs = File.OpenWrite(FILE_NAME);
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(fs, this);
			} 
			catch(Exception) 
			{
			}
			finally 
			{
				if(fs != null)
					fs.Close();
			}
		}

		/// <summary>
		/// Builds and returns a fresh default map. FILE_NAME is not read.
		/// </summary>
		private static IndexMap Load() 
		{
			// Changes will not be saved. Hope it is okay.
			return Default;
		}

		/// <summary>
		/// Builds the default Index for the Indexer screen.
		/// </summary>
		private static IndexMap Default 
		{
			// Each access creates a new map of up to 15 records: five international, eight
			// major-market and two industry indexes, in that order.
			get
			{
				IndexMap map = new IndexMap();
				map.AddNew(SymbolNamesArbiter.SymbolID.MINI_FTSE_100, "FTSE 100", "FTSE 100 (Great Britain)", IndexGroup.International_Indexes);
				map.AddNew(SymbolNamesArbiter.SymbolID.NIKKEI_225, "Nikkei 225", "Nikkei 225 (Japan)", IndexGroup.International_Indexes);
				map.AddNew(SymbolNamesArbiter.SymbolID.FRANKFURT_XETRA_DAX, "DAX", "DAX Performance (Germany)", IndexGroup.International_Indexes);
				map.AddNew(SymbolNamesArbiter.SymbolID.HONG_KONG_HANG_SENG, "Hang Seng", "Hang Seng (Hong Kong)", IndexGroup.International_Indexes);
				map.AddNew(SymbolNamesArbiter.SymbolID.PARIS_CAC_40, "CAC", "CAC 40 (France)", IndexGroup.International_Indexes);

				map.AddNew(SymbolNamesArbiter.SymbolID.DOW_JONES_30_INDUSTRIALS, "DJIA", "Dow Jones Industrial Average", IndexGroup.Major_Stocks_Markets_Indexes);
				map.AddNew(SymbolNamesArbiter.SymbolID.NASDAQ_100, "NDX.X", "NASDAQ 100", IndexGroup.Major_Stocks_Markets_Indexes);
				map.AddNew(SymbolNamesArbiter.SymbolID.NASDAQ_COMPOSITE_INDEX, "Nasdaq Comp", "NASDAQ Composite", IndexGroup.Major_Stocks_Markets_Indexes);
				map.AddNew(SymbolNamesArbiter.SymbolID.NYSE_COMPOSITE, "NYSE Comp", "NYSE Composite", IndexGroup.Major_Stocks_Markets_Indexes);
				map.AddNew(SymbolNamesArbiter.SymbolID.SnP_500, "S&P500", "S&P 500 Stock", IndexGroup.Major_Stocks_Markets_Indexes);
				map.AddNew(SymbolNamesArbiter.SymbolID.SnP_400_MIDCAP_PREMIUM, "S&P MidCap", "S&P 400 MidCap Stock", IndexGroup.Major_Stocks_Markets_Indexes);
				map.AddNew(SymbolNamesArbiter.SymbolID.SnP_100, "S&P100", "S&P 100 Stock", IndexGroup.Major_Stocks_Markets_Indexes);
				map.AddNew(SymbolNamesArbiter.SymbolID.RUSSELL_2000, "Russell 2000", "Russell 2000", IndexGroup.Major_Stocks_Markets_Indexes);

				map.AddNew(SymbolNamesArbiter.SymbolID.DOW_JONES_20_TRANSPORT, "DJTA", "Dow Jones Transportation Average", IndexGroup.Industry_Indexes);
				map.AddNew(SymbolNamesArbiter.SymbolID.DOW_JONES_15_UTILITIES, "DJUA", "Dow Jones Utilities Average", IndexGroup.Industry_Indexes);

				return map;
			}
		}

		private void AddNew(SymbolNamesArbiter.SymbolID sID, 
							string shortMnemoName, 
							string mnemoName, 
							IndexGroup group)
		{
			// An ID that resolves to null is silently skipped, so the map can end up with fewer
			// records than listed.
			Symbol symbol = SymbolNamesArbiter.Instance.GetSymbolByID(sID);
			if(symbol == null)
				return;
			IndexerRecord indexRec = new IndexerRecord();
			indexRec.Symbol = symbol;
			indexRec.MnemoName = mnemoName;
			indexRec.ShortMnemoName = shortMnemoName;
			indexRec.Group = group;
			this.Add(indexRec);
		}

		public delegate void UpdateDependent();
	}

	/// <summary>
	/// Lets designers and property grids display an IndexNameRef value as text.
	/// </summary>
	internal class IndexNameRefConverter:TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Advertises string conversion for any value. ConvertTo only handles it when the value
			// is an IndexNameRef.
			if(destinationType == typeof(string))
				return true; //need to convert to the string

			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// Returns the Name of an IndexNameRef. Every other value or target type goes to the
			// base converter.
			if(destinationType == typeof(string) && value is IndexNameRef)
			{
				// Convert to the string
				IndexNameRef date = value as IndexNameRef;
				return date.Name;
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
