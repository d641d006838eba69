/*
 * Holds three product strings, taken either from fixed defaults or from constructor values.
 */
namespace IQFeedLib
{
	public class IQAppInfo
	{
		string m_ProductName = "IQFEED_DEMO";
		string m_ProductKey = "0.11111111";
		string m_ProductVersion = "1.0";

		IQAppInfo() {}

		/// <summary>
		/// Each read builds a new instance with the defaults, since the parameterless constructor
		/// is private.
		/// </summary>
		public static IQAppInfo Default
		{
			get { return new IQAppInfo(); }
		}

		/// <summary>
		/// The key comes before the version in the argument order.
		/// </summary>
		public IQAppInfo(string appName, string appKey, string appVersion)
		{
			m_ProductName = appName;
			m_ProductVersion = appVersion;
			m_ProductKey = appKey;
		}

		public string ProductName
		{
			get { return m_ProductName; }
		}

		public string ProductVersion
		{
			get { return m_ProductVersion; }
		}

		public string ProductKey
		{
			get { return m_ProductKey; }
		}
	}
}
