/*
 * Wraps an integer version number, defaulting to -1, that is written as a 4-byte integer and
 * compared by value, so two instances with the same number count as the same dictionary key.
 */
using System;
using System.IO;

namespace ReadWriteLib
{
    public class RW_Version : IEquatable<RW_Version>, IComparable<RW_Version>
    {
        public RW_Version() { }
        public RW_Version(int value)
        {
            m_Ver = value;
        }

        public void Read(BinaryReader br)
        {
            m_Ver = br.ReadInt32();
        }

        public void Write(BinaryWriter bw)
        {
            bw.Write(m_Ver);
        }

        public static implicit operator int(RW_Version ser)
        {
            return ser.m_Ver;
        }

        #region >, <, Equals
        public static bool operator ==(RW_Version left, RW_Version right)
        {
            return left.m_Ver == right.m_Ver;
        }

        public static bool operator !=(RW_Version left, RW_Version right)
        {
            return left.m_Ver != right.m_Ver;
        }

        #endregion

        #region Equals
        public bool Equals(RW_Version other)
        {
            return m_Ver == other.m_Ver;
        }

        /// <summary>
        /// The sign of the difference orders versions; comparing 1 with 2 gives -1.
        /// </summary>
        public int CompareTo(RW_Version other)
        {
            return m_Ver - other.m_Ver;
        }

        /// <summary>
        /// Hashes by the number so that Dictionary lookups in ReadWriteHelper match versions
        /// created separately.
        /// </summary>
        public override int GetHashCode()
        {
            return m_Ver.GetHashCode();
        }
        #endregion

        int m_Ver = -1;
    }
}
