/*
 * Appends text lines to a named file in the Logs folder, with a start header on open and a closing
 * footer written by Close. Output goes through a StreamWriter, so Close is what flushes the text
 * and releases the file.
 */
using System;
using System.Text;
using System.IO;
using AlveNia.CommonTypes;

namespace AlveNia.Symbols.Utils 
{
	internal class FileLogger
	{
		public FileLogger( string filename )
		{
			m_File = new StreamWriter( Folders.Logs + "\\" + filename, true, Encoding.Default );
			m_File.WriteLine( "Log started on {0}", DateTime.Now );
			m_File.WriteLine();
		}

		public void WriteLineWithDateTime( string line )
		{
			m_File.WriteLine( "{0}: {1}", DateTime.Now.ToShortTimeString(), line );
		}

		public void WriteLine( string line )
		{
			m_File.WriteLine( line );
		}

		public void WriteLine()
		{
			m_File.WriteLine();
		}

		public void Close()
		{
			if ( m_File != null )
			{
				m_File.WriteLine( "Log closed on {0}", DateTime.Now );
				m_File.Close();
			}
		}

		#region [ Variables ]

		StreamWriter m_File;
		private readonly object m_lockObject = new Object();

		#endregion [ Variables ]

	}
}
