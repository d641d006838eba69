/*
 * Lists four palette controls, each tagged with an EnumElementName display text that spells the
 * member out with spaces.
 */
using AlveNia.Symbols.UI;
using AlveNia.CommonTypes.Attributes;

namespace AlveNia.Indicators.UI.IndicatorPalette
{
    public enum OrderableControl {
        [EnumElementName("Indicator Strip")]IndicatorStrip,
        [EnumElementName("Indicator Name")]IndicatorName,
        [EnumElementName("Period Picker")]PeriodPicker,
        [EnumElementName("Color Selector")]ColorSelector        
    }
}
