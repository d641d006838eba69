using System;

namespace AlveNia.Symbols
{
    /// <summary>
    /// Raised when a symbol holds no bars for the requested time frame.
    /// </summary>
    [Serializable]
    public class NoPriceDataException : SymbolsException
    {
        public NoPriceDataException(Symbol symbol, TimeFrame timeFrame)
            : base(string.Format("{0}, {1}: {2}", symbol.Name, timeFrame, SymbolDescr.NoPriceData))
        { }
    }
}
