// Stands in for Wintellect.PowerCollections.MultiDictionary, a class of an outside library that
// can't be had: a dictionary that keeps several values under one key.
// - this[key] is a live collection of the key's values, empty for a key that is not there;
//   adding to it or clearing it changes the dictionary.
// - Count is the number of keys; a key goes away with its last value.
// - Values keep the order they were added in. Without duplicate values, adding a value equal to
//   one the key holds replaces it in its place, and an enumeration of the values going on at that
//   time carries on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    public class MultiDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, ICollection<TValue>>>
    {
        readonly bool m_AllowDuplicateValues;
        readonly Dictionary<TKey, List<TValue>> m_Dict = new Dictionary<TKey, List<TValue>>();
        readonly IEqualityComparer<TValue> m_ValueComparer = EqualityComparer<TValue>.Default;

        public MultiDictionary(bool allowDuplicateValues)
        {
            m_AllowDuplicateValues = allowDuplicateValues;
        }

        public int Count
        {
            get { return m_Dict.Count; }
        }

        public ICollection<TKey> Keys
        {
            get { return m_Dict.Keys; }
        }

        public ICollection<TValue> this[TKey key]
        {
            get { return new ValueCollection(this, key); }
        }

        /// <summary>Every key with each of its values, one pair per value.</summary>
        public IEnumerable<KeyValuePair<TKey, TValue>> KeyValuePairs
        {
            get
            {
                foreach (KeyValuePair<TKey, List<TValue>> entry in m_Dict)
                    foreach (TValue value in entry.Value)
                        yield return new KeyValuePair<TKey, TValue>(entry.Key, value);
            }
        }

        public void Add(TKey key, TValue value)
        {
            List<TValue> values;
            if (!m_Dict.TryGetValue(key, out values))
            {
                values = new List<TValue>();
                m_Dict.Add(key, values);
            }
            if (!m_AllowDuplicateValues)
            {
                int index = IndexOf(values, value);
                if (index >= 0)
                {
                    values[index] = value;
                    return;
                }
            }
            values.Add(value);
        }

        /// <summary>Removes the key with all its values.</summary>
        public bool Remove(TKey key)
        {
            return m_Dict.Remove(key);
        }

        /// <summary>Removes one value equal to value from key.</summary>
        public bool Remove(TKey key, TValue value)
        {
            List<TValue> values;
            if (!m_Dict.TryGetValue(key, out values))
                return false;
            int index = IndexOf(values, value);
            if (index < 0)
                return false;
            values.RemoveAt(index);
            if (values.Count == 0)
                m_Dict.Remove(key);
            return true;
        }

        public void Clear()
        {
            m_Dict.Clear();
        }

        public IEnumerator<KeyValuePair<TKey, ICollection<TValue>>> GetEnumerator()
        {
            foreach (TKey key in m_Dict.Keys)
                yield return new KeyValuePair<TKey, ICollection<TValue>>(key, new ValueCollection(this, key));
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        int IndexOf(List<TValue> values, TValue value)
        {
            for (int i = 0; i < values.Count; i++)
                if (m_ValueComparer.Equals(values[i], value))
                    return i;
            return -1;
        }

        /// <summary>
        /// The values of one key, read from the dictionary each time, so it follows later changes.
        /// It walks the values by position: a value replaced meanwhile does not stop it.
        /// </summary>
        class ValueCollection : ICollection<TValue>
        {
            readonly MultiDictionary<TKey, TValue> m_Owner;
            readonly TKey m_Key;

            public ValueCollection(MultiDictionary<TKey, TValue> owner, TKey key)
            {
                m_Owner = owner;
                m_Key = key;
            }

            List<TValue> Values
            {
                get
                {
                    List<TValue> values;
                    m_Owner.m_Dict.TryGetValue(m_Key, out values);
                    return values;
                }
            }

            public int Count
            {
                get
                {
                    List<TValue> values = Values;
                    return values == null ? 0 : values.Count;
                }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            public void Add(TValue item)
            {
                m_Owner.Add(m_Key, item);
            }

            public bool Remove(TValue item)
            {
                return m_Owner.Remove(m_Key, item);
            }

            public void Clear()
            {
                m_Owner.Remove(m_Key);
            }

            public bool Contains(TValue item)
            {
                List<TValue> values = Values;
                return values != null && m_Owner.IndexOf(values, item) >= 0;
            }

            public void CopyTo(TValue[] array, int arrayIndex)
            {
                List<TValue> values = Values;
                if (values != null)
                    values.CopyTo(array, arrayIndex);
            }

            public IEnumerator<TValue> GetEnumerator()
            {
                for (int i = 0; ; i++)
                {
                    List<TValue> values = Values;
                    if (values == null || i >= values.Count)
                        yield break;
                    yield return values[i];
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
