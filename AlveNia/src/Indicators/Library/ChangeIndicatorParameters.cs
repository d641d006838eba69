/*
 * ChangeIndicatorParameters has two values: PERCENT and POINT.
 */
namespace AlveNia.Indicators.Library {
    public enum ChangeIndicatorParameters {
        PERCENT,
        POINT
    }
}
