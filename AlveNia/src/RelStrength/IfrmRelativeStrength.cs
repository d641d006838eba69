using System.Collections.Generic;
using AlveNia.Symbols;
using AlveNia.Main;
using AlveNia.Symbols.Brokers;
using AlveNia.Lamps;
using AlveNia.Symbols.DataFeeds;
using AlveNia.UsageStatistics;

namespace AlveNia.RelStrength {
    /// <summary>
    /// Interface that provides comparisson of symbols (see IsymbolTable) and symbol groups
    /// </summary>
    public interface IfrmRelativeStrength
    {
        /// <summary>
        /// Sets the two symbol lists to compare, one against the other.
        /// </summary>
        void SetSymbols(List<ISymbol> from_list, List<ISymbol> to_list);
        void SetExternalSymbols(IList<ISymbol> externalLIst);
    }
}
