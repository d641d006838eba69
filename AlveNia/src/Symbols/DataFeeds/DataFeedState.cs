/*
 * A data feed is Offline, Online or NotAvailable.
 */
namespace AlveNia.Symbols.DataFeeds {
    public enum DataFeedState {
        Offline,
        Online,
        NotAvailable
    }
}
