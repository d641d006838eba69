using System.ComponentModel;
using AlveNia.Symbols.Data;
using AlveNia.Symbols.DataFeeds;
using Mommo.Data;
using ReadWriteLib;
using System.Drawing.Design;
using System.Windows.Forms;

namespace AlveNia.Symbols {
    [TypeConverter(typeof(SymbolConverter))]
    [Editor(typeof(SymbolEditor), typeof(UITypeEditor))]
    public interface ISymbol : IReadWriteByReference<SymbolProvider> {
        /// <summary>
        /// A set of classifiser properties 
        /// </summary>
        SymbolProperties Properties { get; set; } 

        /// <summary>
        /// Statistical information of the symbol, not to be confused with <see cref="DataStatistics"/>.
        /// </summary>
        SymbolStatInfo StatInfo { get; }

        /// <summary>
        /// The main symbol name, with AlternativeName as a second name for the same symbol.
        /// </summary>
        string Name { get; }

        string AlternativeName { get; }
        
        /// <summary>
        /// Policy how we got historical data. Dedicated to <see cref="AlveNia.Symbols.DataFeeds.DataFeedService"/>.
        /// </summary>
        /// <remarks>
        /// Setting a new value should lead to bar series reloading.
        /// </remarks>
        DataFeed DataFeed { get; set; }

        /// <summary>
        /// Creates a bar proxy for this symbol. This proxyt would be more that useful to be connected to a chart, for instance.
        /// </summary>
        /// <remarks>
        /// Note that bar series proxy should be matched symbol (!!!).
        /// </remarks>
        /// <param name="bsInfo"></param>
        /// <returns></returns>
        BarSeriesProxy CreateBarProxy(BarSeriesInfo bsInfo);
        /// <summary>
        /// Returns the latest bar of the symbol in the given time frame.
        /// </summary>
        Bar LastBar(TimeFrame timeFrame);

        void Refresh();
    }
}
