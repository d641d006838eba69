/*
 * Builds the chart window preferences page from three small layout helpers and moves its values to
 * and from Preferences.Instance. Model2View fills the controls from Preferences and from its
 * DefaultChartWindowOptions, clamping each number into its box's range. View2Model writes the same
 * values back to the same places. The mountain location list holds the enum values themselves, so
 * the code selects and reads the enum directly. IsCorrectValues accepts every state, and StringID
 * returns the caption from CommonDescr.
 */
using System;
using System.Windows.Forms;

using AlveNia.Charts;

namespace AlveNia.CommonTypes.UI.PreferenceTabs
{
    /// <summary>
    /// Options > Chart Window: the axes, the least chart size, the grid and price marks of new
    /// charts, where the mountain opens and the data window.
    /// </summary>
    public class ctrlChartWindow : UserControl, IPreferencesTab
    {
        CheckBox chHideTimeAxis;
        CheckBox chHidePriceAxes;
        NumericUpDown nudMinWidth;
        NumericUpDown nudMinHeight;
        CheckBox chDayBorders;
        CheckBox chIntuitivePrices;
        CheckBox chLastPrices;
        CheckBox chVerticalGrid;
        CheckBox chHorizontalGrid;
        ComboBox cbMountainLocation;
        CheckBox chDWShowSymbols;
        NumericUpDown nudDWOpacity;
        NumericUpDown nudDWPrecision;

        public ctrlChartWindow()
        {
            // The controls are laid out in two columns, at x 8 and x 230.
            chHideTimeAxis = NewCheckBox("Hide the time axis", 8, 8);
            chHidePriceAxes = NewCheckBox("Hide the price axes", 8, 30);

            Label lblMinWidth = NewLabel("Least chart width", 8, 57);
            nudMinWidth = NewNumber(0, 2000, 0, 150, 54);
            Label lblMinHeight = NewLabel("Least chart height", 230, 57);
            nudMinHeight = NewNumber(0, 2000, 0, 370, 54);

            chDayBorders = NewCheckBox("Show day borders", 8, 84);
            chIntuitivePrices = NewCheckBox("Show intuitive prices", 230, 84);
            chLastPrices = NewCheckBox("Show last prices", 8, 106);
            chVerticalGrid = NewCheckBox("Show vertical grid", 230, 106);
            chHorizontalGrid = NewCheckBox("Show horizontal grid", 8, 128);

            Label lblMountain = NewLabel("Open the mountain in", 8, 157);
            cbMountainLocation = new ComboBox();
            cbMountainLocation.DropDownStyle = ComboBoxStyle.DropDownList;
            cbMountainLocation.SetBounds(150, 154, 150, 21);
            // Each value of the enum is added as a boxed item, in declared order, and the list
            // shows each value's ToString text.
            foreach (Preferences.MountainLocationType location in Enum.GetValues(typeof(Preferences.MountainLocationType)))
                cbMountainLocation.Items.Add(location);

            chDWShowSymbols = NewCheckBox("Data window: show symbols in indicators", 8, 186);
            // Widened from the helper's 210 pixels because this caption is longer than the others.
            chDWShowSymbols.Width = 400;
            Label lblOpacity = NewLabel("Data window opacity", 8, 215);
            // Opacity runs from 0.1 to 1 with two decimals, and each arrow click changes it by
            // 0.05.
            nudDWOpacity = NewNumber(0.1m, 1m, 2, 150, 212);
            nudDWOpacity.Increment = 0.05m;
            Label lblPrecision = NewLabel("Decimals", 230, 215);
            nudDWPrecision = NewNumber(0, 10, 0, 370, 212);

            Controls.AddRange(new Control[] { chHideTimeAxis, chHidePriceAxes, lblMinWidth, nudMinWidth,
                lblMinHeight, nudMinHeight, chDayBorders, chIntuitivePrices, chLastPrices, chVerticalGrid,
                chHorizontalGrid, lblMountain, cbMountainLocation, chDWShowSymbols, lblOpacity, nudDWOpacity,
                lblPrecision, nudDWPrecision });
        }

