/*
 * Keeps one trading connection per broker and tracks which broker is active, as a lazily created
 * singleton. The first Instance access runs LoadOrDefault, which restores the last active broker's
 * name from ConnectionPool.dat. If reading fails it falls back to the default broker, and in both
 * cases it then creates that broker's connection. SetActiveBroker switches brokers, raising an
 * event before and after the switch and creating a connection for a broker not yet in the pool.
 * When the main form closes, every pooled connection is saved and the active broker's name is
 * written back to the file.
 */
using System;
using System.Collections.Generic;
using AlveNia.CommonTypes;
using ReadWriteLib;
using System.IO;
using System.Windows.Forms;
using AlveNia.Symbols.Brokers.TWS;
using AlveNia.Symbols.Brokers.Dummy;

namespace AlveNia.Symbols.Brokers
{
    class ConnectionPool : IReadWritable
    {
        /// <summary>
        /// File name
        /// </summary>
        private static readonly string m_FileName = string.Format(@"{0}\ConnectionPool.dat", Folders.DataFolder);

        /// <summary>
        /// Event is generated before active connection changed
        /// </summary>
        public event EventHandler BeforeActiveConnectionChanged;

        /// <summary>
        /// Event is generated after active connection changed
        /// </summary>
        public event EventHandler ActiveConnectionChanged;


        #region Private fields

        ReadWriteHelper m_RW = null;
        
        /// <summary>
        /// Singleton instance
        /// </summary>
        private static ConnectionPool m_Instance;

        /// <summary>
        /// Trading connections pool
        /// </summary>
        private Dictionary<Broker, TradingConnection> m_Pool;

        /// <summary>
        /// Active broker
        /// </summary>
        private Broker m_ActiveBroker;

        #endregion

        #region .ctor

        /// <summary>
        /// .ctor
        /// </summary>
        public ConnectionPool()
        {
            m_Pool = new Dictionary<Broker, TradingConnection>();
            // Ties saving to the main form's closing; see Main_FormClosed.
            Forms.Main.FormClosed += new FormClosedEventHandler(Main_FormClosed);
        }

        #endregion

        #region Singleton instance

        /// <summary>
        /// Singlenote instance
        /// </summary>
        public static ConnectionPool Instance
        {
            get
            {
                // The first access loads or creates the singleton; later accesses return the same
                // object.
                if(m_Instance == null)
                    LoadOrDefault();
                return m_Instance;
            }
        }

        #endregion

        /// <summary>
        /// Default broker
        /// </summary>
        public Broker DefaultBroker
        {
            get
            {
                // The InteractiveBroker singleton is used whenever no saved broker can be
                // restored.
                return InteractiveBroker.Instance;
            }
        }

        /// <summary>
        /// Active broker
        /// </summary>
        public Broker ActiveBroker
        {
            get
            {
                return m_ActiveBroker;
            }
        }

        /// <summary>
        /// Active connection
        /// </summary>
        public TradingConnection ActiveConnection
        {
            get
            {
                // LoadOrDefault and SetActiveBroker each add an entry for the broker they make
                // active, so this lookup finds it.
                return m_Pool[m_ActiveBroker];
            }
        }

        /// <summary>
        /// Set active broker
        /// </summary>
        /// <param name="newActiveBroker">New active broker</param>
        public void SetActiveBroker(Broker newActiveBroker)
        {
            if(newActiveBroker == null)
                throw new ArgumentNullException("newActiveBroker");

            // Selecting the broker that is already active raises no events.
            if(m_ActiveBroker == newActiveBroker)
                return;

            // Raised while m_ActiveBroker still holds the old broker, so handlers can still reach
            // the old ActiveConnection.
            OnBeforeActiveConnectionChanged();

            m_ActiveBroker = newActiveBroker;

            // A connection is created once per broker and kept, so switching back reuses the
            // earlier one.
            if(!m_Pool.ContainsKey(m_ActiveBroker))
            {
                TradingConnection c = new TradingConnection(m_ActiveBroker);
                m_Pool.Add(m_ActiveBroker, c);
            }

            // Raised only after the new broker's connection is in the pool, so handlers can use
            // ActiveConnection.
            OnActiveConnectionChanged();
        }

        /// <summary>
        /// Raises BeforeActiveConnectionChanged event
        /// </summary>
        private void OnBeforeActiveConnectionChanged()
        {
            if(BeforeActiveConnectionChanged != null)
                BeforeActiveConnectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises ActiveConnectionChanged
        /// </summary>
        private void OnActiveConnectionChanged()
        {
            if(ActiveConnectionChanged != null)
                ActiveConnectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Main form closed
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event data</param>
        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            //Save connections
            foreach(TradingConnection tc in m_Pool.Values)
                tc.Save();

            //Save ConnectionPool
            BinaryFileReadWriter rw = null;
            // Any error while writing is swallowed so closing continues; EndWriting still runs if
            // the writer was created.
            try
            {
                rw = new BinaryFileReadWriter(m_FileName);
                rw.StartWriting();
                rw.Write("ConnectionPoolData", this);
            }
            catch(Exception)
            {
            }
            finally
            {
                if(rw != null)
                    rw.EndWriting();
            }
        }

        /// <summary>
        /// Loads ConnectionPool or creates a new one
        /// </summary>
        private static void LoadOrDefault()
        {
            BinaryFileReadWriter rw = null;
            // A fresh pool is created before reading, so the instance exists even if the file is
            // missing or unreadable.
            m_Instance = new ConnectionPool();
            try
            {
                rw = new BinaryFileReadWriter(m_FileName);
                rw.StartReading();
                rw.Read("ConnectionPoolData", ref m_Instance);
            }
            catch(Exception)
            {
                // On any read failure the default broker becomes active.
                m_Instance.m_ActiveBroker = m_Instance.DefaultBroker;
            }
            finally
            {
                if(rw != null)
                    rw.EndReading();

                // Runs in finally, so the active broker gets a connection whether the read
                // succeeded or fell back to the default.
                TradingConnection c = new TradingConnection(m_Instance.m_ActiveBroker);
                m_Instance.m_Pool.Add(m_Instance.m_ActiveBroker, c);
            }
        }

        #region IReadWritable Members

        public ReadWriteHelper RW_Helper
        {
            get
            {
                if(m_RW == null)
                    m_RW = new ReadWriteHelper(this);
                return m_RW;
            }
        }

        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }

        public void Read_v1(ReadWriter rw)
        {
            // Matches the stored name against the two known brokers; any other name falls back to
            // DefaultBroker.
            string lastBrokerName = rw.ReadString("LastBrokerName");
            if(lastBrokerName == InteractiveBroker.Instance.Name)
                m_ActiveBroker = InteractiveBroker.Instance;
            else if(lastBrokerName == DummyBroker.Instance.Name)
                m_ActiveBroker = DummyBroker.Instance;
            else
                m_ActiveBroker = DefaultBroker;
        }

        public void Write(ReadWriter rw)
        {
            // Only the active broker's name is stored here; the connections themselves are saved
            // by each TradingConnection.Save.
            rw.Write("LastBrokerName", m_ActiveBroker.Name);
        }

        #endregion
    }
}
