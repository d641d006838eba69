/*
 * Maps fixed names to subfolders of the directory that holds the executing assembly and makes sure
 * each folder exists. The static constructor builds the table and creates any missing folders the
 * first time a member is used, so later property reads are plain dictionary lookups. Root is the
 * exception: it returns Application.StartupPath directly instead of reading the table.
 */
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace AlveNia.CommonTypes
{
	static class Folders
	{
		static Folders()        
		{	
			Assembly myAss = Assembly.GetExecutingAssembly();
			FileInfo fi = new FileInfo(myAss.Location);
			string path = fi.DirectoryName;

			_internalList= new Dictionary<string, string>();

			_internalList.Add("DataFolder", path + @"\Data");
            _internalList.Add("SymbolsCache", path + @"\Symbols");
            _internalList.Add("Workspaces", path + @"\Workspaces");
            _internalList.Add("Backgrounds", path + @"\Backgrounds");
			// Industries sits inside the Data folder. Directory.CreateDirectory creates any
			// missing parents, so the order in which folders are checked does not matter.
			_internalList.Add("Industries", path + @"\Data\Industries");
            _internalList.Add("Help", path + @"\Help");
			_internalList.Add("Cursors", path + @"\Cursors");
			_internalList.Add("Logs", path + @"\Logs");
			
			// Check that all folders exist, if not create them:
			foreach (string folderPath in _internalList.Values)
				CheckFolder(folderPath);
		}
		
		#region Public Interface
		public static string Root { get { return Application.StartupPath; } }
		public static string Industries { get { return _internalList["Industries"]; } }
		public static string DataFolder {get{return _internalList["DataFolder"];}}
		public static string BackGrounds {get{return _internalList["Backgrounds"];}}
		public static string SymbolsCache {get{return _internalList["SymbolsCache"];}}
		public static string Workspaces{get {return _internalList["Workspaces"];}}
		public static string Help{get {return _internalList["Help"];}}
		public static string Cursors{get {return _internalList["Cursors"];}}
		public static string Logs{get {return _internalList["Logs"];}}

		#endregion

		#region Private Members
		static Dictionary <string,string> _internalList;

		private static void CheckFolder(string path)
		{
			DirectoryInfo di = new DirectoryInfo(path);
			// Existing folders are left untouched, so repeated start-ups keep their contents.
			if (!di.Exists)
				Directory.CreateDirectory(path);
		}
		#endregion
	}
}
