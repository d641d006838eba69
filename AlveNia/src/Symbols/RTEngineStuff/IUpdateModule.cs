using System;
using AlveNia.Symbols.Data;
using AlveNia.CommonTypes;

namespace AlveNia.Symbols.RTEngineStuff
{
    /// <summary>
    /// Real-time bar subscription service. AddSubscriber returns a handle, and the same handle must
    /// be passed to RemoveSubscriber to stop the callbacks.
    /// </summary>
    public interface IUpdateModule {
        /// <summary>
        /// First logicaly step before any working with real time module
        /// </summary>
        long AddSubscriber(BarSeriesInfo bsInfo, BarsArrived callback, Boolean exactResult);
        void RemoveSubscriber(long handle);

        /// <summary>
        /// Funcion To Check Real Time situation
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="periodicity"></param>
        Boolean IsUpToDate(Symbol symbol, PriceDataPeriodicityType periodicity);
    }
}
