using System;
using System.Runtime.Serialization;
using WeifenLuo.WinFormsUI.Docking;
using ReadWriteLib;

namespace AlveNia.Main
{
	/// <summary>
	/// Basic document window of AlveNia (charts, mountains): a DockContent shown in the document
	/// area of the main dock panel. It saves its tab text, both through ReadWriteLib (written ahead
	/// of a subclass's own fields, with its own version) and through ISerializable.
	/// </summary>
	public class DocumentWindow : DockContent
	{
		/// <summary>
		/// A new document has an empty tab text, so a subclass sets its default name only when
		/// nothing was restored.
		/// </summary>
		public DocumentWindow()
		{
			TabText = "";
		}

		#region ISerializable Members

		/// <summary>
		/// Restores the tab text before the subclass's constructor body runs.
		/// </summary>
		protected DocumentWindow(SerializationInfo info, StreamingContext context) : this()
		{
			TabText = info.GetString("TabText");
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("TabText", TabText);
		}

		#endregion

		#region ReadWrite

		private ReadWriteHelper m_RWHelper = null;

		/// <summary>
		/// Reads and writes only this class's fields; a subclass writes RW_Version first and
		/// hands the version it reads back to RW_Helper.Read.
		/// </summary>
		public ReadWriteHelper RW_Helper
		{
			get
			{
				if (m_RWHelper == null)
					m_RWHelper = new ReadWriteHelper(Write, Read_v1);
				return m_RWHelper;
			}
		}

		public RW_Version RW_Version
		{
			get { return new RW_Version(1); }
		}

		private void Read_v1(ReadWriter rw)
		{
			TabText = rw.ReadString("TabText");
		}

		private void Write(ReadWriter rw)
		{
			rw.Write("TabText", TabText);
		}

		#endregion
	}
}
