/*
 * Base for event arguments that carry one read-only item of type T, set at construction.
 */
using System;

namespace AlveNia.CommonTypes
{
    abstract class SingleItemEventArgs<T>: EventArgs
    {
        private T m_Item;
        public SingleItemEventArgs(T item)
        {
            m_Item = item;
        }

        public T Item
        {
            get { return m_Item; }
        }
    }
}
