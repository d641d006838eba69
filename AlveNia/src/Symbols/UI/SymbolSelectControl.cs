/*
 * A combo box for picking a symbol by name: its drop-down lists recent symbols, typing
 * autocompletes from all known symbol names, and the Symbol property resolves the current text
 * through SymbolProvider on every read. Leaving the box when that lookup yields null shows a
 * warning and puts focus back in the box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AlveNia.Main;
using AlveNia.CommonTypes;

namespace AlveNia.Symbols.UI
{
    public class ctrlSymbolSelect : ComboBox
    {
        private System.ComponentModel.IContainer components = null;

        public ctrlSymbolSelect()
            : base()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                // Setup is skipped in design mode so the designer does not query the symbol
                // sources.
                AutoCompleteSource = AutoCompleteSource.CustomSource;
                AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                Items.AddRange(RecentSymbols.Instance.ToArray());
                AutoCompleteCustomSource = SymbolProvider.Instance.AllSymbolNames;
            }
        }

        public ISymbol Symbol
        {
            set
            {
                // A null symbol clears the text rather than keeping the previous name.
                if (value != null)
                    Text = value.Name;
                else Text = string.Empty;
            }
            get { return SymbolProvider.Instance.GetSymbol(Text); }
        }

        /// <summary>
        /// Selects the typed text, so typing replaces it.
        /// </summary>
        public void SelectTextBoxContents()
        {
            SelectAll();
        }

        private void SymbolSelectControl_Leave(object sender, EventArgs e)
        {
            // Focus is pulled back, so the user stays in the box until the text resolves to a
            // symbol.
            if (Symbol == null)
            {
                Messenger.Warning(SymbolDescr.NotInDataBase);
                this.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Size = new System.Drawing.Size(121, 24);
            this.Leave += new System.EventHandler(this.SymbolSelectControl_Leave);
            this.ResumeLayout(false);
        }

    }

}
