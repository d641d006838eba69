/*
 * Two calculation methods: Sum and Average.
 */
namespace AlveNia.Symbols
{
    public enum PseudoSymbolCalcMethod {
        Sum,
        Average
    }
}
