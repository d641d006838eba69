/*
 * Holds a lamp's coloring parameters and periodicity and moves them through two persistence paths:
 * .NET ISerializable, using GetObjectData and the protected deserialization constructor, and the
 * ReadWriteLib helper, whose Write and Read_v1 use the same keys. Clone makes a shallow copy and
 * drops the cached helper so that the copy builds its own.
 */
using System;
using System.Security;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using AlveNia.Symbols;

namespace AlveNia.Lamps
{
	[Serializable]
	public abstract class CommonLampParameters : ISerializable, ICloneable, ReadWriteLib.IReadWritable
	{
		protected ColorPresenterParams m_ColorParams = null;
		protected TimeFrame m_Periodicity;

		public CommonLampParameters()
		{}
		[MergableProperty(false)]
		public ColorPresenterParams Coloring
		{
			get { return m_ColorParams; }
			set { m_ColorParams = value; }
		}
		public TimeFrame Periodicity
		{
			get { return m_Periodicity; }
			set { m_Periodicity = value; }
		}

		//
		// Serialization 
		//
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("ColorParams", m_ColorParams);
			info.AddValue("Periodicity" , m_Periodicity);
		}
		protected CommonLampParameters(SerializationInfo info, StreamingContext context)
		{
			// These keys must match the names written in GetObjectData.
			m_ColorParams = (ColorPresenterParams)info.GetValue("ColorParams" , typeof(ColorPresenterParams));
			m_Periodicity = (TimeFrame)info.GetValue("Periodicity", typeof(TimeFrame));
		}

		public virtual object Clone()
		{
			// MemberwiseClone copies every field as it is, including m_RW, whose delegates would
			// still call the original object's Write and Read_v1. Resetting it makes the copy's
			// RW_Helper getter build a helper bound to the copy.
			CommonLampParameters params_copy = (CommonLampParameters)this.MemberwiseClone();
			params_copy.ResetReadWriteHelper();
			return params_copy;
		}

		protected void ResetReadWriteHelper()
		{
			m_RW = null;
		}

		#region ReadWrite Board

		#region IReadWritable Members
		private ReadWriteLib.ReadWriteHelper m_RW = null;

		[Browsable(false)]
		public virtual ReadWriteLib.ReadWriteHelper RW_Helper
		{
			get
			{
				// Created lazily, so a fresh or cloned object gets a helper bound to its own
				// methods on first use. The delegates call them rather than point at them: Mono
				// binds a delegate to a derived class's Write or Read_v1 of the same name.
				if(m_RW == null)
					m_RW = new ReadWriteLib.ReadWriteHelper(delegate(ReadWriteLib.ReadWriter rw) { Write(rw); }, delegate(ReadWriteLib.ReadWriter rw) { Read_v1(rw); });
				return m_RW;
			}
		}

		[Browsable(false)]
		public virtual ReadWriteLib.RW_Version RW_Version
		{
			// Version 1 is the format that Read_v1 reads back.
			get {return new ReadWriteLib.RW_Version(1);}
		}

		public void Read_v1(ReadWriteLib.ReadWriter rw)
		{
			rw.Read("ColorParams" , ref m_ColorParams);
			// Periodicity is read through TimeFrame's static reader rather than rw.Read, as the
			// counterpart of the WriteByReference call in Write.
			m_Periodicity = TimeFrame.Read("Periodicity", rw);
		}

		public void Write(ReadWriteLib.ReadWriter rw)
		{
			// The keys written here and their order form the version-1 format that Read_v1 reads
			// back.
			rw.Write("ColorParams" , m_ColorParams);
			rw.WriteByReference("Periodicity", m_Periodicity);
		}
		#endregion

		#endregion
	}

}
