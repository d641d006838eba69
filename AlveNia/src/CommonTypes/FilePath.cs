/*
 * Holds a path either relative to the application startup folder or exactly as given, and persists
 * both the flag and the stored text through ReadWriteLib. Assigning AbsolutePath strips a matching
 * startup-folder prefix and marks the path relative. Reading it back prepends the current startup
 * folder, so a saved relative path follows the application when it runs from another folder.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ReadWriteLib;


namespace AlveNia.CommonTypes
{
	class FilePath : IReadWritable
	{

		#region Public Interface

		// Constructors:
		public FilePath()
		{			
			Clear();
		}

		public FilePath(string absPath)
		{
			AbsolutePath = absPath;
		}


		// Public Properties:
		public string AbsolutePath
		{
			get
			{
				return (m_bRelative)? m_ExePath + m_Path: m_Path;
			}
			set
			{
				// The prefix test compares case-insensitively over the shorter length. With
				// startup folder C:\App, the value C:\APP\data.csv is stored as relative
				// \data.csv.
				if ((value != null) && (value != string.Empty) && (value.ToUpper().Substring(0,System.Math.Min(m_ExePath.Length,value.Length)) == m_ExePath.ToUpper()) )
				{					
					m_bRelative = true;
					m_Path = value.Remove(0, m_ExePath.Length);
				}
				else	// Not relative
				{										
					m_bRelative = false;
					m_Path = value;
				}
			}
		}


		// Public Methods:
		public void Clear()
		{
			m_bRelative = false;
			m_Path = string.Empty;
		}

		#endregion


		#region Private Members

		private static string m_ExePath = Application.StartupPath;

		#endregion


		#region Private Fields

		private bool m_bRelative = false;
		private string m_Path = string.Empty;

		#endregion

		#region IReadWritable interface implementation

		private ReadWriteHelper m_RW = null;

        public ReadWriteHelper RW_Helper
        {
			get
			{
				if (m_RW == null)
				{
					m_RW = new ReadWriteHelper(Write, Read_v1);
				}
				return m_RW;
			}
        }
		public RW_Version RW_Version 
		{
			get { return new RW_Version(1); }
		}
		public void Read_v1(ReadWriter rw)
		{			
			rw.Read("IsRelative", ref m_bRelative);
			rw.Read("Path", ref m_Path);
		}
		public void Write(ReadWriter rw)
		{
			rw.Write("IsRelative", m_bRelative);
			rw.Write("Path", m_Path);			
		}
		#endregion
	}
}
