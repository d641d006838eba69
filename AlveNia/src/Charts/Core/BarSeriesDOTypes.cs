/*
 * Declares small chart contracts: ITitledDO for an object with a title region, title text, drawing
 * and change event; IDisplayLastPrice for a last price with color and presence flag; and BarStyle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using AlveNia.Charts.Core;
using AlveNia.CommonTypes;
using AlveNia.Indicators;

namespace AlveNia.Charts.Core {
    internal interface ITitledDO {
        Rectangle TitleRegion { get; set; }
        string TitleText { get; }
        void DrawTitle();
        event EventHandler TitleChanged;
    }

    public interface IDisplayLastPrice {
        Double LastPrice { get; }
        Color LastPriceColor { get; } 
        Boolean HasLastPrice { get; }
    }

    public enum BarStyle {
        OHLC,
        LineOnClose
    }
}
