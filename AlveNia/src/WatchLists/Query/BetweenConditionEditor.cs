/*
 * A user control that edits a BetweenCondition. The constructor copies the condition's Down and Up
 * into two text boxes and selects its Type from a list of four kinds. Picking a kind writes it to
 * the condition at once, shows or hides the second bound through RefreshType and raises Validated.
 * OnValidating parses both boxes and, for the two-bound kinds, requires min to be below max. On
 * failure it shows an error, focuses the bad box and cancels; only on success are Up and Down
 * written back, so the bounds change only through validation while Type changes immediately.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using AlveNia.CommonTypes;
using AlveNia.WatchLists.UI;
namespace AlveNia.WatchLists.Query
{
    public partial class BetweenConditionEditor : UserControl
    {
        /// <summary>
        /// The condition being edited: Type is set on it at every selection change, Up and Down
        /// only when validation passes.
        /// </summary>
        BetweenCondition m_Condition;
        public BetweenConditionEditor(BetweenCondition condition)
        {
            InitializeComponent();
            m_Condition = condition;

            edMin.Text = m_Condition.Down.ToString();
            edMax.Text = m_Condition.Up.ToString();

            // The handler is detached while the items are filled and the selection is set, so
            // setting SelectedIndex does not run it and overwrite the min box; it is attached
            // again once the selection is in place.
            cmbType.SelectedIndexChanged -= new EventHandler(cmbType_SelectedIndexChanged);
            cmbType.SelectedIndexChanged -= new EventHandler(cmbType_SelectedIndexChanged);

            cmbType.Items.Add(BetweenCondition.ConditionType.Less);
            cmbType.Items.Add(BetweenCondition.ConditionType.Greater);
            cmbType.Items.Add(BetweenCondition.ConditionType.Between);
            cmbType.Items.Add(BetweenCondition.ConditionType.Beyond);
            // If the condition's Type is not one of the four items, IndexOf returns -1 and no item
            // is selected.
            cmbType.SelectedIndex = cmbType.Items.IndexOf(m_Condition.Type);

            cmbType.SelectedIndexChanged += new EventHandler(cmbType_SelectedIndexChanged);

            // Called directly because the handler did not run for the initial selection.
            RefreshType();
        }

        /// <summary>
        /// Between and Beyond take two bounds, so the AND label and max box are shown; Greater and
        /// Less take one value, so the max box is hidden and the "Than" label shown.
        /// </summary>
        private void RefreshType()
        {
            switch (m_Condition.Type)
            {
                case BetweenCondition.ConditionType.Between:
                case BetweenCondition.ConditionType.Beyond:
                    lblThen.Visible = false;
                    lblAnd.Visible = true;
                    edMax.Visible = true;
                    break;

                case BetweenCondition.ConditionType.Greater:
                case BetweenCondition.ConditionType.Less:
                    lblThen.Visible = true;
                    lblAnd.Visible = false;
                    edMax.Visible = false;
                    break;
            }
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_Condition.Type = (BetweenCondition.ConditionType)(cmbType.SelectedItem);
            double max;
            // When switching to a two-bound kind with a numeric max, min is reset to one below it
            // so the min-below-max check passes; for example, max "10" makes min "9".
            if ((m_Condition.Type == BetweenCondition.ConditionType.Between || m_Condition.Type == BetweenCondition.ConditionType.Beyond) && double.TryParse(edMax.Text, out max))
                edMin.Text = (max - 1).ToString();
            RefreshType();
            // Raises Validated with null arguments so listeners learn of the type change without a
            // validation pass.
            OnValidated(null);
        }

        /// <summary>
        /// Both boxes must parse with double.Parse under the current culture for every kind,
        /// including single-bound ones whose max box is hidden.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            double tmp;
            try
            {
                tmp = double.Parse(edMin.Text);
            }
            catch (Exception ex)
            {
                edMin.Focus();
                edMin.Select(0, edMin.Text.Length);
                Messenger.Error(WatchListDescr.IncorrectFormat);
                e.Cancel = true;
                return;
            }
            try
            {
                tmp = double.Parse(edMax.Text);
            }
            catch (Exception ex)
            {
                edMax.Focus();
                edMax.Select(0, edMax.Text.Length);
                Messenger.Error(WatchListDescr.IncorrectFormat);
                e.Cancel = true;
                return;
            }
            // For two-bound kinds the bounds must differ with min lower: min 5 and max 5 cancels.
            if (double.Parse(edMin.Text) >= double.Parse(edMax.Text) && (m_Condition.Type == BetweenCondition.ConditionType.Between || m_Condition.Type == BetweenCondition.ConditionType.Beyond))
            {
                edMin.Focus();
                edMin.Select(0, edMin.Text.Length);
                Messenger.Error(WatchListDescr.MinMax);
                e.Cancel = true;
            }
            else if (double.Parse(edMax.Text) <= double.Parse(edMin.Text) && (m_Condition.Type == BetweenCondition.ConditionType.Between || m_Condition.Type == BetweenCondition.ConditionType.Beyond))
            {
                edMin.Focus();
                edMin.Select(0, edMin.Text.Length);
                Messenger.Error(WatchListDescr.MinMax);
                e.Cancel = true;
            }
            else
            {
                // For Less and Greater, Up is still taken from the hidden max box.
                m_Condition.Up = double.Parse(edMax.Text);
                m_Condition.Down = double.Parse(edMin.Text);
                e.Cancel = false;
            }
        }
    }
}
