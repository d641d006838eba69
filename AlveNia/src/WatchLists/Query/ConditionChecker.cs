/*
 * Abstract base for one test on a watch-list field: subclasses check a value in memory, supply an
 * editor control, build a DataView row filter string, and save or load themselves.
 */
using System;

namespace AlveNia.WatchLists.Query
{
	
	using System.Windows.Forms;
	using ReadWriteLib;


    [Serializable]
	public abstract class ConditionChecker : ReadWriteLib.IReadWritable
	{

		public abstract bool IsValid(object o);
		public abstract Control GetEditor(WLField field);


		public abstract string GetRowFilterString(string fieldName);

		/// <summary>
		/// IReadWritable implementation
		/// </summary>
		public abstract ReadWriteHelper RW_Helper { get; }
		public abstract RW_Version RW_Version { get; }

		public abstract void Read_v1(ReadWriteLib.ReadWriter rw);
		public abstract void Write(ReadWriteLib.ReadWriter rw);

	}
}
