/*
 * Carries the outcome of one processed queue item to its handlers: the bar series description, the
 * bars received and an error text, all set at construction and read-only afterwards.
 */
using System;
using AlveNia.Symbols.Data;

namespace AlveNia.Symbols.DataFeeds
{
	public class QueueItemProcessedEventArgs : EventArgs
	{
		private BarSeriesInfo m_BSInfo;
		private BarList m_BarList;
		private string m_ErrorString = string.Empty;

		public QueueItemProcessedEventArgs(BarSeriesInfo bsInfo, BarList barList, string errorString)
		{
			m_BSInfo = bsInfo;
			m_BarList = barList;
			// A null argument replaces the empty-string default, so handlers can see null here.
			m_ErrorString = errorString;
		}

		public BarSeriesInfo BSInfo
		{
			get { return m_BSInfo; }
		}

		public BarList Bars
		{
			get { return m_BarList; }
		}

		public string ErrorString
		{
			get { return m_ErrorString; }
		}
	}
}
