using System;
using ReadWriteLib;

namespace AlveNia.Lamps
{
	/// <summary>
	/// How an indicator strip is drawn: how many of the last values it shows, one cell each, and
	/// the colours the values get.
	/// </summary>
	[Serializable]
	public class IndicatorStripParameters : ICloneable, IReadWritable
	{
		private ColorPresenterParams m_ColorParams = new ColorPresenterParams();
		private int m_PointCount = 5;
		[NonSerialized]
		private ReadWriteHelper m_RW = null;

		public ColorPresenterParams ColorParams
		{
			get { return m_ColorParams; }
			set { m_ColorParams = value; }
		}

		public int PointCount
		{
			get { return m_PointCount; }
			set { m_PointCount = value; }
		}

		/// <summary>
		/// The colours are copied too, so editing the copy leaves this one as it was.
		/// </summary>
		public object Clone()
		{
			IndicatorStripParameters copy = (IndicatorStripParameters)MemberwiseClone();
			copy.m_RW = null;
			if (m_ColorParams != null)
				copy.m_ColorParams = (ColorPresenterParams)m_ColorParams.Clone();
			return copy;
		}

		#region IReadWritable Members

		public ReadWriteHelper RW_Helper
		{
			get
			{
				if (m_RW == null)
					m_RW = new ReadWriteHelper(this);
				return m_RW;
			}
		}

		public RW_Version RW_Version
		{
			get { return new RW_Version(1); }
		}

		public void Read_v1(ReadWriter rw)
		{
			rw.Read<ColorPresenterParams>("ColorParams", ref m_ColorParams);
			rw.Read("PointCount", ref m_PointCount);
		}

		public void Write(ReadWriter rw)
		{
			rw.Write("ColorParams", m_ColorParams);
			rw.Write("PointCount", m_PointCount);
		}

		#endregion
	}
}
