/*
 * IFibonacciDT exposes a settable FibonacciLevels value to its implementers.
 */
using AlveNia.Charts.Core.DrawingTools.Fibonacci;

namespace AlveNia.Charts.Core.DrawingTools {
    public interface IFibonacciDT {
        FibonacciLevels FibonacciLevels { get; set; }
    }
}
