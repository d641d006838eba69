namespace AlveNia.Symbols.DataFeeds
{
    /// <summary>
    /// A DataFeed from file.
    /// </summary>
    public abstract class FileDataFeed : DataFeed
    {
    }
}
