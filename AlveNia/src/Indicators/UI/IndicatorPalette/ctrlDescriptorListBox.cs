/*
 * Keeps a list box of IPItemControlDescriptor items that the user can add to, clear, prune and
 * reorder. AddItem skips null and already present items, so each descriptor appears at most once.
 * Moving the selected item up or down removes it and inserts it again, then reselects it.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace AlveNia.Indicators.UI.IndicatorPalette
{
    internal class ctrlDescriptorListBox : ListBox
    {
        public ctrlDescriptorListBox()
        {
        }

        //----------------
        public void AddItem(IPItemControlDescriptor item)
        {
            // Contains uses item equality, so adding the same descriptor twice is a no-op.
            if (item != null && !Items.Contains(item))
                Items.Add(item);
        }

        //----------------
        public new IPItemControlDescriptor SelectedItem
        {
            // Returns null when nothing is selected or when the selected object is not a
            // descriptor.
            get { return base.SelectedItem as IPItemControlDescriptor; }
        }

        //----------------
        public IPItemControlDescriptor[] AllItems
        {
            get
            {
                List<IPItemControlDescriptor> res = new List<IPItemControlDescriptor>();
                // The foreach cast requires every entry to be a descriptor. Items added through
                // AddItem always are.
                foreach (IPItemControlDescriptor item in Items)
                    res.Add(item);

                return res.ToArray();
            }
        }

        //----------------
        public void RemoveAllItems()
        {
            // BeginUpdate and EndUpdate wrap the removals so the list redraws once rather than
            // once per item.
            BeginUpdate();
            while (Items.Count > 0)
                Items.RemoveAt(0);
            EndUpdate();
        }

        //----------------
        public void RemoveSelectedItem()
        {
            if (SelectedItem != null)
                Items.Remove(SelectedItem);
        }

        //----------------
        public void MoveSelectedItemUp()
        {
            IPItemControlDescriptor item = SelectedItem;
            // An index above 0 keeps the top item from moving. The down case checks Count - 1 the
            // same way.
            if (item != null && Items.IndexOf(item) > 0)
                AssignNewIndex(item, Items.IndexOf(item) - 1);
        }

        //----------------
        public void MoveSelectedItemDown()
        {
            IPItemControlDescriptor item = SelectedItem;
            if (item != null && Items.IndexOf(item) < Items.Count - 1)
                AssignNewIndex(item, Items.IndexOf(item) + 1);
        }

        //----------------
        private void AssignNewIndex(IPItemControlDescriptor item, int newIndex)
        {
            BeginUpdate();
            Items.Remove(item);
            Items.Insert(newIndex, item);
            // Remove clears the selection, so it is set again here. Moving index 2 up removes the
            // item and inserts it at 1, and 1 becomes selected.
            SelectedIndex = newIndex;
            EndUpdate();

        }

    }

}
