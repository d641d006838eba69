/*
 * Drives a simulated clock for replaying price charts: while the state is On, CurrentTime returns
 * a stored time instead of the real clock, and a repeating timer advances it by Settings.Increment
 * each Period unless paused. Static members act on the one shared instance. Start shows the
 * settings dialog when needed, then seeds the clock from StartTime and starts the timer. Each
 * change to time, pause or state is pushed to Report listeners, while StateChanged fires only when
 * State actually changes. Both persistence paths save settings and time, and restoring resumes in
 * the paused state.
 */
using System;
using System.Timers;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using ReadWriteLib;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace AlveNia.TrainingMode
{
	/// <summary>
	/// View Price graphics in training mode
	/// </summary>
	public class Trainer : IReadWritable
	{
		public event TrainingEventHandler Report;
		public event EventHandler StateChanged;

		#region Public static
		public static Trainer Instance { get { return m_Instance; } }

		public static TrainingState State
		{
			get { return m_Instance.m_State; }
			set 
			{
				// Assigning the current value raises no StateChanged, so repeated Stop calls do
				// not notify state listeners again.
				if ( m_Instance.m_State != value )
				{
					m_Instance.m_State = value;
					m_Instance.OnStateChanged( EventArgs.Empty );
				}
			}
		}
		public static DateTime CurrentTime
		{
			get
			{
				DateTime dt = DateTime.Now;
				// Any state other than On falls back to the wall clock.
				switch ( m_Instance.m_State )
				{ 
					case TrainingState.On:
						dt = m_Instance.m_CurrentTime;
						break;
					case TrainingState.Off:
						break;
				}
				return dt;
			}
		}

		public static void Increase()
		{
			if ( Instance.m_State == TrainingState.On )
			{
				// Manual stepping works whether paused or not; with an Increment of 5 minutes,
				// 10:00 becomes 10:05, and the next timer tick adds on from there.
				Instance.m_CurrentTime += Instance.Settings.Increment;
				Instance.FireReportEvent();
			}
		}

		public static void Decrease()
		{
			if ( Instance.m_State == TrainingState.On )
			{
				Instance.m_CurrentTime -= Instance.Settings.Increment;
				Instance.FireReportEvent();
			}
		}

		public static void ProcessPausePressing()
		{
			if ( Instance.m_State == TrainingState.On )
			{
				Instance.HandleStartPauseActions();
			}
		}
		#endregion Public static

		public TrainingSettings Settings
		{
			get { return m_Settings; }
			set 
			{ 
				m_Settings = value;
				// The interval is updated only while running; otherwise Start takes it from the
				// settings.
				if ( m_State == TrainingState.On )
					m_Timer.Interval = m_Settings.Period.TotalMilliseconds;
			}
		}

		public void Start( bool bForceOptionsSetting )
		{
			// Cleared on every call, so only an Ignore from the latest dialog marks the start as
			// suspended.
			m_bStartActionSuspended = false;
			if ( m_State == TrainingState.On )
			{
				HandleStartPauseActions();
			}
			else
			{
				if ( m_Settings == null || bForceOptionsSetting )
				{
					DialogResult result = Forms.TrainingSettings.ShowDialog( Forms.Main );
					if ( result != DialogResult.OK )
					{
						// Ignore records that the start was put off, so
						// ResumeAfterTimeSelectionOnChart re-enters Start with the dialog forced.
						if ( result == DialogResult.Ignore )
							m_bStartActionSuspended = true;
						return;
					}
				}

				// Settings are checked again after the dialog closes; if they are still null,
				// nothing starts.
				if ( m_Settings != null )
				{
					m_CurrentTime = m_Settings.StartTime;
					// State becomes On before the timer starts, so StateChanged listeners see On
					// before the first tick.
					State = TrainingState.On;
					m_Timer.Interval = m_Settings.Period.TotalMilliseconds;
					m_Paused = false;
					FireReportEvent();
					m_Timer.Start();
				}
			}
		}

		public void ResumeAfterTimeSelectionOnChart()
		{

			// Without a suspended start, only the settings dialog is shown and nothing starts.
			if ( m_bStartActionSuspended )
				Start( true );
			else
				Forms.TrainingSettings.ShowDialog();
		}


		public void Stop()
		{
			m_Timer.Stop();
			State = TrainingState.Off;
			FireReportEvent();
		}

		/// <summary>
		/// Raises the state changed event.
		/// </summary>
		/// <param name="e">EventArgs.</param>
		protected void OnStateChanged( EventArgs e )
		{
			if ( StateChanged != null )
				StateChanged( this, e );
		}

		public void SaveToStream( FileStream fs )
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Serialize( fs, m_Settings );
			bf.Serialize( fs, m_CurrentTime );
		}

		public void RestoreFromStream( FileStream fs )
		{
			BinaryFormatter bf = new BinaryFormatter();
			// Only the types SaveToStream writes are read back.
			bf.Binder = new SettingsBinder();
			try
			{
				// Values are read in the order SaveToStream wrote them: settings, then time. On
				// any failure, fields assigned before it keep their new values.
				m_Settings = (TrainingSettings)bf.Deserialize( fs );
				m_CurrentTime = (DateTime)bf.Deserialize( fs );
				State = TrainingState.On;
				// The timer runs, but ticks do nothing until pause is toggled.
				m_Paused = true;
				m_Timer.Interval = m_Settings.Period.TotalMilliseconds;
				m_Timer.Start();
				FireReportEvent();
			}
			catch ( Exception )
			{ }
		}

		#region private

		private sealed class SettingsBinder : SerializationBinder
		{
			public override Type BindToType( string assemblyName, string typeName )
			{
				// Types are matched by full name only, and the assembly name is ignored; any other
				// type throws, which ends Deserialize.
				foreach ( Type t in new Type[] { typeof( TrainingSettings ), typeof( DateTime ), typeof( TimeSpan ) } )
					if ( t.FullName == typeName )
						return t;
				throw new System.Runtime.Serialization.SerializationException( typeName );
			}
		}

		#region Variables
		/// <summary>
		/// Created during type initialisation, so Instance is never null.
		/// </summary>
		private static Trainer m_Instance = new Trainer();
		private TrainingState m_State;
		private TrainingSettings m_Settings;
		private DateTime m_CurrentTime;
		private bool m_Paused = false;
		private bool m_bStartActionSuspended = false;
		private System.Timers.Timer m_Timer;
		#endregion Variables

		#region Methods
		// Constructor
		public Trainer()
		{
			m_State = TrainingState.Off;
			m_Timer = new System.Timers.Timer();
			// AutoReset keeps raising Elapsed every Interval until Stop.
			m_Timer.AutoReset = true;
			m_Timer.Elapsed += new ElapsedEventHandler( m_Timer_Elapsed );
		}

		private void HandleStartPauseActions()
		{
			// Start calls this when training is already On, as does ProcessPausePressing.
			m_Paused = !m_Paused;
			FireReportEvent();
		}

		private void FireReportEvent()
		{
			if ( Report != null )
			{
				// After Stop, listeners get enabled set to false together with the last simulated
				// time.
				bool bIsEnabled = ( m_State == TrainingState.On );
				TrainingEventArgs args = new TrainingEventArgs( m_CurrentTime, bIsEnabled, m_Paused );
				Report( args );
			}
		}

		private void m_Timer_Elapsed( object sender, ElapsedEventArgs e )
		{
			if ( !m_Paused )
			{
				m_CurrentTime += m_Settings.Increment;
				// Reaching real time ends training: with an Increment of 1 hour, a real time of
				// 09:30 and a simulated time of 08:45, the new value 09:45 is at or past 09:30, so
				// Stop reports Off instead of a tick.
				if ( m_CurrentTime >= DateTime.Now )
					Stop();
				else
					FireReportEvent();
			}
		}
		#endregion Methods
		#endregion private


		#region [ ReadWrite ]

		public ReadWriteHelper RW_Helper
		{
			get
			{
				// Created on first access and reused afterwards.
				if ( m_RW == null )
				{
					m_RW = new ReadWriteHelper( this );
				}
				return m_RW;
			}
		}

		public RW_Version RW_Version
		{
			get 
			{
				return new RW_Version( 1 );
			}
		}

		public void Read_v1( ReadWriter rw )
		{
			rw.Read<TrainingSettings>( "Settings", ref m_Settings );
			m_CurrentTime = rw.ReadDateTime( "CurTime" );

			// Sets the field directly and raises StateChanged only on a change, like the static
			// State setter.
			if ( m_State != TrainingState.On )
			{
				m_State = TrainingState.On;
				OnStateChanged( EventArgs.Empty );
			}
			m_Paused = true;

			m_Timer.Interval = m_Settings.Period.TotalMilliseconds;
			m_Timer.Start();
			FireReportEvent();
		}

		public void Write( ReadWriter rw )
		{
			// These keys must match the ones read in Read_v1.
			rw.Write( "Settings", m_Settings );
			rw.Write( "CurTime", m_CurrentTime );
		}


		ReadWriteHelper m_RW = null;

		#endregion [ ReadWrite ]
	}
}
