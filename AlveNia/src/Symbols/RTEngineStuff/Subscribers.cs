/*
 * Holds the bookkeeping for price subscriptions. Each symbol has a list of subscriptions keyed and
 * sorted by handle, plus Requested and Updated flags per periodicity that all of that symbol's
 * subscriptions share. PriceDataUpdateStatus creates an entry for every PriceDataPeriodicityType
 * value up front, so the indexer lookups in SubscribtionList always find a key.
 */
using System;
using System.Collections.Generic;
using AlveNia.CommonTypes;
using AlveNia.Symbols.Data;


namespace AlveNia.Symbols.RTEngineStuff
{
    class Subscribers: Dictionary<Symbol, SubscribtionList>
    {
        public Subscribers() { }
    }

    /// <summary>
    /// All fields are set once in the constructor and only read afterwards.
    /// </summary>
    public class SubscribtionInfo
    {
        private BarsArrived m_Callback;
        private long m_Handle;
        private BarSeriesInfo m_Info;
        private bool m_ExactRequest;

        public SubscribtionInfo(long handle, BarSeriesInfo bsInfo, BarsArrived callback, bool exactRequest)
        {
            m_Handle = handle;
            m_Callback = callback;
            m_Info = bsInfo;
            m_ExactRequest = exactRequest;
        }

        public long Handle
        {
            get { return m_Handle; }
        }

        public BarsArrived Callback
        {
            get { return m_Callback; }
        }

        public BarSeriesInfo BSInfo
        {
            get { return m_Info; }
        }

        public bool ExactRequest
        {
            get { return m_ExactRequest; }
        }
    }

    class SubscribtionList : SortedList<long, SubscribtionInfo>, ICloneable
    {
        private PriceDataUpdateStatus m_UpdateStatus;

        public SubscribtionList()
        {
            m_UpdateStatus = new PriceDataUpdateStatus();
        }

        public void ResetUpdates()
        {
            m_UpdateStatus.Reset();
        }

        /// <summary>
        /// Values are sorted by handle, so index 0 is the subscription with the lowest handle.
        /// </summary>
        public SubscribtionInfo GetByIndex(int index)
        {
            return Values[index];
        }

        public bool IsUpdated(PriceDataPeriodicityType priceDataType)
        {
            return m_UpdateStatus[priceDataType].Updated;
        }

        public void SetUpdated(PriceDataPeriodicityType priceDataType)
        {
           SetUpdated(priceDataType, true);
        }

        public void SetUpdated(PriceDataPeriodicityType priceDataType, bool isUpdated)
        {
            m_UpdateStatus[priceDataType].Updated = isUpdated;
        }

        public bool IsRequested(PriceDataPeriodicityType priceDataType)
        {
            return m_UpdateStatus[priceDataType].Requested;
        }

        public void SetRequested(PriceDataPeriodicityType priceDataType)
        {
            SetRequested(priceDataType, true);
        }

        public void SetRequested(PriceDataPeriodicityType priceDataType, bool isRequested)
        {
            m_UpdateStatus[priceDataType].Requested = isRequested;
        }

        #region ICloneable Members

        /// <summary>
        /// The copy shares the SubscribtionInfo objects but gets fresh status flags with everything
        /// false. It serves only for iterating subscribers.
        /// </summary>
        public object Clone()
        {
            SubscribtionList l = new SubscribtionList();
            foreach (KeyValuePair<long, SubscribtionInfo> si in this)
                l.Add(si.Key, si.Value);
            return l;
        }

        #endregion
    }

    class PriceDataUpdateStatus : Dictionary<PriceDataPeriodicityType, UpdateStage>
    {

        public PriceDataUpdateStatus()
        {
            foreach (PriceDataPeriodicityType pdType in Enum.GetValues(typeof(PriceDataPeriodicityType)))
                Add(pdType, new UpdateStage());
        }

        public void Reset()
        {
            foreach (PriceDataPeriodicityType pdType in Enum.GetValues(typeof(PriceDataPeriodicityType)))
                this[pdType].Reset();
        }
    }

    class UpdateStage
    {
        /// <summary>
        /// PriceDataUpdater sets Requested when it asks for data and Updated when the result is
        /// processed.
        /// </summary>
        public bool Requested = false;
        public bool Updated = false;

        public void Reset()
        {
            Requested = false;
            Updated = false;
        }
    }
}
