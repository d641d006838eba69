/*
 * Holds five chart display flags, all true by default, and persists them by name through a
 * ReadWriteHelper that is created on first use and calls Write and Read_v1 as delegates. Clone
 * copies the flags and drops the helper.
 */
using System;
using ReadWriteLib;


namespace AlveNia.Charts
{
	[Serializable]
	public class ChartWindowOptions : IReadWritable, ICloneable
	{
		// IReadWritable
		public ReadWriteHelper RW_Helper
		{
			get
			{
				// Built lazily, so its delegates bind to this instance's methods.
				if (m_RW == null)
					m_RW = new ReadWriteHelper(new WriteDelegate(Write), new ReadDelegate(Read_v1));
				return m_RW;
			}
		}
		ReadWriteHelper m_RW = null;

		public RW_Version RW_Version {get{return new RW_Version(1);}}
		/// <summary>
		/// Keys must match those passed in Write.
		/// </summary>
		public void Read_v1(ReadWriter rw)
		{
			rw.Read("bShowDayBorders", ref bShowDayBorders);
			rw.Read("bShowIntuitivePrices", ref bShowIntuitivePrices);
			rw.Read("bShowLastPrices", ref bShowLastPrices);
			rw.Read("bShowVerticalGrid", ref bShowVerticalGrid);
			rw.Read("bShowHorizontalGrid", ref bShowHorizontalGrid);
		}

		public void Write(ReadWriter rw)
		{
			rw.Write("bShowDayBorders", bShowDayBorders);
			rw.Write("bShowIntuitivePrices", bShowIntuitivePrices);
			rw.Write("bShowLastPrices", bShowLastPrices);
			rw.Write("bShowVerticalGrid", bShowVerticalGrid);
			rw.Write("bShowHorizontalGrid", bShowHorizontalGrid);
		}

		public bool bShowDayBorders = true;
		public bool bShowIntuitivePrices = true;
		public bool bShowLastPrices = true;
		public bool bShowVerticalGrid = true;
		public bool bShowHorizontalGrid = true;

		// ICloneable
		public object Clone()
		{
			ChartWindowOptions clone = (ChartWindowOptions)MemberwiseClone();
			// A copied helper would still call the original's methods, so the clone rebuilds its
			// own.
			clone.m_RW = null;
			return clone;
		}
	}
}
