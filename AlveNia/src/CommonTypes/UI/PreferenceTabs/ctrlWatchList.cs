/*
 * Builds the watch list preferences page, with a slide show delay, the number of recent watch
 * lists kept, a flag for creating custom indexes and the name of the custom index weight property.
 * Model2View and View2Model move these values to and from Preferences.Instance. Numbers are
 * clamped into their boxes' ranges on load, and the weight text is trimmed on save.
 */
using System;
using System.Windows.Forms;

namespace AlveNia.CommonTypes.UI.PreferenceTabs
{
    /// <summary>
    /// Options > Watch List: the slide show delay, how many recent watch lists are kept, and the
    /// custom indexes made of watch lists with the symbol property that weighs their members.
    /// </summary>
    public class ctrlWatchList : UserControl, IPreferencesTab
    {
        NumericUpDown nudSlideShowDelay;
        NumericUpDown nudRecentCount;
        CheckBox chCreateCustomIndexes;
        TextBox edCustomIndexWeight;

        public ctrlWatchList()
        {
            Label lblDelay = new Label();
            lblDelay.Text = "Slide show delay, seconds";
            lblDelay.SetBounds(8, 11, 200, 20);
            nudSlideShowDelay = new NumericUpDown();
            // The delay runs from 1 to 3600 seconds in tenths of a second and is saved as a
            // double.
            nudSlideShowDelay.Minimum = 1;
            nudSlideShowDelay.Maximum = 3600;
            nudSlideShowDelay.DecimalPlaces = 1;
            nudSlideShowDelay.SetBounds(220, 8, 80, 20);

            Label lblRecent = new Label();
            lblRecent.Text = "Recent watch lists kept";
            lblRecent.SetBounds(8, 39, 200, 20);
            nudRecentCount = new NumericUpDown();
            // A count of zero is allowed, so no recent watch lists are kept.
            nudRecentCount.Minimum = 0;
            nudRecentCount.Maximum = 100;
            nudRecentCount.SetBounds(220, 36, 80, 20);

            chCreateCustomIndexes = new CheckBox();
            chCreateCustomIndexes.Text = "Create custom indexes of watch lists";
            chCreateCustomIndexes.SetBounds(8, 66, 300, 22);

            Label lblWeight = new Label();
            lblWeight.Text = "Custom index weight property";
            lblWeight.SetBounds(8, 97, 200, 20);
            edCustomIndexWeight = new TextBox();
            edCustomIndexWeight.SetBounds(220, 94, 80, 20);

            Controls.AddRange(new Control[] { lblDelay, nudSlideShowDelay, lblRecent, nudRecentCount,
                chCreateCustomIndexes, lblWeight, edCustomIndexWeight });
        }

        public bool IsCorrectValues()
        {
            return true;
        }

        public void View2Model()
        {
            Preferences p = Preferences.Instance;
            p.WatchListSlideShowDelay = (double)nudSlideShowDelay.Value;
            p.RecentWatchlistCount = (int)nudRecentCount.Value;
            p.IsCreateCustomIndexes = chCreateCustomIndexes.Checked;
            // Surrounding spaces are dropped, so "  X " is saved as "X" and an entry of only
            // spaces is saved as an empty string.
            p.CustomIndexWeight = edCustomIndexWeight.Text.Trim();
        }

        public void Model2View()
        {
            Preferences p = Preferences.Instance;
            // Setting Value outside the range throws, so the stored double is converted to decimal
            // and clamped: a delay of 0.5 shows as 1 and 5000 shows as 3600.
            nudSlideShowDelay.Value = Math.Max(nudSlideShowDelay.Minimum, Math.Min(nudSlideShowDelay.Maximum, (decimal)p.WatchListSlideShowDelay));
            nudRecentCount.Value = Math.Max(nudRecentCount.Minimum, Math.Min(nudRecentCount.Maximum, p.RecentWatchlistCount));
            chCreateCustomIndexes.Checked = p.IsCreateCustomIndexes;
            // The text is shown as stored, without trimming; the next save trims it.
            edCustomIndexWeight.Text = p.CustomIndexWeight;
        }

        public string StringID
        {
            get { return CommonDescr.WatchList; }
        }
    }
}
