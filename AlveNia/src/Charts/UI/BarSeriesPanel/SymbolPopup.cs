/*
 * Shows a popup list from which the user picks a symbol for the owning SymbolButton. Three toolbar
 * actions choose where the names come from: the watch list, recent symbols, or every symbol in
 * SymbolProvider. UpdateSymbolList reads which action is checked, collects the names, sorts them
 * and refills the list box. Clicking a name turns it back into a symbol, assigns it to the owner
 * and hides the popup. Losing focus also hides the popup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Crad.Windows.Forms.Actions;

using static AlveNia.CommonTypes.Forms;
using AlveNia.Symbols;
using AlveNia.Main;

namespace AlveNia.Charts.UI.BarSeriesPanel
{
	public class SymbolPopup : PopupPanel
	{
		SymbolButton m_Owner;
		private ToolStrip toolStrip1;
		private ListBox lbSymbols;
		private ActionList actionList1;
		private Crad.Windows.Forms.Actions.Action actWatchList;
		private Crad.Windows.Forms.Actions.Action actRecent;
		private Crad.Windows.Forms.Actions.Action actAll;
		private ToolStripButton toolStripButton1;
		private ToolStripButton toolStripButton2;
		private ToolStripButton toolStripButton3;
		private System.ComponentModel.IContainer components = null;

		public SymbolPopup(Point location, SymbolButton owner)
			: base(location)
		{
			InitializeComponent();
			if (!DesignMode)
			{
				m_Owner = owner;

				// Recent must be checked before UpdateSymbolList runs, because that method picks
				// its source only from the actions' Checked flags.
				actRecent.Checked = true;
				UpdateSymbolList();
				// If the owner's name is not in the recent list, IndexOf gives -1 and nothing is
				// selected.
				lbSymbols.SelectedIndex = lbSymbols.Items.IndexOf(m_Owner.SymbolName);
				
			}
		}

		protected void UpdateSymbolList()
		{
			List<string> symbols = null;
			
			// Sources are tested in order: watch list, then recent. When neither is checked, all
			// provider symbols are used.
			if (this.actWatchList.Checked)
			{
				symbols = new List<string>();
				List<ISymbol> symbs = WatchListPanel.GetCurrentSymbols();
				foreach (ISymbol sym in symbs)
				symbols.Add(sym.Name);
			}
            else if (this.actRecent.Checked)
            {
                symbols = new List<string>(AlveNia.Main.RecentSymbols.Instance);
            }
            else
            {
                symbols = new List<string>();
                foreach(ISymbol s in SymbolProvider.Instance.Symbols)
                    symbols.Add (s.Name);
            }

            // The names are sorted with the default string comparer, so the list is alphabetical
            // whatever order the source gave.
            symbols.Sort();


            lbSymbols.Items.Clear();
			foreach (string s in symbols)
				lbSymbols.Items.Add(s);
		}

		protected void lbSymbols_Click(object sender, EventArgs e)
		{
			// A click on empty list space leaves SelectedIndex at -1. The owner is then left
			// unchanged and the popup stays open.
			if (lbSymbols.SelectedIndex == -1)
				return;
			m_Owner.Symbol = SymbolProvider.Instance.GetSymbol( (string)lbSymbols.SelectedItem);
			this.Hide();
		}

		protected override void OnDeactivate(EventArgs e)
		{
			this.Hide();
		}

		private void Action_Execute(object sender, EventArgs e)
		{
			Crad.Windows.Forms.Actions.Action action = sender as Crad.Windows.Forms.Actions.Action;
			// All three flags are cleared before the sender is checked, so exactly one source
			// stays selected for UpdateSymbolList to read.
			actRecent.Checked = false;
			actWatchList.Checked = false;
			actAll.Checked = false;
			action.Checked = true;

			UpdateSymbolList();
		}

		#region Component Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStrip1 = new ToolStrip();
			this.toolStripButton2 = new ToolStripButton();
			this.toolStripButton1 = new ToolStripButton();
			this.toolStripButton3 = new ToolStripButton();
			this.lbSymbols = new ListBox();
			this.actionList1 = new ActionList();
			this.actRecent = new Crad.Windows.Forms.Actions.Action();
			this.actWatchList = new Crad.Windows.Forms.Actions.Action();
			this.actAll = new Crad.Windows.Forms.Actions.Action();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.actionList1)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripButton2,
            this.toolStripButton1,
            this.toolStripButton3});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(189, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButton2
			// 
			this.actionList1.SetAction(this.toolStripButton2, this.actRecent);
			this.toolStripButton2.Image = Icons._25_9_recent;
			this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Size = new System.Drawing.Size(67, 22);
			this.toolStripButton2.Text = " Recent ";
			// 
			// toolStripButton1
			// 
			this.actionList1.SetAction(this.toolStripButton1, this.actWatchList);
			this.toolStripButton1.Image = Icons._3_list;
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(77, 22);
			this.toolStripButton1.Text = "WatchList ";
			// 
			// toolStripButton3
			// 
			this.actionList1.SetAction(this.toolStripButton3, this.actAll);
			this.toolStripButton3.Image = Icons._8_library;
			this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Yellow;
			this.toolStripButton3.Name = "toolStripButton3";
			this.toolStripButton3.Size = new System.Drawing.Size(44, 22);
			this.toolStripButton3.Text = " All ";
			// 
			// lbSymbols
			// 
			this.lbSymbols.Dock = DockStyle.Fill;
			this.lbSymbols.FormattingEnabled = true;
			this.lbSymbols.Location = new System.Drawing.Point(0, 25);
			this.lbSymbols.Name = "lbSymbols";
			this.lbSymbols.Size = new System.Drawing.Size(189, 225);
			this.lbSymbols.TabIndex = 1;
			this.lbSymbols.Click += new EventHandler(lbSymbols_Click);
			// 
			// actionList1
			// 
			this.actionList1.Actions.Add(this.actWatchList);
			this.actionList1.Actions.Add(this.actRecent);
			this.actionList1.Actions.Add(this.actAll);
			this.actionList1.ContainerControl = this;
			// 
			// actRecent
			// 
			this.actRecent.Image = Icons._25_9_recent;
			this.actRecent.Text = " Recent ";
			this.actRecent.Execute += new EventHandler(Action_Execute);
			// 
			// actWatchList
			// 
			this.actWatchList.Image = Icons._3_list;
			this.actWatchList.Text = "WatchList ";
			this.actWatchList.Execute += new EventHandler(Action_Execute);
			// 
			// actAll
			// 
			this.actAll.Image = Icons._8_library;
			this.actAll.Text = " All ";
			this.actAll.Execute += new EventHandler(Action_Execute);
			// 
			// SymbolPopup
			// 
			this.BackColor = SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(189, 251);
			this.Controls.Add(this.lbSymbols);
			this.Controls.Add(this.toolStrip1);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "SymbolPopup";
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.actionList1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
