/*
 * Lists ctrlItemGroup objects in a drop-down with no free text. Selection can only be set to a
 * group already in the list.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace AlveNia.Indicators.UI.IndicatorPalette
{
    public class ctrlIndicatorGroupSelector : ComboBox
    {
        public ctrlIndicatorGroupSelector()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            ValueMember = "Name";
        }

        //--------------------
        public IEnumerable<ctrlItemGroup> Groups
        {
            set
            {
                Items.Clear();
                foreach(ctrlItemGroup gr in value)
                    Items.Add(gr);

                // Selecting index 0 on an empty list throws, so the sequence given must hold at
                // least one group.
                SelectedIndex = 0;
            }
        }

        //--------------------
        public ctrlItemGroup SelectedGroup
        {
            get{ return (ctrlItemGroup)SelectedItem;}

            set
            {
                if (SelectedItem != (object)value)
                {
                    // Groups are compared by reference. A group that is not listed leaves the
                    // current selection unchanged.
                    foreach (ctrlItemGroup gr in Items)
                    {
                        if (gr == value)
                        {
                            SelectedItem = value;
                            break;
                        }
                    }

                }
            }
        }
    }
}
