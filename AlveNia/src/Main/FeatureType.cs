/*
 * FeatureType lists five values, and the last one is Other.
 */
namespace AlveNia.Main {
    public enum FeatureType {
         Chartingtool,
         Analyticaltools,
         Opportunityfortrading,
         Improvementsoftheexistingtools,
         Other
    }
}
