/*
 * Lets the user switch the active chart's relativity series (market and industry index, sector
 * leader, S&P 500, a custom symbol and several relative-strength lines) on and off and choose
 * their colours. All settings live in the RelativityManager of ChartTracker's active chart; the
 * panel keeps only a reference for its StateChanged subscription. UpdateGui copies the manager's
 * flags, symbol names and colours into the controls when the active chart changes, when the
 * manager reports a change, or when the panel becomes visible. Each checkbox and colour-button
 * handler writes its value straight back to the manager. The symbol text boxes upper-case their
 * input and re-run the matching checkbox logic.
 */
using System;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.Indicators;
using AlveNia.Main;
using System.Drawing;

namespace AlveNia.Charts.Relativity
{
	public partial class ctrlRelativityPanel : UserControl
	{
		#region Private members

		/// <summary>
		/// Manager this panel is subscribed to through StateChanged; kept so the subscription can
		/// be removed when another chart becomes active.
		/// </summary>
		private RelativityManager m_RM = null;
		/// <summary>
		/// True while UpdateGui pushes stored colours into the buttons, so the ColorChanged
		/// handlers skip the usage counter for changes the user did not make.
		/// </summary>
		private bool m_IsAutomat = false;

		#endregion

		public ctrlRelativityPanel()
		{
			this.InitializeComponent();
			// The run-time wiring is skipped in design mode, so the designer never touches
			// ChartTracker or RelativityManager.
			if (!DesignerDetector.IsComponentInDesignMode(this))
			{
				tbSymbolName.ValueChanged += new System.EventHandler(this.tbSymbolName_ValueChanged);   
				tbRS_Custom.ValueChanged += new System.EventHandler(this.tbRS_Custom_ValueChanged);

				ChartTracker.Instance.ActiveChartChanged += new System.EventHandler(this.Instance_ActiveChartChanged);
				// Labels start in the manager's default colours, and black and red for the two
				// custom rows, which match the designer colours of cbtnSymbolColor and
				// cbtnRS_Custom.
				chbIIndex.ForeColor = RelativityManager.Default_Leader_Color;
				chbMIndex.ForeColor = RelativityManager.Default_Leader_Color;
				chbLeader.ForeColor = RelativityManager.Default_Leader_Color;
				chbRS_Leader.ForeColor = RelativityManager.Default_Leader_Color;
				chbSP500.ForeColor = RelativityManager.Default_SP_Color;
				chbRS_SP500.ForeColor = RelativityManager.Default_SP_Color;
				chbSymbol.ForeColor = Color.Black;
				chbRS_Custom.ForeColor = Color.Red;
			}
		}

		private void Instance_ActiveChartChanged(object sender, EventArgs e)
		{
			// The old manager is unsubscribed first, so state changes on a chart that is no longer
			// active do not refresh this panel.
			if (null != m_RM)
				m_RM.StateChanged -= new System.EventHandler(this.m_RM_StateChanged);
			// With no active chart, m_RM keeps the old, already unsubscribed reference; removing
			// it again on the next change is a no-op for a delegate that is not attached, and
			// UpdateGui then disables the panel.
			if(null!=ChartTracker.Instance.ActiveChart)
			{
				m_RM = ChartTracker.Instance.ActiveChart.RelativityManager;
				m_RM.StateChanged += new System.EventHandler(this.m_RM_StateChanged);
			}
			this.UpdateGui();
		}

		/// <summary>
		/// Any change to the manager, made here or elsewhere, leads to a full refresh of every
		/// control.
		/// </summary>
		private void m_RM_StateChanged(object sender, EventArgs e)
		{
			this.UpdateGui();
		}

		#region GUI updaters

		private void tbSymbolName_ValueChanged(object sender, System.EventArgs e)
		{
            // The handler is detached while the text is rewritten, so assigning Text does not
            // re-enter this method; "msft" becomes "MSFT".
            tbSymbolName.ValueChanged -= new System.EventHandler(tbSymbolName_ValueChanged);
            tbSymbolName.Text = tbSymbolName.Text.ToUpper();
            tbSymbolName.ValueChanged += new System.EventHandler(tbSymbolName_ValueChanged);
            // Re-runs the custom-symbol logic so a new name applies at once when the box is
            // checked; when it is unchecked, the call only stores CustomBarSeries false.
            chbSymbol_CheckedChanged(this, new EventArgs());
		}

