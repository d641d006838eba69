/*
 * A training increment is in Minutes, Hours or Days.
 */
namespace AlveNia.TrainingMode {
    public enum TrainingIncrementType {
        Minutes,
        Hours,
        Days
    }
}
