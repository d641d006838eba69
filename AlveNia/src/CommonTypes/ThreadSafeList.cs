using System;
using System.Collections.Generic;

namespace AlveNia.CommonTypes
{
	/// <summary>
	/// A generic list that is locked upon being accessed - get so the elements cannot be removed,
	/// modified, etc., while a thread is inside one of the get methods.
	/// Guarantees this way that if .Count > 5, then .Remove(0), .Remove(1), ... .Remove(4) will succeed.
	/// Also useful in situation of get count, then get element.
	/// </summary>
	class ThreadSafeList<T> : List<T>
	{
		protected readonly object m_lockObject = new object();

		public ThreadSafeList()
		{
		}

		/// <summary>
		/// Guarantees the returned value will have been in list after the call returns. False is returned if the item
		/// was in the list already.
		/// </summary>
		public bool AddIfNew(T item)
		{
			bool isNew = false;

			lock(m_lockObject)
			{
				// The check and the add share one lock, so two threads offering the same item
				// cannot both add it. Equality follows the default comparer for T.
				if(!base.Contains(item))
				{
					base.Add(item);
					isNew = true;
				}
			}

			return isNew;
		}

		/// <summary>
		/// Adds the item to the end of the list, removing it from where it was in the mean time.
		/// </summary>
		public void AddOrMoveLast(T item)
		{
			lock(m_lockObject)
			{
				// Remove drops only the first equal occurrence and does nothing if it is absent,
				// so the item always ends up last: [a,b,c] with a gives [b,c,a].
				base.Remove(item);
				base.Add(item);
			}
		}

		/// <summary>
		/// Atomically cuts the last elements. Makes code that counts and cuts safe.
		/// </summary>
		public virtual T CutLastItem()
		{
			T item;
			int index;

			lock(m_lockObject)
			{
				// On an empty list default(T) is returned, which a caller cannot tell apart from a
				// stored default value.
				item = default(T);

				// Count is read inside the lock, so index-1 still names the last element when it
				// is removed.
				index = BaseCount;
				if(index > 0)
				{
					item = GetBaseItem(index-1);
					BaseRemoveAt(index-1);
				}
			}

			return item;
		}

		/// <summary>
		/// Atomically cuts the first item.
		/// </summary>
		public virtual T CutFirstItem()
		{
			T item;

			lock (m_lockObject)
			{
				item = default(T);
				if (BaseCount > 0)
				{
					item = GetBaseItem(0);
					BaseRemoveAt(0);
				}
			}

			return item;
		}

		/// <summary>
		/// These helpers take no lock; use them only inside lock(m_lockObject).
		/// </summary>
		protected int BaseCount
		{
			get
			{
				return base.Count;
			}
		}

		protected void BaseRemoveAt(int index)
		{
			base.RemoveAt(index);
		}

		protected T GetBaseItem(int index)
		{
			return base[index];
		}

		protected bool BaseContains(T item)
		{
			return base.Contains(item);
		}

		#region IList<T> Members

		public int IndexOf(T item)
		{
			lock(m_lockObject)
			{
				return base.IndexOf(item);
			}
		}

		public void Insert(int index, T item)
		{
			lock(m_lockObject)
			{
				base.Insert(index, item);
			}
		}

		public void RemoveAt(int index)
		{
			lock(m_lockObject)
			{
				base.RemoveAt(index);
			}
		}

		public T this[int index]
		{
			get
			{
				lock(m_lockObject)
				{
					return base[index];
				}
			}
			set
			{
				lock(m_lockObject)
				{
					base[index] = value;
				}
			}
		}

		#endregion

		#region ICollection<T> Members

		public void Add(T item)
		{
			lock(m_lockObject)
			{
				base.Add(item);
			}
		}

		public void Clear()
		{
			lock(m_lockObject)
			{
				base.Clear();
			}
		}

		public bool Contains(T item)
		{
			lock(m_lockObject)
			{
				return base.Contains(item);
			}
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public int Count
		{
			get
			{
				lock(m_lockObject)
				{
					return base.Count;
				}
			}
		}

		public bool IsReadOnly
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		public bool Remove(T item)
		{
			lock(m_lockObject)
			{
				return base.Remove(item);
			}
		}

		#endregion

		#region IEnumerable<T> Members

		public new IEnumerator<T> GetEnumerator()
		{
			lock(m_lockObject)
			{
				return ((IEnumerable<T>)base.ToArray()).GetEnumerator();
			}
		}

		#endregion

	}
}
