/*
 * Static shortcuts to the document area of the main form's DockPanel for counting, closing,
 * listing and reading the active document.
 */
using System.Collections.Generic;
using static AlveNia.CommonTypes.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace AlveNia.Main
{
	public static class Documents
	{
		public static int Count
		{
			get {return AlveNia.CommonTypes.Forms.Main.DockPanel.DocumentsCount;}
		}
		public static void		CloseAll()
		{
			AlveNia.CommonTypes.Forms.Main.CloseAllDocuments();
		}
		public static void		CloseAllButThis(IDockContent document)
		{
			AlveNia.CommonTypes.Forms.Main.CloseAllButDocument(document);
		}
		public static List<frmChart>	AllCharts
		{
			get
			{
				// A new list is built on each read, so documents opened or closed later are not
				// reflected in it.
				var charts = new List<frmChart>();
				foreach(IDockContent d in AlveNia.CommonTypes.Forms.Main.DockPanel.Documents)
				{
					var chart = d as frmChart;
					if(chart != null) charts.Add(chart);
				}
				return charts;
			}
		}
		public static DocumentWindow	ActiveDocument
		{
			// This is null when no document is active or the active one is not a DocumentWindow.
			get {return AlveNia.CommonTypes.Forms.Main.DockPanel.ActiveDocument as DocumentWindow;}
		}
	}
}
