using System;
using System.Collections.Generic;
using System.IO;

using AlveNia.CommonTypes;

namespace AlveNia.Main
{
	/// <summary>
	/// Names of the symbols opened last, newest first, kept one per line in Data\RecentSymbols.txt.
	/// </summary>
	public class RecentSymbols : List<string>
	{
		private const int MaxCount = 20;
		private static readonly string FILE_NAME = Folders.DataFolder + @"\RecentSymbols.txt";
		private static RecentSymbols m_Self;

		private RecentSymbols() { }

		/// <summary>
		/// Loaded on first use; a missing or unreadable file gives an empty list.
		/// </summary>
		public static RecentSymbols Instance
		{
			get
			{
				if (m_Self == null)
				{
					m_Self = new RecentSymbols();
					try
					{
						if (File.Exists(FILE_NAME))
							foreach (string line in File.ReadAllLines(FILE_NAME))
								if (line.Trim().Length > 0 && m_Self.Count < MaxCount)
									((List<string>)m_Self).Add(line.Trim());
					}
					catch (Exception)
					{ }
				}
				return m_Self;
			}
		}

		/// <summary>
		/// Moves name to the top, dropping the oldest names beyond MaxCount. Empty names are
		/// ignored.
		/// </summary>
		public new void Add(string name)
		{
			if (string.IsNullOrEmpty(name)) return;
			RemoveAll(delegate(string s) { return string.Equals(s, name, StringComparison.OrdinalIgnoreCase); });
			Insert(0, name);
			if (Count > MaxCount)
				RemoveRange(MaxCount, Count - MaxCount);
		}

		/// <summary>
		/// A failed write is ignored.
		/// </summary>
		public void Save()
		{
			try
			{
				File.WriteAllLines(FILE_NAME, ToArray());
			}
			catch (Exception)
			{ }
		}
	}
}
