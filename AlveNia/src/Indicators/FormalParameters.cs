using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text;
using ReadWriteLib;

namespace AlveNia.Indicators
{
	/// <summary>
	/// Named parameters of an indicator, such as "Period" or "Source", kept in the order they were
	/// added. An absent key reads null. The converter shows each entry as its own row in a property
	/// grid.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(MyHashtableConverter))]
	public class FormalParameters : OrderedDictionary, ICloneable, IReadWritable
	{
		[NonSerialized]
		private ReadWriteHelper m_RW = null;

		public FormalParameters()
		{
		}

		protected FormalParameters(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public bool ContainsKey(string key)
		{
			return Contains(key);
		}

		/// <summary>
		/// Copies the entries into a new table; the values themselves are ints, doubles, strings and
		/// enums, so the copy shares nothing that can change.
		/// </summary>
		public object Clone()
		{
			FormalParameters copy = new FormalParameters();
			foreach (DictionaryEntry entry in this)
				copy.Add(entry.Key, entry.Value);
			return copy;
		}

		/// <summary>
		/// The values in order, e.g. "14, Close"; indicators show it in brackets after their name.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (DictionaryEntry entry in this)
			{
				if (sb.Length > 0)
					sb.Append(", ");
				sb.Append(entry.Value);
			}
			return sb.ToString();
		}

		#region IReadWritable Members

		public ReadWriteHelper RW_Helper
		{
			get
			{
				if (m_RW == null)
					m_RW = new ReadWriteHelper(this);
				return m_RW;
			}
		}

		public RW_Version RW_Version
		{
			get { return new RW_Version(1); }
		}

		/// <summary>
		/// Each entry is its key, the full name of its value type and the value; enums are found by
		/// that name in this assembly.
		/// </summary>
		public void Read_v1(ReadWriter rw)
		{
			Clear();
			int count = rw.ReadInt("Count");
			for (int i = 0; i < count; i++)
			{
				string key = rw.ReadString("Key" + i);
				string typeName = rw.ReadString("Type" + i);
				object value;
				if (typeName == typeof(int).FullName)
					value = rw.ReadInt("Value" + i);
				else if (typeName == typeof(double).FullName)
					value = rw.ReadDouble("Value" + i);
				else if (typeName == typeof(bool).FullName)
					value = rw.ReadBool("Value" + i);
				else if (typeName == typeof(string).FullName)
					value = rw.ReadString("Value" + i);
				else
					value = Enum.ToObject(Type.GetType(typeName, true), rw.ReadEnum("Value" + i));
				Add(key, value);
			}
		}

		public void Write(ReadWriter rw)
		{
			rw.Write("Count", Count);
			int i = 0;
			foreach (DictionaryEntry entry in this)
			{
				object value = entry.Value;
				rw.Write("Key" + i, entry.Key.ToString());
				rw.Write("Type" + i, value.GetType().FullName);
				if (value is int)
					rw.Write("Value" + i, (int)value);
				else if (value is double)
					rw.Write("Value" + i, (double)value);
				else if (value is bool)
					rw.Write("Value" + i, (bool)value);
				else if (value is string)
					rw.Write("Value" + i, (string)value);
				else
					rw.WriteEnum("Value" + i, value);
				i++;
			}
		}

		#endregion
	}
}
