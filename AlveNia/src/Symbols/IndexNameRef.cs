using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace AlveNia.Symbols
{
	/// <summary>
	/// Refers to an index of IndexMap by its full (mnemonic) name; the property grid shows the
	/// name and picks it from the map's list.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(IndexNameRefConverter))]
	[Editor(typeof(IndexNameRefEditor), typeof(UITypeEditor))]
	public class IndexNameRef
	{
		private string m_Name;

		public IndexNameRef(string name)
		{
			m_Name = name;
		}

		public string Name
		{
			get{ return m_Name; }
		}

		/// <summary>
		/// The symbol the map holds under Name; null when the map has no such index.
		/// </summary>
		public ISymbol ReferedSymbol
		{
			get{ return IndexMap.Instance.GetByName(m_Name); }
		}
	}
}