        private void tbRS_Custom_ValueChanged(object sender, System.EventArgs e)
        {
            // Same detach, upper-case and reattach sequence as for tbSymbolName, followed by the
            // relative-strength-to-symbol logic.
            tbRS_Custom.ValueChanged -= new System.EventHandler(tbRS_Custom_ValueChanged);
            tbRS_Custom.Text = tbRS_Custom.Text.ToUpper();
			tbRS_Custom.ValueChanged += new System.EventHandler(tbRS_Custom_ValueChanged);
            chbRS_Custom_CheckedChanged(this, new EventArgs());
        }

		/// <summary>
		/// Reads ActiveChart again instead of using m_RM, so the result matches whichever chart is
		/// active at the time of the call.
		/// </summary>
		private void UpdateGui()
		{
			ChartSet chs = ChartTracker.Instance.ActiveChart;
			RelativityManager rm = (null!=chs)? chs.RelativityManager : null;
			cbtnMIndex.Visible = 
				cbtnIIndex.Visible = 
				cbtnLeader.Visible = 
				cbtnSP500.Visible = 
				cbtnRS_Leader.Visible = 
				cbtnRS_SP500.Visible = 
				cbtnSymbolColor.Visible = (null!=rm);

			if (null == rm)
			{
				// Disabling the user control also disables every checkbox and text box it
				// contains.
				this.Enabled = false;
			}
			else
			{
				this.Enabled = true;
				// Assigning Checked raises CheckedChanged when the value differs, so the checkbox
				// handlers write the same value back to the manager.
				chbMIndex.Checked = (null!=rm)? rm.MIndex : false;
				chbIIndex.Checked = (null!=rm)? rm.IIndex : false;
				chbLeader.Checked = (null!=rm)? rm.Leader : false;
				chbSP500.Checked = (null!=rm)? rm.SnP_500 : false;
				chbRS_Leader.Checked = (null!=rm)? rm.RS_Leader : false;
				chbRS_SP500.Checked = (null!=rm)? rm.RS_SnP_500 : false;
                tbSymbolName.ValueChanged -= new System.EventHandler(tbSymbolName_ValueChanged);
                if (rm != null && rm.CustomBarSeries)
                {
                    // The text is set before chbSymbol.Checked, with ValueChanged detached so the
                    // custom-symbol logic does not run against the checkbox state from before this update.
                    // A missing CustomSymbol shows as an empty box.
                    tbSymbolName.Text = (rm.CustomSymbol != null) ? rm.CustomSymbol.Name : "";
                }
                else
                    tbSymbolName.Text = "";
                tbSymbolName.ValueChanged += new System.EventHandler(tbSymbolName_ValueChanged);
				chbSymbol.Checked = (null != rm)? rm.CustomBarSeries : false;
                chbRS_Custom.Checked = (null != rm) ? rm.RS_Custom : false;
				// From here until the flag is cleared, the ColorChanged handlers still copy
				// colours into the manager and labels but count no usage.
				m_IsAutomat = true;
				cbtnMIndex.Color = (null!=rm)? rm.MIndex_Color : RelativityManager.Default_Leader_Color;
                cbtnIIndex.Color = (null!=rm)? rm.IIndex_Color : RelativityManager.Default_Leader_Color;
				cbtnLeader.Color = (null!=rm)? rm.Leader_Color : RelativityManager.Default_Leader_Color;
				cbtnSP500.Color = (null!=rm)? rm.SnP_500_Color : RelativityManager.Default_SP_Color;
				cbtnRS_Leader.Color = (null!=rm)? rm.RS_Leader_Color : RelativityManager.Default_Leader_Color;
				cbtnRS_SP500.Color = (null!=rm)? rm.RS_SnP_500_Color : RelativityManager.Default_SP_Color;
				cbtnSymbolColor.Color = (null!=rm)? rm.CustomBS_Color : Color.Black;
				cbtnRS_Custom.Color = (null!=rm)? rm.RS_Custom_Color : Color.Red;
				m_IsAutomat = false;
			}
		}
		#endregion

