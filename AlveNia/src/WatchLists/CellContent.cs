using System;

namespace AlveNia.WatchLists
{
    /// <summary>
    /// Base of the objects RealTimeTable puts in its cells. A cell sorts by its number and
    /// converts to it, so row filters such as Convert([PE], 'System.Double') work on it; a cell
    /// without a number gives NaN, which no range test passes.
    /// </summary>
    [Serializable]
    public abstract class CellContent : IComparable, IConvertible
    {
        protected abstract double Number { get; }

        /// <summary>
        /// Numbers come first in ascending order, then the other cells by text.
        /// </summary>
        public int CompareTo(object obj)
        {
            CellContent other = obj as CellContent;
            double a = Number;
            double b = other == null ? double.NaN : other.Number;
            if (double.IsNaN(a) || double.IsNaN(b))
            {
                if (!double.IsNaN(a)) return -1;
                if (!double.IsNaN(b)) return 1;
                return string.Compare(ToString(), Convert.ToString(obj));
            }
            return a.CompareTo(b);
        }

        #region IConvertible Members

        public TypeCode GetTypeCode() { return TypeCode.Object; }
        public bool ToBoolean(IFormatProvider provider) { return Number != 0; }
        public byte ToByte(IFormatProvider provider) { return Convert.ToByte(Number); }
        public char ToChar(IFormatProvider provider) { return Convert.ToChar(ToString()); }
        public DateTime ToDateTime(IFormatProvider provider) { return Convert.ToDateTime(ToString(), provider); }
        public decimal ToDecimal(IFormatProvider provider) { return Convert.ToDecimal(Number); }
        public double ToDouble(IFormatProvider provider) { return Number; }
        public short ToInt16(IFormatProvider provider) { return Convert.ToInt16(Number); }
        public int ToInt32(IFormatProvider provider) { return Convert.ToInt32(Number); }
        public long ToInt64(IFormatProvider provider) { return Convert.ToInt64(Number); }
        public sbyte ToSByte(IFormatProvider provider) { return Convert.ToSByte(Number); }
        public float ToSingle(IFormatProvider provider) { return (float)Number; }
        public string ToString(IFormatProvider provider) { return ToString(); }
        public ushort ToUInt16(IFormatProvider provider) { return Convert.ToUInt16(Number); }
        public uint ToUInt32(IFormatProvider provider) { return Convert.ToUInt32(Number); }
        public ulong ToUInt64(IFormatProvider provider) { return Convert.ToUInt64(Number); }

        public object ToType(Type conversionType, IFormatProvider provider)
        {
            if (conversionType == typeof(string))
                return ToString();
            return Convert.ChangeType(Number, conversionType, provider);
        }

        #endregion
    }
}
