/*
 * Declares two COM-visible value types with fixed GUIDs for passing market data: a bar record
 * holding time, OHLC prices, volume, open interest, flags and tick prices, and a quote snapshot of
 * ask, bid and last prices with sizes.
 */
using System;
using System.Runtime.InteropServices;

namespace MiteZo
{
    /// <summary>
    /// Sequential layout with Pack = 8 fixes field order and alignment, so reordering or inserting
    /// fields changes the binary layout the other side of the interop boundary reads.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    [Guid("847437AD-C3AC-4D09-B41D-176BED488443")]
    public struct BarData
    {
        public DateTime dtTime;
        public double dOpen;
        public double dHigh;
        public double dLow;
        public double dClose;
        public double dVolume;
        public double dOI;
        [ComAliasName("MiteZo.barFlags")]
        public barFlags bfFlags;
        public double dTickBid;
        public double dTickAsk;
        public double dTickTrade;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    [Guid("63F7D66E-0705-4F36-9CA6-171EB501E5A5")]
    public struct BasicQuote
    {
        public double dAsk;
        public double dBid;
        public double dLast;
        public int lAskSize;
        public int lBidSize;
        public int lLastSize;
    }
}
