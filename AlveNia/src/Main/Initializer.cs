using System;

using AlveNia.CommonTypes;
using AlveNia.ProgressBarClass;
using AlveNia.Symbols;
using AlveNia.Symbols.Brokers;
using AlveNia.Symbols.DataFeeds;
using AlveNia.WatchLists;

namespace AlveNia.Main
{
    /// <summary>
    /// The program's start-up, run by Program.Main after the licence check and before the main
    /// window runs. It loads, while the splash screen shows, what the main window works on: the
    /// preferences, the main window itself (the symbol base and the broker pool hook its closing
    /// to save themselves), the symbol base, the index map, the data feeds, the brokers, the
    /// recent symbols and the watch lists. A failure is kept in ErrorMessage for Program.Main to
    /// show. The splash screen is closed either way.
    /// </summary>
    public class Initializer
    {
        private static Initializer m_Instance = null;

        private bool m_IsSuccess = false;
        private string m_ErrorMessage = string.Empty;

        private Initializer()
        {
        }

        public static Initializer Instance
        {
            get
            {
                if (m_Instance == null)
                    m_Instance = new Initializer();
                return m_Instance;
            }
        }

        public bool IsSuccess
        {
            get { return m_IsSuccess; }
        }

        public string ErrorMessage
        {
            get { return m_ErrorMessage; }
        }

        public void Start()
        {
            try
            {
                Preferences preferences = Preferences.Instance;
                frmMain main = Forms.Main;
                SymbolProvider symbols = SymbolProvider.Instance;
                IndexMap indexMap = IndexMap.Instance;
                DataFeedPool dataFeeds = DataFeedPool.Instance;
                ConnectionPool brokers = ConnectionPool.Instance;
                RecentSymbols recentSymbols = RecentSymbols.Instance;
                WatchListContainer watchLists = WatchListContainer.Instance;

                m_IsSuccess = true;
                m_ErrorMessage = string.Empty;
            }
            catch (Exception ex)
            {
                m_IsSuccess = false;
                m_ErrorMessage = ex.Message;
            }
            finally
            {
                SplashScreen.CloseSplash();
            }
        }
    }
}
