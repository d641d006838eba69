/*
 * Holds a symbol's name, category, exchange and date, and saves or loads them through the
 * ReadWriteLib helper under the keys Name, Category, Exchange and SymbolDate.
 */
using System;

using ReadWriteLib;


namespace AlveNia.Symbols.Brokers
{
	public class SymbolInfo : IReadWritable
	{
		private string m_Name;
		private Tradecision.ESymbolCategory m_Category;
		private string m_Exchange;
		private DateTime m_SymbolDate;
		private ReadWriteHelper m_RW;

		public static SymbolInfo GetDefaultForSymbol( Symbol symbol )
		{
			// Despite the local variable names, the symbol's own name ends up in Name and the
			// exchange's short name in Exchange; the date is stamped with the current local time.
			string sExchange = symbol.Name;
			string sName = symbol.Properties.Exchange.ShortName ;
			Tradecision.ESymbolCategory cat = BrokerTools.GetSymbolCategoryFromSymbolType( symbol.Properties.Type );

			return new SymbolInfo( sExchange, cat, sName, System.DateTime.Now );
		}		

		/// <summary>
		/// Leaves every field at its default so that Read_v1 can fill them.
		/// </summary>
		public SymbolInfo()
		{
		}

		public SymbolInfo(string name, Tradecision.ESymbolCategory category, string exchange)
		{
			m_Name = name;
			m_Exchange = exchange;
			m_Category = category;
		}

		public SymbolInfo( string name, Tradecision.ESymbolCategory category, string exchange, DateTime sDate )
			: this( name, category, exchange )
		{
			m_SymbolDate = sDate;
		}

		public string Name
		{ get { return m_Name; } }

		public string Exchange
		{ get { return m_Exchange;}
			set { m_Exchange = value; }
		}

		public Tradecision.ESymbolCategory Category
		{ get { return m_Category; } }

		public DateTime ExpDate
		{ get { return m_SymbolDate; } }
	

		#region IReadWritable Members

		public ReadWriteHelper RW_Helper
		{
			get
			{
				// Created on first access, then reused for this instance.
				if( m_RW == null ) m_RW = new ReadWriteHelper( this );
				return m_RW;
			}
		}

		public RW_Version RW_Version
		{
			get { return new RW_Version( 1 ); }
		}

		/// <summary>
		/// Reads the same four keys that Write stores; the enum comes back untyped and is cast to
		/// the category type.
		/// </summary>
		public void Read_v1( ReadWriter rw )
		{
			m_Name = rw.ReadString( "Name" );
			m_Category = (Tradecision.ESymbolCategory)rw.ReadEnum( "Category" );
			m_Exchange = rw.ReadString ("Exchange");
			m_SymbolDate = rw.ReadDateTime( "SymbolDate" );			
			
		}

		public void Write( ReadWriter rw )
		{
			rw.Write( "Name", m_Name );
			rw.WriteEnum( "Category", m_Category );
			rw.Write( "Exchange", m_Exchange );
			rw.Write( "SymbolDate", m_SymbolDate );
			
		}
		#endregion
	}

}
