/*
 * BarsArrived is the callback type that receives one BSRequestResults value.
 */
using AlveNia.Symbols;
using AlveNia.Symbols.Data;
using AlveNia.Symbols.Brokers;

namespace AlveNia.CommonTypes {
    public delegate void BarsArrived(BSRequestResults results);
}
