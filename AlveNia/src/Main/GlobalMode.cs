/*
 * Switches the shared chart interaction mode and keeps the rest of the window in step with it.
 * Each mode method sets ChartSet.Mode, installs or removes a message filter, and refreshes the
 * status label and the form's check marks. The single, lazily created instance is itself the
 * filter; while a mode other than normal is active, it watches for the Escape key and returns
 * everything to normal mode.
 */
using System.Windows.Forms;
using AlveNia.Charts;
using static AlveNia.CommonTypes.Forms;
using AlveNia.Symbols;


namespace AlveNia.Main
{
	public class GlobalMode : IMessageFilter
	{

		public static GlobalMode Instance
		{
			get
			{
				if (m_Instance == null)
					m_Instance = new GlobalMode();
				return m_Instance;
			}
		}

		private static GlobalMode m_Instance = null;

		/// <summary>
		/// Number of times the instance is registered as a message filter; StartKeyboardTracking
		/// keeps this at one at most.
		/// </summary>
		private int m_MessageFilterCount = 0;

		public static Cursor ModeCursor
		{
			get
			{
				Cursor ret = Cursors.Default;
				// Normal mode and any mode not listed get the default cursor.
				switch(ChartSet.Mode)
				{
					case ChartSet.ModeType.ApplyDrawingTool:
						ret =  AmpleCursors.ApplyDrawingTool;
						break;
					case ChartSet.ModeType.DateSelection:
						ret = AmpleCursors.SelectOnChart; 
						break;
					case ChartSet.ModeType.MagnifGlass:
						ret =  AmpleCursors.MagnifyingGlass; 
						break;
					case ChartSet.ModeType.Zoom:
						ret = AmpleCursors.ZoomBox; 
						break;
				}
				return ret;
			}
		}

		#region Keyboard
		//when we attached to chart, we will add this
		//message filters to track
		//some keyboard messages
		void StartKeyboardTracking()
		{
			// Removing first keeps repeated mode switches from registering the filter more than
			// once.
			EndKeyboardTracking();
			Application.AddMessageFilter(Instance);
			m_MessageFilterCount++;
		}

		void EndKeyboardTracking()
		{
			while(m_MessageFilterCount > 0)
			{
				Application.RemoveMessageFilter(Instance);
				m_MessageFilterCount--;
			}
		}

		static void UpdateGui()
		{
			switch(ChartSet.Mode)
			{
				case ChartSet.ModeType.DateSelection:
					AlveNia.CommonTypes.Forms.Main.tslBackgroundAction.Text = TrainingMode.TrainingDescr.BackgroundActionText;
					break;
				case ChartSet.ModeType.MagnifGlass:
					AlveNia.CommonTypes.Forms.Main.tslBackgroundAction.Text = Charts.ChartsDescr.MagnifGlassBackgroundAction;
					break;
				case ChartSet.ModeType.Zoom:
					AlveNia.CommonTypes.Forms.Main.tslBackgroundAction.Text = Charts.ChartsDescr.ZoomBoxBackgroundActionText;
					break;
				case ChartSet.ModeType.ApplyDrawingTool:
					AlveNia.CommonTypes.Forms.Main.tslBackgroundAction.Text = Charts.ChartsDescr.DrawingToolBackgroundAction;
					break;
				case ChartSet.ModeType.Normal:
					// Returning to normal mode also clears the status text and hides the
					// magnifying glass.
					AlveNia.CommonTypes.Forms.Main.tslBackgroundAction.Text = "";
					MagnifGlass.Hide(); 
					break;
			}
			AlveNia.CommonTypes.Forms.Main.UpdateGlobalFormChecks();
		}

		//ChartZoom

		public static void DateSelection()
		{
			ChartSet.Mode = ChartSet.ModeType.DateSelection;
			Instance.StartKeyboardTracking();
			UpdateGui();
		}

		public static void ChartZoom()
		{
			ChartSet.Mode = ChartSet.ModeType.Zoom;
			Instance.StartKeyboardTracking();
			UpdateGui();
		}

		//MagnifGlass
		public static void MagnifyingGlass()
		{
			// Temporary drawing-tool data is discarded when switching away from the drawing tool.
			if(ChartSet.Mode == ChartSet.ModeType.ApplyDrawingTool)
				ChartSet.DrawingTool.ClearTemporaryData();
			ChartSet.Mode = ChartSet.ModeType.MagnifGlass;
			Instance.StartKeyboardTracking();
			UpdateGui();
		}


		//DrawingTool
		public static void DrawingTool()
		{
			ChartSet.Mode = ChartSet.ModeType.ApplyDrawingTool;
			Instance.StartKeyboardTracking();
			UpdateGui();
		}

		//SetChartMode
		public static void SetChartMode(ChartSet.ModeType mode)
		{
			ChartSet.Mode = mode;
			if(mode != ChartSet.ModeType.Normal)
				Instance.StartKeyboardTracking();
			else
				Instance.EndKeyboardTracking();
			UpdateGui();
		}


		//Normal
		public static void Normal()
		{
			Instance.EndKeyboardTracking();
			// These checks read the old mode, so they must run before Mode is set to Normal.
			if(ChartSet.Mode == ChartSet.ModeType.MagnifGlass)
			{
				foreach(frmChart frm in Documents.AllCharts)
					frm.ChartSet.HideCrosshair ();
			}
			if(ChartSet.Mode == ChartSet.ModeType.ApplyDrawingTool)
				ChartSet.DrawingTool.ClearTemporaryData();
			ChartSet.Mode = ChartSet.ModeType.Normal;
			Cursor.Current = Cursors.Default;
			UpdateGui();
		}


		#region IMessageFilter Members

		public bool PreFilterMessage(ref Message m)
		{
			// 0x0100 is the Win32 WM_KEYDOWN message and 27 is the Escape virtual key; pressing
			// Escape returns to normal mode.
			if (m.Msg == 0x0100 && ((int)m.WParam) == 27)
			{
				Normal();
			}

			// Returning false lets every message, Escape included, continue to its normal
			// destination.
			return false;
		}

		#endregion
		#endregion
	}
}
