/*
 * Holds the fixed list of available data feeds and which online feed is current, and persists only
 * that choice. Instance builds the pool lazily: a default pool when the data file is absent,
 * otherwise the pool read from the file, and a default pool again if reading throws. The pool is
 * also the factory used when feeds are read by reference, mapping a stored name back to the
 * matching singleton feed.
 */
using System;
using ReadWriteLib;
using System.IO;
using AlveNia.Symbols.Data;
using AlveNia.CommonTypes;

namespace AlveNia.Symbols.DataFeeds
{
	/// <summary>
	/// Represents data feed pool
	/// </summary>
    public sealed class DataFeedPool : ReadWriteLib.IReadWritable, ReadWriteLib.IReadWriteFactory<DataFeed>
	{
        public const string OnlineDataFeedID = "Online";

        #region Implementation

        static readonly string FileName = Folders.DataFolder + @"\" + "DataFeedPool.dat";
        static DataFeedPool m_Instance;
        DataFeed[] m_AvailableDataFeeds;
        OnlineDataFeed m_CurrentOnlineDataFeed;

        #region Load and Save
        private static DataFeedPool LoadOrDefault()
        {
            if (!File.Exists(FileName))
                return new DataFeedPool(); // default  

            DataFeedPool pool = null;
            BinaryFileReadWriter rw = null;
            try
            {
                rw = new BinaryFileReadWriter(FileName);
                rw.StartReading();

                // The pool is created and filled by the reader; its Read_v1 then replaces the
                // default online feed chosen by the constructor.
                rw.Read("DataFeedPoolInstance", ref pool);
            }
            catch (Exception)
            {
                // Any read failure, including a stored feed that fails the cast in Read_v1, falls
                // back to a default pool with IQFeed as the online feed.
                pool = new DataFeedPool();
            }
            finally
            {
                if (rw != null) rw.EndReading();
            }
            return pool;
        }
        #endregion

        public DataFeedPool()
        {
			// PseudoData is not part of this list, so it is never offered among the available
			// feeds.
			m_AvailableDataFeeds = new DataFeed[] { VelleMex.Instance, IQFeed.Instance, CSVFile.Instance };

			//	Online data feed can be chosen by user
			m_CurrentOnlineDataFeed = IQFeed.Instance;
        }
        #endregion

        public static DataFeedPool Instance
        {
            get
            {
				if (m_Instance == null)
					m_Instance = LoadOrDefault();
                return m_Instance;
            }
        }

		/// <summary>
		/// Represents all available data sources
		/// </summary>
		public DataFeed[] AllAvailable
		{
			get
			{
				return m_AvailableDataFeeds;
			}
		}

		/// <summary>
		/// Represents the current preferred data source that works online
		/// </summary>
		public OnlineDataFeed CurrentOnlineDataFeed
		{
			get
			{
				return m_CurrentOnlineDataFeed;
			}
		}

		/// <summary>
		/// Gets the data source by its name.
		/// In most cases works like a factory.
		/// </summary>
		/// <param name="name">Name of the data source</param>
		/// <returns></returns>
        public DataFeed GetByName(string name)
        {
            DataFeed dataFeed = null;
            // Names are compared with ordinary string equality; for example, PseudoData's
            // "Calculated", a null name or any unknown name falls through to the last branch and
            // returns the current online feed.
            if (name == IQFeed.Instance.Name)
                dataFeed = IQFeed.Instance;
            else if (name == VelleMex.Instance.Name)
                dataFeed = VelleMex.Instance;
            else if (name == CSVFile.Instance.Name)
                dataFeed = CSVFile.Instance;
            else
            {
                dataFeed = CurrentOnlineDataFeed;
            }
            return dataFeed;
        }

        #region IReadWriteFactory<DataFeed> Implementation
        /// <summary>
        /// The version is ignored; every stored ID is resolved by name alone.
        /// </summary>
        public DataFeed CreateObject(string id, RW_Version version)
        {
            return GetByName(id);
        }
        #endregion

        #region RW_Helper Support
        ReadWriteHelper m_RW;
        public ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                {
                    // The helper pairs Write with Read_v1 registered for version 1, matching the
                    // RW_Version this pool reports.
                    m_RW = new ReadWriteHelper();
                    m_RW.WriteMethod = new WriteDelegate(Write);
                    m_RW.SetReadMethod(new RW_Version(1), new ReadDelegate(Read_v1));
                }

                return m_RW;
            }
        }

        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }

        public void Read_v1(ReadWriter rw)
        {
            // If the stored name resolves to a feed that is not an OnlineDataFeed, this cast
            // throws and LoadOrDefault falls back to a default pool.
            m_CurrentOnlineDataFeed = (OnlineDataFeed)rw.ReadByReference<DataFeed, DataFeedPool>("CurrentOnlineDataFeed", this);
        }

        public void Write(ReadWriter rw)
        {
            // Only the feed's StringID is written, not its contents, so restoring depends on
            // GetByName recognising that name.
            rw.WriteByReference<DataFeedPool>("CurrentOnlineDataFeed", m_CurrentOnlineDataFeed);
        }
		#endregion
	}
}
