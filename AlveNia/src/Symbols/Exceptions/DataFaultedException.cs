/*
 * Reports data feed failures with the message prefixed by the feed's name, so a feed named X with
 * error E yields "X: E". The time-out variant takes its error text from
 * SymbolDescr.DataFeedTimeOutOrNoData.
 */
using System;
using AlveNia.Symbols.DataFeeds;

namespace AlveNia.Symbols.Exceptions
{
    [Serializable]
    public class DataFeedException : SymbolsException
    {
        protected string m_Message;

        public DataFeedException(AlveNia.Symbols.DataFeeds.DataFeed dataFeed, string error)
        {
            m_Message = string.Format("{0}: {1}", dataFeed.Name, error);
        }

        public override string Message
        {
            get { return m_Message; }
        }
    }

    public class DataWaitingTimeOutException : DataFeedException
    {
        public DataWaitingTimeOutException(AlveNia.Symbols.DataFeeds.DataFeed dataFeed)
            : base(dataFeed, SymbolDescr.DataFeedTimeOutOrNoData)
        { }
    }
}
