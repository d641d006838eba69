/*
 * Lists the symbols of the active connection's name map, sorted by name, and lets the user edit
 * the broker info for each one. The info editor shows one symbol at a time. When the selection
 * moves, its changed info is saved as a pending edit under the symbol it was showing, and the next
 * symbol's info is loaded. Undo, Default and Add... also work on the pending set. OK merges in the
 * info editor's current changes and writes every pending entry to the name map. m_PrevSymbol must
 * be updated after each display so that later saves go to the right key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static AlveNia.CommonTypes.Forms;
using AlveNia.Symbols;
using AlveNia.Symbols.Brokers.UI.Controls;

namespace AlveNia.Symbols.Brokers.UI
{
    /// <summary>
    /// Dialog that edits how data-feed symbols map to broker details. Edits are held in
    /// m_ModifiedSymbols and written to the active connection's name map only on OK.
    /// </summary>
    public class SymbolNameMapEditor : Form
    {
        public SymbolNameMapEditor()
        {
            InitializeComponent();
            m_SymbolListBox.SelectedIndexChanged += new EventHandler(m_SymbolListBox_SelectedIndexChanged);
            m_UndoButton.Click += new EventHandler(m_ResetButton_Click);
            m_OkButton.Click += new EventHandler(m_OkButton_Click);
            m_LookupButton.Click += new EventHandler(m_LookupButton_Click);
            m_DefaultButton.Click += new EventHandler(m_DefaultButton_Click);

            // ConnectionPool.Instance outlives this form, so Dispose removes this handler;
            // otherwise the pool would keep the form alive and keep calling into it.
            ConnectionPool.Instance.ActiveConnectionChanged += new EventHandler(Instance_ActiveConnectionChanged);
            // Runs once so the list is filled for the connection already active.
            Instance_ActiveConnectionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Lists the symbols with pending edits. A cancelled showing does not clear the set, so
        /// after Cancel it still holds them until the next OnShown.
        /// </summary>
        public List<Symbol> ModifiedSymbols
        {
            get
            {
                // This returns a copy, so callers cannot change the pending set.
                return new List<Symbol>(m_ModifiedSymbols.Keys);
            }
        }

        /// <summary>
        /// ListBox.Add appends, so a symbol added here goes at the end rather than into name order.
        /// The selection set here is the one OnShown displays once the dialog opens.
        /// </summary>
        public DialogResult EditSymbol(Symbol s)
        {
            if (!m_SymbolListBox.Items.Contains(s))
                m_SymbolListBox.Items.Add(s);

            m_SymbolListBox.SelectedItem = s;
            return ShowDialog();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Pending edits from an earlier showing, including a cancelled one, are discarded.
            m_ModifiedSymbols.Clear();
            ShowSymbolInfo();
            // m_PrevSymbol names the symbol whose info the editor holds.
            m_PrevSymbol = m_SymbolListBox.SelectedSymbol;
        }

        /// <summary>
        /// Rebuilds the list from the new connection's name map. For example, names "MSFT" and
        /// "AAPL" are listed as "AAPL", "MSFT". Pending edits are not cleared here.
        /// </summary>
        private void Instance_ActiveConnectionChanged(object sender, EventArgs e)
        {
            m_SymbolListBox.Items.Clear();

            m_NameMap = ConnectionPool.Instance.ActiveConnection.NameMap;

            Symbol[] syms = m_NameMap.AllSymbols;

            SortedList<string, Symbol> map = new SortedList<string, Symbol>();

            // SortedList orders the symbols by Name. Two symbols with the same Name make Add
            // throw.
            foreach (Symbol s in syms)
                map.Add(s.Name, s);

            syms = new List<Symbol>(map.Values).ToArray();

            m_SymbolListBox.AddRangeOfSymbol(syms);
            if (syms.Length > 0)
            {
                // Setting the index raises SelectedIndexChanged, which shows the first symbol's
                // info through ShowSymbolInfo.
                m_SymbolListBox.SelectedIndex = 0;
                m_PrevSymbol = m_SymbolListBox.SelectedSymbol;
            }
        }

        /// <summary>
        /// Runs only when the lookup returns OK with at least one symbol.
        /// </summary>
        private void m_LookupButton_Click(object sender, EventArgs e)
        {
            if (DataManager.LookupMultiple() == DialogResult.OK)
            {
                List<Symbol> addedSyms = new List<Symbol>(DataManager.LookedUpSymbols);
                if (addedSyms.Count > 0)
                {
                    m_SymbolListBox.AddRangeOfSymbol(addedSyms.ToArray());
                    // Selecting the first added symbol shows its info from the name map, since it
                    // has no pending entry yet.
                    m_SymbolListBox.SelectedSymbol = addedSyms[0];

                    // Each looked-up symbol gets its current name-map info as a pending entry, so
                    // OK writes it to the map even if it is never edited. Existing pending entries
                    // are kept, so earlier edits are not overwritten.
                    foreach (Symbol s in addedSyms)
                    {
                        SymbolInfo si = m_NameMap.GetInfoForSymbol(s);
                        if (!m_ModifiedSymbols.ContainsKey(s))
                            m_ModifiedSymbols.Add(s, si);
                    }
                }
            }
        }

        private void m_OkButton_Click(object sender, EventArgs e)
        {
            // The selected symbol's edits are captured only on selection change, so they are
            // folded in here before saving.
            if (m_SymbolInfoEditor.Modified)
            {
                Symbol s = m_SymbolListBox.SelectedSymbol;
                m_ModifiedSymbols.Remove(s);
                m_ModifiedSymbols.Add(s, m_SymbolInfoEditor.SymbolInfo);
            }

            // Entries are written in dictionary order; AddOrUpdateInfo either adds a new symbol or
            // replaces an existing one.
            foreach (KeyValuePair<Symbol, SymbolInfo> p in m_ModifiedSymbols)
                m_NameMap.AddOrUpdateInfo(p.Key, p.Value);

            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Drops only the selected symbol's pending edit, so the editor falls back to the name-map
        /// value. Edits to other symbols stay pending.
        /// </summary>
        private void m_ResetButton_Click(object sender, EventArgs e)
        {
            Symbol s = m_SymbolListBox.SelectedSymbol;
            if (s != null)
                m_ModifiedSymbols.Remove(s);

            ShowSymbolInfo();
        }

        private void m_SymbolListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_PrevSymbol != null && m_SymbolInfoEditor.Modified)
            {
                // The editor still holds the previous symbol's info, so it is saved under that
                // symbol before the new one is shown. Remove then Add replaces an existing entry,
                // which Add alone would reject.
                m_ModifiedSymbols.Remove(m_PrevSymbol);
                m_ModifiedSymbols.Add(m_PrevSymbol, m_SymbolInfoEditor.SymbolInfo);
            }

            ShowSymbolInfo();
            // This must follow ShowSymbolInfo so that m_PrevSymbol always names the symbol whose
            // info is in the editor.
            m_PrevSymbol = m_SymbolListBox.SelectedSymbol;
        }

        /// <summary>
        /// The default info is stored as a pending edit right away, so OK writes it even if it is
        /// not changed further.
        /// </summary>
        private void m_DefaultButton_Click(object sender, EventArgs e)
        {
            Symbol s = m_SymbolListBox.SelectedSymbol;
            if (s != null)
            {
                SymbolInfo si = SymbolInfo.GetDefaultForSymbol(s);
                // The default exchange is replaced by the active broker's.
                si.Exchange = ConnectionPool.Instance.ActiveBroker.DefaultExchange;

                m_ModifiedSymbols.Remove(s);
                m_ModifiedSymbols.Add(s, si);

                ShowSymbolInfo();
            }
        }

        /// <summary>
        /// Loads the selected symbol's info into the editor. With no selection, the editor and name
        /// box are cleared.
        /// </summary>
        private void ShowSymbolInfo()
        {
            Symbol s = m_SymbolListBox.SelectedSymbol;
            if (s != null)
            {
                SymbolInfo si;
                // A pending edit takes precedence over the value stored in the name map.
                if (!m_ModifiedSymbols.TryGetValue(s, out si))
                    si = m_NameMap.GetInfoForSymbol(s);

                m_SymbolInfoEditor.SymbolInfo = si;

                m_SymbolTextBox.Text = s.Name;
            }
            else
            {
                m_SymbolTextBox.Text = String.Empty;
                m_SymbolInfoEditor.SymbolInfo = null;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ConnectionPool.Instance.ActiveConnectionChanged -= new EventHandler(Instance_ActiveConnectionChanged);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SymbolInfo symbolInfo1 = new SymbolInfo();
            this.m_OkButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_DefaultButton = new System.Windows.Forms.Button();
            this.m_SymbolTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_UndoButton = new System.Windows.Forms.Button();
            this.m_SymbolInfoEditor = new AlveNia.Symbols.Brokers.UI.Controls.SymbolInfoEditor();
            this.m_SymbolListBox = new AlveNia.Symbols.Brokers.UI.Controls.SymbolListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_LookupButton = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_OkButton
            // 
            this.m_OkButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_OkButton.Location = new System.Drawing.Point(183, 266);
            this.m_OkButton.Margin = new System.Windows.Forms.Padding(4);
            this.m_OkButton.Name = "m_OkButton";
            this.m_OkButton.Size = new System.Drawing.Size(100, 28);
            this.m_OkButton.TabIndex = 2;
            this.m_OkButton.Text = "OK";
            this.m_OkButton.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_DefaultButton);
            this.groupBox1.Controls.Add(this.m_SymbolTextBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.m_UndoButton);
            this.groupBox1.Controls.Add(this.m_SymbolInfoEditor);
            this.groupBox1.Location = new System.Drawing.Point(220, 15);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(336, 238);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Symbol Broker";
            // 
            // m_DefaultButton
            // 
            this.m_DefaultButton.Location = new System.Drawing.Point(172, 199);
            this.m_DefaultButton.Margin = new System.Windows.Forms.Padding(4);
            this.m_DefaultButton.Name = "m_DefaultButton";
            this.m_DefaultButton.Size = new System.Drawing.Size(100, 28);
            this.m_DefaultButton.TabIndex = 11;
            this.m_DefaultButton.Text = "Default";
            this.m_DefaultButton.UseVisualStyleBackColor = true;
            // 
            // m_SymbolTextBox
            // 
            this.m_SymbolTextBox.Location = new System.Drawing.Point(131, 28);
            this.m_SymbolTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.m_SymbolTextBox.Name = "m_SymbolTextBox";
            this.m_SymbolTextBox.ReadOnly = true;
            this.m_SymbolTextBox.Size = new System.Drawing.Size(176, 22);
            this.m_SymbolTextBox.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 32);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 17);
            this.label2.TabIndex = 9;
            this.label2.Text = "Symbol";
            // 
            // m_UndoButton
            // 
            this.m_UndoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_UndoButton.Location = new System.Drawing.Point(64, 199);
            this.m_UndoButton.Margin = new System.Windows.Forms.Padding(4);
            this.m_UndoButton.Name = "m_UndoButton";
            this.m_UndoButton.Size = new System.Drawing.Size(100, 28);
            this.m_UndoButton.TabIndex = 8;
            this.m_UndoButton.Text = "Undo";
            this.m_UndoButton.UseVisualStyleBackColor = true;
            // 
            // m_SymbolInfoEditor
            // 
            this.m_SymbolInfoEditor.Location = new System.Drawing.Point(25, 60);
            this.m_SymbolInfoEditor.Margin = new System.Windows.Forms.Padding(5);
            this.m_SymbolInfoEditor.Modified = false;
            this.m_SymbolInfoEditor.Name = "m_SymbolInfoEditor";
            this.m_SymbolInfoEditor.Size = new System.Drawing.Size(284, 132);
            symbolInfo1.Exchange = "";
            this.m_SymbolInfoEditor.SymbolInfo = symbolInfo1;
            this.m_SymbolInfoEditor.TabIndex = 6;
            // 
            // m_SymbolListBox
            // 
            this.m_SymbolListBox.FormattingEnabled = true;
            this.m_SymbolListBox.ItemHeight = 16;
            this.m_SymbolListBox.Location = new System.Drawing.Point(8, 23);
            this.m_SymbolListBox.Margin = new System.Windows.Forms.Padding(4);
            this.m_SymbolListBox.Name = "m_SymbolListBox";
            this.m_SymbolListBox.SelectedSymbol = null;
            this.m_SymbolListBox.Size = new System.Drawing.Size(171, 164);
            this.m_SymbolListBox.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_LookupButton);
            this.groupBox2.Controls.Add(this.m_SymbolListBox);
            this.groupBox2.Location = new System.Drawing.Point(16, 15);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(196, 238);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Symbols DataFeed";
            // 
            // m_LookupButton
            // 
            this.m_LookupButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_LookupButton.Location = new System.Drawing.Point(43, 199);
            this.m_LookupButton.Margin = new System.Windows.Forms.Padding(4);
            this.m_LookupButton.Name = "m_LookupButton";
            this.m_LookupButton.Size = new System.Drawing.Size(100, 28);
            this.m_LookupButton.TabIndex = 6;
            this.m_LookupButton.Text = "Add...";
            this.m_LookupButton.UseVisualStyleBackColor = true;
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(291, 266);
            this.m_CancelButton.Margin = new System.Windows.Forms.Padding(4);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(100, 28);
            this.m_CancelButton.TabIndex = 2;
            this.m_CancelButton.Text = "Cancel";
            // 
            // SymbolNameMapEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(573, 309);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OkButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = Icons.editor_ico;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SymbolNameMapEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Synchronize symbols ( Datafeed-Broker)";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Replaced on every active-connection change; all reads of stored info and the writes on
        /// OK go through it.
        /// </summary>
        private SymbolNameMap m_NameMap;
        /// <summary>
        /// The symbol whose info the info editor holds. SelectedIndexChanged stores the editor's
        /// changes under this key, because by then the list already reports the new selection.
        /// </summary>
        private Symbol m_PrevSymbol;
        /// <summary>
        /// Pending edits per symbol. Keys depend on Symbol's equality, and Remove followed by Add
        /// replaces an entry.
        /// </summary>
        private Dictionary<Symbol, SymbolInfo> m_ModifiedSymbols = new Dictionary<Symbol, SymbolInfo>();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button m_OkButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox m_SymbolTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button m_UndoButton;
        private SymbolInfoEditor m_SymbolInfoEditor;
        private SymbolListBox m_SymbolListBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button m_LookupButton;
        private System.Windows.Forms.Button m_CancelButton;
        private System.Windows.Forms.Button m_DefaultButton;
    }
}
