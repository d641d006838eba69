/*
 * A status bar cell that shows the broker name as text and the connection state as background
 * colour: gray for offline, green for online, and AliceBlue for any other state.
 */
using System.Windows.Forms;
using System.Drawing;

namespace AlveNia.Symbols.Brokers.UI.Controls
{
    public class BrokerStateStatusLabel : ToolStripStatusLabel
    {
        public BrokerStateStatusLabel()
        {
            // Outside the designer, the cell gets a flat border on all sides, centred text and a
            // fixed 120 by 17 size, since AutoSize is off.
            if (DesignMode == false)
            {                
                BorderStyle = Border3DStyle.Flat;
                BorderSides = ToolStripStatusLabelBorderSides.All;
                TextAlign = ContentAlignment.MiddleCenter;
                AutoSize = false;
                Size = new Size(120, 17);
            }            
        }

        public string BrokerName
        {
            set
            {
                Text = value;
            }
        }

        public ConnectionState BrokerState
        {
            set
            {
                BackColor = GetColorByConnectionState(value);                
            }
        }

        Color GetColorByConnectionState(ConnectionState state)
        {
            Color c = Color.AliceBlue;
            switch (state)
            {
                case ConnectionState.Offline: c = Color.Gray;
                    break;
                case ConnectionState.Online: c = Color.Green;
                    break;
            }
            return c;
        }
    }
}
