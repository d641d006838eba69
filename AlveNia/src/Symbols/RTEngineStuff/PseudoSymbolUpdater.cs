/*
 * Recalculates registered pseudo symbols in a background loop and raises PseudoSymbolUpdated for
 * each one recalculated. AddForUpdates starts the loop on first use, adds a symbol only once and
 * asks it to update its child symbols. Each pass recalculates only symbols whose AllChildsUpdated
 * is true, and passes start about every 15 seconds.
 */
using System;
using System.Threading;
using AlveNia.CommonTypes;

namespace AlveNia.Symbols.RTEngineStuff
{
    class PseudoSymbolUpdater
    {
        /// <summary>
        /// The sleep tops each pass up to this interval: a 4 s pass sleeps 11 s, and a pass longer
        /// than 15 s is followed by the next one at once.
        /// </summary>
        private static readonly TimeSpan IdlingInterval = new TimeSpan(0, 0, 15);

        private ThreadSafeList<PseudoSymbol> m_Symbols;
        private bool m_UpdaterRunning = false;

        public PseudoSymbolUpdater()
        {
            m_Symbols = new ThreadSafeList<PseudoSymbol>();
        }

        public event SymbolEventHandler PseudoSymbolUpdated;

        /// <summary>
        /// Handlers run on the updater's thread-pool thread.
        /// </summary>
        protected void OnPseudoSymbolUpdated(SymbolEventArgs e)
        {
            if (PseudoSymbolUpdated != null)
                PseudoSymbolUpdated(e);
        }

        public void AddForUpdates(PseudoSymbol ps)
        {
            if (!m_UpdaterRunning)
                Start();

            // Child updates are triggered only for a newly added symbol, so repeat registrations
            // do nothing.
            if (m_Symbols.AddIfNew(ps))
                ps.UpdateChildSymbols();
        }

        private void Start()
        {
            if (m_UpdaterRunning)
                return;

            m_UpdaterRunning = true;
            ThreadPool.QueueUserWorkItem(Updater);
        }

        private void Updater(object o)
        {
            while (m_UpdaterRunning)
            {
                DateTime dtStart = DateTime.Now;
                int i = 0;
                PseudoSymbol s;

                // Count is re-read on every step, so symbols added during a pass are picked up in
                // that same pass.
                while (i < m_Symbols.Count)
                {
                    s = m_Symbols[i];
                    if (s.AllChildsUpdated)
                    {
                        s.Recalculate();
                        OnPseudoSymbolUpdated(new SymbolEventArgs(s));
                    }
                    i++;
                }

                TimeSpan tsPassed = DateTime.Now - dtStart;
                if (tsPassed < IdlingInterval)
                    Thread.Sleep(IdlingInterval - tsPassed);
            }
        }
    }
}
