namespace IQFeedLib
{
	using System;
	using System.Threading;
	using IQFeedLib.ActiveX;

	/// <summary>
	/// Registers the application with the IQFeed client through the IQFeedY control and keeps the
	/// last connection status it reported. Where the control can't be created (no ActiveX host),
	/// Connect returns false.
	/// </summary>
	public sealed class IQ32Emul
	{
		static readonly IQ32Emul m_Instance = new IQ32Emul();
		const int TimeOutInterval = 30000;

		IAxIQFeedY m_Feed;
		IQAppInfo m_AppInfo = IQAppInfo.Default;
		IQConnectStatus m_Status = IQConnectStatus.EmptyMessage;
		readonly AutoResetEvent m_StatusARE = new AutoResetEvent(false);

		IQ32Emul() {}

		public static IQ32Emul Instance
		{
			get { return m_Instance; }
		}

		public bool IsConnected
		{
			get { return m_Status == IQConnectStatus.OK; }
		}

		/// <summary>
		/// Registers the product and waits for the client's connection status.
		/// </summary>
		public bool Connect(string productId, string productKey, string productVersion)
		{
			m_AppInfo = new IQAppInfo(productId, productKey, productVersion);
			try
			{
				if (m_Feed == null)
				{
					AxIQFeedY feed = new AxIQFeedY();
					feed.CreateControl();
					feed.IQConnectStatus += OnIQConnectStatus;
					m_Feed = feed;
				}
				string name = m_AppInfo.ProductName, version = m_AppInfo.ProductVersion, key = m_AppInfo.ProductKey;
				if (!m_Feed.RegisterClientApp(ref name, ref version, ref key))
					return false;
			}
			catch (Exception)
			{
				return false;
			}
			m_StatusARE.WaitOne(TimeOutInterval, false);
			return IsConnected;
		}

		void OnIQConnectStatus(object sender, _DIQFeedYEvents_IQConnectStatusEvent e)
		{
			int code;
			m_Status = int.TryParse(e.strStatus, out code) ? (IQConnectStatus)code : IQConnectStatus.EmptyMessage;
			m_StatusARE.Set();
		}
	}
}
