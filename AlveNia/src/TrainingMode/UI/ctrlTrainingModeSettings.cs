/*
 * Lets the user edit the training-mode settings: a start date and time, plus an increment and a
 * period, each entered as a count and a unit. Each count/unit pair is wrapped by a nested
 * TimeSelector, which converts between a TimeSpan and the two controls. On Load the controls are
 * filled from Trainer.Instance.Settings (or TrainingSettings.Default), and the layout follows
 * Trainer.State. The Settings property reads the controls back into a new TrainingSettings. The
 * chart-selection button sets a flag so the next Load keeps the shown values, then closes the
 * hosting dialog with Ignore.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.TrainingMode.UI
{
    public class ctrlTrainingModeSettings : UserControl
    {
        /// <summary>
        /// Where the General box sits while the Start Time box is shown; Load moves it back here
        /// after the On state has moved it up.
        /// </summary>
        private Point m_InitialGeneralGroupBoxLoaction;
        private TimeSelector tsIncrement = null;
        private TimeSelector tsPeriod = null;
        private string m_InitialActiveRadioButtonText;
        private Form m_Form;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox m_IncrementType;
        private System.Windows.Forms.NumericUpDown m_IncrementUpDown;
        private System.Windows.Forms.NumericUpDown m_PeriodUpDown;
        private System.Windows.Forms.ComboBox m_PeriodType;
        private System.Windows.Forms.GroupBox m_StartTimeGroupBox;
        private System.Windows.Forms.GroupBox m_GeneralGroupBox;
        private System.Windows.Forms.DateTimePicker m_StartDatePicker;
        private System.Windows.Forms.DateTimePicker m_StartTimePicker;
        private Button btnSelectOnChart;

        /// <summary>
        /// Set by the chart-selection button; while true, Load skips reloading from the trainer,
        /// and Load always clears it.
        /// </summary>
        private bool m_bSelectingDateFromChart = false;

        private System.ComponentModel.IContainer components = null;

        public ctrlTrainingModeSettings()
        {
            InitializeComponent();

            m_InitialGeneralGroupBoxLoaction = m_GeneralGroupBox.Location;

            //add Items in ComboBox
            foreach (TrainingIncrementType tit in Enum.GetValues(typeof(TrainingIncrementType)))
                m_IncrementType.Items.Add(tit);

            // Falls back to TrainingSettings.Default when the trainer holds no settings.
            TrainingSettings settings = Trainer.Instance.Settings;
            if (settings == null) settings = TrainingSettings.Default;

            tsIncrement = new TimeSelector(m_IncrementType, m_IncrementUpDown);
            // AvailableIntervals must be set before SetTime, because the setter clears and
            // rebuilds the combo items and SetTime selects its unit by looking it up among them.
            tsIncrement.AvailableIntervals = TimeSelector.Intervals.Minutes |
                                             TimeSelector.Intervals.Hours |
                                             TimeSelector.Intervals.Days;
            tsIncrement.SetTime(settings.Increment);

            tsPeriod = new TimeSelector(m_PeriodType, m_PeriodUpDown);
            // The period offers seconds to hours, while the increment offers minutes to days.
            tsPeriod.AvailableIntervals = TimeSelector.Intervals.Seconds |
                                          TimeSelector.Intervals.Minutes |
                                          TimeSelector.Intervals.Hours;
            tsPeriod.SetTime(settings.Period);

            Load += new EventHandler(ctrlTrainingModeSettings_Load);
        }

        /// <summary>
        /// Builds a new TrainingSettings on each read. The start time is the date picker's value
        /// plus only the hour and minute of the time picker, so 14:37:50 adds 14 h 37 min and drops
        /// the seconds; this relies on the date picker holding midnight, as SetStartingTime and
        /// Load set it.
        /// </summary>
        public TrainingSettings Settings
        {
            get
            {
                DateTime dt = m_StartTimePicker.Value;
                dt = m_StartDatePicker.Value + new TimeSpan(dt.Hour, dt.Minute, 0);
                TimeSpan period = tsPeriod.Time;
                TimeSpan increment = tsIncrement.Time;

                return new TrainingSettings(dt, increment, period);
            }
        }

        /// <summary>
        /// Height the form subtracts when the Start Time box is hidden in the On state.
        /// </summary>
        public int StartTimeGroupBoxHeigth { get { return m_StartTimeGroupBox.Height; } }

        /// <summary>
        /// The date picker gets only the date part, so Settings can add the time of day to it.
        /// </summary>
        public void SetStartingTime(DateTime dt)
        {
            m_StartDatePicker.Value = dt.Date;
            m_StartTimePicker.Value = dt;
        }

        /// <summary>
        /// The control's parent cast to the dialog type; null when any other container hosts the
        /// control.
        /// </summary>
        public frmTrainingModeSettings Form { get { return this.Parent as frmTrainingModeSettings; } }

        private void ctrlTrainingModeSettings_Load(object sender, EventArgs e)
        {
            if (!m_bSelectingDateFromChart)
            {
                TrainingSettings settings = Trainer.Instance.Settings;
                if (settings == null) settings = TrainingSettings.Default;

                // Off: show the start time and put General back below it. On: hide the start time,
                // move General up into its place, and refresh only increment and period. Any other
                // state changes nothing.
                if (Trainer.State == TrainingState.Off)
                {
                    m_StartTimeGroupBox.Visible = true;
                    m_GeneralGroupBox.Location = m_InitialGeneralGroupBoxLoaction;
                    m_StartDatePicker.Value = settings.StartTime.Date;
                    m_StartTimePicker.Value = settings.StartTime;
                }
                else if (Trainer.State == TrainingState.On)
                {
                    m_StartTimeGroupBox.Visible = false;
                    m_GeneralGroupBox.Location = m_StartTimeGroupBox.Location;
                    tsIncrement.SetTime(settings.Increment);
                    tsPeriod.SetTime(settings.Period);

                }
            }

            m_bSelectingDateFromChart = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region TimeSelector class
        /// <summary>
        /// Binds a unit combo box and a count up-down to one TimeSpan; the combo lists only the
        /// units in AvailableIntervals, by their enum names.
        /// </summary>
        private class TimeSelector
        {
            /// <summary>
            /// One bit per unit, so a selector can offer any combination.
            /// </summary>
            [Flags]
            public enum Intervals
            {
                Seconds = 0x01,
                Minutes = 0x02,
                Hours = 0x04,
                Days = 0x08
            }

            private Intervals m_Intervals;
            private ComboBox m_Combo;
            private NumericUpDown m_UpDown;

            public TimeSelector(ComboBox c, NumericUpDown ud)
            {
                m_Combo = c;
                m_UpDown = ud;
            }

            public Intervals AvailableIntervals
            {
                get { return m_Intervals; }
                set
                {
                    m_Intervals = value;
                    UpdateCombo();
                }
            }

            public TimeSpan Time
            {
                get
                {
                    TimeSpan ts;

                    // Unrecognised or empty combo text reads as Minutes, as does the default
                    // branch. The up-down value is truncated to int, so Hours with 3 gives 3 h.
                    Intervals interval = StringToInterval(m_Combo.Text);
                    int iValue = (int)m_UpDown.Value;

                    switch (interval)
                    {
                        case Intervals.Seconds:
                            ts = new TimeSpan(0, 0, iValue);
                            break;
                        case Intervals.Minutes:
                            ts = new TimeSpan(0, iValue, 0);
                            break;
                        case Intervals.Hours:
                            ts = new TimeSpan(iValue, 0, 0);
                            break;
                        case Intervals.Days:
                            ts = new TimeSpan(iValue, 0, 0, 0);
                            break;
                        default:
                            ts = new TimeSpan(0, iValue, 0);
                            break;
                    }

                    return ts;
                }
            }

            /// <summary>
            /// Picks the largest unit that divides the span exactly, judged by its Seconds, Minutes
            /// and Hours components. 90 s has 30 in Seconds, so it stays 90 Seconds. 2 h has Hours
            /// 2 and gives 2 Hours. 48 h has Hours 0 and gives 2 Days. A zero span ends at Days
            /// with 0.
            /// </summary>
            public void SetTime(TimeSpan ts)
            {
                int iValue = (int)ts.TotalSeconds;
                Intervals interval = Intervals.Seconds;
                if (ts.Seconds == 0)
                {
                    interval = Intervals.Minutes;
                    iValue = (int)ts.TotalMinutes;
                    if (ts.Minutes == 0)
                    {
                        interval = Intervals.Hours;
                        iValue = (int)ts.TotalHours;
                        if (ts.Hours == 0)
                        {
                            interval = Intervals.Days;
                            iValue = (int)ts.TotalDays;
                        }
                    }
                }

                // If the unit is not offered, as with Days on the period selector, IndexOf gives
                // -1 and no unit is selected, so Time then reads Minutes. The up-downs accept only
                // 1 to 500, and NumericUpDown throws ArgumentOutOfRangeException outside that
                // range.
                m_Combo.SelectedIndex = m_Combo.Items.IndexOf(IntervalToString(interval));
                m_UpDown.Value = iValue;
            }

            /// <summary>
            /// Rebuilds the items in enum order, Seconds to Days, adding each unit whose bit is set
            /// in m_Intervals; afterwards no item is selected.
            /// </summary>
            protected void UpdateCombo()
            {
                string sLast = m_Combo.Text;
                m_Combo.Items.Clear();

                int iValue;
                foreach (Intervals i in Enum.GetValues(typeof(Intervals)))
                {
                    iValue = (int)i & (int)m_Intervals;
                    if (iValue > 0)
                        m_Combo.Items.Add(IntervalToString(i));
                }
            }


            protected string IntervalToString(Intervals interval)
            {
                return interval.ToString();
            }

            /// <summary>
            /// Reverse of IntervalToString; returns Minutes when no name matches.
            /// </summary>
            protected Intervals StringToInterval(string s)
            {
                foreach (Intervals i in Enum.GetValues(typeof(Intervals)))
                    if (i.ToString() == s) return i;

                return Intervals.Minutes;
            }
        }
        #endregion

        /// <summary>
        /// Both up-downs range from 1 to 500 and start at 5. The Start Time box sits at the top
        /// with General 70 pixels down, and only the chart button gets a click handler here.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_IncrementType = new System.Windows.Forms.ComboBox();
            this.m_IncrementUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_PeriodUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_PeriodType = new System.Windows.Forms.ComboBox();
            this.m_StartTimeGroupBox = new System.Windows.Forms.GroupBox();
            this.m_StartDatePicker = new System.Windows.Forms.DateTimePicker();
            this.m_StartTimePicker = new System.Windows.Forms.DateTimePicker();
            this.m_GeneralGroupBox = new System.Windows.Forms.GroupBox();
            this.btnSelectOnChart = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_IncrementUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PeriodUpDown)).BeginInit();
            this.m_StartTimeGroupBox.SuspendLayout();
            this.m_GeneralGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Increment";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Period";
            // 
            // m_IncrementType
            // 
            this.m_IncrementType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_IncrementType.FormattingEnabled = true;
            this.m_IncrementType.Location = new System.Drawing.Point(199, 22);
            this.m_IncrementType.Name = "m_IncrementType";
            this.m_IncrementType.Size = new System.Drawing.Size(69, 21);
            this.m_IncrementType.TabIndex = 8;
            // 
            // m_IncrementUpDown
            // 
            this.m_IncrementUpDown.Location = new System.Drawing.Point(92, 22);
            this.m_IncrementUpDown.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.m_IncrementUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_IncrementUpDown.Name = "m_IncrementUpDown";
            this.m_IncrementUpDown.Size = new System.Drawing.Size(98, 20);
            this.m_IncrementUpDown.TabIndex = 9;
            this.m_IncrementUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // m_PeriodUpDown
            // 
            this.m_PeriodUpDown.Location = new System.Drawing.Point(92, 52);
            this.m_PeriodUpDown.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.m_PeriodUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_PeriodUpDown.Name = "m_PeriodUpDown";
            this.m_PeriodUpDown.Size = new System.Drawing.Size(98, 20);
            this.m_PeriodUpDown.TabIndex = 11;
            this.m_PeriodUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // m_PeriodType
            // 
            this.m_PeriodType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_PeriodType.FormattingEnabled = true;
            this.m_PeriodType.Location = new System.Drawing.Point(199, 52);
            this.m_PeriodType.Name = "m_PeriodType";
            this.m_PeriodType.Size = new System.Drawing.Size(69, 21);
            this.m_PeriodType.TabIndex = 10;
            // 
            // m_StartTimeGroupBox
            // 
            this.m_StartTimeGroupBox.Controls.Add(this.btnSelectOnChart);
            this.m_StartTimeGroupBox.Controls.Add(this.m_StartDatePicker);
            this.m_StartTimeGroupBox.Controls.Add(this.m_StartTimePicker);
            this.m_StartTimeGroupBox.Location = new System.Drawing.Point(0, 0);
            this.m_StartTimeGroupBox.Name = "m_StartTimeGroupBox";
            this.m_StartTimeGroupBox.Size = new System.Drawing.Size(306, 64);
            this.m_StartTimeGroupBox.TabIndex = 14;
            this.m_StartTimeGroupBox.TabStop = false;
            this.m_StartTimeGroupBox.Text = "Start Time";
            // 
            // m_StartDatePicker
            // 
            this.m_StartDatePicker.CustomFormat = "";
            this.m_StartDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.m_StartDatePicker.Location = new System.Drawing.Point(10, 23);
            this.m_StartDatePicker.Name = "m_StartDatePicker";
            this.m_StartDatePicker.Size = new System.Drawing.Size(98, 20);
            this.m_StartDatePicker.TabIndex = 26;
            // 
            // m_StartTimePicker
            // 
            this.m_StartTimePicker.CustomFormat = "HH:mm";
            this.m_StartTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_StartTimePicker.Location = new System.Drawing.Point(117, 23);
            this.m_StartTimePicker.Name = "m_StartTimePicker";
            this.m_StartTimePicker.ShowUpDown = true;
            this.m_StartTimePicker.Size = new System.Drawing.Size(69, 20);
            this.m_StartTimePicker.TabIndex = 27;
            // 
            // m_GeneralGroupBox
            // 
            this.m_GeneralGroupBox.Controls.Add(this.m_IncrementUpDown);
            this.m_GeneralGroupBox.Controls.Add(this.label2);
            this.m_GeneralGroupBox.Controls.Add(this.m_PeriodUpDown);
            this.m_GeneralGroupBox.Controls.Add(this.label3);
            this.m_GeneralGroupBox.Controls.Add(this.m_PeriodType);
            this.m_GeneralGroupBox.Controls.Add(this.m_IncrementType);
            this.m_GeneralGroupBox.Location = new System.Drawing.Point(0, 70);
            this.m_GeneralGroupBox.Name = "m_GeneralGroupBox";
            this.m_GeneralGroupBox.Size = new System.Drawing.Size(306, 87);
            this.m_GeneralGroupBox.TabIndex = 15;
            this.m_GeneralGroupBox.TabStop = false;
            this.m_GeneralGroupBox.Text = "General";
            // 
            // btnSelectOnChart
            // 
            this.btnSelectOnChart.Location = new System.Drawing.Point(192, 22);
            this.btnSelectOnChart.Name = "btnSelectOnChart";
            this.btnSelectOnChart.Size = new System.Drawing.Size(103, 23);
            this.btnSelectOnChart.TabIndex = 30;
            this.btnSelectOnChart.Text = "Select on chart";
            this.btnSelectOnChart.UseVisualStyleBackColor = true;
            this.btnSelectOnChart.Click += new System.EventHandler(this.btnSelectOnChart_Click);
            // 
            // ctrlTrainingModeSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_GeneralGroupBox);
            this.Controls.Add(this.m_StartTimeGroupBox);
            this.Name = "ctrlTrainingModeSettings";
            this.Size = new System.Drawing.Size(309, 164);
            ((System.ComponentModel.ISupportInitialize)(this.m_IncrementUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_PeriodUpDown)).EndInit();
            this.m_StartTimeGroupBox.ResumeLayout(false);
            this.m_GeneralGroupBox.ResumeLayout(false);
            this.m_GeneralGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The flag is set before the dialog closes, so the next Load keeps the shown values. The
        /// dialog then closes with Ignore; this throws if Form is null.
        /// </summary>
        private void btnSelectOnChart_Click(object sender, EventArgs e)
        {
            m_bSelectingDateFromChart = true;
            Main.GlobalMode.DateSelection();
            Form.DialogResult = DialogResult.Ignore;
        }
    }
}
