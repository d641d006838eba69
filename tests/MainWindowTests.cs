/*
 * Tests that drive the main window as a user would, through its menu and the tabs of its dock
 * panel: charts as tabbed documents, panels shown and hidden from View, document layouts, the
 * saved window layout and workspaces with their prompts. Click and ClickTab send menu clicks and
 * tab clicks, and Answering closes message boxes from a timer while a modal loop runs. App.Main,
 * Forms and Workspace.Instance are shared by every test, so Dispose closes all documents after
 * each one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AlveNia.Charts;
using AlveNia.CommonTypes;
using AlveNia.CommonTypes.UI;
using AlveNia.Main;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace AlveNia.Tests
{
    /// <summary>
    /// The main window: documents as tabs, docked panels, document layouts, the saved layout and
    /// workspaces.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>Clicks a menu item of the main menu, found by its path of texts.</summary>
        static void Click(params string[] path)
        {
            // Each text in the path is looked up among the items of the level reached so far, with
            // ampersands dropped so "Chart" matches "&Chart". If several items match, the last one
            // wins. The assert message names the text that was not found.
            ToolStripItemCollection items = App.Main.MainMenuStrip.Items;
            ToolStripMenuItem item = null;
            foreach (string text in path)
            {
                // Reset on each level so that the previous level's match cannot stand in for a
                // missing item.
                item = null;
                foreach (ToolStripItem i in items)
                    if (i is ToolStripMenuItem && i.Text.Replace("&", "") == text)
                        item = (ToolStripMenuItem)i;
                Assert.True(item != null, text);
                items = item.DropDownItems;
            }
            // Only the last item is clicked and the parent menus are never opened; the pump lets
            // the handlers it queues run.
            item.PerformClick();
            App.Pump(100);
        }

        /// <summary>Clicks the tab of a document in its pane's tab strip, as the user does.</summary>
        internal static void ClickTab(DockContent doc)
        {
            // The pane's tab strip is the control derived from DockPaneStripBase; if there are
            // several, the last one is used.
            Control strip = null;
            foreach (Control c in doc.Pane.Controls)
                if (c is DockPaneStripBase)
                    strip = c;
            // HitTest is non-public, takes a point in strip coordinates and returns the index of
            // the tab under it, which is compared with the document's index in the pane.
            System.Reflection.MethodInfo hit = typeof(DockPaneStripBase).GetMethod("HitTest",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new Type[] { typeof(Point) }, null);
            int index = doc.Pane.Contents.IndexOf(doc);
            Point p = Point.Empty;
            // Scans the strip's middle row in steps of 4 pixels and stops at the first x that hits
            // the tab, moving 10 pixels in so the click lands inside the tab rather than on its
            // edge.
            for (int x = 0; x < strip.Width && p.IsEmpty; x += 4)
                if ((int)hit.Invoke(strip, new object[] { new Point(x, strip.Height / 2) }) == index)
                    p = new Point(x + 10, strip.Height / 2);
            // Fails when no scanned point hits the tab, for example when it lies past the strip's
            // width.
            Assert.NotEqual(Point.Empty, p);
            // The strip reads where the pointer is, as for a real click.
            Cursor.Position = strip.PointToScreen(p);
            // Down then up, in that order, through the protected Control handlers, with the same
            // point that the cursor was moved to.
            foreach (string name in new string[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(strip, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
            App.Pump(100);
        }

        /// <summary>
        /// Read afresh on each use because restoring a layout replaces the main window's DockPanel.
        /// </summary>
        static DockPanel Panel { get { return App.Main.DockPanel; } }

        /// <summary>
        /// Returns every open chart, not just the two it creates, so a test that opened one before
        /// gets three.
        /// </summary>
        static List<frmChart> TwoCharts()
        {
            App.Main.CreateChartWindow();
            App.Main.CreateChartWindow();
            App.Pump();
            return Documents.AllCharts;
        }

        /// <summary>
        /// xUnit calls this after each test, so leftover documents do not carry into the next test.
        /// </summary>
        public void Dispose()
        {
            App.Main.CloseAllDocuments();
            App.Pump(100);
        }

        [Fact]
        public void ChartsAreTabsThatSwitchAndPanelsDockWithCaptions()
        {
            List<frmChart> charts = TwoCharts();
            Assert.Equal(2, charts.Count);
            Assert.Same(charts[0].Pane, charts[1].Pane);
            Assert.Same(charts[1], Panel.ActiveDocument);
            ClickTab(charts[0]);
            Assert.Same(charts[0], Panel.ActiveDocument);
            // The active chart's tool bar moves into the main window's, the other gets its own back.
            Assert.Equal(0, charts[0].MainToolStrip.Items.Count);
            Assert.NotEqual(0, charts[1].MainToolStrip.Items.Count);

            // Each View item toggles its panel: these first clicks show the three panels and the
            // same clicks further down hide them again.
            Click("View", "Influence Map");
            Click("View", "Indicator Palette");
            Click("View", "Order Window");
            Assert.Equal(DockState.DockLeft, Forms.RelStrength.DockState);
            Assert.Equal(DockState.DockRight, Forms.IndicatorPalette.DockState);
            Assert.Equal(DockState.DockBottom, Forms.OrderWindow.DockState);
            foreach (DockContent c in new DockContent[] { Forms.RelStrength, Forms.IndicatorPalette, Forms.OrderWindow })
            {
                Assert.True(c.Visible && c.Pane.Width > 0 && c.Pane.Height > 0, c.Text);
                Assert.False(string.IsNullOrEmpty(c.Text));
            }
            Click("View", "Influence Map");
            Click("View", "Indicator Palette");
            Click("View", "Order Window");
            Assert.False(Forms.IndicatorPalette.Visible || Forms.OrderWindow.Visible || Forms.RelStrength.Visible);
        }

        [Fact]
        public void TheActiveChartsMenuIsInTheMainMenu()
        {
            TestData.CsvSymbol("MWMENU", 30, new DateTime(2020, 1, 6, 9, 31, 0));
            List<frmChart> charts = TwoCharts();
            foreach (frmChart c in charts)
                c.ChartSet.SetMainSymbol(new BarSeriesInfo("MWMENU", TimeFrame.TF_MINUTE, 200));
            App.Pump();
            ClickTab(charts[0]);
            // The Chart menu in the main menu acts only on the active chart, so the second chart
            // keeps its one-minute time frame.
            Click("Chart", "Time Frame", "5 Minutes");
            Assert.Same(TimeFrame.TF_5MINUTES, charts[0].ChartSet.ChartProperties.MainBarSeriesDO.BarSeriesInfo.TimeFrame);
            Assert.Same(TimeFrame.TF_MINUTE, charts[1].ChartSet.ChartProperties.MainBarSeriesDO.BarSeriesInfo.TimeFrame);
            // Switching tabs makes the main menu's Chart items act on the second chart.
            ClickTab(charts[1]);
            Click("Chart", "Time Frame", "15 Minutes");
            Assert.Same(TimeFrame.TF_15MINUTES, charts[1].ChartSet.ChartProperties.MainBarSeriesDO.BarSeriesInfo.TimeFrame);

            // With no chart the main window's own Chart menu is back.
            App.Main.CloseAllDocuments();
            App.Pump(100);
            // With no document open, the fourth top-level item is expected to be the main window's
            // own Chart menu with a single item, in a strip of 11 items.
            ToolStripMenuItem chart = (ToolStripMenuItem)App.Main.MainMenuStrip.Items[3];
            Assert.True(chart.Available && chart.Text == "&Chart" && chart.DropDownItems.Count == 1);
            Assert.Equal(11, App.Main.MainMenuStrip.Items.Count);
        }

        [Fact]
        public void DocumentLayoutsArrangeTheCharts()
        {
            // Opened before TwoCharts, so three charts are arranged.
            App.Main.CreateChartWindow();
            List<frmChart> charts = TwoCharts();
            Click("View", "Document Layout", "Uniform");
            // Three charts in a wide area: one row of three equal panes.
            Assert.Equal(3, new HashSet<DockPane>(charts.ConvertAll(c => c.Pane)).Count);
            foreach (frmChart c in charts)
            {
                Assert.Equal(charts[0].Pane.Top, c.Pane.Top);
                Assert.Equal(charts[0].Pane.Height, c.Pane.Height);
                // A few pixels of slack allow for the rounding when the width is split three ways.
                Assert.InRange(c.Pane.Width, charts[0].Pane.Width - 4, charts[0].Pane.Width + 4);
            }
            DockContent master = (DockContent)Panel.ActiveDocument;
            Click("View", "Document Layout", "Master and Servants");
            // The active chart takes the left part at 1.33 width to height, the others share the rest.
            Rectangle area = Panel.DockWindows[DockState.Document].ClientRectangle;
            // For example, a document area 600 pixels high gives 798, so the master's width must
            // lie between 790 and 806.
            int width = (int)(area.Height * 1.33);
            Assert.InRange(master.Pane.Width, width - 8, width + 8);
            foreach (frmChart c in charts)
                if (c != master)
                    Assert.True(c.Pane.Left > master.Pane.Right && c.Pane.Width < master.Pane.Width * 2 / 3, c.Pane.Bounds.ToString());
            Assert.Same(master, Panel.ActiveDocument);
        }

        [Fact]
        public void MasterAndServantsWithNoChartDoesNothing()
        {
            App.Main.CloseAllDocuments();
            App.Pump(100);
            // With no active document the layout has no master, and the click must not create a
            // chart.
            Assert.Null(Panel.ActiveDocument);
            Click("View", "Document Layout", "Master and Servants");
            Assert.Equal(0, Documents.Count);
        }

        [Fact]
        public void SavedLayoutComesBackThroughTheMainWindow()
        {
            Click("View", "Indicator Palette");
            Click("View", "Order Window");
            // Dragged by the user from the right to the left side.
            Forms.IndicatorPalette.DockState = DockState.DockLeft;
            MemoryStream layout = new MemoryStream();
            // Both panels are then hidden, so only the restore can bring them back.
            App.Main.SaveWindowLayout(layout);
            Click("View", "Indicator Palette");
            Click("View", "Order Window");
            DockPanel old = Panel;

            // A new stream over the bytes starts reading at position 0, whereas the saved stream
            // is left at its end.
            App.Main.RestoreWindowLayout(new MemoryStream(layout.ToArray()));
            App.Pump();
            // Restoring builds a new DockPanel rather than reusing the old one.
            Assert.NotSame(old, Panel);
            Assert.True(Forms.IndicatorPalette.Visible && Forms.OrderWindow.Visible);
            Assert.Same(Panel, Forms.IndicatorPalette.DockPanel);
            Assert.Equal(DockState.DockLeft, Forms.IndicatorPalette.DockState);
            Assert.Equal(DockState.DockBottom, Forms.OrderWindow.DockState);
            // Puts the palette back on the right and hides both panels, since the Forms instances
            // outlive the test.
            Forms.IndicatorPalette.DockState = DockState.DockRight;
            Click("View", "Indicator Palette");
            Click("View", "Order Window");
            Assert.False(Forms.IndicatorPalette.Visible || Forms.OrderWindow.Visible);
        }

        [Fact]
        public void WorkspaceBringsTheChartBack()
        {
            TestData.CsvSymbol("T3WS", 300, new DateTime(2020, 1, 6, 9, 30, 0));
            ChartSet cs = (ChartSet)App.Main.CreateChartWindow();
            cs.SetMainSymbol(new BarSeriesInfo("T3WS", TimeFrame.TF_5MINUTES, 40));
            App.Pump();
            // The workspace takes its name from the file name without the extension, "t3" here.
            string file = Path.Combine(Path.GetTempPath(), "t3.asw");
            Workspace.Instance.Save(file);
            Assert.Equal("t3", Workspace.Instance.Name);
            Assert.False(Workspace.Instance.ChangedAfterLastSave);

            // The workspace was just saved, so Close All is expected to close without asking.
            Click("File", "Close All");
            Assert.Equal(0, Documents.Count);
            Assert.True(Workspace.Instance.Load(file));
            App.Pump();
            frmChart chart = Assert.Single(Documents.AllCharts);
            Assert.Equal("T3WS", chart.ChartSet.ChartProperties.Symbol.Name);
            Assert.Equal(TimeFrame.TF_5MINUTES, chart.ChartSet.ChartProperties.TimeFrame);
            Assert.Same(chart, Panel.ActiveDocument);
            // Loading counts as a saved state, not as a change.
            Assert.False(Workspace.Instance.ChangedAfterLastSave);
            App.Main.CloseAllContents();
        }

        /// <summary>Runs act, answering each message box it shows; returns how many there were.</summary>
        static int Answering(DialogResult answer, System.Action act)
        {
            // A WinForms Timer ticks on the UI thread, so it still runs while a message box's
            // modal loop pumps messages. Each box is answered once; the set keeps a box from being
            // counted twice, and setting its DialogResult closes it.
            HashSet<Form> boxes = new HashSet<Form>();
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal && f.GetType().Name == "MessageBoxForm" && boxes.Add(f))
                    {
                        f.DialogResult = answer;
                        // At most one box is answered per tick.
                        break;
                    }
            };
            t.Start();
            try { act(); }
            finally { t.Dispose(); }
            return boxes.Count;
        }

        [Fact]
        public void UnreadableRecentWorkspaceIsReportedAndDroppedAndTheChartStays()
        {
            App.Main.CreateChartWindow();
            string bad = Path.Combine(Path.GetTempPath(), "t3bad.asw");
            // Text that cannot be read as a workspace.
            File.WriteAllText(bad, "not a workspace");
            ((MruStripMenuInline)typeof(frmMain).GetField("m_MruMenu", System.Reflection.BindingFlags.Instance
                | System.Reflection.BindingFlags.NonPublic).GetValue(App.Main)).AddFile(bad);

            // Opening the bad file shows exactly one box; after it the chart is still open and the
            // path is gone from Recent Workspaces.
            Assert.Equal(1, Answering(DialogResult.OK, () => Click("File", "Recent Workspaces", "1 " + bad)));
            Assert.Equal(1, Documents.Count);
            foreach (ToolStripItem i in ((ToolStripMenuItem)App.Main.MainMenuStrip.Items[0]).DropDownItems)
                if (i.Text == "Recent Workspaces")
                    foreach (ToolStripItem r in ((ToolStripMenuItem)i).DropDownItems)
                        Assert.DoesNotContain(bad, r.Text);
        }

        [Fact]
        public void CloseAllAsksAboutAnUnsavedWorkspace()
        {
            // Closing the workspace first means the new chart leaves it with unsaved changes.
            Workspace.Instance.Close();
            App.Main.CreateChartWindow();
            Assert.True(Workspace.Instance.ChangedAfterLastSave);
            // Cancel keeps the chart open; No then closes it without saving.
            Assert.Equal(1, Answering(DialogResult.Cancel, () => Click("File", "Close All")));
            Assert.Equal(1, Documents.Count);
            Assert.Equal(1, Answering(DialogResult.No, () => Click("File", "Close All")));
            Assert.Equal(0, Documents.Count);
        }

        [Fact]
        public void CancelledSaveAsKeepsTheUnsavedWorkspace()
        {
            Workspace.Instance.Close();
            App.Main.CreateChartWindow();
            // Yes to saving, then Cancel in the Save As dialog: the chart stays open.
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal && f.GetType().Name != "MessageBoxForm")
                    {
                        f.DialogResult = DialogResult.Cancel;
                        break;
                    }
            };
            t.Start();
            // Only the message box is counted; the cancelled dialog is not.
            try { Assert.Equal(1, Answering(DialogResult.Yes, () => Click("File", "Close All"))); }
            finally { t.Dispose(); }
            Assert.Equal(1, Documents.Count);
        }
    }
}
