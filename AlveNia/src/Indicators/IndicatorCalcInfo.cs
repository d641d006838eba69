/*
 * Holds what one indicator calculation needs and keeps its bar series in step with a chart.
 * Setting ChartProperties subscribes to that chart's Changed event, and each event copies the
 * chart's symbol and/or time frame into the stored series before it notifies the owner. The object
 * is saved either through ISerializable or through the ReadWriteLib Read_v1/Write pair. Neither
 * path stores the owner or the chart, so both must be set again after loading.
 */
using System;
using System.Windows.Forms;
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using AlveNia.Charts.Core;
using AlveNia.Indicators.Library;
using AlveNia.Charts.GraphicsEngine;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Design;
using AlveNia.Main;
using AlveNia.CommonTypes;
using AlveNia.RelStrength;
using AlveNia.Symbols.UI;
using AlveNia.Symbols.Brokers;
using AlveNia.CommonTypes.Attributes;
using AlveNia.Charts;
using System.Runtime.Serialization;
using ReadWriteLib;

namespace AlveNia.Indicators {
    /// <summary>
    /// Maps a date to the closest index, and reads a value or a date by index.
    /// </summary>
    interface SeriesTranslator {
        Int32 FindClosestIndex(DateTime dt);
        Double GetValueByIndex(Int32 i);
        DateTime GetDateTimeByIndex(Int32 i);
    }

    /// <summary>
    /// Selects the price an indicator reads; HL, HLC and OHLC are the averages spelled out in their
    /// display names.
    /// </summary>
    [TypeConverter(typeof(IndicatorSourceConverter))]
    [Editor(typeof(IndicatorSourceEditor), typeof(UITypeEditor))]
    public enum IndicatorSource {
        [EnumElementName("Close")]Close,
        [EnumElementName("Open")]Open,
        [EnumElementName("High")]High,
        [EnumElementName("Low")]Low,
        [EnumElementName("(H+L)/2")]HL,
        [EnumElementName("(H+L+C)/3")]HLC,
        [EnumElementName("(H+L+O+C)/4")]OHLC     
    }


    /// <summary>
    /// What an indicator is calculated on: the indicator, its parameters and the bar series. With
    /// bUseMainSymbol or bUseMainTimeFrame set, the bar series follows the main series of the chart
    /// whose ChartProperties are attached, and the Owner is told when that changes.
    /// </summary>
    [Serializable]
    public class IndicatorCalcInfo : ICloneable, IDisposable, IReadWritable, ISerializable
    {
        private IIndicator m_Indicator;
        private FormalParameters m_Params;
        private BarSeriesInfo m_BarSeriesInfo;
        /// <summary>
        /// Public flags read by FollowMainBarSeries and ChartProperties_Changed; while both are
        /// false, the chart is ignored.
        /// </summary>
        public bool bUseMainSymbol = false;
        public bool bUseMainTimeFrame = false;

        /// <summary>
        /// Change this only through the property, so that the Changed handler moves along with it.
        /// </summary>
        private ChartProperties m_ChartProperties = null;
        private IIndicatorBasedObject m_Owner = null;
        /// <summary>
        /// Created lazily by RW_Helper around this instance; Clone clears it so that a copy builds
        /// its own.
        /// </summary>
        private ReadWriteHelper m_RW = null;

        /// <summary>
        /// Starts with BarSeriesInfo.Default, both flags false, and no indicator, parameters, owner
        /// or chart.
        /// </summary>
        public IndicatorCalcInfo()
        {
            m_BarSeriesInfo = BarSeriesInfo.Default;
        }

        public IndicatorCalcInfo(IIndicatorBasedObject owner, IIndicator indicator, FormalParameters parameters, BarSeriesInfo barSeriesInfo)
        {
            m_Owner = owner;
            m_Indicator = indicator;
            m_Params = parameters;
            m_BarSeriesInfo = barSeriesInfo;
        }

        public IIndicator Indicator
        {
            get { return m_Indicator; }
            set { m_Indicator = value; }
        }

        public FormalParameters Params
        {
            get { return m_Params; }
            set { m_Params = value; }
        }

        /// <summary>
        /// Reading it first copies the chart's main symbol and time frame into the series when the
        /// flags ask for them, so the flags may be set before or after ChartProperties.
        /// </summary>
        public BarSeriesInfo BarSeriesInfo
        {
            get
            {
                FollowMainBarSeries();
                return m_BarSeriesInfo;
            }
            set { m_BarSeriesInfo = value; }
        }

        public ChartProperties ChartProperties
        {
            get { return m_ChartProperties; }
            set
            {
                // Assigning the same chart again stops here, so the handler is never added twice;
                // Clone relies on this by clearing the field first.
                if (m_ChartProperties == value) return;
                // The old chart is unhooked first, so after a switch it stops calling this
                // instance and no longer keeps it reachable.
                if (m_ChartProperties != null)
                    m_ChartProperties.Changed -= new EventHandler(ChartProperties_Changed);
                m_ChartProperties = value;
                if (m_ChartProperties != null)
                    m_ChartProperties.Changed += new EventHandler(ChartProperties_Changed);
            }
        }

        public IIndicatorBasedObject Owner
        {
            get { return m_Owner; }
            set { m_Owner = value; }
        }

