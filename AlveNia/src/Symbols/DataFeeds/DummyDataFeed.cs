namespace AlveNia.Symbols.DataFeeds
{
    /// <summary>
    /// A DataFeed that isn't really a DataFeed at all; just a dummy.
    /// </summary>
    public abstract class DummyDataFeed : DataFeed
    {
    }
}
