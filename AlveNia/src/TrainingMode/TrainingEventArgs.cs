using System;

namespace AlveNia.TrainingMode
{
	/// <summary>
	/// Trainer report: whether training runs, whether it is paused, and the replayed time as
	/// display text.
	/// </summary>
	public class TrainingEventArgs : EventArgs
	{
		private DateTime m_CurrentTime;
		private bool m_IsActive;
		private bool m_Paused;

		public TrainingEventArgs( DateTime currentTime, bool active, bool paused )
		{
			m_CurrentTime = currentTime;
			m_IsActive = active;
			m_Paused = paused;
		}

		public bool IsActive { get { return m_IsActive; } }
		public bool Paused { get { return m_Paused; } }

		/// <summary>
		/// Short date and time in the current culture, e.g. "5/3/2007 10:30 AM".
		/// </summary>
		public string CurrentTime
		{
			get { return m_CurrentTime.ToString( "g" ); }
		}
	}
}
