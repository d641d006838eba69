/*
 * Serializable on/off state; Off is zero and so is the default value.
 */
using System;

namespace AlveNia.TrainingMode {
    [Serializable]
    public enum TrainingState {
        Off,
        On
    }
}
