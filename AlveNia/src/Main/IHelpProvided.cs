/*
 * Implementers expose a single HelpKeyword string.
 */
using System;

namespace AlveNia.Main {
    public interface IHelpProvided {
        String HelpKeyword { get; }
    }
}
