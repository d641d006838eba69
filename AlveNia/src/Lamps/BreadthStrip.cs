/*
 * Declares two enums for market breadth: MarketIndices lists breadth measures, each with a full
 * name and a short gauge label, and ExchangeType lists the exchanges.
 */
using System;
using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel;

using AlveNia.Symbols.Data;
using AlveNia.Symbols;
using AlveNia.Charts.Core;

using Crad.Windows.Forms.Actions;
using AlveNia.Symbols.UI;
using AlveNia.Main;
using AlveNia.CommonTypes;
using AlveNia.CommonTypes.Attributes;

namespace AlveNia.Lamps
{
    // ================================================================================

    public enum MarketIndices {
        /// <summary>
        /// SymbolTypeNameAttribute1 carries the full indicator name, while EnumElementName holds
        /// the short label shown on gauges.
        /// </summary>
        [SymbolTypeNameAttribute1("Advance/Decline Ratio")]
        [EnumElementName("Adv/Dec")]
        AdvanceDeclineRatio,
        [SymbolTypeNameAttribute1("Advance Minus Decline")]
        [EnumElementName("Adv-Dec")]
        AdvanceMinusDecline,
        /// <summary>
        /// The full name "Arms Index" and the short label "Arms" differ, so a lookup must use the
        /// attribute that matches its context.
        /// </summary>
        [SymbolTypeNameAttribute1("Arms Index")]
        [EnumElementName("Arms")] 
        Arms,
        [SymbolTypeNameAttribute1("Breadth Thrust")]
        [EnumElementName("BreadthT")]
        BreadthThrust,
        [SymbolTypeNameAttribute1("Upside/Downside Ratio")]
        [EnumElementName("Up/Down")]
        UpsideDownsideRatio,
        [SymbolTypeNameAttribute1("Upside Minus Downside")]
        [EnumElementName("Up-Down")]
        UpsideMinusDownside,
        /// <summary>
        /// Both attributes hold the same text, "STIX".
        /// </summary>
        [SymbolTypeNameAttribute1("STIX")]
        [EnumElementName("STIX")]
        Stix,
        [SymbolTypeNameAttribute1("Absolute Breadth Index")]
        [EnumElementName("AbsBreadth")]
        AbsoluteBreadthIndex,
        /// <summary>
        /// The member is spelled McCLELLAN, while its label reads "McClellan".
        /// </summary>
        [SymbolTypeNameAttribute1("McClellan Oscillator")]
        [EnumElementName("McClellan")]
        McCLELLAN
    };

    /// <summary>
    /// UNKNOWN is hidden from property grids, so users cannot select it.
    /// </summary>
    public enum ExchangeType {
        /// <summary>
        /// No values are assigned, so NYSE is 0, NASDAQ 1, AMEX 2 and UNKNOWN 3.
        /// </summary>
        NYSE,
        NASDAQ,
        AMEX,
        [Browsable(false)]UNKNOWN        
    }
}
