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

namespace AlveNia.Indicators {
    /// <summary>
    /// Maps a series between time and position: FindClosestIndex finds the nearest bar to a time,
    /// and the other two members read a value and its time at that index.
    /// </summary>
    interface SeriesTranslator {
        Int32 FindClosestIndex(DateTime dt);
        Double GetValueByIndex(Int32 i);
        DateTime GetDateTimeByIndex(Int32 i);
    }

    /// <summary>
    /// The converter and editor attributes let a property grid show these values by their display
    /// names.
    /// </summary>
    [TypeConverter(typeof(IndicatorSourceConverter))]
    [Editor(typeof(IndicatorSourceEditor), typeof(UITypeEditor))]
    public enum IndicatorSource {
        [EnumElementName("Close")]Close,
        [EnumElementName("Open")]Open,
        [EnumElementName("High")]High,
        [EnumElementName("Low")]Low,
        /// <summary>
        /// Averages of bar prices; for H=10 and L=8, (H+L)/2 gives 9.
        /// </summary>
        [EnumElementName("(H+L)/2")]HL,
        [EnumElementName("(H+L+C)/3")]HLC,
        [EnumElementName("(H+L+O+C)/4")]OHLC     
    }

}
