/*
 * Delegate type for handlers that take one TrainingEventArgs.
 */
namespace AlveNia.TrainingMode {
    public delegate void TrainingEventHandler(TrainingEventArgs e);
}
