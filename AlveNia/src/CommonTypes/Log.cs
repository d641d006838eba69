/*
 * Provides append-mode text logs in the Logs folder, with one cached LogWriter per file name. Logs
 * opens each named log once per process and reuses it afterwards. A LogWriter enforces its size
 * cap by deleting the whole file when it is too large at construction. It then appends a session
 * banner and flushes on every write. A debug-only writer opens no file and ignores all writes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace AlveNia.CommonTypes
{
	class Logs
	{
		#region Private Fields

		static Dictionary<string, LogWriter> m_Logs = new Dictionary<string, LogWriter>();

		#endregion
		
		#region Public Interface

		public static LogWriter WorkspaceErrors { get { return GetLog("WorkspaceErrors.log", 20, false); } }
		
		#endregion

		#region Private Methods

		static LogWriter GetLog(string fn, long maxSizeKb, bool bDebugOnly)
		{
			LogWriter log;
			bool bOk = m_Logs.TryGetValue(fn, out log);
			if (bOk)
				return log;

			log = new LogWriter(fn, maxSizeKb, bDebugOnly);
			m_Logs.Add(fn, log);
			return log;
		}
		#endregion
	}

	public class LogWriter : IDisposable
	{
		StreamWriter m_Stream = null;
		#region Constructors
		public LogWriter(string fn, long maxSizeKb, bool bDebugOnly)
		{
			if (bDebugOnly)
			{
				m_Stream = null;
			}
			else
			{
				string path = Folders.Logs + @"\" + fn;
				if (maxSizeKb > 0 && File.Exists(path))
				{
					FileInfo fi = new FileInfo(path);
					// Size is checked only when the writer is created, so a log can grow past the
					// cap during a session. With the 20 KB cap, a file is deleted once it exceeds
					// 20480 bytes.
					if (fi.Length > maxSizeKb * 1024)							
						File.Delete(path);
				}
				m_Stream =  new StreamWriter(path, true, System.Text.Encoding.Default);
				m_Stream.AutoFlush = true;
				m_Stream.WriteLine("======================================================================");
				m_Stream.WriteLine("| New Session Started.");
				m_Stream.WriteLine(string.Format("| Time: {0}", DateTime.Now));
				m_Stream.WriteLine("======================================================================");
			}

		}
		#endregion

		#region Public Methods
		public void Write<T>(T value)
		{
			if (m_Stream != null)
				m_Stream.Write(value);
		}

		
		public void WriteLine<T>(T value)
		{
			if (m_Stream != null)
				m_Stream.WriteLine(value);
		}

		public static bool Test()
		{
			bool bOk = true;
			try
			{
				// Writes assorted values to a throwaway log and then deletes it; any exception
				// makes Test return false.
				LogWriter log = new LogWriter("~~~test.log", 10, false);
				log.Write(10);
				log.Write("aaa");
				double[] d = new double[] { 1.1, 2.2, 3.3 };
				log.Write(d);
				log.Write(DateTime.Now);
				log.Dispose();
				File.Delete(Folders.Logs + @"\" + "~~~test.log");
			}
			catch (Exception)
			{
				bOk = false;
			}
			
			return bOk;
		}
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			DisposeMy(true);
			GC.SuppressFinalize(this);
		}

		protected void DisposeMy(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
					// Release all managed objects here...
					if (m_Stream != null)
						m_Stream.Close();
				}
			}
			disposed = true;
		}
		private bool disposed = false;
		~LogWriter()
		{
			DisposeMy(false);
		}
		#endregion
	}
}
