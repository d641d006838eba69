using System;

namespace AlveNia.Symbols {

	/// <summary>
	/// Exception generated from the Symbols library.
	/// </summary>
	[Serializable]
	public class SymbolsException : Exception  {
		/// <summary>
        /// Constructor for SymbolsException.
		/// </summary>
        public SymbolsException() {
		}

		/// <summary>
        /// Constructor for SymbolsException.
		/// </summary>
		/// <param name="message">The exception message</param>
        public SymbolsException(string message) : base(message) {
		}

		/// <summary>
        /// Constructor for SymbolsException.
		/// </summary>
		/// <param name="message">The exception message</param>
		/// <param name="innerException">The inner exception</param>
        public SymbolsException(string message, Exception innerException) : base(message, innerException) {
		}

	}

}
