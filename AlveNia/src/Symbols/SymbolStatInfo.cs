/*
 * Holds daily statistics for a symbol: 52-week high and low, capitalization, last update time and
 * four flags for being near or at those extremes. The flag getters return true only while IsValid
 * holds, so stale flags read as false without being cleared. Only the update time, capitalization,
 * high and low are persisted, at version 1; the flags come back false after a read into a new
 * instance.
 */
using System;
using ReadWriteLib;

namespace AlveNia.Symbols
{
	public class SymbolStatInfo : IReadWritable
	{
		//=================================================================================
		private ReadWriteHelper m_RW = null;
		//=================================================================================
		DateTime m_LastUpdateDate;

		double  m_Capitalization;
		//=================================================================================
		double   m_High52;
		//=================================================================================
		double   m_Low52;
		//=================================================================================
		bool     m_IsHigh52Near = false;
		//=================================================================================
		bool     m_IsLow52Near = false;
		//=================================================================================
		bool     m_IsHigh52Today = false;
		//=================================================================================
		bool     m_IsLow52Today = false;

		//=================================================================================
		public static SymbolStatInfo Default {
			get {return new SymbolStatInfo();}
		}
		//=================================================================================
		public SymbolStatInfo()
		{
			// Both placeholders are positive, so on a new instance IsValid depends on the date
			// alone.
			m_High52 = 1000; // nobody buys
			m_Low52  = 0.001; // sells for nothing
			m_IsHigh52Near = false;
			m_IsLow52Near = false;
			m_IsHigh52Today = false;
			m_IsLow52Today = false;
		}

		//=================================================================================
		public double  High52        { set{ m_High52 = value;}    get{ return m_High52; }}
		public double  Low52         { set{ m_Low52 = value;}     get{ return m_Low52;  }}

		/// <summary>
		/// Only the date part of the update time is compared with the local DateTime.Today. For
		/// example, a flag set yesterday reads false today, and a Low52 of 0 also forces false.
		/// </summary>
		public bool    IsHigh52Near  { set{ m_IsHigh52Near = value;}  get{ return m_IsHigh52Near && IsValid;  }}
		public bool    IsLow52Near   { set{ m_IsLow52Near = value;}   get{ return m_IsLow52Near  && IsValid;  }}
		public bool    IsHigh52Today { set{ m_IsHigh52Today = value;} get{ return m_IsHigh52Today && IsValid;}}
		public bool    IsLow52Today  { set{ m_IsLow52Today = value;}  get{ return m_IsLow52Today  && IsValid;}}

		//=================================================================================
		public DateTime LastUpdateDate { get { return m_LastUpdateDate; } set { m_LastUpdateDate = value; } }
		//=================================================================================
		public bool   IsValid { get { return (m_LastUpdateDate.Date == DateTime.Today) && (m_High52 > 0) && (m_Low52>0);}}

		//=================================================================================
		public double  Capitalization  { 
			set {
				m_Capitalization = value;
			}
			get {
				return m_Capitalization;
			}
		}
		#region IReadWritable Implementation
		//---------------------------------------------------------------------
		public ReadWriteHelper RW_Helper {
			get { 
				if(m_RW == null)
					m_RW = new ReadWriteHelper(this);
				return m_RW;
			}
		}
		//---------------------------------------------------------------------
		public RW_Version RW_Version {
			get { return new RW_Version(1); }
		}
		//---------------------------------------------------------------------
		public void Read_v1(ReadWriter rw) {
			// The flags are not read, so they keep their current values.
			m_LastUpdateDate = rw.ReadDateTime ("UpdateTime");

			m_Capitalization = rw.ReadDouble       ("Capitalization");

			m_High52         = rw.ReadDouble       ("High52");
			m_Low52          = rw.ReadDouble       ("Low52");
		}
		//---------------------------------------------------------------------
		public void Write(ReadWriter rw) {
			// This writes the same four names that Read_v1 reads.
			rw.Write        ("UpdateTime",   m_LastUpdateDate);

			rw.Write("Capitalization" , m_Capitalization);

			rw.Write("High52"      , m_High52   );
			rw.Write("Low52"       , m_Low52    );
		}
		#endregion
	}
}
