/*
 * Shows trading indicators as text in a property grid, lets the user pick one from a drop-down,
 * and keeps one shared catalogue of indicator instances behind both. The converter turns an
 * IIndicator into its ToString text. The editor fills a borderless list box with the catalogue's
 * chartable indicators and closes the drop-down as soon as the selection changes. The catalogue is
 * built once by the static initializer. It keeps the instances in registration order for listing
 * and keyed by Name for lookup, and as the read-write factory it maps stored ids back to those
 * same shared instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using AlveNia.Indicators.Library;
using ReadWriteLib;

namespace AlveNia.Indicators
{
    class IndicatorConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Only string is handled here; every other target type is left to the base converter.
            if (destinationType == typeof(string))
                return true;
            else
                return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Values that are not indicators, or targets other than string, fall through to the
            // base conversion.
            if (destinationType == typeof(string) && value is IIndicator)
            {
                IIndicator indicator = value as IIndicator;
                return indicator.ToString();
            }
            else
                return base.ConvertTo(context, culture, value, destinationType);
        }

    }

    class IndicatorEditor : UITypeEditor
    {
        /// <summary>
        /// Kept in a field because the selection handler receives only the list box, yet must close
        /// the drop-down opened by EditValue.
        /// </summary>
        private IWindowsFormsEditorService m_edSvc;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext con)
        {
            return UITypeEditorEditStyle.DropDown;
        }
        public override object EditValue(ITypeDescriptorContext con, IServiceProvider provider, object obj)
        {
            // Fetched again on every edit, so the handler always closes the drop-down belonging to
            // the current edit.
            m_edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            ListBox lb = new ListBox();
            // Any selection change closes the drop-down, so a single click both picks and confirms
            // the indicator.
            lb.SelectedValueChanged += new EventHandler(lb_SelectedValueChanged);
            lb.BorderStyle = BorderStyle.None;

            // Only chartable indicators are offered, and the list box shows each one through its
            // ToString.
            IList<IIndicator> indList = IndicatorDictionary.Instance.GetAllIndicators(true);
            foreach (IIndicator ind in indList)
                lb.Items.Add(ind);

            // Blocks until the drop-down closes, either through the handler or through the user
            // dismissing it.
            m_edSvc.DropDownControl(lb);

            // When nothing is picked, the previous value is kept.
            return lb.SelectedItem == null ? obj : lb.SelectedItem;
        }
        private void lb_SelectedValueChanged(object sender, EventArgs e)
        {
            if (m_edSvc != null)
                m_edSvc.CloseDropDown();
        }
    }

    /// <summary>
    /// Singleton class 
    /// The single repository for all indicators
    /// </summary>
    public class IndicatorDictionary : IReadWriteFactory<IIndicator>
    {        
        /// <summary>
        /// Keyed by Name; SortedList.Add throws on a duplicate key, so two indicators sharing a
        /// Name would make construction fail.
        /// </summary>
        private SortedList<string, IIndicator> m_Indicators = new SortedList<string,IIndicator>(); 
        /// <summary>
        /// Keeps registration order, which GetAllIndicators returns unchanged when no filtering is
        /// asked for.
        /// </summary>
        private List<IIndicator> m_IndicatorsList = null;

        /// <summary>
        /// Created eagerly; with the constructor private, this is the only instance.
        /// </summary>
        private static IndicatorDictionary m_Dictionary = new IndicatorDictionary();

        private IndicatorDictionary() 
        {
            m_IndicatorsList = new List<IIndicator>(
                new IIndicator[]
                {
                    // Prices
                    new Library.Price(), 
                    new Library.Change(), 
                    new Library.PercentChange(), 
                    new Library.Volume(), 

                    // MAs
                    new Library.SMA(), 
                    new Library.EMA(), 
                    new Library.TMA(),
                    new Library.WMA(), 
                    new Library.AMA(), 

                    // Indicators
                    new Library.PercentR(), 
                    new Library.RSI(), 
                    new Library.CCI(), 
                    new Library.DMI(), 
                    new Library.ADX(),
                    new Library.MACD(), 
                    new Library.AvgTrueRange(), 
                    new Library.VolatilityChaikin(), 
                    new Library.BBWidth(), 
                    new Library.HighLevel52(), 

                    new Library.LowLevel52(), 
                    new Library.MFI(), 
                    new Library.EaseOfMov(), 
                    new Library.ChaikinOsc(), 
                    new Library.StatVol(),

                    new Library.StdDev(),
                    new Library.Acceleration(),
                    new Library.Velocity(),
                    new Library.Detrend(),
                    new Library.RSIWA(),
                    new Library.TRIX(),
                    new Library.WAccDist(),
                    new Library.ADXR(),
                    new Library.TSForecast(),
                    new Library.RSquared(),
                    new Library.AccDist(),
                    new Library.OnBalanceVol(),
                    new Library.PriceVolTrend(),
                    new Library.VolRoc(),
                    new Library.VolAvg(),
                    new Library.UlcerIndex(),
                });

            // Filled from the list, so lookup by name and listing hand out the very same objects.
            foreach (IIndicator ind in m_IndicatorsList)
                m_Indicators.Add(ind.Name, ind);
        }

        public static IndicatorDictionary Instance
        {
            get { return m_Dictionary; }
        }

        public IIndicator GetIndicatorByName(string name)
        {
            IIndicator ind = null;
            // TryGetValue leaves ind null when the name is unknown, so callers get null rather
            // than an exception.
            m_Indicators.TryGetValue(name, out ind);
            return ind;
        }

        public IList<IIndicator> GetAllIndicators(bool showOnlyChartable) 
        {
            // Filtering builds a new list on each call, while the unfiltered path returns the
            // internal list itself, so changes a caller makes to it are seen by every later call.
            if (showOnlyChartable)
            {
                List<IIndicator> chartableIndicators = new List<IIndicator>();

                foreach (IIndicator ind in m_IndicatorsList)
                    if (ind.GroupName != IndDescriptor.NotChartableGroup)
                        chartableIndicators.Add(ind);

                return chartableIndicators;
            }

            return m_IndicatorsList; 
        }

        #region IReadWriteFactory<IIndicator> Members

        public IIndicator CreateObject(string id, RW_Version version)
        {
            IIndicator indicator = null;
            // The id is resolved only when the version equals version 1; any other version yields
            // null.
            if (version == new RW_Version(1))
            {
                indicator = GetIndicatorByName(id);
            }
            return indicator;
        }

        #endregion
    }
}
