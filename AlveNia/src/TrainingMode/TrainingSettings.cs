using System;
using ReadWriteLib;

namespace AlveNia.TrainingMode
{
	/// <summary>
	/// Training replay: the time it starts from, how far each step moves the time, and the real
	/// time between steps.
	/// </summary>
	[Serializable]
	public class TrainingSettings : IReadWritable
	{
		private DateTime m_StartTime;
		private TimeSpan m_Increment;
		private TimeSpan m_Period;
		[NonSerialized]
		private ReadWriteHelper m_RW = null;

		public TrainingSettings( DateTime startTime, TimeSpan increment, TimeSpan period )
		{
			m_StartTime = startTime;
			m_Increment = increment;
			m_Period = period;
		}

		/// <summary>
		/// For reading; gives the defaults.
		/// </summary>
		public TrainingSettings() : this( DefaultStartTime, new TimeSpan( 0, 1, 0 ), new TimeSpan( 0, 0, 1 ) )
		{ }

		/// <summary>
		/// A new instance: from 9:30 a week ago, one minute per second.
		/// </summary>
		public static TrainingSettings Default
		{
			get { return new TrainingSettings(); }
		}

		private static DateTime DefaultStartTime
		{
			get { return DateTime.Today.AddDays( -7 ) + new TimeSpan( 9, 30, 0 ); }
		}

		public DateTime StartTime { get { return m_StartTime; } }
		public TimeSpan Increment { get { return m_Increment; } }
		public TimeSpan Period { get { return m_Period; } }

		#region [ ReadWrite ]

		public ReadWriteHelper RW_Helper
		{
			get
			{
				if ( m_RW == null )
					m_RW = new ReadWriteHelper( this );
				return m_RW;
			}
		}

		public RW_Version RW_Version
		{
			get { return new RW_Version( 1 ); }
		}

		public void Read_v1( ReadWriter rw )
		{
			m_StartTime = rw.ReadDateTime( "StartTime" );
			m_Increment = new TimeSpan( rw.ReadLong( "Increment" ) );
			m_Period = new TimeSpan( rw.ReadLong( "Period" ) );
		}

		public void Write( ReadWriter rw )
		{
			rw.Write( "StartTime", m_StartTime );
			rw.Write( "Increment", m_Increment.Ticks );
			rw.Write( "Period", m_Period.Ticks );
		}

		#endregion [ ReadWrite ]
	}
}
