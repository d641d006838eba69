/*
 * A tool strip combo box for picking a symbol. Typed text is forced to upper case, Enter looks the
 * text up as a symbol and raises SelectedIndexChanged, and AddElements fills the list and the
 * autocomplete source from the symbol provider.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using Tradecision;

namespace AlveNia.Symbols.Brokers.UI.Controls
{
    class SymbolComboBox : ToolStripComboBox
    {
        public SymbolComboBox()
        {

        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The caret position is saved and restored because replacing Text would move it.
            int numb = SelectionStart;
            Text=Text.ToUpper();
            Select(numb,0);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Return)
            {
                Symbol s=SymbolProvider.Instance.GetSymbol(Text);
                SelectedItem = s;
                OnSelectedIndexChanged(EventArgs.Empty);
            }
        }

        public void AddElements()
        {            
            Items.AddRange((SymbolProvider.Instance.Symbols as List<Symbol>).ToArray());
            AutoCompleteCustomSource = SymbolProvider.Instance.AllSymbolNames;
        }

        public Symbol SelectedSymbol
        {
            get 
            {
                // With no item selected, the typed text is resolved through the symbol provider
                // and that symbol becomes the selection; the result is null when no symbol is
                // found.
                if (SelectedItem == null)
                    SelectedItem = SymbolProvider.Instance.GetSymbol(Text);                
                return SelectedItem as Symbol; 
            }
            set 
            {
                SelectedItem = value;
            }
        }      
    }
}
