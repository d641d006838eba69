/*
 * Queues historical bar-data requests and reports each finished or failed request through
 * QueueItemProcessed. The VelleMex queue starts a thread-pool loop on its first added element;
 * every 100 ms the loop takes an item with CutLastItem, asks VelleMex for the data and records the
 * returned request ID. BarListCallback later matches a reply to that ID and raises the event with
 * the bars, while a SymbolsException is reported at once with its message and no bars.
 */
using System;
using System.Collections.Generic;

using System.Collections;
using System.Threading;

using AlveNia.Symbols.Data;
using AlveNia.CommonTypes;

namespace AlveNia.Symbols.DataFeeds
{
	public abstract class HistoricalUpdatesQueue
	{
		public event EventHandler<QueueItemProcessedEventArgs> QueueItemProcessed;

		public abstract void AddElement(BarSeriesInfo bsInfo, bool isRequested);
		public abstract void Clear();

		protected virtual void OnQueueItemProcessed(QueueItemProcessedEventArgs e)
		{
			if (QueueItemProcessed != null)
				QueueItemProcessed(this, e);
		}
	}

	class VelleMexUpdatesQueue : HistoricalUpdatesQueue
	{
		#region VelleMex Specific
		SortedList<int, BarSeriesInfo> m_Requests;

		AlveNia.CommonTypes.ThreadSafeList<BarSeriesInfo> m_RequestsQueue = new ThreadSafeList<BarSeriesInfo>();
		bool m_QueueRunning = false;

		public VelleMexUpdatesQueue()
		{
			m_Requests = new SortedList<int, BarSeriesInfo>();
		}

		public override void AddElement(BarSeriesInfo bsInfo, bool isRequested)
		{			
			// Elements flagged as already requested are ignored and never reach the worker loop.
			if (isRequested)
				return;

			// Only the first call starts the loop; nothing shown sets m_QueueRunning back to
			// false, so the loop keeps polling.
			if (! m_QueueRunning)
			{
				m_QueueRunning = true;
				ThreadPool.QueueUserWorkItem(new WaitCallback(QueueRunner));
			}

			// The clone keeps the caller's object unchanged; the bar count is raised to at least
			// 400, so a Number of 150 becomes 400 while 1000 stays 1000.
			BarSeriesInfo t = (BarSeriesInfo)bsInfo.Clone();
			t.Number = Math.Max(t.Number, 400);
			m_RequestsQueue.AddOrMoveLast(t);
		}

        public override void Clear()
        {
            m_RequestsQueue.Clear();            
        }

		public void BarListCallback(BarListEventArgs e)
		{
			BarSeriesInfo bsInfo;
			// Replies whose ID was never recorded are ignored, and matched entries stay in
			// m_Requests.
			if (m_Requests.TryGetValue(e.ID, out bsInfo))
			{
				OnQueueItemProcessed(new QueueItemProcessedEventArgs(bsInfo, e.BarList, String.Empty));
			}
		}

		void QueueRunner(object o)
		{
			while (m_QueueRunning)
			{
				BarSeriesInfo bsInfo = m_RequestsQueue.CutLastItem();
				if (bsInfo == null)
				{
					// just wait some time for new items
					Thread.Sleep(100);
				}
				else
				{
					ProcessBarSeriesInfo(bsInfo);
					// wait some time between requests
					Thread.Sleep(100);
				}
			}
		}

		void ProcessBarSeriesInfo(BarSeriesInfo bsInfo)
		{
			int reqID = -1;
			try
			{
				reqID = VelleMex.Instance.RequestBarData(bsInfo);
				// A returned ID of -1 is not recorded, so no event is raised for that request.
				if (reqID != -1)
					m_Requests.Add(reqID, bsInfo);
			}
			catch(SymbolsException e)
			{
				OnQueueItemProcessed(new QueueItemProcessedEventArgs(bsInfo, null, e.Message));
			}
		}
		#endregion
	}

	class BarListEventArgs: EventArgs
	{
		BarList m_BarList;
		int m_ID;

		public BarListEventArgs(int id, BarList barList)
		{
			m_ID		= id;
			m_BarList	= barList;
		}

		public BarList BarList
		{
			get
			{
				return m_BarList;
			}
		}

		public int ID
		{
			get
			{
				return m_ID;
			}
		}
	}
}
