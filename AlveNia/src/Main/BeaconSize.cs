/*
 * BeaconSize has Small and Normal, each with its own name as display text.
 */
using AlveNia.CommonTypes.Attributes;

namespace AlveNia.Main {
    public enum BeaconSize {
        [EnumElementName("Small")]
        Small,        
        [EnumElementName("Normal")]
        Normal
    }
}
