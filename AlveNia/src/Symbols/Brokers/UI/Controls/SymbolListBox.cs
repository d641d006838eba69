using System.Windows.Forms;

namespace AlveNia.Symbols.Brokers.UI.Controls
{
    /// <summary>
    /// List of symbols shown by name; each symbol is listed once.
    /// </summary>
    class SymbolListBox : ListBox
    {
        public Symbol SelectedSymbol
        {
            get { return SelectedItem as Symbol; }
            set { SelectedItem = value; }
        }

        public void AddRangeOfSymbol(Symbol[] symbols)
        {
            foreach (Symbol s in symbols)
                if (!Items.Contains(s))
                    Items.Add(s);
        }
    }
}
