/*
 * Builds the time frame preferences page, with four time frame selectors for watch list
 * indicators, bar series, influence maps and index beacons. Each selector's TimeFrame is copied to
 * and from the matching Preferences.Instance property. IsCorrectValues accepts every state, and
 * StringID returns the caption from CommonDescr.
 */
using System.Windows.Forms;

using AlveNia.Symbols.UI;

namespace AlveNia.CommonTypes.UI.PreferenceTabs
{
    /// <summary>
    /// Options > Time Frames: the time frames that new watch list indicators, bar series,
    /// influence maps and index beacons start with.
    /// </summary>
    public class ctrlTimeFramesTab : UserControl, IPreferencesTab
    {
        ctrlTimeFrameSelector cbWatchListIndicatorTF;
        ctrlTimeFrameSelector cbBarSeriesTF;
        ctrlTimeFrameSelector cbInfluenceMapTF;
        ctrlTimeFrameSelector cbIndexBeaconTF;

        public ctrlTimeFramesTab()
        {
            // Rows are 28 pixels apart, and the y argument moves a label and its selector
            // together.
            cbWatchListIndicatorTF = AddSelector("Watch list indicators", 8);
            cbBarSeriesTF = AddSelector("Bar series", 36);
            cbInfluenceMapTF = AddSelector("Influence map", 64);
            cbIndexBeaconTF = AddSelector("Index beacons", 92);
        }

        ctrlTimeFrameSelector AddSelector(string text, int y)
        {
            Label lbl = new Label();
            lbl.Text = text;
            // The label sits 3 pixels below the top of the 21-pixel selector so the two texts line
            // up.
            lbl.SetBounds(8, y + 3, 150, 20);
            ctrlTimeFrameSelector cb = new ctrlTimeFrameSelector();
            cb.SetBounds(170, y, 130, 21);
            Controls.Add(lbl);
            Controls.Add(cb);
            // The selector is returned so the constructor can keep it in a field for Model2View
            // and View2Model; the label needs no field because nothing reads it later.
            return cb;
        }

        public bool IsCorrectValues()
        {
            return true;
        }

        public void View2Model()
        {
            Preferences p = Preferences.Instance;
            p.WatchListIndicatorTF = cbWatchListIndicatorTF.TimeFrame;
            p.BarSeriesTF = cbBarSeriesTF.TimeFrame;
            p.InfluenceMapTF = cbInfluenceMapTF.TimeFrame;
            p.IndexBeaconTF = cbIndexBeaconTF.TimeFrame;
        }

        public void Model2View()
        {
            Preferences p = Preferences.Instance;
            cbWatchListIndicatorTF.TimeFrame = p.WatchListIndicatorTF;
            cbBarSeriesTF.TimeFrame = p.BarSeriesTF;
            cbInfluenceMapTF.TimeFrame = p.InfluenceMapTF;
            cbIndexBeaconTF.TimeFrame = p.IndexBeaconTF;
        }

        public string StringID
        {
            get { return CommonDescr.TimeFrames; }
        }
    }
}
