// Stands in for Wintellect.PowerCollections.Pair, a type of an outside library that can't be had:
// two values kept together, with public fields.
using System;

namespace Wintellect.PowerCollections
{
    [Serializable]
    public struct Pair<TFirst, TSecond>
    {
        public TFirst First;
        public TSecond Second;

        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }

        public override string ToString()
        {
            return string.Format("First: {0}, Second: {1}", First, Second);
        }
    }
}
