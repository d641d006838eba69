/*
 * Remembers a form's location and size while it is in the normal window state, and saves them with
 * the current window state through ReadWriteLib. The SizeChanged and LocationChanged handlers copy
 * bounds only when the form is Normal, so minimizing or maximizing keeps the last restored bounds.
 * Read_v1 fills the stored bounds and sets the form's WindowState. It therefore needs a bot
 * constructed with a form, because the parameterless constructor leaves the form null.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ReadWriteLib;

namespace AlveNia.CommonTypes
{
	class MdiChildBot : IReadWritable
	{
		#region Constructors and Destructors

		public MdiChildBot(Form frm)
		{
			m_Form = frm;
			m_NormalLocation = m_Form.Location;
			m_NormalSize = m_Form.Size;

			frm.SizeChanged += new EventHandler( Form_SizeChanged );
			frm.LocationChanged += new EventHandler(Form_LocationChanged);
		}

		public MdiChildBot()
		{}
		#endregion


		private void Form_LocationChanged(object sender, EventArgs e)
		{
			if ( m_Form.WindowState == FormWindowState.Normal )
				m_NormalLocation = m_Form.Location;
		}

		private void Form_SizeChanged(object sender, EventArgs e)
		{
			if ( m_Form.WindowState == FormWindowState.Normal )
				m_NormalSize = m_Form.Size;
		}

		#region ISerializable Members

		public void Serialize(SerializationInfo info, StreamingContext context)
		{
			// Serialize stores the same three values as Write, but under different keys.
			info.AddValue("Location", m_NormalLocation);
			info.AddValue("Size", m_NormalSize);
			info.AddValue("Window State", m_Form.WindowState);		
		}

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			Point NormalLocation = (System.Drawing.Point)info.GetValue("Location", typeof(System.Drawing.Point));
			Size NormalSize = (System.Drawing.Size)info.GetValue("Size", typeof(System.Drawing.Size));
			FormWindowState state = (System.Windows.Forms.FormWindowState)info.GetValue("Window State", typeof(System.Windows.Forms.FormWindowState));
		}
		#endregion

		#region IReadWritable interface implementation

		private ReadWriteHelper m_RWHelper = null;

		public ReadWriteHelper RW_Helper
		{
			get 
			{
				if (m_RWHelper == null)
				{
					m_RWHelper = new ReadWriteHelper(Write, Read_v1);
				}
				return m_RWHelper;
			}
		}

		public RW_Version RW_Version {get{return new RW_Version(1);}}
		
		public void Read_v1(ReadWriter rw)
		{
			// Key names must match those used by Write.
			m_NormalLocation.X = rw.ReadInt("LocationX");
			m_NormalLocation.Y = rw.ReadInt("LocationY");
			m_NormalSize.Width = rw.ReadInt("SizeWidth");
			m_NormalSize.Height = rw.ReadInt("SizeHeight");
			// Only the window state is applied to the form here; the restored bounds stay in the
			// fields.
			m_Form.WindowState = (FormWindowState)rw.ReadEnum("WindowState");
		}
		public void Write(ReadWriter rw)
		{
			rw.Write("LocationX", m_NormalLocation.X);
			rw.Write("LocationY", m_NormalLocation.Y);
			rw.Write("SizeWidth", m_NormalSize.Width);
			rw.Write("SizeHeight", m_NormalSize.Height);
			rw.WriteEnum("WindowState", m_Form.WindowState);
						
		}
		#endregion

		#region Private Data Members


		private Form m_Form;
		private Point m_NormalLocation;
		private Size m_NormalSize;

		#endregion
	}
}
