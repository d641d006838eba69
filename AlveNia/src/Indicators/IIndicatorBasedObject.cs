/*
 * IndicatorCalcInfo calls OnIndicatorInfoChanged on its owner when a followed chart changes.
 */
using AlveNia.Symbols;

namespace AlveNia.Indicators {
    public interface IIndicatorBasedObject {
        IndicatorCalcInfo IndicatorCalcInfo { get; }
        void OnIndicatorInfoChanged();
    }
}
