using System.Collections.Generic;

namespace AlveNia.Symbols.Brokers.Dummy
{
    /// <summary>
    /// Represents a container of symbol request datas
    /// </summary>
    internal class SymbolRequestContainer : SortedList<long, SymbolRequestData>
    {
        /// <summary>
        /// Returns symbol ID for given name
        /// </summary>
        public long IDofAssociatedMappedSymbolName(string name)
        {
            // Returns the key of the first entry whose requested name matches, or -1 if none does.
            // The key is the provider handle.
            long id = -1;

            foreach (KeyValuePair<long, SymbolRequestData> data in this)
            {
                if (data.Value.SymbolInfo.Name == name)
                {
                    id = data.Key;
                    break;
                }
            }

            return id;
        }

        /// <summary>
        /// Gets symbol prices
        /// </summary>
        public SymbolPrices GetSymbolPrices(Symbol symbol)
        {
            // Returns the prices of the first entry for this Symbol instance, or null if the
            // symbol was never requested.
            SymbolPrices prices = null;
            foreach (SymbolRequestData data in this.Values)
            {
                if (data.Symbol == symbol)
                {
                    prices = data.Prices;
                    break;
                }
            }

            return prices;
        }
    }
}
