/*
 * Names the three connection states an online data feed can report.
 */
namespace AlveNia.Symbols.DataFeeds
{
    public enum OnlineDataFeedState
    {
        Offline,
        Online,
        NotAvailable
    }
}