        /// <summary>
        /// The fixed 210 by 22 size keeps each checkbox within one column.
        /// </summary>
        static CheckBox NewCheckBox(string text, int x, int y)
        {
            CheckBox ch = new CheckBox();
            ch.Text = text;
            ch.SetBounds(x, y, 210, 22);
            return ch;
        }

        static Label NewLabel(string text, int x, int y)
        {
            Label lbl = new Label();
            lbl.Text = text;
            lbl.SetBounds(x, y, 140, 20);
            return lbl;
        }

        /// <summary>
        /// The decimals argument sets DecimalPlaces, and every number box gets the same 70 by 20
        /// size.
        /// </summary>
        static NumericUpDown NewNumber(decimal min, decimal max, int decimals, int x, int y)
        {
            NumericUpDown nud = new NumericUpDown();
            nud.Minimum = min;
            nud.Maximum = max;
            nud.DecimalPlaces = decimals;
            nud.SetBounds(x, y, 70, 20);
            return nud;
        }

        public bool IsCorrectValues()
        {
            return true;
        }

        public void View2Model()
        {
            Preferences p = Preferences.Instance;
            p.bHideTimeAxis = chHideTimeAxis.Checked;
            p.bHidePriceAxes = chHidePriceAxes.Checked;
            p.MinChartWidth = (int)nudMinWidth.Value;
            p.MinChartHeight = (int)nudMinHeight.Value;

            // These five display flags are read and written through DefaultChartWindowOptions, not
            // directly on Preferences.
            ChartWindowOptions o = p.DefaultChartWindowOptions;
            o.bShowDayBorders = chDayBorders.Checked;
            o.bShowIntuitivePrices = chIntuitivePrices.Checked;
            o.bShowLastPrices = chLastPrices.Checked;
            o.bShowVerticalGrid = chVerticalGrid.Checked;
            o.bShowHorizontalGrid = chHorizontalGrid.Checked;

            // The unboxing cast needs a selected item; Model2View supplies one by selecting the
            // stored location.
            p.MountainLocation = (Preferences.MountainLocationType)cbMountainLocation.SelectedItem;
            p.DW_ShowSymbolsInIndicators = chDWShowSymbols.Checked;
            p.DW_Opacity = (double)nudDWOpacity.Value;
            p.DW_Precision = (int)nudDWPrecision.Value;
        }

        public void Model2View()
        {
            Preferences p = Preferences.Instance;
            chHideTimeAxis.Checked = p.bHideTimeAxis;
            chHidePriceAxes.Checked = p.bHidePriceAxes;
            // Each stored number is clamped into its box's range because setting Value outside it
            // throws; a stored width of 2500 shows as 2000.
            nudMinWidth.Value = Math.Max(nudMinWidth.Minimum, Math.Min(nudMinWidth.Maximum, p.MinChartWidth));
            nudMinHeight.Value = Math.Max(nudMinHeight.Minimum, Math.Min(nudMinHeight.Maximum, p.MinChartHeight));

            ChartWindowOptions o = p.DefaultChartWindowOptions;
            chDayBorders.Checked = o.bShowDayBorders;
            chIntuitivePrices.Checked = o.bShowIntuitivePrices;
            chLastPrices.Checked = o.bShowLastPrices;
            chVerticalGrid.Checked = o.bShowVerticalGrid;
            chHorizontalGrid.Checked = o.bShowHorizontalGrid;

            // The boxed stored value equals the matching list item, so this assignment selects
            // that item.
            cbMountainLocation.SelectedItem = p.MountainLocation;
            chDWShowSymbols.Checked = p.DW_ShowSymbolsInIndicators;
            // The stored double is converted to decimal before clamping, so 0.05 shows as 0.1 and
            // 1.5 shows as 1.
            nudDWOpacity.Value = Math.Max(nudDWOpacity.Minimum, Math.Min(nudDWOpacity.Maximum, (decimal)p.DW_Opacity));
            nudDWPrecision.Value = Math.Max(nudDWPrecision.Minimum, Math.Min(nudDWPrecision.Maximum, p.DW_Precision));
        }

        public string StringID
        {
            get { return CommonDescr.ChartWindow; }
        }
    }
}
