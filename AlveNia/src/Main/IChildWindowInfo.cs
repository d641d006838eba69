/*
 * A child window reports its window group name and a list of ISymbol.
 */
using System;
using System.Collections.Generic;
using AlveNia.Symbols;
using AlveNia.Symbols.UI;

namespace AlveNia.Main {
    public interface IChildWindowInfo {
        String WindowGroup { get; }
        IList<ISymbol> Symbols { get; }
    }
}
