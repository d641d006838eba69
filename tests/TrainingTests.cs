/*
 * Runs training mode through the main window's action handlers and its settings dialog, which are
 * reached by reflection, and checks that the trainer's state, its current time and the chart's
 * last bar move together. The steps follow one another in order: start, step forward and back,
 * pause and resume, stop, then save and restore.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using AlveNia.Charts;
using AlveNia.CommonTypes;
using AlveNia.Main;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using AlveNia.TrainingMode;
using AlveNia.TrainingMode.UI;
using Xunit;
using static AlveNia.Tests.WatchListTests;

namespace AlveNia.Tests
{
    public class TrainingTests
    {
        static DateTime LastBar(ChartSet chart)
        {
            BarSeriesProxy bars = chart.ChartProperties.MainBarSeriesDO.Bars;
            // The newest bar of the chart's main series is the one at Count − 1.
            return bars[bars.Count - 1].DateTime;
        }

        [Fact]
        public void TrainingStepsTheTimeAndTheChartFollows()
        {
            frmMain main = App.Main;
            // Yesterday at 9:30, so all 300 minute bars, ending 14:29, lie in the past.
            DateTime start = DateTime.Today.AddDays(-1).AddHours(9.5);
            TestData.CsvSymbol("TRN", 300, start);
            ChartSet chart = (ChartSet)main.CreateChartWindow();
            chart.SetMainSymbol(new BarSeriesInfo("TRN", TimeFrame.TF_MINUTE, 200));
            App.Pump(1000);
            Assert.Equal(start.AddMinutes(299), LastBar(chart));

            // the first start asks for the settings: from 11:30, a minute a step, a step an hour
            DateTime from = start.AddHours(2);
            // The answer is set up before the start action opens the dialog, and it fills the
            // dialog in.
            Answer<frmTrainingModeSettings>(f =>
            {
                ctrlTrainingModeSettings c = (ctrlTrainingModeSettings)Get(f, "ctrlSettings");
                c.SetStartingTime(from);
                ((ComboBox)Get(c, "m_PeriodType")).SelectedItem = "Hours";
                ((NumericUpDown)Get(c, "m_PeriodUpDown")).Value = 1;
                ((Button)f.AcceptButton).PerformClick();
            });
            Call(main, "actStartTraining_Execute", null, EventArgs.Empty);
            App.Pump(1000);
            Assert.Equal(TrainingState.On, Trainer.State);
            Assert.Equal(from, Trainer.CurrentTime);
            // The chart is cut back to end at the starting time.
            Assert.Equal(from, LastBar(chart));

            // next and previous step, from a time between two bars: the chart ends at the bar before it
            typeof(Trainer).GetField("m_CurrentTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Trainer.Instance, from.AddSeconds(40));
            Call(main, "actTrainingModeIncreaseTime_Execute", null, EventArgs.Empty);
            Call(main, "actTrainingModeIncreaseTime_Execute", null, EventArgs.Empty);
            App.Pump(1000);
            // 40 seconds past from, plus two one-minute steps, is from + 2:40, so the chart ends
            // at the bar of from + 2 min.
            Assert.Equal(from.AddMinutes(2), LastBar(chart));
            Call(main, "actTrainingModeDecreaseTime_Execute", null, EventArgs.Empty);
            App.Pump(1000);
            // One step back gives from + 1:40, so the last bar is from + 1 min.
            Assert.Equal(from.AddMinutes(1), LastBar(chart));
            // The status label shows the time in the same format as the event's CurrentTime
            // string.
            Assert.Equal(new TrainingEventArgs(from.AddMinutes(1), true, false).CurrentTime, ((ToolStripItem)Get(main, "tslCurrentTime")).Text);

            // paused, then resumed with Start
            Call(main, "actPauseTraining_Execute", null, EventArgs.Empty);
            App.Pump(200);
            Assert.True(((Crad.Windows.Forms.Actions.Action)Get(main, "actPauseTraining")).Checked);
            Call(main, "actStartTraining_Execute", null, EventArgs.Empty);
            App.Pump(200);
            Assert.False(((Crad.Windows.Forms.Actions.Action)Get(main, "actPauseTraining")).Checked);

            // stopped: the chart is back at its last bar
            Call(main, "actStopTraining_Execute", null, EventArgs.Empty);
            App.Pump(1000);
            Assert.Equal(TrainingState.Off, Trainer.State);
            Assert.Equal(start.AddMinutes(299), LastBar(chart));
            // Once training is off, Stop is disabled.
            Assert.False(((Crad.Windows.Forms.Actions.Action)Get(main, "actStopTraining")).Enabled);

            // saved and restored: on again at the saved time
            string file = System.IO.Path.GetTempFileName();
            using (System.IO.FileStream fs = System.IO.File.Create(file))
                Trainer.Instance.SaveToStream(fs);
            using (System.IO.FileStream fs = System.IO.File.OpenRead(file))
                Trainer.Instance.RestoreFromStream(fs);
            Assert.Equal(TrainingState.On, Trainer.State);
            // The restored time is from + 1:40 = from + 100 s, the time the trainer had when it
            // was stopped.
            Assert.Equal(from.AddSeconds(100), Trainer.CurrentTime);
            Call(main, "actStopTraining_Execute", null, EventArgs.Empty);
            // Training is stopped and the chart windows are closed, so later tests start without
            // them.
            main.CloseAllDocuments();
        }
    }
}
