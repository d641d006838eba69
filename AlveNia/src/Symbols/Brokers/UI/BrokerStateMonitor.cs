/*
 * Shows a broker's connection state as a tool strip label such as "IB: On" in green or "IB: Off"
 * in red.
 */
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using AlveNia.Symbols.Brokers;

namespace AlveNia.Symbols.Brokers.UI
{
	internal class BrokerStateMonitor : ToolStripLabel
	{
		string m_BrokerName;

		public BrokerStateMonitor()
		{}

		public void SetBrokerName(string name)
		{
			m_BrokerName=name;
		}

		/// <summary>
		/// The name is read when the state is set, so SetBrokerName must come first. States other
		/// than Online and Offline leave only "name: " and the previous colour.
		/// </summary>
		public ConnectionState BrokerConnectionState
		{
			set
			{
				StringBuilder sb=new StringBuilder();						
				sb.AppendFormat("{0}: ",m_BrokerName);
				switch(value)
				{
					case ConnectionState.Online :
						sb.Append("On");
						ForeColor=Color.FromKnownColor(System.Drawing.KnownColor.Green);
						break;
					case ConnectionState.Offline :
						sb.Append("Off");
						ForeColor=Color.FromKnownColor(System.Drawing.KnownColor.Red);
						break;				
				}
				Text=sb.ToString();
			}
		}
	}
}
