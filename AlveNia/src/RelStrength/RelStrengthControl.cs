/*
 * Shows a grid of indicator values for every pair of symbols, with the symbols of m_NumerList as
 * columns and those of m_DenumerList as rows. Each cell holds the last value of the indicator that
 * m_Parameters selects, computed on the column and row series. Update events from both live lists,
 * and edits made through menus, presets or chart synchronization, all end in RefreshState.
 * RefreshState rebuilds the grid through GetRealData, or shows the link label when there are no
 * columns. State is saved either as a fixed sequence of BinaryFormatter objects or through keyed
 * ReadWriter entries. Both lists must exist before SubscribeToEvents, RefreshState or any event
 * handler runs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using Mommo.Data;

using Wintellect.PowerCollections;


using AlveNia.Indicators;
using AlveNia.Charts.Core;
using AlveNia.Charts;
using AlveNia.Symbols.Data;
using static AlveNia.CommonTypes.Forms;
using AlveNia.Symbols;
using AlveNia.Symbols.UI;
using AlveNia.Main;
using AlveNia.UsageStatistics;
using AlveNia.CommonTypes;




namespace AlveNia.RelStrength
{
	public class RelStrengthControl : System.Windows.Forms.UserControl, IfrmRelativeStrength, System.IDisposable, ReadWriteLib.IReadWritable
	{
		/// <summary>
		/// Column symbols, each passed to the indicator as the first series. The list is created
		/// for m_Parameters.Periodicity and holds Interval + 10 bars.
		/// </summary>
		private AlveNia.Symbols.RealTimeSymbolList m_NumerList;
		/// <summary>
		/// Row symbols, each passed as the second series. It also holds the preset symbols tracked
		/// in m_Additioonal.
		/// </summary>
		private AlveNia.Symbols.RealTimeSymbolList m_DenumerList;
		/// <summary>
		/// Upper end of the finite cell values from the last GetRealData. It is forced above zero,
		/// and when AutoCalc is set CellFormatting copies it into Coloring.Up.
		/// </summary>
		private double m_MaxVal;
		/// <summary>
		/// Lower end of that range, forced below zero. While both bounds are still 0, before any
		/// GetRealData, every cell is painted yellow.
		/// </summary>
		private double m_MinVal;
		private RelStrengthParameters m_Parameters = new RelStrengthParameters();
		/// <summary>
		/// Symbols that the current level preset appended to m_DenumerList, kept so that
		/// RemoveAdditional can take exactly those out before the next preset is added.
		/// </summary>
		private System.Collections.Generic.List<ISymbol> m_Additioonal = new List<ISymbol>();
		/// <summary>
		/// Symbols of the active chart that synchronization added as columns. Entries that were
		/// already columns are dropped from this list, so that removing the external symbols leaves
		/// user columns in place.
		/// </summary>
		private System.Collections.Generic.IList<ISymbol> m_ExernalSymbols = new List<ISymbol>();
		/// <summary>
		/// The list (columns or rows) that the context menu and the add actions act on. Handlers
		/// take the current cell's column index or row index depending on which list this is.
		/// </summary>
		private AlveNia.Symbols.RealTimeSymbolList m_ContextList;
		private ContextMenuStrip contextGrig;
		private ToolStripMenuItem tsAddSymbol;
		private ToolStripMenuItem tsRemoveSymbol;
		private ToolStripMenuItem tsShowOnActiveChart;
		private ToolTip toolTip1;
		private MyGridView dataGridView1;
		private ContextMenuStrip m_ContextPanel;
		private ToolStripMenuItem sToolStripMenuItem;
		private Crad.Windows.Forms.Actions.ActionList actionList1;
		private Crad.Windows.Forms.Actions.Action actShowParameters;
		private ToolStripMenuItem ddToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStrip toolStrip1;
		/// <summary>
		/// Its Tag holds the selected level 0, 1 or 2 as set by SelectLevelItem, and that value is
		/// what gets saved as the selector.
		/// </summary>
		private ToolStripDropDownButton levelStripDropDownButton1;
		private ToolStripMenuItem industryToolStripMenuItem;
		private ToolStripMenuItem instrumentToolStripMenuItem;
		private ToolStripMenuItem geographyToolStripMenuItem;
		private ToolStripButton btSyncro;
		private Crad.Windows.Forms.Actions.Action actAddCol;
		private Crad.Windows.Forms.Actions.Action actAddRow;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem relativeStrengthToolStripMenuItem;
		private ToolStripMenuItem sToolStripMenuItem1;
		private ToolStripMenuItem fToolStripMenuItem;
		private ToolStripMenuItem gfToolStripMenuItem;
		private ToolStrip tsRelStrength;
		private ToolStripButton toolStripButton1;
		private ToolStripButton toolStripButton2;
		private ToolStripButton toolStripButton3;
		private LinkLabel linkLabel1;
		private ToolStripDropDownButton calculationDropDownButton;
		private ToolStripMenuItem relativeStrengthToolStripMenuItem1;
		private ToolStripMenuItem pirsonCorellationToolStripMenuItem;
		/// <summary>
		/// True while InitializeDefault or Read_v1 run, so timeframe changes made during setup are
		/// not counted in usage statistics.
		/// </summary>
		private bool m_IsAutomat = false;
		private ToolStripComboBox cbTimeframe;
		private ToolStripMenuItem tsCompareWithLeader;
		private ToolStripMenuItem tsShowOnNewChart;

		public MenuStrip MainMenu
		{
			get { return menuStrip1; }
		}

		public ToolStrip MyToolStrip
		{
			get
			{ return tsRelStrength;}	
		}

		/// <summary>
		/// Writes six objects in a fixed order that the stream constructor reads back in the same
		/// order. Changing the order or the count makes old streams fail to load, and the
		/// constructor then falls back to defaults.
		/// </summary>
		public void SaveToStream(Stream file) 
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Serialize(file,m_NumerList);
			bf.Serialize(file,m_DenumerList);
			bf.Serialize(file,m_Parameters);
			bf.Serialize(file, m_Additioonal);	
			int selector = (int) levelStripDropDownButton1.Tag;
			bf.Serialize(file, selector);
			bf.Serialize (file, actShowParameters.Checked);

		}


		/// <summary>
		/// Both symbol lists stay null here until InitializeDefault or Read_v1 creates them, and
		/// the provider handlers subscribed below dereference those lists.
		/// </summary>
		public RelStrengthControl()
		{		
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Primary timeframes, then a separator entry, then the alternatives.
			// cbTimeframe_SelectedIndexChanged steps past the separator when it is selected.
			cbTimeframe.Items.AddRange( TimeFrame.PrimaryTimeFrames );
			cbTimeframe.Items.Add( TimeFrame.ListSeparator );
			cbTimeframe.Items.AddRange( TimeFrame.AlternativeTimeFrames );
			
			// These handlers on the shared provider instance are removed again in DisposeMy.
			SymbolProvider.Instance.SymbolRemoved+=new SymbolEventHandler(Table_SymbolRemoved);
			SymbolProvider.Instance.SymbolModified+=new SymbolEventHandler(Table_SymbolModified);
		}

		/// <summary>
		/// Takes a deleted symbol out of both lists before rebuilding, so GetRealData never looks
		/// up a proxy for it.
		/// </summary>
		void Table_SymbolRemoved(SymbolEventArgs e)
		{
			if (m_DenumerList.Contains(e.Symbol))
				m_DenumerList.Remove(e.Symbol);
			if (m_NumerList.Contains(e.Symbol))
				m_NumerList.Remove(e.Symbol);
			RefreshState();
		}

		void Table_SymbolModified(SymbolEventArgs e)
		{
			RefreshState();
		}

		

		/// <summary>
		/// Builds the default state with m_IsAutomat raised, so the timeframe selection is not
		/// counted in statistics. Both lists are created before SelectTimeFrameItem because a
		/// change of selection runs PropertyChanged, which resizes both lists. For example,
		/// Interval 20 gives lists of 30 bars.
		/// </summary>
		public void InitializeDefault()
		{
			m_IsAutomat = true;
			if (!DesignerDetector.IsComponentInDesignMode(this))
			{
				SelectLevelItem((int)industryToolStripMenuItem.Tag);
				m_NumerList = new RealTimeSymbolList(m_Parameters.Periodicity, m_Parameters.Interval + 10);
				m_DenumerList = new RealTimeSymbolList(m_Parameters.Periodicity, m_Parameters.Interval + 10);
				SelectTimeFrameItem(m_Parameters.Periodicity);
				AddIndustrySymbols();
				SubscribeToEvents();
				RefreshState();
			}
			m_IsAutomat = false;
		}
		/// <summary>
		/// Restores the state in the order SaveToStream wrote it. Any exception while reading, such
		/// as a short or foreign stream, discards what was read and rebuilds the defaults.
		/// </summary>
		public RelStrengthControl(System.IO.Stream file)
		{
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			cbTimeframe.Items.AddRange( TimeFrame.PrimaryTimeFrames );
			cbTimeframe.Items.Add( TimeFrame.ListSeparator );
			cbTimeframe.Items.AddRange( TimeFrame.AlternativeTimeFrames );
			SymbolProvider.Instance.SymbolRemoved+=new SymbolEventHandler(Table_SymbolRemoved);
			SymbolProvider.Instance.SymbolModified+=new SymbolEventHandler(Table_SymbolModified);
			// Sets the level first so that the button's Tag holds an int even if reading fails
			// before the selector is reached.
			SelectLevelItem((int)industryToolStripMenuItem.Tag);
			bool error = false;
			try
			{
				BinaryFormatter bf = new BinaryFormatter();
				m_NumerList = (RealTimeSymbolList)bf.Deserialize(file);
				m_DenumerList = (RealTimeSymbolList)bf.Deserialize(file);
				m_Parameters = (RelStrengthParameters)bf.Deserialize(file);
				m_Additioonal = (List<ISymbol>)bf.Deserialize(file);
				int selector = (int)bf.Deserialize (file);
				SelectLevelItem(selector);
				actShowParameters.Checked = (bool) bf.Deserialize (file);
			}
			catch (Exception)
			{
				error = true;
			}

			if (error)
				InitializeDefault();
			// Aligns the calculation button and the timeframe combo with whichever parameters
			// ended up loaded.
			SelectCalculationItem( m_Parameters.Calculation );

			SubscribeToEvents();
		}

		/// <summary>
		/// Copies the tag, image and text of menu item 0, 1 or 2 onto the level button. Any other
		/// value leaves the button as it was.
		/// </summary>
		private void SelectLevelItem(int item)
		{
			switch(item)
			{
				case 0:
					levelStripDropDownButton1.Tag=industryToolStripMenuItem.Tag;
					levelStripDropDownButton1.Image=industryToolStripMenuItem.Image;
					levelStripDropDownButton1.Text=industryToolStripMenuItem.Text;
					break;
				case 1:
					levelStripDropDownButton1.Tag=instrumentToolStripMenuItem.Tag;
					levelStripDropDownButton1.Image=instrumentToolStripMenuItem.Image;
					levelStripDropDownButton1.Text=instrumentToolStripMenuItem.Text;
					break;
				case 2:
					levelStripDropDownButton1.Tag=geographyToolStripMenuItem.Tag;
					levelStripDropDownButton1.Image=geographyToolStripMenuItem.Image;
					levelStripDropDownButton1.Text=geographyToolStripMenuItem.Text;
					break;
			}
		}

		/// <summary>
		/// Values other than the two handled cases leave the button unchanged and only reselect the
		/// timeframe.
		/// </summary>
		private void SelectCalculationItem(CalculationType it)
		{
			switch(it)
			{
				case CalculationType.PearsonCorrelation:
					calculationDropDownButton.Tag=CalculationType.PearsonCorrelation;
					calculationDropDownButton.Text=RelStrengthDescr.PCShortName;
					calculationDropDownButton.ToolTipText=RelStrengthDescr.PCName;
					calculationDropDownButton.Image=Icons.correlation;
					break;
				case CalculationType.RelativeStrength:
					calculationDropDownButton.Tag=CalculationType.RelativeStrength;
					calculationDropDownButton.Text=RelStrengthDescr.RSShortName;
					calculationDropDownButton.Image=Icons.relative_strength;
					calculationDropDownButton.ToolTipText=RelStrengthDescr.RSName;
					break;
				
			}
			SelectTimeFrameItem(m_Parameters.Periodicity);
		}
		
		#region IfrmRelativeStrength Members

		/// <summary>
		/// When the control is shown with no columns, it seeds them with the distinct symbols of
		/// the active chart. For example, series A, A and B give A and B. Sync is checked first so
		/// that SetExternalSymbols adds these symbols as columns.
		/// </summary>
		public void VisibilityIsChanged(bool isVisible)
		{
			if (isVisible && m_NumerList.Count == 0 && ChartTracker.Instance.ActiveChart!=null)
			{	
				List<ISymbol> list = new List<ISymbol>();
				foreach (BarSeriesDO barSeries in ChartTracker.Instance.ActiveChart.BarSeriesList)
				{
					if	(list.IndexOf(barSeries.BarSeriesInfo.Symbol)==-1)
						list.Add(barSeries.BarSeriesInfo.Symbol);
				}
				btSyncro.Checked=true;
				SetExternalSymbols(list);
				RefreshState();
			}
		}

		#endregion Members

		/// <summary>
		/// Routes updates from both live lists into GetRealData and follows chart changes.
		/// DisposeMy removes the same three handlers.
		/// </summary>
		protected void SubscribeToEvents()
		{
			m_NumerList.SymbolUpdatedEvent+=new RealTimeSymbolList.SymbolUpdated(GetRealData);
			m_DenumerList.SymbolUpdatedEvent+=new RealTimeSymbolList.SymbolUpdated(GetRealData);
			ChartTracker.Instance.BarSeriesListChanged+=new ChartTracker.BarSeriesEventHandler(ActiveChart_BarSeriesListChanged);
		}

		/// <summary>
		/// While Documents is non-empty, the chart's distinct symbols become the external set.
		/// Otherwise an empty set is passed, so that in sync mode the previous external columns are
		/// removed.
		/// </summary>
		private void ActiveChart_BarSeriesListChanged( object Sender, ChartTracker.BarSeriesEventArgs args)
		{
			if	( Documents.Count > 0 )
			{
				List<ISymbol> list = new List<ISymbol>();
				foreach (BarSeriesDO barSeries in args.BarSeriesList )
				{
					if	(list.IndexOf(barSeries.BarSeriesInfo.Symbol)==-1)
						list.Add(barSeries.BarSeriesInfo.Symbol);
				}
				this.SetExternalSymbols(list);
			}
			else
				this.SetExternalSymbols( new List<ISymbol>() );
			
			RefreshState();
		}

		#region Adds

		
		/// <summary>
		/// Single-symbol picker; a symbol already in the rows is ignored. No RefreshState is called
		/// here.
		/// </summary>
		public void AddRow()
		{		
			frmSymbolSelect frmSelect = new frmSymbolSelect();
			if (frmSelect.ShowDialog()==DialogResult.OK)
			{
				ISymbol symbol = frmSelect.GetTarget();											
				if (m_DenumerList.IndexOf(symbol)<0)
					m_DenumerList.Add(symbol);
				AlveNia.UsageStatistics.Stats.Instance.IncCounter("IncluenceMap").IncCounter("AddRow");
			}
		}

		public void AddColumn()
		{
			frmSymbolSelect frmSelect = new frmSymbolSelect();
			if (frmSelect.ShowDialog()==DialogResult.OK)
			{
				ISymbol symbol = frmSelect.GetTarget();											
				if (m_NumerList.IndexOf(symbol)<0)
					m_NumerList.Add(symbol);
				AlveNia.UsageStatistics.Stats.Instance.IncCounter("IncluenceMap").IncCounter("AddColumn");
			}
		}

		
		public void SetSettings()
		{

		}

		
		#endregion Adds


		#region RefreshData

		
		/// <summary>
		/// Rebuilds the whole grid. data is indexed [row, column], matching the order of
		/// m_DenumerList and m_NumerList, and each cell holds a double or a text explaining why
		/// there is no value.
		/// </summary>
		private void	GetRealData(ISymbol s )
		{
			this.SuspendLayout();
			dataGridView1.SuspendLayout();
			object[,] data = new object[this.m_DenumerList.Count ,m_NumerList.Count];
			List<Pair<string, InfoType>> headers_row = new List<Pair<string,InfoType>>();
			List<Pair<string,InfoType>> headers_col= new List<Pair<string,InfoType>>();

			Hashtable ht = new Hashtable();
			foreach (ISymbol t in m_NumerList) 
			{
				BarSeriesProxy tb = m_NumerList.GetProxy(t);
				ht.Add(t, tb);
				string str = t.Name;
				// Header marker from the first and last close when there are at least two bars.
				// Closes 10 then 12 give Inc, equal closes give Dec because the test is strict,
				// and fewer bars give Err.
				if (tb != null && tb.Count > 1)
					headers_row.Add(new Pair<string, InfoType>(str, tb[0].Close < tb[tb.Count-1].Close ? InfoType.Inc : InfoType.Dec));
				else
					headers_row.Add(new Pair<string, InfoType>(str, InfoType.Err));
			}
			foreach (ISymbol t in m_DenumerList) 
			{
				BarSeriesProxy tb = m_DenumerList.GetProxy(t);
				// A symbol that is both a column and a row keeps the proxy from m_NumerList.
				if (!ht.ContainsKey(t))
					ht.Add(t, tb);
				string str = t.Name;
				if (tb != null && tb.Count > 1)
					headers_col.Add(new Pair<string, InfoType>(str, tb[0].Close < tb[tb.Count-1].Close ? InfoType.Inc : InfoType.Dec));
				else
					headers_col.Add(new Pair<string, InfoType>(str, InfoType.Err));
			}
			IIndicator indicator = m_Parameters.GetIndicator();
			// Period is set on a clone rather than on DefaultFormalParameters itself.
			FormalParameters formalParameters = (FormalParameters)indicator.DefaultFormalParameters.Clone();

			formalParameters["Period"] = m_Parameters.Interval;			//SET PARAMETERS///
			int cc=0, ccc=0;
			bool hasValue = false;
			string[] col_names = new string[m_NumerList.Count];
			foreach (ISymbol nn in m_NumerList) 
			{
				ccc = 0;
				col_names[cc] = nn.Name;
				foreach (ISymbol dd in m_DenumerList) 
				{
					BarSeriesProxy firstList = (BarSeriesProxy) ht[nn];									
					BarSeriesProxy secondList = (BarSeriesProxy) ht[dd];
					// A cell is computed only when both proxies exist and neither list reports an
					// error. Otherwise the column symbol's error is shown first, then the row
					// symbol's error, then NotAvailable.
					if (firstList != null && secondList != null && m_NumerList.GetError(nn) == null && m_DenumerList.GetError(dd) == null)
					{
						TimeSeries result = indicator.CalculateValue(new BarSeriesProxy[] { firstList, secondList }, formalParameters);
						double value;
						// Only the last value of the result series is shown, and NaN shows as
						// NotAvailable. An empty result shows GrossLag and sets value to
						// double.MinValue as a marker that keeps the cell out of the range.
						if (result.Count != 0)
						{
							value = result.Values[ result.Count-1 ];
							if (double.IsNaN(value))
								data[ccc,cc]= RelStrengthDescr.NotAvailable;
							else 
								data[ccc,cc]=value;	
						}
						else
						{
							value = double.MinValue;
							data[ccc,cc]=RelStrengthDescr.GrossLag;
						}
						
						// The first usable value seeds both bounds. NaN fails every comparison, so
						// it never widens the range. For example, 0.5, -0.2 and NaN give a range
						// of -0.2 to 0.5.
						if (!hasValue && !double.IsNaN(value) && value != double.MinValue)
						{
							m_MinVal = value;
							m_MaxVal = value;
							hasValue = true;
						}

						if (value> m_MaxVal && value != double.MaxValue)
							m_MaxVal = value;
						if (value<m_MinVal && value != double.MinValue)
							m_MinVal = value;
					}
					else
					{
						string error = m_NumerList.GetError(nn);	
						if (error == null)
							error = m_DenumerList.GetError(dd);
						if (error == null)
							error = RelStrengthDescr.NotAvailable;
						data[ccc,cc]= error;	
					}
					ccc++;
				}
				cc++;	
			}
			// The range always ends up straddling zero. Values from 0.3 to 0.8 give -1e-8 to 0.8,
			// and no usable values give -1e-8 to 1e-8.
			if (!hasValue)
			{
				m_MinVal = 0;
				m_MaxVal = 0;
			}
			if (m_MinVal >= 0)
				m_MinVal = -0.00000001;
			if (m_MaxVal <= 0)
				m_MaxVal = 0.00000001;
			// The formatting handler is detached while the data source is replaced, and attached
			// again once headers and widths are set.
			dataGridView1.CellFormatting-=new DataGridViewCellFormattingEventHandler(dataGridView1_CellFormatting);
			dataGridView1.SetFreesePaint();
			int r_row = 0, r_col = 0;

			// Keeps the current cell across the rebind, clamped to the new size. A cursor at
			// column 5 with three columns left lands on column 2. An empty grid yields -1, which
			// skips the restore.
			if (dataGridView1.CurrentCell != null)
			{
				r_row=dataGridView1.CurrentCell.RowIndex;
				r_col=dataGridView1.CurrentCell.ColumnIndex;
			}
			dataGridView1.DataSource = new ArrayDataView(data,col_names);
			if (r_col >= dataGridView1.ColumnCount)
				r_col = dataGridView1.ColumnCount - 1;
			if (r_row >= dataGridView1.Rows.Count)
				r_row = dataGridView1.Rows.Count - 1;
			if (r_col >= 0 && r_row >= 0)
				dataGridView1.CurrentCell = dataGridView1[r_col, r_row];

			dataGridView1.SetHeaderInfo(headers_row, headers_col);
			dataGridView1.SetColumnWidth();
			dataGridView1.CellFormatting+=new DataGridViewCellFormattingEventHandler(dataGridView1_CellFormatting);
			dataGridView1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Removes the first occurrence of each preset symbol still among the rows, then forgets
		/// the preset. Symbols the user already removed are skipped.
		/// </summary>
		private void RemoveAdditional()
		{
			int indexOf;
			foreach (ISymbol sym in m_Additioonal)
			{
				indexOf=m_DenumerList.IndexOf(sym);
				if (indexOf>=0)
					m_DenumerList.RemoveAt(indexOf);
			}
			m_Additioonal.Clear();
		}

		/// <summary>
		/// Replaces the previous preset with up to four symbols looked up by ID, and skips IDs that
		/// resolve to null. They are appended without checking whether the rows already contain
		/// them.
		/// </summary>
		private void AddIndustrySymbols()
		{
			RemoveAdditional();
			ISymbol sym = SymbolNamesArbiter.Instance.GetSymbolByID(SymbolNamesArbiter.SymbolID.DOW_JONES_30_INDUSTRIALS);
			if (sym!=null)
				m_Additioonal.Add(sym);
			sym = SymbolNamesArbiter.Instance.GetSymbolByID( SymbolNamesArbiter.SymbolID.SnP_500 );
			if (sym!=null)
				m_Additioonal.Add(sym);
			sym = SymbolNamesArbiter.Instance.GetSymbolByID( SymbolNamesArbiter.SymbolID.RUSSELL_2000 );
			if (sym!=null)
				m_Additioonal.Add(sym);
			sym = SymbolNamesArbiter.Instance.GetSymbolByID( SymbolNamesArbiter.SymbolID.NASDAQ_COMPOSITE_INDEX );
			if (sym!=null)
				m_Additioonal.Add(sym);

			foreach (ISymbol s in m_Additioonal)
				m_DenumerList.Add(s);
			Stats.Instance.IncCounter("IncluenceMap").IncCounter("AddIndustry");
		}

		/// <summary>
		/// Iterates over a copy because m_ExernalSymbols shrinks inside the loop. For example,
		/// externals A and B with existing column B add A and leave the externals as just A. The
		/// stored list is the object the caller passed to SetExternalSymbols.
		/// </summary>
		private void AddExternalSymbols()
		{
			List<ISymbol> list = new List<ISymbol>();
			Algorithms.Copy<ISymbol>(m_ExernalSymbols, list, 0);
			foreach (ISymbol sym in list)
				if (m_NumerList.IndexOf(sym)<0)
					m_NumerList.Add(sym);
				else 
					m_ExernalSymbols.Remove(sym);

			RefreshState();
		}

		private void RemoveExternalSymbols()
		{
			RemoveExternalSymbols(true);
		}

		/// <summary>
		/// Removes each external symbol from the columns. The refresh is optional so that
		/// SetExternalSymbols can skip it when AddExternalSymbols will refresh anyway.
		/// </summary>
		private void RemoveExternalSymbols(bool forceRefresh)
		{
			foreach (ISymbol sym in m_ExernalSymbols)
				if (m_NumerList.IndexOf(sym)>=0)
					m_NumerList.Remove(sym);
			if (forceRefresh)
				RefreshState();
		}

		/// <summary>
		/// With no columns, the grid is hidden and the link label is shown. With columns but no
		/// rows, the grid still shows with zero rows.
		/// </summary>
		private void RefreshState()
		{
			if (m_NumerList.Count>0)
			{
				dataGridView1.Visible=true;
				linkLabel1.Visible=false;
				GetRealData(m_NumerList[0]);
			}
			else
			{
				dataGridView1.Visible = false;
				linkLabel1.Visible = true;
			}
		}


		#endregion RefreshData



		#region Events

		/// <summary>
		/// Text cells, NaN and a 0/0 range are painted yellow. With AutoCalc set, Coloring.Up and
		/// Coloring.Down are overwritten by the current range on every cell. The value is rounded
		/// to Precision for display, so 0.123456 at precision 2 shows "0.12".
		/// </summary>
		private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if ((m_MinVal == 0 && m_MaxVal == 0) || !(e.Value is double) || double.IsNaN((double)e.Value ))
			{
				e.CellStyle.BackColor = Color.Yellow;
				e.CellStyle.SelectionForeColor =Color.Black;
				e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
			}
			else
			{
				double val = (double)e.Value;
				if (m_Parameters.Coloring.AutoCalc)
				{
					m_Parameters.Coloring.Up = m_MaxVal;
					m_Parameters.Coloring.Down = m_MinVal;
				}
				e.CellStyle.BackColor =m_Parameters.Coloring.GetColor((double)(e.Value));
				e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
				e.CellStyle.SelectionForeColor =Color.Black;
				double d = System.Math.Round((double)e.Value, m_Parameters.Precision);
				e.Value = string.Format("{0}", d.ToString());
			}
		}
		#endregion Events

		/// <summary>
		/// The sender's Tag, 0 for this item, selects the level button's appearance.
		/// </summary>
		private void rbIndustry_Click(object sender, EventArgs e)
		{
			AddIndustrySymbols();
			SelectLevelItem((int)((ToolStripMenuItem)sender).Tag);
			RefreshState();
		}

		/// <summary>
		/// Instrument preset: replaces the previous preset with up to four symbols looked up by ID
		/// and appends them to the rows.
		/// </summary>
		private void rbInstrument_Click(object sender, EventArgs e)
		{
			
				RemoveAdditional();
			
				ISymbol sym = SymbolNamesArbiter.Instance.GetSymbolByID( SymbolNamesArbiter.SymbolID.GOLD_INDEX );
				if (sym!=null)
					m_Additioonal.Add(sym);

				sym = SymbolNamesArbiter.Instance.GetSymbolByID( SymbolNamesArbiter.SymbolID.OIL_INDEX );
				if (sym!=null)
					m_Additioonal.Add(sym);

				sym = SymbolNamesArbiter.Instance.GetSymbolByID( SymbolNamesArbiter.SymbolID.BAR_EUR_USD );
				if (sym!=null)
					m_Additioonal.Add(sym);

				sym = SymbolNamesArbiter.Instance.GetSymbolByID( SymbolNamesArbiter.SymbolID.CBOE_TREASURY_YIELD_10_YEAR );
				if (sym!=null)
					m_Additioonal.Add(sym);

				foreach (ISymbol s in m_Additioonal)
					m_DenumerList.Add(s);
			SelectLevelItem((int)((ToolStripMenuItem)sender).Tag);
			RefreshState();
			Stats.Instance.IncCounter("IncluenceMap").IncCounter("AddInstrument");
		}

		/// <summary>
		/// Geography preset with up to two symbols. It replaces the previous preset in the same way
		/// as the others.
		/// </summary>
		private void rbGeography_Click(object sender, EventArgs e)
		{
			RemoveAdditional();

			ISymbol sym = SymbolNamesArbiter.Instance.GetSymbolByID( SymbolNamesArbiter.SymbolID.NIKKEI_225 );
			if (sym!=null)
				m_Additioonal.Add(sym);

			sym = SymbolNamesArbiter.Instance.GetSymbolByID( SymbolNamesArbiter.SymbolID.FRANKFURT_XETRA_DAX );
			if (sym!=null)
				m_Additioonal.Add(sym);

			foreach (ISymbol s in m_Additioonal)
				m_DenumerList.Add(s);

			SelectLevelItem((int)((ToolStripMenuItem)sender).Tag);
			RefreshState();
			Stats.Instance.IncCounter("IncluenceMap").IncCounter("AddGeography");
		}

		/// <summary>
		/// Retargets the shared menu to columns and moves the current cell to the clicked column.
		/// The menu's x position sums the widths of the visible columns left of the click: with the
		/// first visible column at 2 and a click on column 4, columns 2 and 3 are added to the
		/// row-header width and e.X. A current cell must exist.
		/// </summary>
		private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				tsAddSymbol.Text=RelStrengthDescr.ActAddColumnText;
				tsAddSymbol.Image=Icons._16_add_column;

				tsRemoveSymbol.Text=RelStrengthDescr.ActRemoveColumn;
				tsRemoveSymbol.Image=Icons._16_delete_column;
				
				dataGridView1.CurrentCell = dataGridView1[e.ColumnIndex, dataGridView1.CurrentCell.RowIndex];

				int width=0;
				for(int i=dataGridView1.FirstDisplayedScrollingColumnIndex; i<e.ColumnIndex; i++)
					width+=dataGridView1.Columns[i].Width;
				contextGrig.Show(dataGridView1, new Point(dataGridView1.RowHeadersWidth+width+e.X, e.Y));
				
				m_ContextList = m_NumerList;
			}
		}

		/// <summary>
		/// Any button moves the current cell to the clicked row. A right click positions the menu
		/// by summing the heights of the visible rows above it.
		/// </summary>
		private void dataGridView1_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			dataGridView1.CurrentCell = dataGridView1[dataGridView1.CurrentCell.ColumnIndex, e.RowIndex];				

			if (e.Button == MouseButtons.Right)
			{
				int height=0;
				for(int i=dataGridView1.FirstDisplayedScrollingRowIndex; i<e.RowIndex; i++)
					height+=dataGridView1.Rows[i].Height;

				tsAddSymbol.Text=RelStrengthDescr.AddRow;
				tsAddSymbol.Image=Icons._16_add_row;

				tsRemoveSymbol.Text=RelStrengthDescr.RemoveRow;
				tsRemoveSymbol.Image=Icons._16_del_row;
				
				contextGrig.Show(dataGridView1, new Point(e.X, dataGridView1.ColumnHeadersHeight+height+e.Y));
				
				m_ContextList = m_DenumerList;
			}
		}

		/// <summary>
		/// A right click on the grid body opens the separate parameters menu.
		/// </summary>
		private void dataGridView1_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				m_ContextPanel.Show(dataGridView1, e.Location);
			}
		}

		/// <summary>
		/// Adds symbols from a multi-select lookup to m_ContextList, which must already be set,
		/// skipping nulls and symbols it already holds.
		/// </summary>
		private void tsAddSymbol_Click(object sender, EventArgs e)
		{
			if( DataManager.LookupMultiple() == DialogResult.OK )
			{
				foreach( ISymbol symbol in DataManager.LookedUpSymbols )
				{
					if (symbol!=null)
						if (m_ContextList.IndexOf(symbol) < 0)
							m_ContextList.Add(symbol);
				}
				RefreshState();
			}
		}

		/// <summary>
		/// Grid columns and rows follow list order, so the current cell's index selects the symbol.
		/// A column is always removed. A row is removed only while more than one remains, so the
		/// last row cannot be removed here.
		/// </summary>
		private void tsRemoveSymbol_Click(object sender, EventArgs e)
		{
			int index;
			if (m_ContextList == m_DenumerList)
				index = dataGridView1.CurrentCell.RowIndex;
			else index = dataGridView1.CurrentCell.ColumnIndex;
			if (m_ContextList == m_NumerList)
			{
					m_ContextList.RemoveAt(index);
			}
			else
				if (m_ContextList.Count > 1)
					m_ContextList.RemoveAt(index);
			RefreshState();
		}

		/// <summary>
		/// Symbols chosen for the clicked symbol are added to the opposite list, skipping any it
		/// already contains.
		/// </summary>
		private void tsCompareWithLeader_Click(object sender, EventArgs e)
		{
			int index;
			if (m_ContextList == m_DenumerList)
				index = dataGridView1.CurrentCell.RowIndex;
			else index = dataGridView1.CurrentCell.ColumnIndex;
			ISymbol sym = m_ContextList[index];
			List<ISymbol> comp = AlveNia.Symbols.UI.LeaderAndIndexSelector.SelectList( sym );
			if (m_ContextList == m_NumerList)
			{
				foreach (ISymbol tsym in comp)
					if (!m_DenumerList.Contains(tsym))
						m_DenumerList.Add(tsym);
			}
			else
			{
				foreach (ISymbol tsym in comp)
					if (!m_NumerList.Contains(tsym))
						m_NumerList.Add(tsym);
			}
			RefreshState();
		}
		/// <summary>
		/// Without a main series this falls back to a new chart. Otherwise the symbol is added with
		/// the main series' timeframe and Number, in the main series' subwindow.
		/// </summary>
		private void tsShowOnActiveChart_Click(object sender, EventArgs e)
		{
			int index;
			if (m_ContextList == m_DenumerList)
				index = dataGridView1.CurrentCell.RowIndex;
			else index = dataGridView1.CurrentCell.ColumnIndex;
			ISymbol sym = m_ContextList[index];
			if (ChartTracker.Instance.MainBarSeriesDO==null)
			{
				tsShowOnNewChart_Click(sender, e);
			}
			else
			{ 
				BarSeriesInfo newInfo = new BarSeriesInfo();
				newInfo.TimeFrame = ChartTracker.Instance.MainBarSeriesDO.BarSeriesInfo.TimeFrame;
				newInfo.Number = ChartTracker.Instance.MainBarSeriesDO.BarSeriesInfo.Number;
				newInfo.Symbol = sym;
			
				ChartSet chart = ChartTracker.Instance.ActiveChart;
				ChartSubwindow subwindow = ChartTracker.Instance.ActiveChart.ChartProperties.MainBarSeriesDO.ChartPanel.Subwindow;
				BarSeriesDO newSeries = new BarSeriesDO();
				newSeries.BarSeriesInfo = newInfo;
				chart.FillDefaultBarDrawingInfo(newSeries.DrawingInfo, subwindow);
			
				chart.AddBarSeries(newSeries,subwindow);
			}

		}

		/// <summary>
		/// The new chart uses the control's Periodicity, with Interval as the bar count.
		/// </summary>
		private void tsShowOnNewChart_Click(object sender, EventArgs e)
		{
			int index;
			if (m_ContextList == m_DenumerList)
				index = dataGridView1.CurrentCell.RowIndex;
			else index = dataGridView1.CurrentCell.ColumnIndex;
			ISymbol sym = m_ContextList[index];
			
			IChart chart = AlveNia.CommonTypes.Forms.Main.CreateChartWindow();
			
			BarSeriesInfo info = new BarSeriesInfo();
				
			info.TimeFrame = m_Parameters.Periodicity;
			info.Number = m_Parameters.Interval;
			info.Symbol=sym;
			chart.AddBarSeries(info);
		}

		/// <summary>
		/// Turning sync on adds the external symbols. Turning it off leaves them in place as
		/// ordinary columns.
		/// </summary>
		private void cbUseExternal_Click(object sender, EventArgs e)
		{
			btSyncro.Checked=!btSyncro.Checked;

			if (btSyncro.Checked)
				AddExternalSymbols();
			RefreshState();
			AlveNia.UsageStatistics.Stats.Instance.IncCounter("IncluenceMap").IncCounter("SymcroOnOff");
		}
		/// <summary>
		/// A null argument leaves that list unchanged. The industry preset is then reapplied to the
		/// rows, and the level button is not changed.
		/// </summary>
		public void SetSymbols(List<ISymbol> from_list, List<ISymbol> to_list)
		{
			ISymbol sym;
			if (from_list != null)
			{
				m_NumerList.Clear();
				foreach (ISymbol s in from_list)
				{
					sym =s; 
					m_NumerList.Add(sym);
				}
			}
			if (to_list != null)
			{
				m_DenumerList.Clear();
				foreach (ISymbol s in to_list)
				{
					sym = s;
					m_DenumerList.Add(sym);
				}
			}
			AddIndustrySymbols();
			RefreshState();
		}

		/// <summary>
		/// With sync on, old external columns are removed and the new ones added. The removal
		/// refreshes only when the count changes, because AddExternalSymbols refreshes anyway. With
		/// sync off, the list is only stored for later.
		/// </summary>
		public void SetExternalSymbols(IList<ISymbol> externalLIst)
		{
			if (btSyncro.Checked)
			{
				bool toForce = !(externalLIst.Count == m_ExernalSymbols.Count);
				RemoveExternalSymbols(toForce);
			}
			m_ExernalSymbols = externalLIst;
			if (btSyncro.Checked)
				AddExternalSymbols();
		}

		#region Disposable + destructor

		/// <summary>
		/// Set by DisposeMy on every call, including from the finalizer, so any later DisposeMy
		/// skips cleanup.
		/// </summary>
		private bool disposed=false;
		
		/// <summary>
		/// Implements <see cref="IDisposeable"/>.
		/// </summary>
		new public void Dispose()
		{
			// base.Dispose() reaches the Dispose(bool) override, which already runs DisposeMy once
			// the lists exist. The flag makes the next call do nothing.
			base.Dispose();
			DisposeMy(true);

			// This object will be cleaned up by the Dispose method.
			// Therefore, you should call GC.SupressFinalize to
			// take this object off the finalization queue 
			// and prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Detaches every handler this control added and disposes both lists, but only on the first
		/// call with disposing true.
		/// </summary>
		protected void DisposeMy( bool disposing )
		{
			// Check to see if Dispose has already been called.
			if(!this.disposed)
			{
				// If disposing equals true, dispose all managed
				// and unmanaged resources.
				if (disposing)
				{
                    m_NumerList.SymbolUpdatedEvent-=new RealTimeSymbolList.SymbolUpdated(GetRealData);
					m_DenumerList.SymbolUpdatedEvent-=new RealTimeSymbolList.SymbolUpdated(GetRealData);
					ChartTracker.Instance.BarSeriesListChanged-=new ChartTracker.BarSeriesEventHandler(ActiveChart_BarSeriesListChanged);
					m_DenumerList.Dispose();
					m_NumerList.Dispose();
					SymbolProvider.Instance.SymbolRemoved-=new SymbolEventHandler(Table_SymbolRemoved);
					SymbolProvider.Instance.SymbolModified-=new SymbolEventHandler(Table_SymbolModified);

				}
			}
			disposed = true;
		}

		/// <summary>
		/// Passes false, so only the flag is set.
		/// </summary>
		~RelStrengthControl()
		{
			DisposeMy(false);
		}

		#endregion Disposable


		/// <summary>
		/// The editor works on the m_Parameters instance itself. This handler does not call
		/// PropertyChanged or RefreshState.
		/// </summary>
		private void actShowParameters_Execute(object sender, EventArgs e)
		{
			frmRelStrengthParametersEdit frm = new frmRelStrengthParametersEdit(this.m_Parameters);
			frm.ShowDialog();
			AlveNia.UsageStatistics.Stats.Instance.IncCounter("IncluenceMap").IncCounter("Parameters");
		}

		/// <summary>
		/// Targets columns and reuses the add handler. The link label's click is routed here too.
		/// </summary>
		private void actAddCol_Execute(object sender, EventArgs e)
		{
			m_ContextList = m_NumerList;
			tsAddSymbol_Click(null, null);
			RefreshState();
		}

		/// <summary>
		/// Targets rows; tsAddSymbol_Click refreshes after adding.
		/// </summary>
		private void actAddRow_Execute(object sender, EventArgs e)
		{
			m_ContextList = m_DenumerList;
			tsAddSymbol_Click(null, null);
		}

		/// <summary>
		/// Saves the grid as text through WriteToStream, with a default extension of txt.
		/// </summary>
		private void btSave_Click(object sender, EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.DefaultExt = "txt";
			if (dlg.ShowDialog() != DialogResult.OK)
				return;
			StreamWriter stream = new StreamWriter(dlg.FileName);
			dataGridView1.WriteToStream(stream);
			stream.Close();
		}

		/// <summary>
		/// Resizes both live lists to Interval + 10 bars at the current periodicity, then resyncs
		/// the buttons and rebuilds the grid.
		/// </summary>
		public void PropertyChanged()
		{
			m_DenumerList.SetUpdateParameters(m_Parameters.Periodicity, m_Parameters.Interval + 10);
			m_NumerList.SetUpdateParameters(m_Parameters.Periodicity, m_Parameters.Interval + 10);
			SelectCalculationItem(m_Parameters.Calculation);
			RefreshState();
		}

		/// <summary>
		/// Items are matched by their text rather than by reference. No match leaves the selection
		/// unchanged.
		/// </summary>
		private void SelectTimeFrameItem( TimeFrame item )
		{
			foreach( object o in cbTimeframe.Items)
				if( o.ToString() == item.ToString() )
				{
					cbTimeframe.SelectedItem = o;
					break;
				}
		}

		
		/// <summary>
		/// PropertyChanged calls SelectCalculationItem again after the lists are updated.
		/// </summary>
		private void relativeStrengthToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			m_Parameters.Calculation = CalculationType.RelativeStrength;
			SelectCalculationItem(m_Parameters.Calculation);
			this.PropertyChanged();
		}

		private void pirsonCorellationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			m_Parameters.Calculation = CalculationType.PearsonCorrelation;
			SelectCalculationItem(m_Parameters.Calculation);
			this.PropertyChanged();
		}

		/// <summary>
		/// Only cells whose underlying value is a double get a tooltip, rounded to Precision.
		/// </summary>
		private void dataGridView1_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
		{
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value is double)
				e.ToolTipText = String.Format("Symbols: \"{0}\" & \"{1}\"\n Correlation:{2}", m_NumerList[e.ColumnIndex].Name, m_DenumerList[e.RowIndex].Name, Math.Round((double)dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value, m_Parameters.Precision));
		}



		/// <summary>
		/// Created on first access of RW_Helper and reused afterwards.
		/// </summary>
		private ReadWriteLib.ReadWriteHelper m_RW = null;

		public ReadWriteLib.ReadWriteHelper RW_Helper
		{
			get
			{
				if (m_RW == null)
				{
					m_RW = new ReadWriteLib.ReadWriteHelper(this);
				}
				return m_RW;
			}
		}


		/// <summary>
		/// Version 1 matches Read_v1.
		/// </summary>
		public ReadWriteLib.RW_Version RW_Version
		{
			get
			{
				return new ReadWriteLib.RW_Version(1);
			}
		}

		/// <summary>
		/// Reads the keys that Write stores, with m_IsAutomat raised. The level is set first in
		/// case the stored selector is not 0 to 2. Empty rows get the industry preset. Events are
		/// subscribed last, once the lists are loaded.
		/// </summary>
		public void Read_v1(ReadWriteLib.ReadWriter rw)
		{
			m_IsAutomat = true;
			
			SelectLevelItem((int) industryToolStripMenuItem.Tag);

			BinaryFormatter bf = new BinaryFormatter();

			rw.Read<AlveNia.Symbols.RealTimeSymbolList>("NumerList", ref m_NumerList);
			rw.Read<AlveNia.Symbols.RealTimeSymbolList>("DenumerList", ref m_DenumerList);
			rw.Read<RelStrengthParameters>("Parameters", ref m_Parameters);
			AlveNia.Symbols.SymbolProvider rwSymProv = AlveNia.Symbols.SymbolProvider.Instance;
			rw.ReadListRWRef<AlveNia.Symbols.ISymbol, AlveNia.Symbols.SymbolProvider>("Additional", m_Additioonal, rwSymProv);
			int selector = rw.ReadInt("ch");
			SelectLevelItem(selector);
			actShowParameters.Checked =rw.ReadBool("ShowParams");

			if (m_DenumerList.Count==0)
				this.AddIndustrySymbols();
			SelectCalculationItem(m_Parameters.Calculation);
			SubscribeToEvents();

			m_IsAutomat = false;
		}

		/// <summary>
		/// The key names and types must match those read in Read_v1.
		/// </summary>
		public void Write(ReadWriteLib.ReadWriter rw)
		{
			rw.Write("NumerList", m_NumerList);
			rw.Write("DenumerList", m_DenumerList);
			rw.Write("Parameters", m_Parameters);
			rw.WriteListRWRef<AlveNia.Symbols.ISymbol, AlveNia.Symbols.SymbolProvider>("Additional", m_Additioonal);
			int selector = (int)levelStripDropDownButton1.Tag;
			rw.Write("ch", selector);
			rw.Write("ShowParams", actShowParameters.Checked);
		}


		/// <summary>
		/// A TimeFrame item updates the parameters and rebuilds. The separator is skipped by moving
		/// to the next item, which fires this handler again and selects the first alternative.
		/// </summary>
		private void cbTimeframe_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbTimeframe.SelectedItem is TimeFrame)
			{
				m_Parameters.Periodicity = (TimeFrame) cbTimeframe.SelectedItem;
				PropertyChanged();
				if (!m_IsAutomat)
					AlveNia.UsageStatistics.Stats.Instance.IncCounter("IncluenceMap").IncCounter("TimeframeChange");
			}
			else
				cbTimeframe.SelectedIndex ++;
		}
		#region Component Designer generated code
		/// <summary>
		/// DisposeMy runs only once m_NumerList exists, so a control whose lists were never created
		/// skips it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (m_NumerList != null)
				DisposeMy(disposing);
			base.Dispose(disposing);
		}
		/// <summary>
		/// Holds designer-created components such as the menus and tooltip; it is disposed in
		/// Dispose(bool).
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelStrengthControl));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.contextGrig = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsAddSymbol = new System.Windows.Forms.ToolStripMenuItem();
			this.tsRemoveSymbol = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsShowOnActiveChart = new System.Windows.Forms.ToolStripMenuItem();
			this.tsShowOnNewChart = new System.Windows.Forms.ToolStripMenuItem();
			this.ddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsCompareWithLeader = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.m_ContextPanel = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.sToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.actionList1 = new Crad.Windows.Forms.Actions.ActionList();
			this.actShowParameters = new Crad.Windows.Forms.Actions.Action();
			this.actAddCol = new Crad.Windows.Forms.Actions.Action();
			this.actAddRow = new Crad.Windows.Forms.Actions.Action();
			this.sToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.fToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.levelStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
			this.industryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.instrumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.geographyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.calculationDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.relativeStrengthToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.pirsonCorellationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.btSyncro = new System.Windows.Forms.ToolStripButton();
			this.cbTimeframe = new System.Windows.Forms.ToolStripComboBox();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.relativeStrengthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsRelStrength = new System.Windows.Forms.ToolStrip();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.dataGridView1 = new AlveNia.RelStrength.MyGridView();
			this.contextGrig.SuspendLayout();
			this.m_ContextPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.actionList1)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// contextGrig
			// 
			this.contextGrig.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsAddSymbol,
            this.tsRemoveSymbol,
            this.toolStripSeparator1,
            this.tsShowOnActiveChart,
            this.tsShowOnNewChart,
            this.ddToolStripMenuItem,
            this.tsCompareWithLeader});
			this.contextGrig.Name = "actAdd";
			this.contextGrig.Size = new System.Drawing.Size(257, 164);
			this.contextGrig.Text = "Add Symbol";
			// 
			// tsAddSymbol
			// 
			this.tsAddSymbol.Image = Icons._21_symbol_1;
			this.tsAddSymbol.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.tsAddSymbol.Name = "tsAddSymbol";
			this.tsAddSymbol.Size = new System.Drawing.Size(256, 22);
			this.tsAddSymbol.Text = "Add Symbol";
			this.tsAddSymbol.Click += new System.EventHandler(this.tsAddSymbol_Click);
			// 
			// tsRemoveSymbol
			// 
			this.tsRemoveSymbol.Image = Icons._21_symbol_2;
			this.tsRemoveSymbol.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.tsRemoveSymbol.Name = "tsRemoveSymbol";
			this.tsRemoveSymbol.Size = new System.Drawing.Size(256, 22);
			this.tsRemoveSymbol.Text = "Remove Symbol";
			this.tsRemoveSymbol.Click += new System.EventHandler(this.tsRemoveSymbol_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(253, 6);
			// 
			// tsShowOnActiveChart
			// 
			this.tsShowOnActiveChart.Image = Icons._1_graphik;
			this.tsShowOnActiveChart.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.tsShowOnActiveChart.Name = "tsShowOnActiveChart";
			this.tsShowOnActiveChart.Size = new System.Drawing.Size(256, 22);
			this.tsShowOnActiveChart.Text = "Show on Active Chart";
			this.tsShowOnActiveChart.Click += new System.EventHandler(this.tsShowOnActiveChart_Click);
			// 
			// tsShowOnNewChart
			// 
			this.tsShowOnNewChart.Image = Icons._1_graphik;
			this.tsShowOnNewChart.Name = "tsShowOnNewChart";
			this.tsShowOnNewChart.Size = new System.Drawing.Size(256, 22);
			this.tsShowOnNewChart.Text = "Show on New Chart";
			this.tsShowOnNewChart.Click += new System.EventHandler(this.tsShowOnNewChart_Click);
			// 
			// ddToolStripMenuItem
			// 
			this.actionList1.SetAction(this.ddToolStripMenuItem, this.actShowParameters);
			this.ddToolStripMenuItem.Image = Icons._9_preferences;
			this.ddToolStripMenuItem.Name = "ddToolStripMenuItem";
			this.ddToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
			this.ddToolStripMenuItem.Text = "Show Parameters";
			// 
			// tsCompareWithLeader
			// 
			this.tsCompareWithLeader.Name = "tsCompareWithLeader";
			this.tsCompareWithLeader.Size = new System.Drawing.Size(256, 22);
			this.tsCompareWithLeader.Text = "Add Bases of Comparison";
			this.tsCompareWithLeader.Click += new System.EventHandler(this.tsCompareWithLeader_Click);
			// 
			// m_ContextPanel
			// 
			this.m_ContextPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sToolStripMenuItem});
			this.m_ContextPanel.Name = "m_ContextPanel";
			this.m_ContextPanel.Size = new System.Drawing.Size(206, 26);
			// 
			// sToolStripMenuItem
			// 
			this.actionList1.SetAction(this.sToolStripMenuItem, this.actShowParameters);
			this.sToolStripMenuItem.Image = Icons._9_preferences;
			this.sToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.sToolStripMenuItem.Name = "sToolStripMenuItem";
			this.sToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
			this.sToolStripMenuItem.Text = "Show Parameters";
			// 
			// actionList1
			// 
			this.actionList1.Actions.Add(this.actShowParameters);
			this.actionList1.Actions.Add(this.actAddCol);
			this.actionList1.Actions.Add(this.actAddRow);
			this.actionList1.ContainerControl = null;
			// 
			// actShowParameters
			// 
			this.actShowParameters.Image = Icons._9_preferences;
			this.actShowParameters.Text = "Show Parameters";
			this.actShowParameters.Execute += new System.EventHandler(this.actShowParameters_Execute);
			// 
			// actAddCol
			// 
			this.actAddCol.Image = Icons._16_add_column;
			this.actAddCol.Text = "Add Column";
			this.actAddCol.Execute += new System.EventHandler(this.actAddCol_Execute);
			// 
			// actAddRow
			// 
			this.actAddRow.Image = Icons._16_add_row;
			this.actAddRow.Text = "Add Row";
			this.actAddRow.Execute += new System.EventHandler(this.actAddRow_Execute);
			// 
			// sToolStripMenuItem1
			// 
			this.actionList1.SetAction(this.sToolStripMenuItem1, this.actAddCol);
			this.sToolStripMenuItem1.Image = Icons._16_add_column;
			this.sToolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.sToolStripMenuItem1.Name = "sToolStripMenuItem1";
			this.sToolStripMenuItem1.Size = new System.Drawing.Size(205, 22);
			this.sToolStripMenuItem1.Text = "Add Column";
			// 
			// fToolStripMenuItem
			// 
			this.actionList1.SetAction(this.fToolStripMenuItem, this.actAddRow);
			this.fToolStripMenuItem.Image = Icons._16_add_row;
			this.fToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.fToolStripMenuItem.Name = "fToolStripMenuItem";
			this.fToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
			this.fToolStripMenuItem.Text = "Add Row";
			// 
			// gfToolStripMenuItem
			// 
			this.actionList1.SetAction(this.gfToolStripMenuItem, this.actShowParameters);
			this.gfToolStripMenuItem.Image = Icons._9_preferences;
			this.gfToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.gfToolStripMenuItem.Name = "gfToolStripMenuItem";
			this.gfToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
			this.gfToolStripMenuItem.Text = "Show Parameters";
			// 
			// toolStripButton1
			// 
			this.actionList1.SetAction(this.toolStripButton1, this.actAddCol);
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = Icons._16_add_column;
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(23, 23);
			this.toolStripButton1.Text = "Add Column";
			// 
			// toolStripButton2
			// 
			this.actionList1.SetAction(this.toolStripButton2, this.actAddRow);
			this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton2.Image = Icons._16_add_row;
			this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Size = new System.Drawing.Size(23, 23);
			this.toolStripButton2.Text = "Add Row";
			// 
			// toolStripButton3
			// 
			this.actionList1.SetAction(this.toolStripButton3, this.actShowParameters);
			this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton3.Image = Icons._9_preferences;
			this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.toolStripButton3.Name = "toolStripButton3";
			this.toolStripButton3.Size = new System.Drawing.Size(23, 23);
			this.toolStripButton3.Text = "Show Parameters";
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.levelStripDropDownButton1,
            this.calculationDropDownButton,
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.btSyncro,
            this.cbTimeframe});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(567, 26);
			this.toolStrip1.TabIndex = 14;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// levelStripDropDownButton1
			// 
			this.levelStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.industryToolStripMenuItem,
            this.instrumentToolStripMenuItem,
            this.geographyToolStripMenuItem});
			this.levelStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("levelStripDropDownButton1.Image")));
			this.levelStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.levelStripDropDownButton1.Name = "levelStripDropDownButton1";
			this.levelStripDropDownButton1.Size = new System.Drawing.Size(206, 23);
			this.levelStripDropDownButton1.Text = "toolStripDropDownButton1";
			// 
			// industryToolStripMenuItem
			// 
			this.industryToolStripMenuItem.Image = Icons._17_5_inquiry;
			this.industryToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.industryToolStripMenuItem.Name = "industryToolStripMenuItem";
			this.industryToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.industryToolStripMenuItem.Tag = 0;
			this.industryToolStripMenuItem.Text = "Industry";
			this.industryToolStripMenuItem.Click += new System.EventHandler(this.rbIndustry_Click);
			// 
			// instrumentToolStripMenuItem
			// 
			this.instrumentToolStripMenuItem.Image = Icons._27_instrument;
			this.instrumentToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.instrumentToolStripMenuItem.Name = "instrumentToolStripMenuItem";
			this.instrumentToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.instrumentToolStripMenuItem.Tag = 1;
			this.instrumentToolStripMenuItem.Text = "Instrument";
			this.instrumentToolStripMenuItem.Click += new System.EventHandler(this.rbInstrument_Click);
			// 
			// geographyToolStripMenuItem
			// 
			this.geographyToolStripMenuItem.Image = Icons._27_geofraphy;
			this.geographyToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.geographyToolStripMenuItem.Name = "geographyToolStripMenuItem";
			this.geographyToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.geographyToolStripMenuItem.Tag = 2;
			this.geographyToolStripMenuItem.Text = "Geography";
			this.geographyToolStripMenuItem.Click += new System.EventHandler(this.rbGeography_Click);
			// 
			// calculationDropDownButton
			// 
			this.calculationDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.calculationDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.relativeStrengthToolStripMenuItem1,
            this.pirsonCorellationToolStripMenuItem});
			this.calculationDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("calculationDropDownButton.Image")));
			this.calculationDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.calculationDropDownButton.Name = "calculationDropDownButton";
			this.calculationDropDownButton.Size = new System.Drawing.Size(29, 23);
			this.calculationDropDownButton.Text = "RS";
			// 
			// relativeStrengthToolStripMenuItem1
			// 
			this.relativeStrengthToolStripMenuItem1.Image = Icons.relative_strength;
			this.relativeStrengthToolStripMenuItem1.Name = "relativeStrengthToolStripMenuItem1";
			this.relativeStrengthToolStripMenuItem1.Size = new System.Drawing.Size(216, 22);
			this.relativeStrengthToolStripMenuItem1.Text = "Relative Strength";
			this.relativeStrengthToolStripMenuItem1.Click += new System.EventHandler(this.relativeStrengthToolStripMenuItem1_Click);
			// 
			// pirsonCorellationToolStripMenuItem
			// 
			this.pirsonCorellationToolStripMenuItem.Image = Icons.correlation;
			this.pirsonCorellationToolStripMenuItem.Name = "pirsonCorellationToolStripMenuItem";
			this.pirsonCorellationToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
			this.pirsonCorellationToolStripMenuItem.Text = "Pearson Correlation";
			this.pirsonCorellationToolStripMenuItem.Click += new System.EventHandler(this.pirsonCorellationToolStripMenuItem_Click);
			// 
			// btSyncro
			// 
			this.btSyncro.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btSyncro.Image = Icons._22_synchr;
			this.btSyncro.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.btSyncro.Name = "btSyncro";
			this.btSyncro.Size = new System.Drawing.Size(23, 23);
			this.btSyncro.Text = "Synchronize";
			this.btSyncro.Click += new System.EventHandler(this.cbUseExternal_Click);
			// 
			// cbTimeframe
			// 
			this.cbTimeframe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTimeframe.Name = "cbTimeframe";
			this.cbTimeframe.Size = new System.Drawing.Size(121, 26);
			this.cbTimeframe.SelectedIndexChanged += new System.EventHandler(this.cbTimeframe_SelectedIndexChanged);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.relativeStrengthToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Padding = new System.Windows.Forms.Padding(5, 2, 0, 2);
			this.menuStrip1.Size = new System.Drawing.Size(573, 26);
			this.menuStrip1.TabIndex = 15;
			this.menuStrip1.Text = "menuStrip1";
			this.menuStrip1.Visible = false;
			// 
			// relativeStrengthToolStripMenuItem
			// 
			this.relativeStrengthToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sToolStripMenuItem1,
            this.fToolStripMenuItem,
            this.gfToolStripMenuItem});
			this.relativeStrengthToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.relativeStrengthToolStripMenuItem.MergeIndex = 3;
			this.relativeStrengthToolStripMenuItem.Name = "relativeStrengthToolStripMenuItem";
			this.relativeStrengthToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
			this.relativeStrengthToolStripMenuItem.Text = "Influence Map";
			// 
			// tsRelStrength
			// 
			this.tsRelStrength.Location = new System.Drawing.Point(0, 0);
			this.tsRelStrength.Name = "tsRelStrength";
			this.tsRelStrength.Size = new System.Drawing.Size(573, 25);
			this.tsRelStrength.TabIndex = 16;
			this.tsRelStrength.Text = "toolStrip2";
			this.tsRelStrength.Visible = false;
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(3, 34);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(167, 17);
			this.linkLabel1.TabIndex = 17;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Add Symbols for Analysis";
			this.linkLabel1.Click += new System.EventHandler(this.actAddCol_Execute);
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Location = new System.Drawing.Point(0, 26);
			this.dataGridView1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView1.RowHeadersWidth = 10;
			this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridView1.RowTemplate.Height = 21;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGridView1.Size = new System.Drawing.Size(567, 513);
			this.dataGridView1.TabIndex = 4;
			this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
			this.dataGridView1.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_RowHeaderMouseClick);
			this.dataGridView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseClick);
			this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
			this.dataGridView1.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.dataGridView1_CellToolTipTextNeeded);
			// 
			// RelStrengthControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.tsRelStrength);
			this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.Name = "RelStrengthControl";
			this.Size = new System.Drawing.Size(567, 539);
			this.contextGrig.ResumeLayout(false);
			this.m_ContextPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.actionList1)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

	}
}
