/*
 * ILineBasedDT exposes a read-only Pen, and IExtendedLineBasedDT adds a LineExtensionInfo on top
 * of it.
 */
using System.Drawing;
using AlveNia.Charts.Core.DrawingTools;

namespace AlveNia.Charts.Core.DrawingTools {
    public interface ILineBasedDT {
        Pen Pen { get; }
    }

    internal interface IExtendedLineBasedDT : ILineBasedDT {
        LineExtensionInfo LineExtensionInfo { get; }
    }
}
