using System.Collections.Generic;
using System.Windows.Forms;


namespace AlveNia.Symbols.UI {

    /// <summary>
    /// One dialog that runs in several modes. After a lookup returns OK, the result is read from
    /// LookedUpSymbol, LookedUpSymbols or LookedUpGroup, depending on which method was called.
    /// </summary>
    public interface IfrmDataManager {
        /// <summary>
        /// Show "Data manager" window withoułt performing any actions on it.
        /// </summary>
        /// <returns>Always DialogResult.OK</returns>
        DialogResult ShowOnly();

        /// <summary>
        /// Show "Symbol chooser" window to choose a single symbol.
        /// </summary>
        /// <returns>DialogResult.OK if user select one of the available symbols.</returns>
        DialogResult LookupSingle(string predefinedSymbol);

        /// <summary>
        /// Show "Symbol chooser" window to choose multiple symbols.
        /// </summary>
        /// <returns>DialogResult.OK if user select one of the available symbols.</returns>
        DialogResult LookupMultiple();

        /// <summary>
        /// Show "Data manager" widow to choose a set of symbols from the Watch List.
        /// </summary>
        /// <returns>DialogResult.OK if user select one of the available symbols.</returns>
        DialogResult LookupWatchList(); 

        /// <summary>
        /// A single symbol which was chosen by user in "Symbol Chooser" mode.
        /// </summary>
        string LookedUpSymbol { get; }

        /// <summary>
        /// A list of symbols which was chosen by user in "Symbol Chooser" mode
        /// </summary>
        IList<Symbol> LookedUpSymbols { get; }

        /// <summary>
        /// A group of symbols which was chosen by user in "Symbol Chooser" mode
        /// </summary>
        string LookedUpGroup { get; }
    }
}
