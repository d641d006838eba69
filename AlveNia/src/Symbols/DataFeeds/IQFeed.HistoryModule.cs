namespace AlveNia.Symbols.DataFeeds
{
    using System;
    using ObvaVan;

    public sealed partial class IQFeed
    {
        /// <summary>
        /// Replaces the history lookup object with a new one and moves the event handlers to it,
        /// so a late event of the old object cannot end the next request. The old objects stay
        /// referenced in m_COMObjects. Returns false when the COM object cannot be made (the
        /// component is not installed, or there is no COM at all), leaving the old one in place.
        /// </summary>
        private bool ReinitHistoryModule()
        {
            HistoryLookupClass module;
            try
            {
                module = new HistoryLookupClass();
                module.AbortedLoad += new _IHistoryLookupEvents_AbortedLoadEventHandler(m_historyModule_AbortedLoad);
                module.DayCompleted += new _IHistoryLookupEvents_DayCompletedEventHandler(m_historyModule_DayCompleted);
                module.MinuteCompleted += new _IHistoryLookupEvents_MinuteCompletedEventHandler(m_historyModule_MinuteCompleted);
                module.MinuteProgress += new _IHistoryLookupEvents_MinuteProgressEventHandler(m_historyModule_MinuteProgress);
                module.DayProgress += new _IHistoryLookupEvents_DayProgressEventHandler(m_historyModule_DayProgress);
            }
            catch (Exception)
            {
                return false;
            }

            if (m_historyModule != null)
            {
                try
                {
                    m_historyModule.AbortedLoad -= new _IHistoryLookupEvents_AbortedLoadEventHandler(m_historyModule_AbortedLoad);
                    m_historyModule.DayCompleted -= new _IHistoryLookupEvents_DayCompletedEventHandler(m_historyModule_DayCompleted);
                    m_historyModule.MinuteCompleted -= new _IHistoryLookupEvents_MinuteCompletedEventHandler(m_historyModule_MinuteCompleted);
                    m_historyModule.MinuteProgress -= new _IHistoryLookupEvents_MinuteProgressEventHandler(m_historyModule_MinuteProgress);
                    m_historyModule.DayProgress -= new _IHistoryLookupEvents_DayProgressEventHandler(m_historyModule_DayProgress);
                }
                catch (Exception)
                { }
            }
            m_COMObjects.Add(module);
            m_historyModule = module;
            return true;
        }
    }
}
