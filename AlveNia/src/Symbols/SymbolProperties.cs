/*
 * Keeps a symbol's descriptive and fundamental data in a string-keyed dictionary of boxed values.
 * Typed properties cast each entry when read and replace it when written. The constructor seeds
 * every key that the properties and Write use, so a freshly built instance can be read and written
 * at once. Persistence goes through a lazily built ReadWriteHelper: Write emits the version 2
 * layout, and Read_v1 and Read_v2 are both registered so older and current data can be loaded.
 * Clone lays the entries over a new instance's defaults.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using ReadWriteLib;

namespace AlveNia.Symbols {
	/// <summary>
	/// Because the class is itself a Dictionary, callers can add keys beyond the seeded ones
	/// through the indexer, and GetNumericValue and Clone work on whatever keys are present.
	/// </summary>
	public class SymbolProperties : Dictionary<string, object>, ICloneable, IReadWritable {

		//--------------------------------------------------------------------
		public static SymbolProperties Default {
			// A new instance is built on each access, so a caller may change the result without
			// affecting anyone else who reads Default.
			get { return new SymbolProperties(); }
		}
		//--------------------------------------------------------------------
		public SymbolProperties() {
			// Each default's runtime type fixes the cast its property uses: AverageVolume,
			// FiscalYearEnd, Precision and SIC hold boxed int, and the other numeric keys hold
			// boxed double.
			Add("Company",                       "<unknown>");
			Add("ExchangeName",                  "<unknown>");
			Add("MarketSector",                  "<unknown>");
			Add("Industry",                      "<unknown>");
			// The enum values stay boxed as their enum types, not as int, so GetNumericValue
			// returns 0 for these keys.
			Add("Type",                          SymbolType.Stock);
			Add("Leader",                        Leader.None);
			Add("Exchange",                      Exchange.Unknown);
			Add("Name",                          string.Empty);
			Add("PE",                            0.0);
			Add("AverageVolume",                 0);
			Add("CalendarYearHigh",              0.0);
			Add("CalendarYearLow",               0.0);
			Add("DividendYield",                 0.0);
			Add("DividendAmount",                0.0);
			Add("DividendRate",                  0.0);
			Add("CurrentYearEarningsPerShare",   0.0);
			Add("NextYearEarningPerShare",       0.0);
			Add("FiveYearGrowthPercentage",      0.0);
			Add("FiscalYearEnd",                 0);
			Add("PercentHeldByInstitutions",     0.0);
			Add("Beta",                          0.0);
			Add("CurrentAssets",                 0.0);
			Add("CurrentLiabilities",            0.0);
			Add("LongTermDebt",                  0.0);
			Add("CommonSharesOutstanding",       0.0);
			Add("Precision",                     0);
			Add("SIC",                           0);
			Add("HistoricalVolatility",          0.0);
		}

		//--------------------------------------------------------------------
		public string       Description { get { return (string      )this["Company"];  } set { this["Company"]               = value; } }
		/// <summary>
		/// The Description property above reads and writes the "Company" key, so both names share
		/// one entry. ExchangeName is a separate entry: the readers refresh it from
		/// Exchange.ShortName, but setting Exchange directly leaves it as it was.
		/// </summary>
		public string       ExchangeName{ get { return (string      )this["ExchangeName"];}set { this["ExchangeName"]          = value; } }
		public Exchange     Exchange    { get { return (Exchange    )this["Exchange"]; }   set { this["Exchange"]              = value; } }
		public string       MarketSector{ get { return (string      )this["MarketSector"]; }set { this["MarketSector"]         = value; } }
		public string       Industry    { get { return (string      )this["Industry"];     }set { this["Industry"]              = value; } }
		public SymbolType   Type        { get { return (SymbolType  )this["Type"];    }    set { this["Type"]                    = value; } }
		public Leader       Leader      { get { return (Leader      )this["Leader"]; }     set { this["Leader"]                  = value; } }
		public double       PE          { get { return (double      )this["PE"]; }         set { this["PE"]                      = value; } }
		/// <summary>
		/// Getters unbox with a direct cast, which needs the exact stored type. If this["PE"] = 15
		/// is set through the indexer, a boxed int is stored, and the PE getter then throws
		/// InvalidCastException even though int converts to double.
		/// </summary>
		public int          AverageVolume     { get { return (int   )this["AverageVolume"];}    set { this["AverageVolume"]           = value; } }
		public double       CalendarYearHigh  { get { return (double)this["CalendarYearHigh"];}  set { this["CalendarYearHigh"]        = value; } }
		public double       CalendarYearLow   { get { return (double)this["CalendarYearLow"];} set { this["CalendarYearLow"]         = value; } }
		public double       DividendYield { get { return (double)this["DividendYield"]; }         set { this["DividendYield"]          = value; } }
		public double       DividendAmount{ get { return (double)this["DividendAmount"];}         set { this["DividendAmount"]         = value; } }
		public double       DividendRate  { get { return (double)this["DividendRate"]; }          set { this["DividendRate"]           = value; } }
		public double       CurrentYearEarningsPerShare	{ get	{ return (double)this["CurrentYearEarningsPerShare"];	}	set	{ this["CurrentYearEarningsPerShare"]	= value;	}	}
		public double       NextYearEarningPerShare{ get { return (double)this["NextYearEarningPerShare"];}	set { this["NextYearEarningPerShare"]= value; } }
		public double       FiveYearGrowthPercentage	{ get	{ return (double)this["FiveYearGrowthPercentage"];	}	set	{ this["FiveYearGrowthPercentage"]	= value;	}	}
		public int          FiscalYearEnd	{ get	{ return (int)this["FiscalYearEnd"];	}	set	{ this["FiscalYearEnd"]	= value;	}	}
		public double       PercentHeldByInstitutions{ get{ return (double)this["PercentHeldByInstitutions"];	}	set	{ this["PercentHeldByInstitutions"]	= value;	}	}
		public double       Beta{ get	{ return (double)this["Beta"];	}	set	{ this["Beta"]= value; } }
		public double       CurrentAssets{ get	{ return (double)this["CurrentAssets"];} set { this["CurrentAssets"]= value; } }
		public double       CurrentLiabilities{ get { return (double)this["CurrentLiabilities"];}	set	{ this["CurrentLiabilities"]= value; } }
		public double       LongTermDebt{ get { return (double)this["LongTermDebt"]; } set { this["LongTermDebt"]= value; } }
		public double       CommonSharesOutstanding { get { return (double)this["CommonSharesOutstanding"];}	set	{ this["CommonSharesOutstanding"]	= value;}	}
		public int          Precision		{ get	{ return (int)this["Precision"];	}	set	{ this["Precision"]	= value;	}	}
		public int          SIC	{ get	{ return (int)this["SIC"];	}	set	{ this["SIC"]	= value;	}	}
		public double       HistoricalVolatility	{ get	{ return (double)this["HistoricalVolatility"];	}	set	{ this["HistoricalVolatility"]	= value;	}	}

		//--------------------------------------------------------------------
		public double GetNumericValue(string name) {
			// The value is widened to double from int, double or float. For example, Precision
			// holding int 2 returns 2.0, while "Company" (a string) or "Type" (an enum) returns 0.
			// An absent name throws KeyNotFoundException from the dictionary indexer.
			if (this[name] is int   )	
				return (int	  )this[name];
			else if(this[name] is double)	
				return (double)this[name];
			else if(this[name] is float 	
				) return (float )this[name];
			else
				return 0;
		}

		//--------------------------------------------------------------------
		public object Clone() {
			// The entries are copied into a fresh instance, so the result has its own dictionary
			// storage and edits to it do not reach this instance.
			SymbolProperties result = new SymbolProperties();
			// Assigning through the indexer overwrites seeded keys and adds any extra keys. Values
			// are assigned as they are, so a value of reference type is shared by both instances.
			foreach (KeyValuePair<string, object> entry in this)
				result[entry.Key] = entry.Value;
			// The clone's helper stays unset, so its RW_Helper builds one whose delegates point at
			// the clone's own Write and read methods.
			result.m_RW = null;
			return result;
		}

		/// <summary>
		/// This is created only by RW_Helper, on first access.
		/// </summary>
		ReadWriteHelper m_RW = null;
		//--------------------------------------------------------------------
		public ReadWriteHelper RW_Helper {
			get {
				// The helper is built once and kept, so the registrations below happen a single
				// time per instance.
				if(m_RW == null)
				{
					m_RW = new ReadWriteHelper();
					m_RW.WriteMethod = this.Write;
					// Each stored format version is mapped to the reader that understands it; data
					// written as version 1 is loaded by Read_v1.
					m_RW.SetReadMethod( new RW_Version(1), this.Read_v1);
					m_RW.SetReadMethod( new RW_Version(2), this.Read_v2);
				}
				return m_RW;
			}
		}
		//--------------------------------------------------------------------
		public RW_Version RW_Version {
			// This is the version Write produces, and it matches the layout Read_v2 reads back.
			get { return new RW_Version(2); }
		}
		//--------------------------------------------------------------------
		public void Read_v1(ReadWriter rw) {
			// Version 1 data carries only the descriptive fields. Every numeric property keeps the
			// value it had before the call, which is the constructor default on a new instance.
			this.Description = rw.ReadString ("Description");
            // The exchange is read by reference through ExchangeList.Instance rather than as
            // inline fields.
            this.Exchange = rw.ReadByReference<Exchange, ExchangeList>("Exchange", ExchangeList.Instance);
			// ExchangeName is not in the stream; it is derived from the exchange read on the line
			// above, so it must follow that read.
			this.ExchangeName = Exchange.ShortName;
			this.MarketSector = rw.ReadString ("MarketSector");
			this.Industry = rw.ReadString ("Industry");
			this.Type = (SymbolType)	rw.ReadEnum ("SymbolType");
			this.Leader = (Leader)	rw.ReadEnum ("Leader");
		}
		//--------------------------------------------------------------------
		public void Read_v2(ReadWriter rw) {
			// This reads the same six descriptive fields as Read_v1, then the numeric fields in
			// the order Write emits them.
			this.Description = rw.ReadString ("Description");
            this.Exchange = rw.ReadByReference<Exchange, ExchangeList>("Exchange", ExchangeList.Instance);
			this.ExchangeName = Exchange.ShortName;
			this.MarketSector = rw.ReadString ("MarketSector");
			this.Industry = rw.ReadString ("Industry");
			this.Type = (SymbolType)	rw.ReadEnum ("SymbolType");
			this.Leader = (Leader)	rw.ReadEnum ("Leader");

			// Each value goes through its typed setter, so ints and doubles are stored with the
			// types the getters expect.
			this.PE	= rw.ReadDouble ("PE");
			this.AverageVolume = rw.ReadInt ("AverageVolume");
			this.CalendarYearHigh = rw.ReadDouble ("CalendarYearHigh");
			this.CalendarYearLow = rw.ReadDouble ("CalendarYearLow");
			this.DividendYield = rw.ReadDouble ("DividendYield");
			this.DividendAmount	= rw.ReadDouble ("DividendAmount");
			this.DividendRate = rw.ReadDouble      ("DividendRate"                );
			this.CurrentYearEarningsPerShare = rw.ReadDouble      ("CurrentYearEarningsPerShare" );
			this.NextYearEarningPerShare = rw.ReadDouble      ("NextYearEarningPerShare"     );
			this.FiveYearGrowthPercentage = rw.ReadDouble      ("FiveYearGrowthPercentage"    );
			this.FiscalYearEnd = rw.ReadInt         ("FiscalYearEnd"        );
			this.PercentHeldByInstitutions = rw.ReadDouble      ("PercentHeldByInstitutions"    );
			this.Beta	= rw.ReadDouble      ("Beta"    );
			this.CurrentAssets = rw.ReadDouble      ("CurrentAssets"    );
			this.CurrentLiabilities = rw.ReadDouble      ("CurrentLiabilities"    );
			this.LongTermDebt = rw.ReadDouble      ("LongTermDebt"    );
			this.CommonSharesOutstanding = rw.ReadDouble      ("CommonSharesOutstanding"    );
			this.Precision		= rw.ReadInt         ("Precision"    );
			this.SIC	= rw.ReadInt         ("SIC"    );
			this.HistoricalVolatility	= rw.ReadDouble      ("HistoricalVolatility"    );
		}
		//--------------------------------------------------------------------
		public void Write(ReadWriter rw) {
			// Names and order mirror Read_v2; adding or renaming a field here needs the same
			// change there and in the constructor defaults. ExchangeName is not written, because
			// the readers rebuild it.
			rw.Write        ("Description",Description);
			// Only a reference to the exchange is written, resolved against ExchangeList.
			rw.WriteByReference<ExchangeList>("Exchange", this.Exchange);
			rw.Write        ("MarketSector",MarketSector);
			rw.Write        ("Industry",    Industry);
			rw.WriteEnum    ("SymbolType",  Type);
			rw.WriteEnum    ("Leader", this.Leader);

			rw.Write        ("PE",PE);
			rw.Write        ("AverageVolume",AverageVolume);
			rw.Write        ("CalendarYearHigh",CalendarYearHigh);
			rw.Write        ("CalendarYearLow",CalendarYearLow);
			rw.Write        ("DividendYield",DividendYield);
			rw.Write        ("DividendAmount",DividendAmount);
			rw.Write        ("DividendRate",DividendRate);
			rw.Write        ("CurrentYearEarningsPerShare",CurrentYearEarningsPerShare);
			rw.Write        ("NextYearEarningPerShare",NextYearEarningPerShare);
			rw.Write        ("FiveYearGrowthPercentage",FiveYearGrowthPercentage);
			rw.Write        ("FiscalYearEnd",FiscalYearEnd);
			rw.Write        ("PercentHeldByInstitutions",PercentHeldByInstitutions);
			rw.Write        ("Beta",Beta);
			rw.Write        ("CurrentAssets",CurrentAssets);
			rw.Write        ("CurrentLiabilities",CurrentLiabilities);
			rw.Write        ("LongTermDebt",LongTermDebt);
			rw.Write        ("CommonSharesOutstanding",CommonSharesOutstanding);
			rw.Write        ("Precision",Precision);
			rw.Write        ("SIC",SIC);
			rw.Write        ("HistoricalVolatility",HistoricalVolatility);
		}
	}
}
