/*
 * Edits a list of FibLevelInfo items in a CheckedListBox. The FibonacciLevels property loads the
 * list and builds a new collection from it. Selecting an item fills the "Selected Item" editors,
 * and edits to value, line style and color are written back into that item. A value edit re-sorts
 * the list through RefreshList and FibLevelComparer; m_bSupressEvents stops the selection changes
 * made during that re-sort from rewriting the text box the user is typing in.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using AlveNia.Charts.Core.DrawingTools.Fibonacci;

namespace AlveNia.Charts.UI.DrawingTools
{
	public partial class FibLevelProperties : UserControl
	{
        public FibLevelProperties()
		{
			InitializeComponent();
		}

        public FibonacciLevels FibonacciLevels
        {
            get
            {
                FibonacciLevels fls = new FibonacciLevels();
                fls.Clear();
                foreach (Object obj in lbFibLevels.Items)
                {
                    // The as-cast skips entries that are not FibLevelInfo, such as the designer's
                    // placeholder strings.
                    FibLevelInfo fli = obj as FibLevelInfo;
                    if (fli != null)
                        fls.Add(fli);
                }
                return fls;
            }
            set
            {
                lbFibLevels.Items.Clear();
                foreach (FibLevelInfo fli in value.Items)
                    lbFibLevels.Items.Add(fli);
                // Selecting index 0 before RefreshList lets it keep the first item selected after
                // sorting.
                lbFibLevels.SelectedIndex = lbFibLevels.Items.Count > 0 ? 0 : -1;
                RefreshList();
            }
        }

        void RefreshList()
        {
            // The index is kept, not the item, so after sorting this position may hold a different
            // item.
            int prevIndex = lbFibLevels.SelectedIndex;

            List<FibLevelInfo> ilis = new List<FibLevelInfo>();
            foreach (Object obj in lbFibLevels.Items)
                ilis.Add(obj as FibLevelInfo);

            ilis.Sort(new FibLevelComparer());
            lbFibLevels.Items.Clear();

            int index = 0;
            foreach(FibLevelInfo li in ilis)
            {
                lbFibLevels.Items.Add(li);
                // This raises ItemCheck, which writes the same Checked value back into the item.
                lbFibLevels.SetItemChecked(index, li.Checked);
                index++;
            }

            lbFibLevels.SelectedIndex = (prevIndex >= 0 && prevIndex < lbFibLevels.Items.Count)?prevIndex:(lbFibLevels.Items.Count > 0 ? 0 : -1);
        }

        void lbFibLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bSupressEvents)
                return;

            UpdateSelectedItemProperties();
        }

        void UpdateSelectedItemProperties()
        {
            // Selecting a row sets a text box value, which raises edFLValue_TextChanged and
            // re-sorts the list.
            if (lbFibLevels.SelectedIndex < 0 || lbFibLevels.SelectedIndex > lbFibLevels.Items.Count)
                gbFLSelItem.Enabled = false;
            else
            {
                gbFLSelItem.Enabled = true;

                FibLevelInfo li = lbFibLevels.SelectedItem as FibLevelInfo;
                // A NaN value, as on a newly added level, shows as an empty box.
                if (!double.IsNaN(li.Value))
                    edFLValue.Text = li.Value.ToString();
                else
                    edFLValue.Text = "";

                cbFLLineStyle.FromPen(li.Pen);
                cbFLLineColor.Color = li.Pen.Color;
                cbFLLineColor.Invalidate();
            }
        }

        void btnAddFibLevel_Click(object sender, EventArgs e)
        {
            FibLevelInfo newItem = new FibLevelInfo(double.NaN);
            // The new item is appended unsorted and only moves once a value is typed.
            lbFibLevels.Items.Add(newItem);
            lbFibLevels.SelectedItem = newItem;
        }

        void btnRemoveFibLevel_Click(object sender, EventArgs e)
        {
            int prevIndex = lbFibLevels.SelectedIndex;
            lbFibLevels.Items.Remove(lbFibLevels.SelectedItem);
            // Removing the last row selects the new last row; on an empty list Count - 1 gives -1,
            // which clears the selection.
            if (prevIndex >= lbFibLevels.Items.Count)
                lbFibLevels.SelectedIndex = lbFibLevels.Items.Count - 1;
            else
                lbFibLevels.SelectedIndex = prevIndex;
        }

        void edFLValue_TextChanged(object sender, EventArgs e)
        {
            try
            {
                m_bSupressEvents = true;
                // Empty or malformed text throws here; the catch drops it and leaves the item
                // unchanged.
                double value = double.Parse(edFLValue.Text);
                if (double.IsNaN(value))
                    return;

                FibLevelInfo flItem = lbFibLevels.SelectedItem as FibLevelInfo;
                if (flItem == null)
                    return;

                flItem.Value = value;

                RefreshList();
                // Reselects the edited item, because RefreshList restores only the old index.
                lbFibLevels.SelectedItem = flItem;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on the early returns as well, so the flag is never left set.
                m_bSupressEvents = false;
            }
        }

        void lbFibLevels_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.Index < 0)
                return;

            FibLevelInfo li = lbFibLevels.Items[e.Index] as FibLevelInfo;
            // ItemCheck fires before the box changes state, so NewValue is read, not the current
            // check state.
            li.Checked = e.NewValue == CheckState.Checked;
        }

        private class FibLevelComparer : IComparer<FibLevelInfo>
        {
            public int Compare(FibLevelInfo x, FibLevelInfo y)
            {
                // Puts NaN values before numbers: {0.5, NaN, 0.236} sorts to {NaN, 0.236, 0.5}.
                if (double.IsNaN(y.Value))
                    return 1;
                else if (double.IsNaN(x.Value))
                    return -1;
                else
                    return x.Value.CompareTo(y.Value);
            }
        }

        private void cbFLLineStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = lbFibLevels.SelectedIndex;
            if (index < 0)
                return;
            FibLevelInfo li = lbFibLevels.Items[index] as FibLevelInfo;
            // Changes the selected item's pen in place.
            li.Pen.Width = (float) cbFLLineStyle.LineWidth;
            li.Pen.DashStyle = cbFLLineStyle.DashStyle;
        }

        void cbFLLineColor_Changed(object sender, EventArgs e)
        {
            int index = lbFibLevels.SelectedIndex;
            if (index < 0)
                return;
            FibLevelInfo li = lbFibLevels.Items[index] as FibLevelInfo;
            li.Pen.Color = cbFLLineColor.Color;

        }

        /// <summary>
        /// Set only while edFLValue_TextChanged runs, so its re-sort does not refill the editors.
        /// </summary>
        bool m_bSupressEvents = false;
	}
}
