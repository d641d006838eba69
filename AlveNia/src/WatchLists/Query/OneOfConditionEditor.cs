using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.WatchLists.Query
{
    /// <summary>
    /// Edits a OneOfCondition in place: the checked values form its list, and "Not" turns it into
    /// "not one of".
    /// </summary>
    public class OneOfConditionEditor : UserControl
    {
        OneOfCondition m_Condition;
        CheckBox chbNot;
        CheckedListBox lbValues;

        public OneOfConditionEditor(OneOfCondition condition, IList<string> values)
        {
            m_Condition = condition;
            Size = new Size(260, 150);

            chbNot = new CheckBox();
            chbNot.Text = "Not one of";
            chbNot.Dock = DockStyle.Top;
            chbNot.Checked = m_Condition.IsNot;
            chbNot.CheckedChanged += new EventHandler(chbNot_CheckedChanged);

            lbValues = new CheckedListBox();
            lbValues.Dock = DockStyle.Fill;
            lbValues.CheckOnClick = true;
            foreach (string v in values)
                lbValues.Items.Add(v, m_Condition.List.Contains(v));
            // Values of the condition that no symbol has now are still offered, so they can be
            // unchecked.
            foreach (string v in m_Condition.List)
                if (!lbValues.Items.Contains(v))
                    lbValues.Items.Add(v, true);
            lbValues.ItemCheck += new ItemCheckEventHandler(lbValues_ItemCheck);

            Controls.Add(lbValues);
            Controls.Add(chbNot);
        }

        void chbNot_CheckedChanged(object sender, EventArgs e)
        {
            m_Condition.IsNot = chbNot.Checked;
        }

        void lbValues_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            string v = (string)lbValues.Items[e.Index];
            if (e.NewValue == CheckState.Checked)
            {
                if (!m_Condition.List.Contains(v))
                    m_Condition.List.Add(v);
            }
            else
                m_Condition.List.Remove(v);
        }
    }
}
