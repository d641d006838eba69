/*
 * Price data periodicity is either Intraday or Daily.
 */
namespace AlveNia.Symbols.Data {
    public enum PriceDataPeriodicityType  {
        Intraday,
        Daily
    }
}
