/*
 * IndicatorSet has two values: All and Colorable.
 */
namespace AlveNia.Indicators {
    public enum IndicatorSet {
        All,
        Colorable
    }
}
