/*
 * Flags enum: None is zero, and MarketSector and Industry are separate bits that combine to 0x03,
 * shown as "M" and "I".
 */
using AlveNia.Symbols.UI;
using System;
using AlveNia.CommonTypes.Attributes;

namespace AlveNia.Symbols {
    [Flags]
    public enum Leader {
        [EnumElementName("")] None = 0x00,        
        [EnumElementName("M")] MarketSector = 0x01,
        [EnumElementName("I")] Industry = 0x02
    }
}
