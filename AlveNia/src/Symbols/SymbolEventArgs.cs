/*
 * Carries the Symbol that a SymbolProvider add, remove or modify event concerns.
 */
using System;

namespace AlveNia.Symbols
{
	public class SymbolEventArgs : EventArgs
	{
		private Symbol m_Symbol;

		public SymbolEventArgs(Symbol symbol)
		{
			m_Symbol = symbol;
		}

		public Symbol Symbol
		{
			get { return m_Symbol; }
		}
	}
}
