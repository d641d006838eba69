/*
 * Builds the broker preferences page, with a flag for clearing the trade history automatically and
 * the number of days to keep trades, and moves both to and from Preferences.Instance through
 * Model2View and View2Model. The day count box is enabled only while the flag is checked; the
 * checkbox handler and Model2View both keep this in step.
 */
using System;
using System.Windows.Forms;

namespace AlveNia.CommonTypes.UI.PreferenceTabs
{
    /// <summary>
    /// Options > Brokers: whether old trades are cleared from the trade history, and after how
    /// many days.
    /// </summary>
    public class ctrlBrokers : UserControl, IPreferencesTab
    {
        CheckBox chAutoClearTradeHistory;
        NumericUpDown nudDaysToStore;

        public ctrlBrokers()
        {
            chAutoClearTradeHistory = new CheckBox();
            chAutoClearTradeHistory.Text = "Clear the trade history automatically";
            chAutoClearTradeHistory.SetBounds(8, 8, 300, 22);
            chAutoClearTradeHistory.CheckedChanged += new EventHandler(chAutoClearTradeHistory_CheckedChanged);

            Label lblDays = new Label();
            lblDays.Text = "Days to keep trades";
            lblDays.SetBounds(8, 39, 200, 20);
            nudDaysToStore = new NumericUpDown();
            // The range is 1 to 3650 days, and Model2View clamps the stored count into it.
            nudDaysToStore.Minimum = 1;
            nudDaysToStore.Maximum = 3650;
            nudDaysToStore.SetBounds(220, 36, 80, 20);

            Controls.AddRange(new Control[] { chAutoClearTradeHistory, lblDays, nudDaysToStore });
        }

        void chAutoClearTradeHistory_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling only greys out the box; View2Model still saves its value.
            nudDaysToStore.Enabled = chAutoClearTradeHistory.Checked;
        }

        public bool IsCorrectValues()
        {
            return true;
        }

        public void View2Model()
        {
            Preferences p = Preferences.Instance;
            p.AutoClearTradeHistory = chAutoClearTradeHistory.Checked;
            p.TradeHistory_DaysToStore = (int)nudDaysToStore.Value;
        }

        public void Model2View()
        {
            Preferences p = Preferences.Instance;
            chAutoClearTradeHistory.Checked = p.AutoClearTradeHistory;
            // Setting a NumericUpDown outside its range throws, so a stored 5000 shows as 3650 and
            // a stored 0 as 1, and the next save writes the clamped value back.
            nudDaysToStore.Value = Math.Max(nudDaysToStore.Minimum, Math.Min(nudDaysToStore.Maximum, p.TradeHistory_DaysToStore));
            // Set here directly because CheckedChanged fires only when Checked actually changes;
            // loading a flag that equals the current state would otherwise leave the box's enabled
            // state stale.
            nudDaysToStore.Enabled = p.AutoClearTradeHistory;
        }

        public string StringID
        {
            get { return CommonDescr.Brokers; }
        }
    }
}
