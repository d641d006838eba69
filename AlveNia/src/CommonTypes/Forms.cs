/*
 * Lazily creates and caches a single instance of each of the application's file dialogs, forms and
 * panels in private static fields, and adds a few drawing and number-formatting helpers. Every
 * property getter checks its field for null, builds the object on first access, runs any one-time
 * setup (initial folder, filter, Initialize, InitializeByDefault) and then returns that same
 * reference on every later call. The fields are assigned only inside their getters, so anything
 * done to a dialog or form after its first use carries over to the next caller. The helpers fit
 * text into a box by shrinking its font, combine or invert colors, choose a symbol's font from its
 * leader flags, draw 52-week high/low marks and round a number according to how far it is from a
 * base value.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
#region Using Directives.

using AlveNia.Charts.UI;
using AlveNia.CommonTypes;
using AlveNia.CommonTypes.UI;
using AlveNia.Indicators.UI.IndicatorPalette;
using AlveNia.Indicators.UI.MAPanel;
using AlveNia.Main;
using AlveNia.MarketMap;
using AlveNia.Symbols;
using AlveNia.Symbols.Brokers.UI;
using AlveNia.Symbols.UI;
using AlveNia.TrainingMode.UI;
using AlveNia.Charts.Relativity;

#endregion
namespace AlveNia.CommonTypes
{
	public class Forms
	{
		#region File dialogs

		static OpenFileDialog m_BakDlg = null;
		public static OpenFileDialog BackgroundDialog
		{
			get
			{
				if(m_BakDlg == null)
				{
					m_BakDlg = new OpenFileDialog();
					// The starting folder is read only when the dialog is first built, so later
					// changes to Folders.BackGrounds do not reach the cached dialog.
					m_BakDlg.InitialDirectory = Folders.BackGrounds;
					// The filter alternates description and pattern, separated by pipes, so it
					// offers two choices: the three image types, then all files.
					m_BakDlg.Filter = "Images (*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF|All files (*.*)|*.*";
				}
				return m_BakDlg;
			}
		}

		static OpenFileDialog m_OpenWSDlg = null;
		public static OpenFileDialog OpenWorkSpaceDialog
		{
			get
			{
				if(m_OpenWSDlg == null)
				{
					m_OpenWSDlg = new OpenFileDialog();
					// LastWorkspace is read once, at creation, so the open dialog keeps this first
					// folder as its configured start.
					m_OpenWSDlg.InitialDirectory = AlveNia.CommonTypes.Preferences.Instance.LastWorkspace;
					// The filter label is built from the application title, giving "<title>
					// Workspaces (*.asw)" plus an all-files choice.
					m_OpenWSDlg.Filter = AlveNia.Main.MainDescr.ApplicationTitle+" Workspaces (*.asw)|*.asw|All files (*.*)|*.*";
				}
				return m_OpenWSDlg;
			}
		}

		static SaveFileDialog m_SaveWSDlg = null;
		public static SaveFileDialog SaveWorkSpaceDialog
		{
			get
			{
				if(m_SaveWSDlg == null)
				{
					// The save dialog is a separate instance from the open dialog, so each keeps
					// its own folder and file name between uses.
					m_SaveWSDlg = new SaveFileDialog();
					m_SaveWSDlg.InitialDirectory = AlveNia.CommonTypes.Preferences.Instance.LastWorkspace;
					m_SaveWSDlg.Filter = AlveNia.Main.MainDescr.ApplicationTitle+" Workspaces (*.asw)|*.asw|All files (*.*)|*.*";
				}
				return m_SaveWSDlg;
			}
		}

		#endregion
		#region Dynamic Forms

		static frmMain m_MainForm = null;
		public static frmMain Main
		{
			get
			{
				if(m_MainForm == null)
					m_MainForm = new frmMain();
				return m_MainForm;
			}
		}


		static frmBarChartProperties m_BarSeriesProperties = null;
		public static frmBarChartProperties BarSeriesProperties
		{
			get
			{
				if(m_BarSeriesProperties == null)
					m_BarSeriesProperties = new frmBarChartProperties();
				return m_BarSeriesProperties;
			}
		}

		static frmIndicatorProperties m_IndicatorProperties = null;
		public static frmIndicatorProperties InidcatorProperties
		{
			get
			{
				if(m_IndicatorProperties == null)
					m_IndicatorProperties = new frmIndicatorProperties();
				return m_IndicatorProperties;
			}
		}

		static frmRandomBarGenerator m_RandomBarGenerator = null;
		internal static frmRandomBarGenerator RandomBarGenerator
		{
			get
			{
				if(m_RandomBarGenerator == null)
					m_RandomBarGenerator = new frmRandomBarGenerator();
				return m_RandomBarGenerator;
			}
		}

		static frmIndicatorThresholds m_IndicatorThresholds = null;
		internal static frmIndicatorThresholds IndicatorThresholds
		{
			get
			{
				if(m_IndicatorThresholds == null)
					m_IndicatorThresholds = new frmIndicatorThresholds();
				return m_IndicatorThresholds;
			}
		}

		static frmPreferences m_frmPreferences = null;
		public static frmPreferences Preferences
		{
			get
			{
				if(m_frmPreferences == null)
				{
					m_frmPreferences = new frmPreferences();
				}
				return m_frmPreferences;
			}
		}

		/// <summary>
		/// This field belongs to the BarSeriesPanel property further down, after the indicator
		/// palette.
		/// </summary>
		static frmBarSeriesPanel m_frmBarSeriesPanel = null;

		static AlveNia.Indicators.UI.IndicatorPalette.frmIndicatorPalette m_frmIndicatorPalette = null;
		public static AlveNia.Indicators.UI.IndicatorPalette.frmIndicatorPalette IndicatorPalette
		{
			get	
			{
				if(m_frmIndicatorPalette == null)
				{
					m_frmIndicatorPalette = new AlveNia.Indicators.UI.IndicatorPalette.frmIndicatorPalette();
				}
				return m_frmIndicatorPalette;
			}
		}

		public static frmBarSeriesPanel BarSeriesPanel
		{
			get
			{
				if(m_frmBarSeriesPanel == null)
				{
					m_frmBarSeriesPanel = new frmBarSeriesPanel();
				}
				return m_frmBarSeriesPanel;
			}
		}

		static frmBeaconPanel m_GlobalPanel = null;
		public static frmBeaconPanel GlobalPanel
		{
			get
			{
				if(m_GlobalPanel == null)
				{
					m_GlobalPanel = new frmBeaconPanel();
					// Initialize runs once, right after construction and before the panel is first
					// returned; later reads skip it.
					m_GlobalPanel.Initialize();
				}
				return m_GlobalPanel;
			}
		}

		static frmRelstrength m_RelStrength = null;
		public static frmRelstrength RelStrength
		{
			get
			{
				if(m_RelStrength == null)
				{
					m_RelStrength = new frmRelstrength();
				}
				return m_RelStrength;
			}
		}

		/// <summary>
		/// Reports whether the relative strength form has been created without creating it; reading
		/// RelStrength instead would build the form as a side effect.
		/// </summary>
		public static bool IsRelSterngthExists
		{
			get
			{
				return m_RelStrength != null;
			}
		}
		
		static frmWatchListView m_frmWatchListView = null;
		public static frmWatchListView WatchListPanel
		{
			get
			{
				if(m_frmWatchListView == null)
				{
					m_frmWatchListView = new  frmWatchListView();
					// Default setup runs only on the creating call, so later reads return the list
					// as callers last left it.
					m_frmWatchListView.InitializeByDefault();
				}

				return m_frmWatchListView;
			}
		}

		static frmMAPanel m_MAPanel = null;
		public static frmMAPanel MAPanel
		{
			get
			{
				if(m_MAPanel == null)
				{
					m_MAPanel = new frmMAPanel();
				}

				return m_MAPanel;
			}
		}

		static AboutBox m_AboutBox = null;

		public static AboutBox AboutBox
		{
			get
			{
				if(m_AboutBox == null)
				{
					m_AboutBox = new AboutBox();
				}
				return m_AboutBox;
			}
		}

		/// <summary>
		/// The field is typed by the interface while the getter builds the concrete frmDataManager,
		/// so callers reach only the interface's members.
		/// </summary>
		static IfrmDataManager m_DataManager = null;
		public static IfrmDataManager DataManager
		{
			get
			{
				if(m_DataManager == null)
				{
					m_DataManager = new AlveNia.Symbols.UI.frmDataManager();
				}
				return m_DataManager;
			}
		}

		static frmTrainingModeSettings m_TrainingSettings = null;
		public static frmTrainingModeSettings TrainingSettings
		{
			get
			{
				if(m_TrainingSettings == null)
				{
					m_TrainingSettings = new frmTrainingModeSettings();
				}
				return m_TrainingSettings;
			}
		}

		static DataWindow m_DataWindow = null;
		public static DataWindow DataWindow
		{
			get
			{
				if(m_DataWindow == null)
				{
					m_DataWindow = new DataWindow();
				}
				return m_DataWindow;
			}
		}

		static frmIPItemControlOrder m_IPItemControlOrder = null;

		public static frmIPItemControlOrder IPItemControlOrder
		{
			get
			{
				if(m_IPItemControlOrder == null)
				{
					m_IPItemControlOrder = new frmIPItemControlOrder();
				}
				return m_IPItemControlOrder;
			}
		}

		static DrawingToolProperties m_DrawingToolProperties = null;

		public static DrawingToolProperties DrawingToolProperties
		{
			get
			{
				if(m_DrawingToolProperties == null)
				{
					m_DrawingToolProperties = new DrawingToolProperties();
				}
				return m_DrawingToolProperties;
			}
		}

		static frmMagnifGlass m_MagnifGlass =null;
		public static frmMagnifGlass MagnifGlass
		{
			get
			{
				if(m_MagnifGlass == null)
				{
					m_MagnifGlass = new frmMagnifGlass();
				}
				return m_MagnifGlass;
			}
		}

		private static frmWhatIfSettings m_WhatIfSymbol = null;
		public static frmWhatIfSettings WhatIfSymbol
		{
			get
			{
				if(m_WhatIfSymbol ==null)
					m_WhatIfSymbol = new frmWhatIfSettings();
				return m_WhatIfSymbol;
			}
		}

		static frmChartWindowOptions m_ChartWindowOptions = null;

		public static frmChartWindowOptions ChartWindowOptions
		{
			get
			{
				if(m_ChartWindowOptions == null)
				{
					m_ChartWindowOptions = new frmChartWindowOptions();
				}
				return m_ChartWindowOptions;
			}
		}
		#endregion

		#region Panel properties


		static frmRelativityPanel m_RelativityPanel = null;
		public static frmRelativityPanel RelativityPanel
		{
			get
			{
				if(m_RelativityPanel == null)
				{
					m_RelativityPanel = new frmRelativityPanel();
				}
				return m_RelativityPanel;
			}
		}

		static frmMarketMap m_MarketMap = null;
		public static frmMarketMap MarketPampPanel
		{
			get
			{
				if(m_MarketMap == null)
				{
					m_MarketMap = new frmMarketMap();
				}
				return m_MarketMap;
			}
		}
		#endregion
        #region Symbol edit UI

		static OrderWindow m_OrderWindow = null;
		internal static OrderWindow OrderWindow
		{
			get
			{
				if(m_OrderWindow == null)
					m_OrderWindow = new OrderWindow();

				return m_OrderWindow;
			}
		}

		static SymbolNameMapEditor m_NameMapEditor = null;
		internal static SymbolNameMapEditor SymbolNameMapEditor
		{
			get
			{
				if(m_NameMapEditor == null)
					m_NameMapEditor = new SymbolNameMapEditor();

				return m_NameMapEditor;
			}
		}
		#endregion

		#region Helpers

		/// <summary>
		/// Calculate maximum font size when text should be fit into the
		/// specified bound in horizontal direction
		/// </summary>
		public static SizeF CalculateMaximumFont(Graphics g, string text, 
			ref Font f, int height, int width)
		{
			RectangleF rect = new RectangleF(0,0,width,height); 
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			// FSize starts at the caller's font size and drops by one point on each pass.
			float FSize = f.Size;
			// If the text already fits both bounds, the loop is skipped and the caller's font is
			// left untouched.
			SizeF textSize = g.MeasureString(text, f);
			// The loop runs while either the height or the width is exceeded; for example a
			// 12-point font measuring 130 wide against a width of 100 goes to 11, then 10, until a
			// measurement fits.
			while(textSize.Height > height || textSize.Width > width)
			{
				textSize = g.MeasureString(text, f);
				// Each pass measures with the font from the previous pass, so the returned size
				// can belong to a font one point larger than the one left in f. The loop stops
				// once the size would reach zero or below, leaving f above zero even if the text
				// still does not fit.
				if(--FSize <= 0)
					break;
				// Because f is passed by ref, the caller's variable ends up holding the last font
				// made here; the new font keeps only the family, taking its style from the
				// constructor default and its size in points.
				f = new Font(f.FontFamily, FSize);
			}
			return textSize;
		}

		public static System.Drawing.Color XorColor(System.Drawing.Color col1, System.Drawing.Color col2)
		{
            // Each channel is XORed separately, so results stay within 0–255 and alpha is opaque;
            // for example (255,0,128) with (15,15,15) gives (240,15,143).
            return Color.FromArgb(col1.R ^ col2.R, col1.G ^ col2.G,col1.B ^ col2.B);
		}

		public static System.Drawing.Color InvertColor(System.Drawing.Color col)
		{
			// Each channel is normally subtracted from 255, but a channel strictly between 100 and
			// 150 is subtracted from 150 instead, so mid-tones become dark rather than another
			// mid-tone: R=200 gives 55, R=120 gives 30, and R=100 gives 155 because the bounds are
			// excluded.
			byte rcolor = 255;
			byte gcolor = 255;
			byte bcolor = 255;
			if(col.R < 150 && col.R > 100)
				rcolor = 150;
			if( col.G < 150 && col.G > 100)
				gcolor = 150;
			if( col.B < 150 && col.B > 100)
				bcolor = 150;
			return Color.FromArgb(rcolor - col.R, gcolor - col.G, bcolor - col.B);
		}

		public static Font GetSymbolFont(ISymbol s, Font defaultFont)
		{
			// Leader fonts apply only when the preference is on; the market sector flag is tested
			// first, so a symbol flagged as both leaders gets the market sector font.
			if(AlveNia.CommonTypes.Preferences.Instance.UseLeaderIdentification)
			{
				Leader le = s.Properties.Leader;
				if((le & Leader.MarketSector) != Leader.None)
					return AlveNia.CommonTypes.Preferences.Instance.MarketSectorLeaderFont;
				if((le & Leader.Industry) != Leader.None)
					return AlveNia.CommonTypes.Preferences.Instance.IndustryLeaderFont;
			}
			return defaultFont;
		}

		public static void Draw25HighLight(Graphics g, RectangleF rect, Color col, ISymbol s)
		{
			// Nothing is drawn when the preference is off. The 2-pixel lines sit 3 pixels in from
			// the left and top and 4 pixels in from the right and bottom.
			if(AlveNia.CommonTypes.Preferences.Instance.Use52HighLowHighLight)
			{
				Pen p = new Pen(col, 2);
				if(s.StatInfo.IsHigh52Near)
					g.DrawLine(p, rect.Left + 3, rect.Top + 3, rect.Right - 4, rect.Top + 3);
				if(s.StatInfo.IsLow52Near)
					g.DrawLine(p, rect.Left + 3, rect.Bottom - 4, rect.Right - 4, rect.Bottom - 4);
			
				Brush g_brush = new SolidBrush(Color.Green);
				Brush r_brush = new SolidBrush(Color.Red);
				Font f = new Font("Arial",10,FontStyle.Bold);

				// Both stars are drawn at the same top-left point, so when both flags are set the
				// red star, drawn second, covers the green one.
				if(s.StatInfo.IsHigh52Today)
					g.DrawString("*", f, g_brush, rect.Left, rect.Top);
				if(s.StatInfo.IsLow52Today)
					g.DrawString("*", f, r_brush, rect.Left, rect.Top);
			}
		}
		/// <summary>
		/// It calculates number of significan digits and compare two number to flatten out
		/// difference between them
		/// </summary>
		public static double ScaleNumberDouble(double x, double baseNum)
		{
			// A zero difference has no logarithm (Log10 of 0 is negative infinity), so this case
			// returns 0 before the log is taken.
			if(x-baseNum == 0)
				return 0;

			// The cast truncates the base-10 exponent of the gap toward zero: a gap of 250 gives
			// 2, a gap of 5 gives 0 and a gap of 0.03 gives -1.
			int bignam =(int) Math.Log10(Math.Abs(x-baseNum));
			// A gap of 10 or more returns x with its fraction cut off, e.g. 12345.7 becomes 12345;
			// smaller gaps keep 2 - bignam decimals, so a gap of 0.03 keeps 3 and a gap of 5 keeps
			// 2. The cap of 15 matches the largest digit count Math.Round accepts, which a gap
			// such as 1e-20 (needing 22) would exceed.
			if(bignam > 0)
				return (int)x;
			else
				return Math.Round(x,Math.Min(15, 2-bignam));
		}

		public static string ScaleNumber(double x, double baseNum)
		{
			// The rounded value is turned into text with default ToString, so the decimal
			// separator follows the current culture.
			return ScaleNumberDouble(x, baseNum).ToString();
		}

		#endregion
	}
}