		/// <summary>
		/// Every checkbox handler follows this pattern: fetch the active chart's manager, store the
		/// flag, count the use; any exception, including one from a null active chart, is caught.
		/// </summary>
		private void chbMIndex_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				RelativityManager rm = ChartTracker.Instance.ActiveChart.RelativityManager;
				if (null == rm)
					return;
				rm.MIndex = chbMIndex.Checked;
                UsageStatistics.Stats.Instance.IncCounter("RalativityPanel").
                    IncCounter("Mindex");
			}
			catch (Exception err)
			{
				// Refreshing before the message puts the checkbox back to the state the manager
				// actually holds.
				this.UpdateGui();
				Messenger.Error(err.Message);
			}

		}

		/// <summary>
		/// Same pattern as chbMIndex_CheckedChanged, storing the industry-index flag.
		/// </summary>
		private void chbIIndex_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				RelativityManager rm = ChartTracker.Instance.ActiveChart.RelativityManager;
				if (null == rm)
					return;
				rm.IIndex = chbIIndex.Checked;
                UsageStatistics.Stats.Instance.IncCounter("RalativityPanel").
                    IncCounter("IIndex");
			}
			catch (Exception err)
			{
				this.UpdateGui();
				Messenger.Error(err.Message);
			}

		}

		/// <summary>
		/// Same pattern, storing the leader flag.
		/// </summary>
		private void chbLeader_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				RelativityManager rm = ChartTracker.Instance.ActiveChart.RelativityManager;
				if (null == rm)
					return;
				rm.Leader = chbLeader.Checked;
                UsageStatistics.Stats.Instance.IncCounter("RalativityPanel").
                    IncCounter("Leader");
			}
			catch (Exception err)
			{
				this.UpdateGui();
				Messenger.Error(err.Message);
			}
		}

		/// <summary>
		/// Same pattern, storing the S&amp;P 500 flag.
		/// </summary>
		private void chbSP500_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				RelativityManager rm = ChartTracker.Instance.ActiveChart.RelativityManager;
				if (null == rm)
					return;
				rm.SnP_500 = chbSP500.Checked;
                UsageStatistics.Stats.Instance.IncCounter("RalativityPanel").
                    IncCounter("Sp500");
			}
			catch (Exception err)
			{
				this.UpdateGui();
				Messenger.Error(err.Message);
			}
		}

		/// <summary>
		/// Same pattern, storing the relative-strength-to-S&amp;P 500 flag.
		/// </summary>
		private void chbRS_SP500_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				RelativityManager rm = ChartTracker.Instance.ActiveChart.RelativityManager;
				if (null == rm)
					return;
				rm.RS_SnP_500 = chbRS_SP500.Checked;
                UsageStatistics.Stats.Instance.IncCounter("RalativityPanel").
                    IncCounter("RSSp");
			}
			catch(Exception err)
			{
				this.UpdateGui();
				Messenger.Error(err.Message);
			}
		}

		/// <summary>
		/// Same pattern, storing the relative-strength-to-leader flag.
		/// </summary>
		private void chbRS_Leader_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				RelativityManager rm = ChartTracker.Instance.ActiveChart.RelativityManager;
				if (null == rm)
					return;
				rm.RS_Leader = chbRS_Leader.Checked;
                UsageStatistics.Stats.Instance.IncCounter("RalativityPanel").
                    IncCounter("RsLeader");
			}
			catch(Exception err)
			{
				this.UpdateGui();
				Messenger.Error(err.Message);
			}
		}

		/// <summary>
		/// When checked, resolves tbSymbolName's text to a symbol and turns on CustomBarSeries;
		/// when unchecked, it only clears the flag and leaves CustomSymbol as it is.
		/// </summary>
		private void chbSymbol_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				RelativityManager rm = ChartTracker.Instance.ActiveChart.RelativityManager;
				if (null == rm)
					return;

				if(chbSymbol.Checked)
				{
					string name = tbSymbolName.Text;
					Symbol symb = SymbolProvider.Instance.GetSymbol(name);
					if(null == symb)
					{
                        // An empty box reports that no symbol is selected; any other name that
                        // GetSymbol cannot find, such as "XYZ", reports that it is not in the
                        // database.
                        if (name == string.Empty)
                        {
                            Messenger.Error(ChartsDescr.SymbolNotSel);
                        }
                        else
                        {
                            Messenger.Error(ChartsDescr.SymbolNotInDatabase);
                        }
						chbSymbol.CheckedChanged -= new EventHandler(chbLeader_CheckedChanged);
						chbSymbol.CheckedChanged -= new EventHandler(chbMIndex_CheckedChanged);
						chbSymbol.CheckedChanged -= new EventHandler(chbIIndex_CheckedChanged);
						// Unchecking raises CheckedChanged again; that nested call takes the
						// unchecked path and stores CustomBarSeries false before this call
						// returns.
						chbSymbol.Checked = false;
						chbSymbol.CheckedChanged += new EventHandler(chbLeader_CheckedChanged);
						chbSymbol.CheckedChanged += new EventHandler(chbMIndex_CheckedChanged);
						chbSymbol.CheckedChanged += new EventHandler(chbIIndex_CheckedChanged);
						return;
					}
					// The symbol is stored before the flag, so when CustomBarSeries becomes true
					// the manager already holds the new symbol.
					rm.CustomSymbol = symb;
				}
				rm.CustomBarSeries = chbSymbol.Checked;
                UsageStatistics.Stats.Instance.IncCounter("RalativityPanel").
                    IncCounter("CustSymb");
			}
			catch(Exception err)
			{
				this.UpdateGui();
				Messenger.Error(err.Message);
			}
		}

        /// <summary>
        /// Mirrors chbSymbol_CheckedChanged for the relative-strength line against the symbol typed
        /// in tbRS_Custom, stored as RS_Custom_Symbol and RS_Custom.
        /// </summary>
        private void chbRS_Custom_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                RelativityManager rm = ChartTracker.Instance.ActiveChart.RelativityManager;
                if (null == rm)
                    return;

                if (chbRS_Custom.Checked)
                {
                    string name = tbRS_Custom.Text;
                    Symbol symb = SymbolProvider.Instance.GetSymbol(name);
                    if (null == symb)
                    {
                        if (name == string.Empty)
                        {
                            Messenger.Error(ChartsDescr.SymbolNotSel);
                        }
                        else
                        {
                            Messenger.Error(ChartsDescr.SymbolNotInDatabase);
                        }
                        chbSymbol.CheckedChanged -= new EventHandler(chbLeader_CheckedChanged);
                        chbSymbol.CheckedChanged -= new EventHandler(chbMIndex_CheckedChanged);
                        chbSymbol.CheckedChanged -= new EventHandler(chbIIndex_CheckedChanged);
                        // Unchecking re-enters this handler, which then stores RS_Custom false.
                        chbRS_Custom.Checked = false;
                        chbSymbol.CheckedChanged += new EventHandler(chbLeader_CheckedChanged);
                        chbSymbol.CheckedChanged += new EventHandler(chbMIndex_CheckedChanged);
                        chbSymbol.CheckedChanged += new EventHandler(chbIIndex_CheckedChanged);
                        return;
                    }
                    rm.RS_Custom_Symbol = symb;
                }
                rm.RS_Custom = chbRS_Custom.Checked;
                UsageStatistics.Stats.Instance.IncCounter("RalativityPanel").
                    IncCounter("ReltoSymb");
            }
            catch (Exception err)
            {
                this.UpdateGui();
                Messenger.Error(err.Message);
            }
        }

		/// <summary>
		/// Each colour handler uses one chained assignment to store the button colour in the
		/// manager and to recolour the matching checkbox label, so the label text shows its series
		/// colour.
		/// </summary>
		private void cbtnLeader_ColorChanged(object sender, System.EventArgs e)
		{
			RelativityManager rm = ChartTracker.Instance.ActiveChart.RelativityManager;
			if (null == rm)
				return;
			chbLeader.ForeColor = rm.Leader_Color = cbtnLeader.Color;
            // Only colours the user picks are counted; refreshes from UpdateGui run with
            // m_IsAutomat set.
            if (!m_IsAutomat)
                UsageStatistics.Stats.Instance.IncCounter("RalativityPanel").
                    IncCounter("LeaderColor");
		}

		/// <summary>
		/// Colour of the market-index series and its label.
		/// </summary>
		private void cbtnMIndex_ColorChanged(object sender, System.EventArgs e)
		{
			RelativityManager rm = ChartTracker.Instance.ActiveChart.RelativityManager;
			if (null == rm)
				return;
			chbMIndex.ForeColor = rm.MIndex_Color = cbtnMIndex.Color;
            if (!m_IsAutomat)
                UsageStatistics.Stats.Instance.IncCounter("RalativityPanel").
                    IncCounter("MindexColor");
		}

		/// <summary>
		/// Colour of the industry-index series and its label.
		/// </summary>
		private void cbtnIIndex_ColorChanged(object sender, System.EventArgs e)
		{
			RelativityManager rm = ChartTracker.Instance.ActiveChart.RelativityManager;
			if (null == rm)
				return;
			chbIIndex.ForeColor = rm.IIndex_Color = cbtnIIndex.Color;
            if (!m_IsAutomat)
                UsageStatistics.Stats.Instance.IncCounter("RalativityPanel").
                    IncCounter("IIndexColor");
		}

		/// <summary>
		/// Colour of the S&amp;P 500 series and its label.
		/// </summary>
		private void cbtnSP500_ColorChanged(object sender, System.EventArgs e)
		{
			RelativityManager rm = ChartTracker.Instance.ActiveChart.RelativityManager;
			if (null == rm)
				return;
			chbSP500.ForeColor = rm.SnP_500_Color = cbtnSP500.Color;
            if (!m_IsAutomat)
                UsageStatistics.Stats.Instance.IncCounter("RalativityPanel").
                    IncCounter("sp500Color");
		}

		/// <summary>
		/// Colour of the relative-strength-to-leader line and its label.
		/// </summary>
		private void cbtnRS_Leader_ColorChanged(object sender, System.EventArgs e)
		{
			RelativityManager rm = ChartTracker.Instance.ActiveChart.RelativityManager;
			if (null == rm)
				return;
			chbRS_Leader.ForeColor = rm.RS_Leader_Color = cbtnRS_Leader.Color;
            if (!m_IsAutomat)
                UsageStatistics.Stats.Instance.IncCounter("RalativityPanel").
                    IncCounter("RsLeaderColor");
		}

		/// <summary>
		/// Colour of the relative-strength-to-S&amp;P 500 line and its label.
		/// </summary>
		private void cbtnRS_SP500_ColorChanged(object sender, System.EventArgs e)
		{
			RelativityManager rm = ChartTracker.Instance.ActiveChart.RelativityManager;
			if (null == rm)
				return;
			chbRS_SP500.ForeColor = rm.RS_SnP_500_Color = cbtnRS_SP500.Color;
            if (!m_IsAutomat)
                UsageStatistics.Stats.Instance.IncCounter("RalativityPanel").
                    IncCounter("RsSpColor");
		}

		/// <summary>
		/// Colour of the custom-symbol series and its label.
		/// </summary>
		private void cbtnSymbolColor_ColorChanged(object sender, System.EventArgs e)
		{
			RelativityManager rm = ChartTracker.Instance.ActiveChart.RelativityManager;
			if (null == rm)
				return;
			chbSymbol.ForeColor = rm.CustomBS_Color = cbtnSymbolColor.Color;
            if (!m_IsAutomat)
                UsageStatistics.Stats.Instance.IncCounter("RalativityPanel").
                    IncCounter("SymbColor");
		}

        /// <summary>
        /// Colour of the relative-strength-to-symbol line and its label.
        /// </summary>
        private void cbtnRS_Custom_ColorChanged(object sender, System.EventArgs e)
        {
            RelativityManager rm = ChartTracker.Instance.ActiveChart.RelativityManager;
            if (null == rm)
                return;
            chbRS_Custom.ForeColor = rm.RS_Custom_Color = cbtnRS_Custom.Color;
            if (!m_IsAutomat)
                UsageStatistics.Stats.Instance.IncCounter("RalativityPanel").
                    IncCounter("CustSymbColor");
        }

		/// <summary>
		/// Each time the panel is shown, it re-reads the active chart's manager; hiding it triggers
		/// no refresh.
		/// </summary>
		private void ctrlRelativityPanel_VisibleChanged(object sender, System.EventArgs e)
		{
			if(this.Visible)
				UpdateGui();
		}
	}
}
