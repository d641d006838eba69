/*
 * Three index groups, each with an EnumElementName display text that reads "Indices" where the
 * member name says "Indexes".
 */
using AlveNia.Symbols.UI;
using AlveNia.CommonTypes.Attributes;

namespace AlveNia.Symbols
{
    public enum IndexGroup {
        [EnumElementName("International Indices")] International_Indexes,
        [EnumElementName("Major Stocks Markets Indices")] Major_Stocks_Markets_Indexes,
        [EnumElementName("Industry Indices")] Industry_Indexes
    }
}
