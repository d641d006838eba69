/*
 * A plain holder with public fields for a watch-list name, a ticker name and a fill flag, and no
 * behaviour.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using AlveNia.Indicators;
using System.Xml.Serialization;
using AlveNia.CommonTypes;

namespace AlveNia.WatchLists
{
    public class WatchListNameEditorResult
    {

        public string m_Name;
        public string m_TickerName;

        public bool m_IsFill;

        public WatchListNameEditorResult()
        {
        }
    }
}
