/*
 * A combo box listing every symbol category with the first one selected; the choice is read and
 * set as a category value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using Tradecision;

namespace AlveNia.Symbols.Brokers.UI.Controls
{
    class SymbolCategorySelector : ComboBox
    {
        public SymbolCategorySelector()
        {
            if (DesignMode == false)
            {
                foreach (ESymbolCategory category in Enum.GetValues(typeof(ESymbolCategory)))
                    Items.Add(new ESimbolCategoryViewer(category));
                if (Items.Count > 0) SelectedIndex = 0;
            }
        }

        public ESymbolCategory Category
        {
            get { return (SelectedItem as ESimbolCategoryViewer).Category; }
            set 
            {
                // ComboBox finds the item with Equals, so this selects an entry only if viewers of
                // the same category compare as equal.
                SelectedItem = new ESimbolCategoryViewer(value);
            }
        }
    }
}
