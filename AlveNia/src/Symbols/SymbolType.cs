/*
 * Lists the kinds of symbol, each paired through EnumElementName with the label users see.
 */
using AlveNia.Symbols.UI;
using System;
using AlveNia.CommonTypes.Attributes;

namespace AlveNia.Symbols {
    /// <summary>
    /// The display names differ from the member names in several places, so code should compare
    /// members and not their labels.
    /// </summary>
    public enum SymbolType {
        [EnumElementName("Stock")]Stock,
        /// <summary>
        /// The member is singular, Future, but its label is plural, "Futures".
        /// </summary>
        [EnumElementName("Futures")]Future,
        [EnumElementName("Option")]Option,
        [EnumElementName("Forex")]Forex,
        [EnumElementName("Index")]Index,
        [EnumElementName("Mutual Fund")]Mutual_Fund,
        [EnumElementName("Money Market Fund")]Money_Market_Fund,
        [EnumElementName("Bond")]Bond,
        /// <summary>
        /// The label joins the two kinds with a slash, "Index/Equity Option".
        /// </summary>
        [EnumElementName("Index/Equity Option")]Index_or_Equity_Option,
        [EnumElementName("Market Statistic")]Market_Statistic,
        [EnumElementName("Future Option")]Future_Option,
        [EnumElementName("Future Spread")]Future_Spread,
        [EnumElementName("Spot (Cash) Price")]Spot_Cash_Price,
        [EnumElementName("Forward")]Forward,
        [EnumElementName("Calculated Statistic")]Calculated_Statistic,
        [EnumElementName("Calculated Strip")]Calculated_Strip,
        [EnumElementName("Single Stock Future")]Single_Stock_Future,
        [EnumElementName("Foreign Monetary Exchange")]Foreign_Monetary_Exchange,
        /// <summary>
        /// No values are assigned, so the members count up from Stock at 0, and Custom_Index, the
        /// 19th member, is 18.
        /// </summary>
        [EnumElementName("Custom Index")]Custom_Index
    }
}
