/*
 * Two calculation choices: RelativeStrength and PearsonCorrelation.
 */
using AlveNia.Symbols.UI;

namespace AlveNia.RelStrength
{
    public enum CalculationType
    {        
        RelativeStrength,
        PearsonCorrelation
    }
}
