/*
 * Defines the base for market data sources: every feed is identified by its Name, which also
 * serves as the string ID when a feed is stored by reference, and DataFeedPool.Instance acts as
 * the factory that turns that ID back into a feed. OnlineDataFeed adds a connection state that
 * raises StateChanged only on real changes, watching and unwatching of symbols, a historical
 * updates queue, and a hook that calls Disconnect when the program switches to offline mode.
 * StateEventArgs carries the new state to StateChanged subscribers.
 */
using System;


using ReadWriteLib;

using AlveNia.Symbols.Data;

namespace AlveNia.Symbols.DataFeeds
{
    public abstract class DataFeed : ReadWriteLib.IReadWriteByReference<DataFeedPool>
    {
        public abstract string Name { get; }

        public abstract BarList GetBarData(BarSeriesInfo bsInfo);

        #region Implementation of IReadWriteByReference

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// DataFeedPool.GetByName resolves this ID, and any name it does not recognise comes back
        /// as the current online feed.
        /// </summary>
        public string StringID
        {
            get { return Name; }
        }

        public ReadWriteLib.RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }

        public DataFeedPool Factory
        {
            get { return DataFeedPool.Instance; }
        }

        #endregion
    }

    public abstract class OnlineDataFeed : DataFeed
    {
        public event EventHandler<StateEventArgs> StateChanged;
        public event SymbolEventHandler RTSymbolUpdated;
        
        protected DataFeedState m_State = DataFeedState.Offline;
        protected OnlineDataFeed()
        {
            // Each online feed subscribes to the static Program.ModeChanged event in its
            // constructor, so every instance reacts to mode switches.
            Program.ModeChanged += new EventHandler(Program_ModeChanged);
        }

        public abstract HistoricalUpdatesQueue UpdatesQueue{ get; }
        public abstract void WatchSymbol(Symbol s);
        public abstract void UnwatchSymbol(Symbol s);
        protected abstract void Connect();
        protected abstract void Disconnect();

        #region Properties
        public DataFeedState State
        {
            get { return m_State; }
            set
            {
                // Assigning the current state again does nothing, so StateChanged fires only on an
                // actual transition.
                if (m_State != value)
                {
                    m_State = value;
                    OnStateChanged(new StateEventArgs(m_State));
                }
            }
        }

        public virtual bool IsConnected
        {
            get
            {
                // Only the Online state counts as connected; every other DataFeedState reports
                // false.
                return (m_State == DataFeedState.Online);
            }
        }
        #endregion

        #region Event Handlers

        protected virtual void OnStateChanged(StateEventArgs e)
        {
            if (StateChanged != null) StateChanged(this, e);
        }

        protected virtual void OnRTSymbolUpdated(SymbolEventArgs e)
        {
            // RTSymbolUpdated handlers receive only the event arguments, not the sender.
            if (RTSymbolUpdated != null) RTSymbolUpdated(e);
        }

        private void Program_ModeChanged(object sender, EventArgs e)
        {
            // Disconnect is called on every switch to offline mode, whatever the current State is.
            if (Program.Mode == Program.AppMode.Offline)
                Disconnect();
        }

        #endregion
    }

    public class StateEventArgs : EventArgs
    {
        private DataFeedState m_State;

        public StateEventArgs(DataFeedState state)
        {
            m_State = state;
        }

        public DataFeedState State
        {
            get { return m_State; }
        }
    }
}
