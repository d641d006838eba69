/*
 * The test sets known values on the shared Preferences instance, opens the options dialog and
 * checks that each of its six tabs shows them. It then changes one control on each tab and clicks
 * OK. Finally it checks both the instance and a copy loaded from storage. The controls are reached
 * by private field name, so renaming a field in the dialog or a tab breaks the test at run time.
 * Only the startup workspace setting is put back and saved at the end.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.CommonTypes.UI;
using AlveNia.Symbols;
using AlveNia.Symbols.UI;
using Xunit;

namespace AlveNia.Tests
{
    /// <summary>Tools > Options: the six tabs show the preferences and OK writes them back.</summary>
    public class PreferencesTests
    {
        /// <summary>
        /// Only non-public instance fields are looked up; for a missing field GetField gives null
        /// and GetValue then throws, and a wrong T fails the cast.
        /// </summary>
        static T F<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        [Fact]
        public void EachTabLoadsThePreferencesAndOkWritesThemBack()
        {
            // App.Main is read only so the main window exists before preferences are touched; the
            // string is dropped.
            App.Main.ToString();
            Preferences p = Preferences.Instance;
            // This is kept so the user's startup choice can be restored and saved after the test.
            Preferences.StartupWorkspaceType startup = p.StartupWorkspace;
            // Each value set here, except AutoClearTradeHistory, is looked for on a tab once the
            // dialog shows.
            p.StartupWorkspace = Preferences.StartupWorkspaceType.LastUsed;
            p.MinChartWidth = 123;
            p.RecentWatchlistCount = 7;
            p.BarSeriesTF = TimeFrame.TF_15MINUTES;
            p.MarketSectorLeaderPostfix = "*";
            p.AutoClearTradeHistory = true;
            p.TradeHistory_DaysToStore = 9;

            using (frmPreferences f = new frmPreferences())
            {
                f.Show();
                App.Pump(100);
                // The dialog's own map from tree node to tab control; the count must be six.
                Dictionary<TreeNode, Control> tabs = F<Dictionary<TreeNode, Control>>(f, "m_TreeNodesAndTabs");
                Assert.Equal(6, tabs.Count);
                Dictionary<string, Control> byType = new Dictionary<string, Control>();
                foreach (KeyValuePair<TreeNode, Control> t in tabs)
                {
                    // Choosing a node shows its tab alone.
                    F<TreeView>(f, "m_TreeView").SelectedNode = t.Key;
                    Assert.True(t.Value.Visible, t.Key.Text);
                    // Tabs are keyed by control type name, so the asserts below do not depend on
                    // node order.
                    byType[t.Value.GetType().Name] = t.Value;
                }

                Assert.True(F<RadioButton>(byType["ctrlStartup"], "rbLastUsed").Checked);
                Assert.Equal(123, F<NumericUpDown>(byType["ctrlChartWindow"], "nudMinWidth").Value);
                Assert.Equal(7, F<NumericUpDown>(byType["ctrlWatchList"], "nudRecentCount").Value);
                Assert.Equal(TimeFrame.TF_15MINUTES, F<ctrlTimeFrameSelector>(byType["ctrlTimeFramesTab"], "cbBarSeriesTF").TimeFrame);
                Assert.Equal("*", F<TextBox>(byType["ctrlApperience"], "edMarketSectorLeaderPostfix").Text);
                Assert.Equal(9, F<NumericUpDown>(byType["ctrlBrokers"], "nudDaysToStore").Value);

                // Every new value differs from the one loaded, so a tab that fails to write back
                // is caught below.
                F<RadioButton>(byType["ctrlStartup"], "rbEmpty").Checked = true;
                F<NumericUpDown>(byType["ctrlChartWindow"], "nudMinWidth").Value = 321;
                F<NumericUpDown>(byType["ctrlWatchList"], "nudRecentCount").Value = 3;
                F<ctrlTimeFrameSelector>(byType["ctrlTimeFramesTab"], "cbBarSeriesTF").TimeFrame = TimeFrame.TF_HOUR;
                F<TextBox>(byType["ctrlApperience"], "edMarketSectorLeaderPostfix").Text = "+";
                F<NumericUpDown>(byType["ctrlBrokers"], "nudDaysToStore").Value = 11;
                // PerformClick raises the button's Click, as a user click would, and the dialog
                // result must become OK.
                F<Button>(f, "m_OkButton").PerformClick();
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }

            Assert.Equal(Preferences.StartupWorkspaceType.Empty, p.StartupWorkspace);
            Assert.Equal(321, p.MinChartWidth);
            Assert.Equal(3, p.RecentWatchlistCount);
            Assert.Equal(TimeFrame.TF_HOUR, p.BarSeriesTF);
            Assert.Equal("+", p.MarketSectorLeaderPostfix);
            Assert.Equal(11, p.TradeHistory_DaysToStore);
            // OK saved them too.
            Preferences saved = Preferences.Load();
            Assert.Equal(321, saved.MinChartWidth);
            Assert.Equal(TimeFrame.TF_HOUR, saved.BarSeriesTF);
            Assert.Equal("+", saved.MarketSectorLeaderPostfix);
            // The startup choice saved at the top is restored and saved, so later runs start as
            // before.
            p.StartupWorkspace = startup;
            p.Save();
        }
    }
}
