/*
 * Opens chart windows on generated CSV symbols and drives them like a user: private handlers are
 * called by name, and pointer and key input goes through xdotool to the X server. Each test then
 * checks the resulting axes, bars, drawing tools, dialogs and side windows. A Windows Forms timer
 * polls the open forms throughout each test. It closes message boxes and unexpected modal dialogs
 * and records their text in m_Messages, or it hands the one expected dialog to the callback that
 * Answer installs. Tests share the App and Forms singletons, so Dispose restores the global mode,
 * closes the other windows and forces finalization before the next test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlveNia.Charts;
using AlveNia.Charts.Core;
using AlveNia.Charts.Core.DrawingTools;
using AlveNia.Charts.Core.DrawingTools.ServiceClasses;
using AlveNia.Charts.UI;
using AlveNia.Charts.UI.BarSeriesPanel;
using AlveNia.CommonTypes;
using AlveNia.Main;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using ReadWriteLib;
using Xunit;
using CradAction = Crad.Windows.Forms.Actions.Action;
using static AlveNia.Tests.DataManagerTests;
using static AlveNia.Tests.IndicatorTests;

namespace AlveNia.Tests
{
    /// <summary>The chart window, driven through its toolbar, menus, dialogs and real mouse input.</summary>
    public class ChartTests : IDisposable
    {
        /// <summary>
        /// Time of the first generated bar; assertions count minutes from it, so 300 one-minute
        /// bars end at Start plus 299 minutes.
        /// </summary>
        internal static readonly DateTime Start = new DateTime(2020, 1, 6, 9, 31, 0);
        /// <summary>
        /// Text of every message box and unexpected dialog the guard closed; most tests end by
        /// asserting it is empty.
        /// </summary>
        internal readonly List<string> m_Messages = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks from the message loop of the UI thread, so it still fires
        /// inside a modal dialog's own loop while the test is blocked on ShowDialog.
        /// </summary>
        readonly Timer m_Guard = new Timer();
        /// <summary>
        /// One-shot handler for the next modal dialog, installed by Answer and cleared by the guard
        /// before the handler runs.
        /// </summary>
        Action<Form> m_Answer;
        /// <summary>
        /// Last form given to a handler, so a test can check which dialog actually came.
        /// </summary>
        Form m_Answered;

        /// <summary>
        /// While a test runs, a modal dialog the test expects is answered from inside its modal
        /// loop; any other, or a message box, is closed and kept in m_Messages (the test fails).
        /// </summary>
        public ChartTests()
        {
            // Polls five times a second; a dialog waits at most about this long before it is
            // answered or closed.
            m_Guard.Interval = 200;
            m_Guard.Tick += delegate
            {
                // The visible forms are copied into a list first, because closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        // The texts of all the box's controls are joined, so a failing assertion
                        // shows the box's message.
                        m_Messages.Add(string.Join(" ", All<Control>(f).Select(c => c.Text)));
                        f.Close();
                    }
                    else if (f.Modal && m_Answer == null)
                    {
                        m_Messages.Add("dialog: " + f.Text);
                        // Setting DialogResult on a modal form ends its modal loop, so the code
                        // that opened it resumes as if Cancel had been pressed.
                        f.DialogResult = DialogResult.Cancel;
                    }
                    else if (f.Modal)
                    {
                        Action<Form> answer = m_Answer;
                        // Cleared before the call, so a dialog opened by the handler itself is
                        // treated as unexpected rather than answered again, and so Answer can see
                        // the handler was used.
                        m_Answer = null;
                        m_Answered = f;
                        answer(f);
                    }
            };
            m_Guard.Start();
        }

        public void Dispose()
        {
            // The guard stops first, so it cannot act on forms that are closing.
            m_Guard.Dispose();
            GlobalMode.Normal();
            // Closes the windows this test opened, so the next test starts with only the main
            // window.
            Forms.Main.CloseAllButDocument(null);
            // Lets the closes be processed before the forced collection below.
            App.Pump(100);
            // What the closed charts leave is finalized now, while the X connection and its error
            // handler are alive, not when the runner unloads the program; there Mono also takes
            // an owned form off its owner through X.
            Forms.DataWindow.Owner = null;
            Forms.MagnifGlass.Owner = null;
            GC.Collect();
            // Waiting for the finalizers makes them run here, inside the test's cleanup.
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Installs the handler and then runs open synchronously. If open shows a modal dialog, the
        /// guard answers it inside that dialog's loop and open returns afterwards. A still-set
        /// m_Answer therefore means no dialog appeared. Any recorded message means something else
        /// popped up.
        /// </summary>
        internal void Answer(Action open, Action<Form> answer)
        {
            m_Answer = answer;
            open();
            Assert.Null(m_Answer);
            Assert.Empty(m_Messages);
        }

        internal static frmChart OpenChart(string name, int bars)
        {
            // Activates the main window so the new chart opens in it.
            App.Main.Activate();
            // The runner loads a shadow copy of the program, without the cursor files beside it.
            string cursors = Folders.Cursors.Replace('\\', '/');
            // The cursor files are copied with overwrite into the folder the program reads, so a
            // rerun of the tests does not fail on existing files.
            Directory.CreateDirectory(cursors);
            foreach (string f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cursors")))
                File.Copy(f, Path.Combine(cursors, Path.GetFileName(f)), true);
            TestData.CsvSymbol(name, bars, Start);
            ChartSet cs = (ChartSet)Forms.Main.CreateChartWindow();
            // The third argument is the number of bars asked for; WhatIfGapAndNoiseChangeTheBars
            // expects 200 bars from a 300-bar file.
            cs.SetMainSymbol(new BarSeriesInfo(name, TimeFrame.TF_MINUTE, 200));
            // Gives the chart time to load and lay out before a test measures pixels.
            App.Pump(500);
            return cs.Form;
        }

        internal static void Ok(Form f)
        {
            // The ampersand of a mnemonic is removed and the text uppercased, so "&OK" and "Ok"
            // both match; First throws if the dialog has no such button.
            All<Button>(f).First(b => b.Text.Replace("&", "").ToUpper() == "OK").PerformClick();
        }

        /// <summary>Real pointer input through the X server, at a point of a control.</summary>
        static void Mouse(Control c, Point p, string action)
        {
            // xdotool moves to screen coordinates, so the control's client point is converted
            // first. The action follows the move: an empty action only moves, "click 4" and "click
            // 5" are the X wheel buttons, and "mousedown 1" presses the left button.
            Point s = c.PointToScreen(p);
            Process.Start("xdotool", string.Format("mousemove {0} {1} {2}", s.X, s.Y, action)).WaitForExit();
            // Waiting for xdotool to exit and then pumping lets the X events reach the form before
            // the test checks anything.
            App.Pump(150);
        }

        static ChartPanel Panel(frmChart frm)
        {
            return frm.ChartSet.MainSubwindow.ChartPanel;
        }

        static DateTime BarAt(frmChart frm, Point p)
        {
            TimeAxis ta = frm.ChartSet.TimeAxis;
            // The pixel becomes a fractional axis coordinate, and the nearest whole coordinate
            // indexes TimeMap; for example, coordinate 41.6 gives the bar at index 42.
            return ta.TimeMap[(int)Math.Round(ta.Pixels_To_Coord(p.X, Panel(frm).ClientRectangle))];
        }

        static BarSeriesProxy Bars(frmChart frm)
        {
            return frm.ChartSet.ChartProperties.MainBarSeriesDO.Bars;
        }

        [Fact]
        public void ToolbarShowsTheSymbolAtItsTimeFrameAndRange()
        {
            App.Main.Activate();
            TestData.CsvSymbol("CHTF", 300, Start);
            frmChart frm = ((ChartSet)Forms.Main.CreateChartWindow()).Form;
            // The chart opens with no symbol yet; the toolbar loads one below.
            App.Pump(300);
            // The chart's tool strip shows in the main window while the chart is active.
            ToolStrip strip = Field<ToolStrip>(Forms.Main, "tsChart");
            Assert.True(strip.Visible && strip.Items.Contains(Field<ToolStripComboBox>(frm, "cbTimeFrame")));
            // A strip that shows at its preferred size has none of its items clipped.
            Assert.Equal(strip.GetPreferredSize(Size.Empty), strip.Size);
            Charts.UI.PriceRangeCombo range = Field<Charts.UI.ToolStripPriceRangeCombo>(frm, "cbPriceRange").PriceRangeComboControl;
            Field<ToolStripComboBox>(frm, "cbSymbolName").Text = "CHTF";
            range.Text = "100 bars";
            // Return in the symbol box loads the typed symbol with the range typed in the range
            // box.
            Call(frm, "cbSymbolName_KeyDown", null, new KeyEventArgs(Keys.Return));
            // A new chart takes the default time frame of the preferences.
            Assert.Equal(Preferences.Instance.BarSeriesTF, Field<ToolStripComboBox>(frm, "cbTimeFrame").SelectedItem);
            Field<ToolStripComboBox>(frm, "cbTimeFrame").SelectedItem = TimeFrame.TF_MINUTE;
            App.Pump(300);
            Assert.Equal("CHTF", frm.ChartSet.ChartProperties.Symbol.Name);
            // The range "100 bars" keeps 100 of the 300 minute bars.
            Assert.Equal(100, Bars(frm).Count);
            // 300 one-minute bars from Start end at Start plus 299 minutes.
            Assert.Equal(Start.AddMinutes(299), Bars(frm).LastBar.DateTime);

            // Five minutes to a bar.
            Field<ToolStripComboBox>(frm, "cbTimeFrame").SelectedItem = TimeFrame.TF_5MINUTES;
            App.Pump(300);
            // 300 minutes make 300 / 5 = 60 five-minute bars.
            Assert.Equal(60, Bars(frm).Count);
            // Every aggregated bar must have the same volume, range and body, so a minute put in
            // the wrong group or lost would show.
            Assert.All(Bars(frm), b => Assert.Equal(new[] { 5000, 4, 2.25 }, new[] { b.Volume, b.High - b.Low, b.Close - b.Open }));

            range.Text = "20 bars";
            // The new range applies at the current five-minute frame, so the chart then shows
            // exactly 20 bars.
            Call(frm, "cbPriceRange_KeyDown", null, new KeyEventArgs(Keys.Return));
            App.Pump(300);
            Assert.Equal(20, Bars(frm).Count);
            Assert.Empty(m_Messages);
        }

        // A range in weeks ends now, after the last bar: the chart ends at that last bar.
        [Fact]
        public void ChartOfTheLastWeeksEndsAtTheLastBar()
        {
            App.Main.Activate();
            // The first bar falls at ten o'clock yesterday, so all 60 minutes lie inside a week
            // that ends now.
            DateTime first = DateTime.Today.AddDays(-1).AddHours(10);
            TestData.CsvSymbol("CHWEEK", 60, first);
            frmChart frm = ((ChartSet)Forms.Main.CreateChartWindow()).Form;
            frm.ChartSet.SetMainSymbol(new BarSeriesInfo("CHWEEK", TimeFrame.TF_MINUTE, 200));
            App.Pump(300);
            Charts.UI.PriceRangeCombo range = Field<Charts.UI.ToolStripPriceRangeCombo>(frm, "cbPriceRange").PriceRangeComboControl;
            range.Text = "1 week";
            Call(frm, "cbPriceRange_KeyDown", null, new KeyEventArgs(Keys.Return));
            App.Pump(300);
            Assert.Equal(60, Bars(frm).Count);
            // The chart ends at the file's last bar, 59 minutes after the first, not at the
            // current time.
            Assert.Equal(first.AddMinutes(59), Bars(frm).LastBar.DateTime);
            Assert.Empty(m_Messages);
        }

        [Fact]
        public void ChartScrollsAndZooms()
        {
            frmChart frm = OpenChart("CHZOOM", 300);
            TimeAxis ta = frm.ChartSet.TimeAxis;
            Rectangle r = Panel(frm).ClientRectangle;
            // Kept as the range before any zoom, to compare against later.
            AbstractAxis.Range all = (AbstractAxis.Range)ta.VisibleRange.Clone();

            Call(frm, "actIncNumOfBars_Execute", null, EventArgs.Empty);
            // Zooming in narrows the visible range by more than a fifth and keeps its right end at
            // the last bar.
            Assert.True(ta.VisibleRange.Width < all.Width * 0.8);
            Assert.Equal(all.Max, ta.VisibleRange.Max);
            double zoomed = ta.VisibleRange.Width;
            // The wheel scrolls back and forth by the same number of bars.
            Mouse(Panel(frm), new Point(r.Width / 2, r.Height / 2), "click 4");
            Assert.True(ta.VisibleRange.Max < all.Max);
            // The scroll keeps the width, compared to zero decimal places.
            Assert.Equal(zoomed, ta.VisibleRange.Width, 0);
            Mouse(Panel(frm), new Point(r.Width / 2, r.Height / 2), "click 5");
            // Wheel down undoes wheel up, so the right end is back at the last bar.
            Assert.Equal(all.Max, ta.VisibleRange.Max, 0);
            Call(frm, "actDecNumOfBars_Execute", null, EventArgs.Empty);
            Assert.True(ta.VisibleRange.Width > zoomed);
            Call(frm, "actZoomOutMax_Execute", null, EventArgs.Empty);
            // Zooming out all the way shows the whole total range.
            Assert.Equal(ta.TotalRange.Width, ta.VisibleRange.Width);

            // Zoom box: the bars between the corners dragged, and one more on each side.
            Call(frm, "actZoomBox_Execute", null, EventArgs.Empty);
            Point a = new Point(r.Width / 4, r.Height / 3), b = new Point(r.Width / 2, r.Height * 2 / 3);
            // The times under the corners are read before the drag, because BarAt depends on the
            // visible range that the zoom box changes.
            DateTime ta1 = BarAt(frm, a), ta2 = BarAt(frm, b);
            Mouse(Panel(frm), a, "mousedown 1");
            // An intermediate move between press and release makes the pointer motion register as
            // a drag.
            Mouse(Panel(frm), new Point(r.Width / 3, r.Height / 2), "");
            Mouse(Panel(frm), b, "mouseup 1");
            // The chart returns to normal mode once the box is released.
            Assert.Equal(ChartSet.ModeType.Normal, ChartSet.Mode);
            // Ceiling of the minimum is the first whole bar shown, one minute before the corner's
            // bar because of the margin bar; Floor of the maximum likewise gives one minute after.
            Assert.Equal(ta1.AddMinutes(-1), ta.TimeMap[(int)Math.Ceiling(ta.VisibleRange.Min)]);
            Assert.Equal(ta2.AddMinutes(1), ta.TimeMap[(int)Math.Floor(ta.VisibleRange.Max)]);
            Assert.Empty(m_Messages);
        }

        [Fact]
        public void CrosshairDataWindowAndMagnifierShowTheBarUnderTheMouse()
        {
            frmChart frm = OpenChart("CHCROSS", 300);
            ChartPanel panel = Panel(frm);
            Rectangle r = panel.ClientRectangle;
            Point p = new Point(r.Width / 2, r.Height / 2);
            DateTime t = BarAt(frm, p);

            CradAction cross = Field<CradAction>(frm, "actCrosshair");
            // Checked is set first, as a click on the toolbar button would set it, and the action
            // is passed as sender.
            cross.Checked = true;
            Call(frm, "actCrosshair_Execute", cross, EventArgs.Empty);
            // Moving away and back gives the panel a real move event at p.
            Mouse(panel, new Point(p.X, p.Y + 30), "");
            Mouse(panel, p, "");
            // The status bar shows the short date and the short time, with two spaces between
            // them.
            Assert.Equal(t.ToShortDateString() + "  " + t.ToShortTimeString(), Forms.Main.tslCursorTime.Text);
            Assert.InRange(double.Parse(Forms.Main.tslCursorValue.Text), 100, 250);
            cross.Checked = false;
            Call(frm, "actCrosshair_Execute", cross, EventArgs.Empty);

            // The data window, while Ctrl is held.
            Process.Start("xdotool", "keydown ctrl").WaitForExit();
            try
            {
                Mouse(panel, new Point(p.X + 3, p.Y), "");
                Mouse(panel, p, "");
                Assert.True(Forms.DataWindow.Visible, "data window shown");
                // The data window's point is the bar under the mouse.
                Assert.Equal(t, Forms.DataWindow.ChartPoint.Time);
            }
            finally
            {
                Process.Start("xdotool", "keyup ctrl").WaitForExit();
            }
            Mouse(panel, new Point(p.X + 3, p.Y), "");
            // After Ctrl is released, the next move hides the data window again.
            Assert.False(Forms.DataWindow.Visible);

            // The magnifier: the minutes of the 15-minute bar under the mouse.
            frm.ChartSet.SetTimeFrame(TimeFrame.TF_15MINUTES);
            App.Pump(300);
            // Under 15-minute bars, the coordinate at p.X is taken again and p is moved onto that
            // bar's close, so the pointer is on the bar itself.
            int coord = (int)Math.Round(frm.ChartSet.TimeAxis.Pixels_To_Coord(p.X, r));
            t = frm.ChartSet.TimeAxis.TimeMap[coord];
            BarSeriesDO main = frm.ChartSet.ChartProperties.MainBarSeriesDO;
            p = new Point(frm.ChartSet.TimeAxis.Coord_To_Pixels(coord, r), main.PriceAxis.Coord_To_Pixels(main.GetBarByTime(t).Close, r));
            CradAction magnifier = Field<CradAction>(frm, "actMagnigGlass");
            magnifier.Checked = true;
            Call(frm, "actMagnigGlass_Execute", magnifier, EventArgs.Empty);
            // A move away and back again gives the panel a real move event on the bar.
            Mouse(panel, new Point(p.X + 3, p.Y), "");
            Mouse(panel, p, "");
            Assert.True(Forms.MagnifGlass.Visible, "magnifier shown");
            BarSeriesDO minutes = Field<BarSeriesDO>(Forms.MagnifGlass, "m_DrawingObject");
            // The magnifier shows the minutes inside the bar: a minute series of 15 or 16 bars
            // whose last bar has the 15-minute bar's own time.
            Assert.Equal(TimeFrame.TF_MINUTE, minutes.BarSeriesInfo.TimeFrame);
            Assert.InRange(minutes.Bars.Count, 15, 16);
            Assert.Equal(t, minutes.Bars.LastBar.DateTime);
            magnifier.Checked = false;
            Call(frm, "actMagnigGlass_Execute", magnifier, EventArgs.Empty);
            Assert.False(Forms.MagnifGlass.Visible);
        }

        static IEnumerable<DrawingTool> Tools(frmChart frm)
        {
            // The parts of a vertical line are not saved: their line is.
            return Panel(frm).DrawingObjects.OfType<DrawingTool>().Where(d => d.CanBeSavedInWorkspace);
        }

        [Fact]
        public void EachDrawingToolDrawsIsEditedAndComesBackWithTheChart()
        {
            frmChart frm = OpenChart("CHDRAW", 300);
            ChartPanel panel = Panel(frm);
            Rectangle r = panel.ClientRectangle;
            // p1 is lower left and p2 upper right, so every tool spans both time and price.
            Point p1 = new Point(r.Width * 3 / 10, r.Height * 7 / 10), p2 = new Point(r.Width * 6 / 10, r.Height * 3 / 10);
            DateTime t1 = BarAt(frm, p1), t2 = BarAt(frm, p2);
            string[] actions = { "actTrendLine", "actVerticalLine", "actPriceRetracement", "actTimeRetracement",
                "actFibonacciTimeCycles", "actFibonacciFan", "actRectangle", "actTimeCycles", "actSpeedResistance",
                "actTextLabelDrawingTool", "actPichforkDrawingTool", "actTriangleDrawingTool" };
            List<DrawingTool> tools = new List<DrawingTool>();
            foreach (string act in actions)
            {
                // Each action selects a tool type, which ChartSet.DrawingTool then reports.
                Call(Forms.Main, act + "_Execute", null, EventArgs.Empty);
                // Tools set up by three clicks get three separate clicks, with a pump after each;
                // the others are dragged from p1 to p2.
                if (ChartSet.DrawingTool.SetupType == DrawingToolSetupType.ThreeClicks)
                    foreach (Point p in new[] { p1, p2, new Point(r.Width * 8 / 10, r.Height * 6 / 10) })
                    {
                        Mouse(panel, p, "click 1");
                        App.Pump(500);
                    }
                else
                {
                    Mouse(panel, p1, "mousedown 1");
                    // The midpoint move makes the press and release a drag.
                    Mouse(panel, new Point((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2), "");
                    Mouse(panel, p2, "");
                    // A new label asks for its text.
                    if (ChartSet.DrawingTool.Type == DrawingToolType.TextLabel)
                        Answer(() => Mouse(panel, p2, "mouseup 1"), f => { All<TextBox>(f).First(b => b.Multiline).Text = "First"; Ok(f); });
                    else
                        Mouse(panel, p2, "mouseup 1");
                    App.Pump(500);
                }
                Assert.Empty(m_Messages);
                Assert.Equal(ChartSet.ModeType.Normal, ChartSet.Mode);
                // Single requires exactly one tool more than before, so a tool that failed to draw
                // or drew twice fails here.
                DrawingTool dt = Tools(frm).Except(tools).Single();
                // The new tool has the type the factory makes for the selected tool type.
                Assert.Equal(DrawingToolFactory.Instance.CreateObject(ChartSet.DrawingTool.Type).GetType(), dt.GetType());
                // At least one anchor lies within a minute of a pressed point's bar.
                Assert.Contains(dt.Points, pt => Math.Abs((pt.Time - t1).TotalMinutes) <= 1 || Math.Abs((pt.Time - t2).TotalMinutes) <= 1);
                tools.Add(dt);
            }
            // All twelve tools are of distinct types.
            Assert.Equal(actions.Length, tools.Select(t => t.GetType()).Distinct().Count());

            // Each tool's properties dialog, as the program opens it.
            foreach (DrawingTool dt in tools)
            {
                // Each dialog is filled generically: every colour button is set to red, every
                // multiline box gets "Label", and item 1 of every checked list is unchecked.
                Answer(() => dt.EditProperties_Execute(panel, EventArgs.Empty), f =>
                {
                    foreach (ColorButton.ColorButton cb in All<ColorButton.ColorButton>(f))
                        cb.Color = Color.Red;
                    foreach (TextBox tb in All<TextBox>(f).Where(b => b.Multiline))
                        tb.Text = "Label";
                    foreach (CheckedListBox lb in All<CheckedListBox>(f))
                        lb.SetItemChecked(1, false);
                    Ok(f);
                });
                // Only line-based tools are checked for the red pen here.
                if (dt is ILineBasedDT)
                    Assert.Equal(Color.Red.ToArgb(), dt.Pen.Color.ToArgb());
            }

            // Written and read back as the workspace does.
            string file = Path.Combine(Path.GetTempPath(), "chdraw.ws");
            BinaryFileReadWriter rw = new BinaryFileReadWriter(file);
            rw.StartWriting();
            // The whole chart form is written under the key "Chart", the same way the workspace
            // stores it.
            rw.Write("Chart", frm);
            rw.EndWriting();
            Forms.Main.CloseAllDocuments();
            frmChart back = null;
            rw = new BinaryFileReadWriter(file);
            rw.StartReading();
            // The chart comes back as a new form through the ref argument.
            rw.Read<frmChart>("Chart", ref back);
            rw.EndReading();
            back.Show(Forms.Main.DockPanel);
            App.Pump(500);
            List<DrawingTool> read = Tools(back).ToList();
            // The tools come back with the same types in the same order, so they can be compared
            // by index.
            Assert.Equal(tools.Select(t => t.GetType()), read.Select(t => t.GetType()));
            for (int i = 0; i < tools.Count; i++)
            {
                // Anchor times, pen colour, label text and the unchecked Fibonacci level must all
                // survive the round trip.
                Assert.Equal(tools[i].Points.Select(p => p.Time), read[i].Points.Select(p => p.Time));
                Assert.Equal(tools[i].Pen.Color.ToArgb(), read[i].Pen.Color.ToArgb());
                if (read[i] is ITextBasedDT)
                    Assert.Equal("Label", ((ITextBasedDT)read[i]).LabelInfo.Text);
                if (read[i] is IFibonacciDT)
                    Assert.False(((IFibonacciDT)read[i]).FibonacciLevels.Items[1].Checked);
            }
        }

        [Fact]
        public void BarPropertiesAndWindowOptionsChangeTheChart()
        {
            frmChart frm = OpenChart("CHPROP", 300);
            ChartPanel panel = Panel(frm);
            BarSeriesDO main = frm.ChartSet.ChartProperties.MainBarSeriesDO;
            Answer(() => main.EditProperties_Execute(panel, EventArgs.Empty), f =>
            {
                // The style combo is set by index, and BarStyle.LineOnClose's value is used as
                // that index.
                Field<ComboBox>(f, "cbBarStyle").SelectedIndex = (int)BarStyle.LineOnClose;
                Field<ColorButton.ColorButton>(f, "cbUpColor").Color = Color.Navy;
                Field<ComboBox>(f, "TimeFrameSelector").SelectedItem = TimeFrame.TF_15MINUTES;
                Ok(f);
            });
            App.Pump(300);
            Assert.Equal(BarStyle.LineOnClose, main.DrawingInfo.Style);
            Assert.Equal(Color.Navy.ToArgb(), main.DrawingInfo.UpColor.ToArgb());
            Assert.Equal(TimeFrame.TF_15MINUTES, frm.ChartSet.ChartProperties.TimeFrame);
            // 300 one-minute bars regrouped into 15-minute bars make 300 / 15 = 20 bars.
            Assert.Equal(20, main.Bars.Count);

            // Window options, from a double click on an empty spot.
            Rectangle r = panel.ClientRectangle;
            // A double left click near the lower right corner falls on no drawn object and opens
            // the window options.
            Answer(() => Mouse(panel, new Point(r.Width - 30, r.Height - 20), "click --repeat 2 1"), f =>
            {
                // The grid check boxes are found by their text.
                foreach (CheckBox c in All<CheckBox>(f).Where(c => c.Text.Contains("grid")))
                    c.Checked = false;
                Ok(f);
            });
            App.Pump(300);
            // The dialog that came is the window options dialog, not some other one.
            Assert.IsType<Charts.UI.frmChartWindowOptions>(m_Answered);
            Assert.False(frm.ChartSet.ChartWindowOptions.bShowVerticalGrid || frm.ChartSet.ChartWindowOptions.bShowHorizontalGrid);
        }

        [Fact]
        public void WhatIfGapAndNoiseChangeTheBars()
        {
            frmChart frm = OpenChart("CHWHAT", 300);
            Bar last = Bars(frm).LastBar;
            // The gap action is read from the field named actWhatIfPriceShock.
            CradAction gap = Field<CradAction>(frm, "actWhatIfPriceShock"), noise = Field<CradAction>(frm, "actWhatIfNoise");
            // The first shock asks for the settings.
            Answer(() => Call(frm, "actWhatIfGap_Execute", gap, EventArgs.Empty), f =>
            {
                Field<NumericUpDown>(f, "udGapStrength").Value = 3;
                Field<RadioButton>(f, "rbGapUp").Checked = true;
                Ok(f);
            });
            App.Pump(300);
            Assert.True(gap.Checked);
            // The count stays at 200, and the last bar is one minute after the file's last bar.
            Assert.Equal(200, Bars(frm).Count);
            Assert.Equal(last.DateTime.AddMinutes(1), Bars(frm).LastBar.DateTime);
            // A gap up puts the new bar's low above the previous last bar's high.
            Assert.True(Bars(frm).LastBar.Low > last.High);

            Call(frm, "actWhatIfNoise_Execute", noise, EventArgs.Empty);
            App.Pump(300);
            // The file's bars all span 2 (as checked at the end), so noise shows as a bar with
            // another range.
            Assert.Contains(Bars(frm), b => Math.Abs(b.High - b.Low - 2) > 1e-6);

            // Both off: the bars of the file.
            Call(frm, "actWhatIfGap_Execute", gap, EventArgs.Empty);
            Call(frm, "actWhatIfNoise_Execute", noise, EventArgs.Empty);
            App.Pump(300);
            Assert.Equal(last.DateTime, Bars(frm).LastBar.DateTime);
            Assert.All(Bars(frm), b => Assert.Equal(2, b.High - b.Low, 6));
            Assert.Empty(m_Messages);
        }

        [Fact]
        public void ExtremumsShowTheYearHighAndLow()
        {
            frmChart frm = OpenChart("CHEXT", 300);
            Symbol sym = (Symbol)frm.ChartSet.ChartProperties.Symbol;
            // A 52-week high of 300 and low of 80 lie outside the visible price range, as the next
            // assertion checks.
            sym.StatInfo.High52 = 300;
            sym.StatInfo.Low52 = 80;
            PriceAxis axis = frm.ChartSet.ChartProperties.MainBarSeriesDO.PriceAxis;
            Assert.True(axis.VisibleRange.Max < 300);

            Call(frm, "actExtremumsShowBoth_Execute", Field<CradAction>(frm, "actExtremumsShowBoth"), EventArgs.Empty);
            App.Pump(300);
            // The scale takes both in.
            Assert.True(axis.VisibleRange.Max >= 300 && axis.VisibleRange.Min <= 80);

            // The check marks follow the chart when the program is idle.
            Call(frm, "actExtremumsShowHigh_Update", null, EventArgs.Empty);
            // After Update has synced the check mark, Execute toggles the high off while the low
            // stays shown.
            Call(frm, "actExtremumsShowHigh_Execute", null, EventArgs.Empty);
            App.Pump(300);
            Assert.False(frm.ChartSet.Is52WeeksHighShown);
            Assert.True(axis.VisibleRange.Max < 300);
            // Don't-show hides the low as well, and the scale shrinks back above 80.
            Call(frm, "actExtremumsDontShow_Execute", Field<CradAction>(frm, "actExtremumsDontShow"), EventArgs.Empty);
            App.Pump(300);
            Assert.False(frm.ChartSet.Is52WeeksLowShown);
            Assert.True(axis.VisibleRange.Min > 80);
        }

        [Fact]
        public void IndicatorStripShowsTheIndicatorOfTheChartSymbol()
        {
            frmChart frm = OpenChart("CHSTRIP", 300);
            Answer(() => Call(frm, "actNewStrip_Execute", null, EventArgs.Empty), f =>
            {
                Indicators.IndicatorSelectorExtControl sel = Field<Indicators.IndicatorSelectorExtControl>(f, "cbIndicator");
                // SMA is picked by type name from the first combo inside the selector.
                sel.Indicator = All<ComboBox>(sel).First().Items.Cast<Indicators.IIndicator>().First(i => i.GetType().Name == "SMA");
                // The strip takes the chart's own symbol, which the next check confirms.
                Field<RadioButton>(f, "rbUseChart").Checked = true;
                Ok(f);
            });
            // Longer pump so the indicator has time to be computed.
            App.Pump(1000);
            Lamps.ChartFlowLayout panel = Field<Lamps.ChartFlowLayout>(frm, "chartFlowLayout1");
            // Exactly one strip is expected in the panel.
            Lamps.IndicatorStrip strip = panel.Controls.OfType<Lamps.IndicatorStrip>().Single();
            Assert.Equal("CHSTRIP", strip.IndicatorCalcInfo.BarSeriesInfo.Symbol.Name);
            // The chart keeps most of the window, and the panel below shows the whole strip.
            Assert.True(panel.Visible);
            // The chart keeps between two thirds and all of the window's client height.
            Assert.InRange(frm.ChartSet.Height, frm.ClientSize.Height * 2 / 3, frm.ClientSize.Height);
            // The strip's bottom edge lies inside the panel.
            Assert.InRange(strip.Bottom, 1, panel.ClientSize.Height);
            // The average of rising closes rises, below the last close.
            double[] values = Field<double[]>(strip, "m_Values");
            Assert.All(values, v => Assert.InRange(v, 200, 249.5));
            // Sorting leaves the values unchanged, so they never fall.
            Assert.Equal(values.OrderBy(v => v), values);
            // Removed, so that new charts start without it.
            Call(strip, "contextRemove_Click", null, EventArgs.Empty);
            Assert.Empty(panel.Controls);
            Assert.Empty(m_Messages);
        }

        /// <summary>The time frames of the bars of each subwindow, top down.</summary>
        static string Pyramid(ChartSet cs)
        {
            // For example, "15min / 5min / 1min" for three subwindows. " empty" marks a series
            // with no bars, so an unloaded series shows up in the string.
            return string.Join(" / ", cs.Subwindows.Select(sw => string.Join(",", sw.BarSeriesList.Select(b =>
                b.BarSeriesInfo.TimeFrame.ShortName() + (b.Bars != null && b.Bars.Count > 0 ? "" : " empty")))));
        }

        [Fact]
        public void MountainShowsTheSymbolAtSeveralTimeFrames()
        {
            // From a chart's menu, in a new window.
            frmChart frm = OpenChart("CHMNT", 600);
            // The second item of the Mountain menu opens the pyramid in a new document.
            ToolStripItem item = Field<ToolStripMenuItem>(frm, "miMountain").DropDownItems[1];
            Call(frm, "MountainMenuItem_Click", item, EventArgs.Empty);
            App.Pump(500);
            // The pyramid window is the one document that is not the original chart.
            ChartSet pyramid = Forms.Main.DockPanel.Documents.OfType<frmChart>().Single(c => c != frm).ChartSet;
            Assert.Equal("15min / 5min / 1min", Pyramid(pyramid));
            Assert.All(pyramid.BarSeriesList, b => Assert.Equal("CHMNT", b.BarSeriesInfo.Symbol.Name));

            // The mountain window: a symbol and Enter, then another configuration.
            Call(Forms.Main, "actMountain_Execute", null, EventArgs.Empty);
            App.Pump(300);
            frmMountain mountain = Forms.Main.DockPanel.Documents.OfType<frmMountain>().Single();
            Field<ToolStripComboBox>(mountain, "cbSymbol").Text = "CHMNT";
            Call(mountain, "cbSymbol_KeyDown", null, new KeyEventArgs(Keys.Return));
            App.Pump(500);
            ChartSet mcs = Field<ChartSet>(mountain, "m_ChartSet");
            // The mountain window shows 72, 24 and 6 minutes for the same symbol.
            Assert.Equal("72min / 24min / 6min", Pyramid(mcs));
            // Configuration 4 has five levels, from an hour down to a minute.
            Field<ToolStripComboBox>(mountain, "cbConfiguration").SelectedIndex = 4;
            App.Pump(500);
            Assert.Equal("1h / 30min / 15min / 5min / 1min", Pyramid(mcs));
            Assert.Empty(m_Messages);
        }

        [Fact]
        public void BarSeriesPanelListsTheSeriesOfANewChart()
        {
            List<Exception> errors = new List<Exception>();
            // Exceptions raised in UI handlers reach Application.ThreadException; they are
            // collected so the test can assert there were none.
            System.Threading.ThreadExceptionEventHandler log = (o, e) => errors.Add(e.Exception);
            Application.ThreadException += log;
            try
            {
                OpenChart("CHBSP1", 50);
                // The panel is shown only if hidden, and the finally block toggles it off again.
                if (!Forms.BarSeriesPanel.Visible) Call(Forms.Main, "actBarSeriesPanel_Execute", null, EventArgs.Empty);
                App.Pump(300);
                // The second chart becomes active, and the panel must list only its series.
                OpenChart("CHBSP2", 50);
                App.Pump(500);
                Assert.Empty(errors);
                Assert.Equal(new[] { "CHBSP2" }, Forms.BarSeriesPanel.Controls.OfType<BarSeriesPanelItem>()
                    .Select(i => i.DrawingObject.BarSeriesInfo.Symbol.Name).ToArray());
                // A panel let go no longer follows the charts.
                frmBarSeriesPanel gone = new frmBarSeriesPanel();
                gone.Dispose();
                // A disposed panel must not stay among the targets of ActiveChartChanged.
                Assert.DoesNotContain(gone, Field<EventHandler>(ChartTracker.Instance, "ActiveChartChanged").GetInvocationList().Select(d => d.Target));
            }
            finally
            {
                Application.ThreadException -= log;
                Call(Forms.Main, "actBarSeriesPanel_Execute", null, EventArgs.Empty);
            }
        }

        [Fact]
        public void ZoomedOutChartShowsTheLastBar()
        {
            // More bars than pixels: the last bar shares its column with the one before, and it
            // jumps far above the others.
            App.Main.Activate();
            TestData.CsvSymbol("CHLAST", 3000, Start);
            string file = Path.Combine(Path.GetTempPath(), "CHLAST.csv");
            // The file's fields are split on the current culture's list separator.
            string sep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            string[] lines = File.ReadAllLines(file);
            string[] last = lines[lines.Length - 1].Split(new[] { sep }, StringSplitOptions.None);
            // The third field of the last row is raised by 500 and written back before the chart
            // loads the file.
            last[2] = (double.Parse(last[2]) + 500).ToString();
            lines[lines.Length - 1] = string.Join(sep, last);
            File.WriteAllLines(file, lines);
            ChartSet cs = (ChartSet)Forms.Main.CreateChartWindow();
            // All 3000 bars are loaded, more than the panel has pixel columns.
            cs.SetMainSymbol(new BarSeriesInfo("CHLAST", TimeFrame.TF_MINUTE, 3000));
            App.Pump(500);
            frmChart frm = cs.Form;
            Call(frm, "actZoomOutMax_Execute", null, EventArgs.Empty);
            App.Pump(300);

            BarSeriesDO main = cs.ChartProperties.MainBarSeriesDO;
            TimeAxis ta = cs.TimeAxis;
            Rectangle r = Panel(frm).ClientRectangle;
            int x = ta.Coord_To_Pixels(ta.FindClosestCoordinate(main.Bars.LastBar.DateTime), r);
            // The last bar and the one before map to the same pixel column.
            Assert.Equal(ta.Coord_To_Pixels(ta.FindClosestCoordinate(main.Bars[main.Bars.Count - 2].DateTime), r), x);
            int y = main.PriceAxis.Price_To_Pixels(main.Bars.LastBar.High, r, main.BasePrice);
            using (Bitmap bmp = new Bitmap(r.Width, r.Height))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                Graphics screen = main.Canvas.Graphics;
                // The series draws into a white bitmap by swapping the canvas graphics, and the
                // screen graphics is put back afterwards.
                main.Canvas.Graphics = g;
                main.Draw(r);
                main.Canvas.Graphics = screen;
                // The high of the last bar is drawn in its column.
                Assert.NotEqual(Color.White.ToArgb(), bmp.GetPixel(x, y + 2).ToArgb());
            }
        }

        [Fact]
        public void TimeFramePopupSeparatorLeavesTheTimeFrame()
        {
            frmChart frm = OpenChart("CHTFSEP", 50);
            if (!Forms.BarSeriesPanel.Visible) Call(Forms.Main, "actBarSeriesPanel_Execute", null, EventArgs.Empty);
            App.Pump(300);
            try
            {
                TimeFrameButton button = Field<TimeFrameButton>(Forms.BarSeriesPanel.Controls.OfType<BarSeriesPanelItem>().Single(), "ctrlTimeFrame");
                // OnClick opens the time frame popup, which is the last popup among the open
                // forms.
                Call(button, "OnClick", EventArgs.Empty);
                TimeFramePopup popup = Application.OpenForms.OfType<TimeFramePopup>().Last();
                // The row between the primary and the alternative time frames is a separator line.
                Call(popup, "Item_Click", popup.Controls.OfType<TimeFramePopupItem>().Single(i => i.TimeFrame == null), EventArgs.Empty);
                App.Pump(300);
                popup.Close();
                // Clicking the separator must leave the chart at one-minute bars.
                Assert.Equal(TimeFrame.TF_MINUTE, frm.ChartSet.ChartProperties.MainBarSeriesDO.BarSeriesInfo.TimeFrame);
                Assert.Empty(m_Messages);
            }
            finally
            {
                Call(Forms.Main, "actBarSeriesPanel_Execute", null, EventArgs.Empty);
            }
        }

        [Fact]
        public void ATimeBetweenBarsIsPlacedAtTheNearerBar()
        {
            frmChart frm = OpenChart("CHNEAR", 300);
            TimeAxis ta = frm.ChartSet.TimeAxis;
            int k = ta.TimeMap.Count / 2;
            // 50 seconds after a one-minute bar is 10 seconds before the next one.
            Assert.Equal(k + 1, ta.FindClosestCoordinate(ta.TimeMap[k].AddSeconds(50)));
        }

        [Fact]
        public void PriceRetracementHasTheFibonacciLevels()
        {
            // From 100 to 200, the levels shown at first.
            double[] levels = Charts.Core.DrawingTools.Fibonacci.FibonacciLevels.Default(DrawingToolType.PriceRetracement)
                .CalculateValues(100, 200).Select(v => Math.Round(v.Number, 6)).ToArray();
            // From 100 to 200, each level is 100 plus the ratio times the range, e.g. 100 + 0.236
            // × 100 = 123.6; values are rounded to six places to absorb floating error.
            Assert.Equal(new[] { 100, 123.6, 138.2, 150, 161.8, 200 }, levels);
        }

        [Fact]
        public void DataWindowShowsAVolumeAboveTwoBillion()
        {
            frmChart frm = OpenChart("CHDWVOL", 50);
            BarSeriesDO main = frm.ChartSet.ChartProperties.MainBarSeriesDO;
            DateTime t = main.Bars.LastBar.DateTime;
            // Three billion exceeds Int32.MaxValue, 2147483647.
            main.GetBarByTime(t).Volume = 3000000000;
            DataWindow dw = Forms.DataWindow;
            dw.ChartSet = frm.ChartSet;
            dw.ChartPoint = new ChartPoint { Time = t };
            // The data window is given the chart and the last bar's time, then redrawn directly,
            // without mouse input.
            dw.Redraw();
            // The series' column: name, date, time, price, then open, high, low, close and volume.
            object volume = ((System.Collections.IList)((System.Collections.IList)Field<object>(dw, "m_BufTable"))[1])[8];
            // The cell's Data field must hold the full digits, with no overflow and no separators.
            Assert.Equal("3000000000", (string)volume.GetType().GetField("Data").GetValue(volume));
        }
    }
}
