// Stands in for Wintellect.PowerCollections.Algorithms, a class of an outside library that can't
// be had: the collection helpers the program calls.
using System;
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    public static class Algorithms
    {
        /// <summary>The largest item; an empty collection has none and throws.</summary>
        public static T Maximum<T>(IEnumerable<T> collection)
        {
            return Extreme(collection, 1);
        }

        /// <summary>The smallest item; an empty collection has none and throws.</summary>
        public static T Minimum<T>(IEnumerable<T> collection)
        {
            return Extreme(collection, -1);
        }

        /// <summary>
        /// Writes the items of source into dest from destIndex on, over the items there, and adds
        /// those that go past its end.
        /// </summary>
        public static void Copy<T>(IEnumerable<T> source, IList<T> dest, int destIndex)
        {
            if (destIndex < 0 || destIndex > dest.Count)
                throw new ArgumentOutOfRangeException("destIndex");
            foreach (T item in source)
            {
                if (destIndex < dest.Count)
                    dest[destIndex] = item;
                else
                    dest.Add(item);
                destIndex++;
            }
        }

        static T Extreme<T>(IEnumerable<T> collection, int sign)
        {
            Comparer<T> comparer = Comparer<T>.Default;
            using (IEnumerator<T> e = collection.GetEnumerator())
            {
                if (!e.MoveNext())
                    throw new InvalidOperationException("The collection is empty.");
                T result = e.Current;
                while (e.MoveNext())
                    if (comparer.Compare(e.Current, result) * sign > 0)
                        result = e.Current;
                return result;
            }
        }
    }
}
