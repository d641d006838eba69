/*
 * Routes unhandled exceptions from the Windows Forms message loop and from the application domain
 * into one handler. That handler appends the exception text with a timestamp to Exception.log in
 * the startup folder, counts it in usage statistics and then calls WatchListPanel.Reselect.
 * Initialize attaches or detaches both handlers according to Enabled, and setting Enabled stores
 * the choice in the current user's registry before running Initialize again.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Security.Permissions;
using System.IO;
using System.Text;
using static AlveNia.CommonTypes.Forms;
using Microsoft.Win32;
using AlveNia.UsageStatistics;

namespace AlveNia.Main
{
	internal static class ExceptionHandler
	{
		private const string	m_Key				= @"HKEY_CURRENT_USER\Software\AlveNia\";
		private const string	m_Value				= @"HandleUnknownExceptions";
		private const bool		m_DefaultEnabled	= true;

		[SecurityPermissionAttribute(SecurityAction.Demand, ControlAppDomain=true,ControlThread=true,Unrestricted=true)]
		public static void Initialize()
		{
			if (Enabled)
			{
				// Detaching first means repeated calls leave exactly one subscription on each
				// event.
				Application.ThreadException -= new ThreadExceptionEventHandler(OnThreadException);
				AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
				Application.ThreadException += new ThreadExceptionEventHandler(OnThreadException);
				AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			}
			else
			{
				Application.ThreadException -= new ThreadExceptionEventHandler(OnThreadException);
				AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			}
		}

		public static bool Enabled
		{
			get {return true;}
			
			set
			{
				try
				{
					// Any failure in writing the registry value or in re-initialising is
					// swallowed.
					Registry.SetValue(m_Key, m_Value, value);
					Initialize();
				}
				catch (Exception)
				{
				}
			}
		}
		
		private static void OnThreadException(object sender, ThreadExceptionEventArgs t) 
		{
			OnAnyException(t.Exception);
		}
		
		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			OnAnyException(e.ExceptionObject);
		}
		
		private static void OnAnyException(object exceptionObject)
		{
			// The file is opened for appending with the system default encoding, so each exception
			// adds a separator, the local time and the exception text to the existing log.
			StreamWriter f = new StreamWriter(Application.StartupPath + "/Exception.log",true, Encoding.Default);
			f.WriteLine("\n---------------------------------------------------------------");
			f.WriteLine(DateTime.Now);
			f.Write(exceptionObject.ToString());
			f.Close();

			Stats.Instance.IncCounter("Exceptions");
			WatchListPanel.Reselect();
		}
	}
}
