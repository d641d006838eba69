using System;
using System.Runtime.Serialization;
using System.ComponentModel;

using AlveNia.Symbols;
using AlveNia.CommonTypes;
using ReadWriteLib;

namespace AlveNia.Lamps
{
	#region IndexBeaconLampParameters
	//================================================================================
	/// <summary>
	/// This class/signal presents beacon related to certain symbol for a certain ticker class
	/// </summary>
	[Serializable]
	public class IndexLampParameters: CommonLampParameters, ISerializable
	{
        #region ToString() Is redefined for debugging purpose
        public override string ToString()
        {
            // With no index chosen the text is empty, even though the other fields are set.
            if (m_Index == null)
                return "";
            return m_Index.Name + m_Periodicity + m_interval + m_ColorParams;
        }
        #endregion


		ReadWriteHelper m_RW = null;

		//--------------------------------------------------------------------------------
		/// <summary>
		///  constructor
		/// </summary>
		public IndexLampParameters(): base()
		{
            m_ColorParams = new ColorPresenterParams(0.0);
			m_Periodicity = Preferences.Instance.IndexBeaconTF;
			m_interval = 20;
		}//end of constructor

		//--------------------------------------------------------------------------------
		/// <summary>
		/// Index (for example Dow Jones or Nasdaq) for which beacon should be shown
		/// </summary>
		[MergableProperty(false)]
		[DisplayName("Index")]
		public IndexNameRef Index
		{
			get {return m_Index;}
			set {m_Index = value;}
		}
		private IndexNameRef m_Index;

		//--------------------------------------------------------------------------------
		[DisplayName("Interval")]
		public int Interval
		{
			get{return m_interval;}
			set
			{
                // Zero and negative intervals are rejected, so any value set through this property
                // is at least one.
                if (value < 1)
                    throw new Exception(LampsDescr.IntervalMustGrethOne);
				m_interval = value;
			}
		}
		private int m_interval;

		//--------------------------------------------------------------------------------
		[Browsable(false)]
		[DisplayName("Refered Symbol")]
		public ISymbol Symbol
		{
			// Throws if no index has been assigned yet.
			get{return Index.ReferedSymbol;}
		}

		//--------------------------------------------------------------------------------
		public override object Clone()
		{
			IndexLampParameters Clone = (IndexLampParameters)this.MemberwiseClone();
			// The memberwise copy shares the helper, whose delegates are bound to the original;
			// clearing it makes the clone build its own helper bound to itself.
			Clone.m_RW = null;
			Clone.ResetReadWriteHelper();
			return Clone;
		}

		#region Serialization support

		//--------------------------------------------------------------------------------
		protected IndexLampParameters(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_Index = (IndexNameRef) info.GetValue("m_Index", typeof(IndexNameRef));
			m_interval = info.GetInt32("m_interval");
		}

		//--------------------------------------------------------------------------------
		public void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			base.GetObjectData(info, context);
		
			info.AddValue("m_Index", m_Index);
			info.AddValue("m_interval", m_interval);
		}
		#endregion
		
		#region IReadWritable Members

		//--------------------------------------------------------------------------------
		[Browsable(false)]
		public override ReadWriteHelper RW_Helper
		{
			get
			{
				if(m_RW == null)
					m_RW = new ReadWriteHelper(new WriteDelegate(Write), 
											   new ReadDelegate(Read_v1));
				return m_RW;
			}
		}

		//--------------------------------------------------------------------------------
		[Browsable(false)]
		public override RW_Version RW_Version
		{
			get {return new RW_Version(1);}
		} 

		//--------------------------------------------------------------------------------
		/// <summary>
		/// Reads state of the object
		/// </summary>
		/// <param name="rw">Read/write interface where form state should be saved</param>
		public void Read_v1(ReadWriter rw)
		{
			RW_Version version = rw.ReadVersion();
			base.RW_Helper.Read(rw, version);

			// Only the index name is stored, so a new reference is rebuilt from that name when
			// reading.
			string indexName = rw.ReadString("m_Index");
			m_Index = string.IsNullOrEmpty(indexName) ? null : new IndexNameRef(indexName);
			rw.Read("m_interval", ref m_interval);
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// Writes state of the object
		/// </summary>
		/// <param name="rw">Read/write interface where form state should be saved</param>
		public void Write(ReadWriter rw)
		{
			// The version written here is the base class's version, and Read_v1 passes whatever
			// version it reads on to the base reader.
			rw.WriteVersion(base.RW_Version);
			// The base state is written before this class's fields, and Read_v1 reads it back in
			// the same order, so the two sequences must stay aligned.
			base.RW_Helper.Write(rw);

			// With no index chosen an empty name is written and no statistics are counted.
			rw.Write("m_Index", m_Index != null ? m_Index.Name : "");
			rw.Write("m_interval", m_interval);

            //gathering statistics
            if (m_Index != null)
                UsageStatistics.Stats.Instance.IncCounter("IndexBaconsUsage").IncCounter(m_Index.Name);
		}

		#endregion

	}//end of IndexBeaconLampParameters
	#endregion

}//end of namespace
