/*
 * Dockable panel that lists one BarSeriesPanelItem row for each bar series of the active chart.
 * Four ChartTracker events all lead to UpdateContents, which drops every row and rebuilds the list
 * from the active chart. The constructor subscribes to these events outside design mode, and
 * Dispose removes the same handlers. The context menu adds a series to the active chart, and
 * creates a chart window first when no chart is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AlveNia;
using AlveNia.CommonTypes;
using AlveNia.CommonTypes.Controls;
using AlveNia.Symbols;
using AlveNia.Charts.Core;
using AlveNia.Charts.UI;
using AlveNia.Main;
using WeifenLuo.WinFormsUI.Docking;

namespace AlveNia.Charts.UI
{
	/// <summary>
	/// Summary description for frmBarSeriesPanel.
	/// </summary>
	public class frmBarSeriesPanel : DockingWindow, AlveNia.Main.IHelpProvided
	{
		#region Properties

		/// <summary>
		/// Rows from the last rebuild, kept so the next rebuild can dispose them.
		/// </summary>
		List< BarSeriesPanelItem > m_ItemPanels = new List< BarSeriesPanelItem >();
		#endregion // Properties
        #region Constructor/Destructor

        public frmBarSeriesPanel()
        {
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Subscriptions and the menu are set up only when not in design mode.
			if ( !this.DesignMode )
			{
				// subscribe to events
				AlveNia.Main.ChartTracker.Instance.ActiveChartChanged += new EventHandler( OnActiveChartChanged );
				AlveNia.Main.ChartTracker.Instance.BarSeriesListChanged += new
					AlveNia.Main.ChartTracker.BarSeriesEventHandler( OnBarSeriesListChanged );
				AlveNia.Main.ChartTracker.Instance.MainBarSeriesChanged +=
					new AlveNia.Main.ChartTracker.BarSeriesEventHandler( OnMainBarSeriesChanged );
				AlveNia.Main.ChartTracker.Instance.BarSeriesChanged +=
					new AlveNia.Main.ChartTracker.BarSeriesEventHandler( OnBarSeriesChanged );

				ToolStripMenuItem m_AddBarSeriesMenuItem = new ToolStripMenuItem(ChartsDescr.AddBarSeries);
				m_AddBarSeriesMenuItem.Click += new System.EventHandler(this.addItem_Click);
				m_AddBarSeriesMenuItem.Image = Icons._13_bars;
				this.ContextMenuStrip = new ContextMenuStrip();
				this.ContextMenuStrip.Items.AddRange( new ToolStripMenuItem[] { m_AddBarSeriesMenuItem } );

				// A row is built here only to read its width.
				BarSeriesPanelItem testBarPanel = new BarSeriesPanelItem();
				m_DefaultWidth = testBarPanel.Width;
			}
		}
		#endregion // Constructor/Destructor
		#region Events

		#region Event Handlers

		private void OnBarSeriesChanged( Object Sender,
			AlveNia.Main.ChartTracker.BarSeriesEventArgs args )
		{
			// None of the four handlers reads its event arguments; each one does a full rebuild.
			UpdateContents();
		}

		private void OnMainBarSeriesChanged( Object Sender,
			AlveNia.Main.ChartTracker.BarSeriesEventArgs args )
		{
			UpdateContents();
		}

		private void OnActiveChartChanged( object sender, EventArgs e )
		{
			UpdateContents();
		}

		private void OnBarSeriesListChanged( Object Sender,
			AlveNia.Main.ChartTracker.BarSeriesEventArgs args )
		{
			UpdateContents();
		}
		#endregion // EventsHandlers
		#endregion // Events
		#region Public Methods

		public void UpdateContents()
		{
			// Each row is unbound first: its setter passes null to its four buttons, which then
			// detach from the series events and stop refreshing.
			foreach ( Object obj in this.Controls )
			{
				BarSeriesPanelItem item = obj as BarSeriesPanelItem;
				if ( item != null ) item.DrawingObject = null;
			}
			// Clear removes the rows from the panel without disposing them; the disposal follows.
			this.Controls.Clear();
			// The old rows are disposed, so none is painted again without its series.
			foreach ( BarSeriesPanelItem item in m_ItemPanels ) item.Dispose();
			ChartSet set = AlveNia.Main.ChartTracker.Instance.ActiveChart;
			// With no active chart the panel stays empty.
			if ( set == null ) return;

			// as does not copy, so the Sort below reorders the object that BarSeriesList returns.
			List< BarSeriesDO > list = set.BarSeriesList as List< BarSeriesDO >;
			// Only lists of three or more are sorted; one or two series keep their existing order.
			if ( list.Count > 2 ) list.Sort( new BarSeriesAlphabeticalComparer() );
			m_ItemPanels.Clear();
			for ( int i = 0; i < list.Count; i ++ )
			{
				// Rows are added last to first because a control added later to Top docking sits
				// above the earlier ones; for list A, B, C the rows are added as C, B, A, so A
				// ends up on top.
				BarSeriesDO barSeriesDo = list[ list.Count - 1 - i ];
				BarSeriesPanelItem item_panel = new BarSeriesPanelItem();
				m_ItemPanels.Add( item_panel );
				// This binds all four buttons of the row to the series.
				item_panel.DrawingObject = barSeriesDo;
				item_panel.Dock = DockStyle.Top;
				Controls.Add( item_panel );
			}
		}

		private void addItem_Click(object sender, System.EventArgs e)
		{
			ChartSet chartSet = AlveNia.Main.ChartTracker.Instance.ActiveChart;
			if( chartSet == null)
			{
				// With no chart open, a new chart window is created and used as the target.
				chartSet = AlveNia.CommonTypes.Forms.Main.CreateChartWindow() as ChartSet;
			}
			BarSeriesDO mainBS = chartSet.ChartProperties.MainBarSeriesDO;
			// With a main series present, the series is added through its subwindow; otherwise the
			// chart form's own add action is used.
			if ( mainBS != null ) mainBS.ChartPanel.Subwindow.AddBarSeries_Execute( sender, e );
			else chartSet.Form.actAddBarSeries_Execute(sender, e);
		}
 
        #region IHelpProvided Members

        public string HelpKeyword
        {
            get { return "understanding_the_bar_series_panel.htm"; }
        }

        #endregion

        #endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// New delegates match the ones added in the constructor because delegate equality
				// compares target and method, so ChartTracker.Instance no longer refers to this
				// panel.
				AlveNia.Main.ChartTracker.Instance.ActiveChartChanged -= new EventHandler( OnActiveChartChanged );
				AlveNia.Main.ChartTracker.Instance.BarSeriesListChanged -= new
					AlveNia.Main.ChartTracker.BarSeriesEventHandler( OnBarSeriesListChanged );
				AlveNia.Main.ChartTracker.Instance.MainBarSeriesChanged -=
					new AlveNia.Main.ChartTracker.BarSeriesEventHandler( OnMainBarSeriesChanged );
				AlveNia.Main.ChartTracker.Instance.BarSeriesChanged -=
					new AlveNia.Main.ChartTracker.BarSeriesEventHandler( OnBarSeriesChanged );
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBarSeriesPanel));
			this.SuspendLayout();
			// 
			// frmBarSeriesPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(383, 377);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.Name = "frmBarSeriesPanel";
			this.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
			this.TabText = "Bar Series Panel";
			this.Text = "Bar Series Panel";
			this.ResumeLayout(false);

		}
		#endregion
    }

}