        /// <summary>
        /// Overwrites fields of the stored series in place. For example, with bUseMainSymbol true
        /// and bUseMainTimeFrame false, the series takes the chart's symbol and keeps its own time
        /// frame. Does nothing without a chart, without a series, or while the chart has no main
        /// series.
        /// </summary>
        private void FollowMainBarSeries()
        {
            if (m_ChartProperties == null || m_BarSeriesInfo == null || !m_ChartProperties.MainBarSeriesExists())
                return;
            if (bUseMainSymbol)
                m_BarSeriesInfo.Symbol = m_ChartProperties.Symbol;
            if (bUseMainTimeFrame)
                m_BarSeriesInfo.TimeFrame = m_ChartProperties.TimeFrame;
        }

        private void ChartProperties_Changed(object sender, EventArgs e)
        {
            // With neither flag set, chart changes are ignored and the owner is not told.
            if (!bUseMainSymbol && !bUseMainTimeFrame)
                return;
            FollowMainBarSeries();
            // The owner is told on every Changed event while a flag is set, even when the symbol
            // and time frame came out the same.
            if (m_Owner != null)
                m_Owner.OnIndicatorInfoChanged();
        }

        /// <summary>
        /// The copy has its own parameters and bar series, no owner, and follows the same chart.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies the flags and the indicator reference, so the indicator stays
            // shared with the original.
            IndicatorCalcInfo copy = (IndicatorCalcInfo)MemberwiseClone();
            copy.m_RW = null;
            copy.m_Owner = null;
            // Cleared so the setter below sees a change and subscribes the copy; left as it was,
            // the setter would return early and the copy would never follow the chart.
            copy.m_ChartProperties = null;
            if (m_Params != null)
                copy.m_Params = (FormalParameters)m_Params.Clone();
            if (m_BarSeriesInfo != null)
                copy.m_BarSeriesInfo = (BarSeriesInfo)m_BarSeriesInfo.Clone();
            copy.ChartProperties = m_ChartProperties;
            return copy;
        }

        /// <summary>
        /// Stops following the chart and forgets the owner.
        /// </summary>
        public void Dispose()
        {
            // Going through the setter unhooks the Changed handler.
            ChartProperties = null;
            m_Owner = null;
        }

        #region ISerializable Members

        /// <summary>
        /// The indicator is stored by name and found again in the indicator dictionary; the bar
        /// series, which is not serializable, by its symbol name, time frame and range.
        /// </summary>
        protected IndicatorCalcInfo(SerializationInfo info, StreamingContext context)
        {
            // GetObjectData stores an IndicatorRefSerializer under this key; the key names here
            // must match the ones written there.
            m_Indicator = (IIndicator)info.GetValue("Indicator", typeof(object));
            m_Params = (FormalParameters)info.GetValue("Params", typeof(FormalParameters));
            m_BarSeriesInfo = new BarSeriesInfo();
            string symbolName = info.GetString("SymbolName");
            if (symbolName != null)
                m_BarSeriesInfo.Symbol = SymbolProvider.Instance.GetSymbol(symbolName);
            m_BarSeriesInfo.TimeFrame = (TimeFrame)info.GetValue("TimeFrame", typeof(TimeFrame));
            m_BarSeriesInfo.PriceRange = (PriceRange)info.GetValue("PriceRange", typeof(PriceRange));
            // The owner and chart are not stored, so these flags do nothing until ChartProperties
            // is set again.
            bUseMainSymbol = info.GetBoolean("bUseMainSymbol");
            bUseMainTimeFrame = info.GetBoolean("bUseMainTimeFrame");
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Indicator", m_Indicator != null ? new IndicatorRefSerializer(m_Indicator) : null);
            info.AddValue("Params", m_Params);
            // Reads the field and not the property, so the chart is not followed first and the
            // saved values are those from the last follow.
            info.AddValue("SymbolName", m_BarSeriesInfo.Symbol != null ? m_BarSeriesInfo.Symbol.Name : null);
            info.AddValue("TimeFrame", m_BarSeriesInfo.TimeFrame);
            info.AddValue("PriceRange", m_BarSeriesInfo.PriceRange);
            info.AddValue("bUseMainSymbol", bUseMainSymbol);
            info.AddValue("bUseMainTimeFrame", bUseMainTimeFrame);
        }

        #endregion

        #region IReadWritable Members

        public ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                    m_RW = new ReadWriteHelper(this);
                return m_RW;
            }
        }

        /// <summary>
        /// Version 1 pairs with Read_v1, which reads the keys that Write produces.
        /// </summary>
        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }

        public void Read_v1(ReadWriter rw)
        {
            // Reads the keys in the same order Write writes them, and looks the indicator up by
            // reference in IndicatorDictionary.Instance.
            m_Indicator = rw.ReadByReference<IIndicator, IndicatorDictionary>("Indicator", IndicatorDictionary.Instance);
            rw.Read<FormalParameters>("Params", ref m_Params);
            rw.Read<BarSeriesInfo>("BarSeriesInfo", ref m_BarSeriesInfo);
            rw.Read("bUseMainSymbol", ref bUseMainSymbol);
            rw.Read("bUseMainTimeFrame", ref bUseMainTimeFrame);
        }

        public void Write(ReadWriter rw)
        {
            rw.WriteByReference<IndicatorDictionary>("Indicator", m_Indicator);
            rw.Write("Params", m_Params);
            rw.Write("BarSeriesInfo", m_BarSeriesInfo);
            rw.Write("bUseMainSymbol", bUseMainSymbol);
            rw.Write("bUseMainTimeFrame", bUseMainTimeFrame);
        }

        #endregion
    }

}
