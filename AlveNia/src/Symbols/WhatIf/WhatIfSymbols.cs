/*
 * Keeps one process-wide map from symbol to its what-if settings, created when the type
 * initializes. It raises SymbolsWhatIfChanged when a symbol's gap or noise settings change. AddGap
 * and AddNoise create settings on demand and switch the feature on, while SetGapState and
 * SetNoiseState only toggle symbols already in the map. SetSettings replaces a whole entry without
 * raising the event, and RefreshSymbol raises it for a symbol without changing anything.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace AlveNia.Symbols.WhatIf
{
	public class WhatIfSymbols
	{
		public event SymbolEventHandler SymbolsWhatIfChanged;

		public static WhatIfSymbols Instance
		{
			get
			{
				return m_Instance;
			}
		}

		#region [ Methods ]

		/// <summary>
		/// Existing settings are reused, so a noise setting made earlier survives, and the new
		/// config replaces any earlier gap config.
		/// </summary>
		public void AddGap( Symbol s, GapConfig config )
		{
			SymbolWhatIfSettings settings;
			if ( !m_WhatIfSymbols.TryGetValue( s, out settings ) )
			{
				settings = new SymbolWhatIfSettings();
				m_WhatIfSymbols.Add( s, settings );
			}
			
			settings.GapConfig = config;
			settings.GapEnabled = true;
			OnSymbolsWhatIfChanged( new SymbolEventArgs( s ) );
		}

		public void AddNoise( Symbol s, NoiseConfig config )
		{
			SymbolWhatIfSettings settings;
			if ( !m_WhatIfSymbols.TryGetValue( s, out settings ) )
			{
				settings = new SymbolWhatIfSettings();
				m_WhatIfSymbols.Add( s, settings );
			}

			settings.NoiseConfig = config;
			settings.NoiseEnabled = true;
			OnSymbolsWhatIfChanged( new SymbolEventArgs( s ) );
		}

		/// <summary>
		/// For a symbol not in the map nothing changes and no event fires.
		/// </summary>
		public void SetGapState( Symbol s, bool enabled )
		{
			SymbolWhatIfSettings settings;
			if ( m_WhatIfSymbols.TryGetValue( s, out settings ) )
			{
				settings.GapEnabled = enabled;
				OnSymbolsWhatIfChanged( new SymbolEventArgs( s ) );
			}
		}

		public void SetNoiseState( Symbol s, bool enabled )
		{
			SymbolWhatIfSettings settings;
			if ( m_WhatIfSymbols.TryGetValue( s, out settings ) )
			{
				settings.NoiseEnabled = enabled;
				OnSymbolsWhatIfChanged(new SymbolEventArgs( s ) );
			}
		}

		public void SetSettings( Symbol s, SymbolWhatIfSettings settings )
		{
			SymbolWhatIfSettings oldSettings;
			if ( m_WhatIfSymbols.TryGetValue( s, out oldSettings ) )
				m_WhatIfSymbols[s] = settings;
			else
				m_WhatIfSymbols.Add( s, settings );
		}

		public bool ContainsSymbol( Symbol s )
		{
			return m_WhatIfSymbols.ContainsKey( s );
		}

		public void RefreshSymbol( Symbol s )
		{
			OnSymbolsWhatIfChanged( new SymbolEventArgs( s ) );
		}

		/// <summary>
		/// Returns false with null settings for symbols never added.
		/// </summary>
		public bool TryGetSettings( Symbol s, out SymbolWhatIfSettings settings )
		{
			return m_WhatIfSymbols.TryGetValue( s, out settings );
		}

		#endregion [ Methods ]

		/// <summary>
		/// Handlers run only when at least one is attached and the fire flag is set.
		/// </summary>
		protected void OnSymbolsWhatIfChanged( SymbolEventArgs e )
		{
			if ( SymbolsWhatIfChanged != null && m_fireSymbolWhatIfChangedEvent )
				SymbolsWhatIfChanged( e );
		}

		#region [ Variables ]

		static WhatIfSymbols m_Instance = new WhatIfSymbols();

		/// <summary>
		/// Keyed by Symbol's own equality, so Symbol objects that compare equal share one entry.
		/// </summary>
		Dictionary<Symbol,SymbolWhatIfSettings> m_WhatIfSymbols;
		bool m_fireSymbolWhatIfChangedEvent = true;

		#endregion [ Variables ]

		#region [ Constructors ]

		WhatIfSymbols()
		{
			m_WhatIfSymbols = new Dictionary<Symbol, SymbolWhatIfSettings>();
		}

		#endregion [ Constructors ]
	}
}
