/*
 * A serializable, named watch list base. Its only persisted state is Name, written and read under
 * the "Name" key through a ReadWriteHelper that is created on first use. Name also serves as
 * ToString, StringID and the ordering key in CompareTo. Table, Count and Level are virtual: here
 * Table returns the unassigned field and Count and Level return zero, for derived types to
 * override. Factory returns the shared WatchListContainer instance.
 */
using System;
using ReadWriteLib;

using AlveNia.Symbols;
using AlveNia.CommonTypes;

namespace AlveNia.WatchLists
{
    [Serializable]
	public class WatchList:IReadWritable, IReadWriteByReference<WatchListContainer>, IComparable
	{
        private string m_Name;
        /// <summary>
        /// Excluded from binary serialization and not written by Write, so a restored list has no
        /// table until a derived type assigns one; nothing here sets it.
        /// </summary>
        [NonSerialized]
        protected RealTimeTable m_DataTable;
        public WatchList()
		{
		}


        public override string ToString()
        {
            return Name;
        }
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public virtual RealTimeTable Table
        {
            get { return m_DataTable; }
        }

        public virtual int Count
        {
            get { return 0; }
        }
        public virtual int Level
        {
            get { return 0; }
        }

        ReadWriteHelper m_RW = null;	
		public virtual ReadWriteHelper RW_Helper
		{
			get 
			{
				if (m_RW == null)
				{
                    // The helper is created once per instance. Write and Read_v1 must use the same
                    // "Name" key. The delegates call them rather than point at them: Mono binds a
                    // delegate to a derived class's Write or Read_v1 of the same name.
                    m_RW = new ReadWriteHelper(delegate(ReadWriter rw) { Write(rw); }, delegate(ReadWriter rw) { Read_v1(rw); });
				}
				return m_RW;
			}
		}
		
        /// <summary>
        /// Version 1 pairs with Read_v1, the only reader the helper is given.
        /// </summary>
        public virtual RW_Version RW_Version
		{
			get {return new RW_Version(1);}
		}

		public void Read_v1(ReadWriteLib.ReadWriter rw)
		{
            rw.Read("Name", ref m_Name); 
        }

		public void Write(ReadWriteLib.ReadWriter rw)
		{ 
			rw.Write ("Name", m_Name);
		}

        public string StringID
        {
            get
            {
                return Name;
            }
        }

        public WatchListContainer Factory
        {
            get
            {
                return WatchListContainer.Instance;
            }
        }

        #region IComparable Members

        /// <summary>
        /// Names use culture-sensitive string.CompareTo, and this instance's Name must not be null;
        /// any object that is not a WatchList compares as equal (0).
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is WatchList)
            {
                return m_Name.CompareTo(((WatchList)obj).m_Name);
            }
            return 0;
        }

        #endregion
    }
}
