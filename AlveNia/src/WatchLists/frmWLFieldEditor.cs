/*
 * A modal dialog that edits a watch-list column, which is either a static symbol property or an
 * indicator with parameters. DoEdit clones the field and SetTarget fills the controls from the
 * clone and enables the panel for its Type; the radio handlers then switch Type and panels. OK
 * copies the selections into the clone, requires an indicator for dynamic columns, records the
 * field as recent and closes. DoEdit returns the edited clone, or null on cancel. SetTarget must
 * run before the form is shown, because the radio and OK handlers use m_Target without a null
 * check.
 */
using System;
using System.Windows.Forms;

using AlveNia.Symbols;
using AlveNia.CommonTypes;
using AlveNia.Indicators;
using ReadWriteLib;


using AlveNia.WatchLists.UI;
namespace AlveNia.WatchLists
{
    public partial class frmWLFieldEditor : Form
    {
        WLField m_Target;

        public void SetTarget(WLField targ)
        {
            m_Target = targ;
            
            AlveNia.Symbols.SymbolProperties sp = new SymbolProperties();
            // Column names are the keys of a new SymbolProperties, with "ExchangeName" left out.
            foreach (object obj in sp.Keys)
            {
                if (obj.ToString() == "ExchangeName")
                {
                }
                else
                    cbCol.Items.Add(obj);
            }

            int indx = cbCol.Items.IndexOf(m_Target.StaicField);
            // If the stored property is not in the list, the first entry is selected.
            cbCol.SelectedIndex = indx > 0 ? indx : 0;

            pgDynamic.SelectedObject = m_Target.Paramaters;
            cbIndicator.Indicator = m_Target.Indicator;

            if (m_Target.Type == WLField.ColumnType.Static)
            {
                rbStatic.Checked = true;
                // Setting Checked does not raise Click, so the handler is called directly to set
                // the panels.
                rbStatic_Click(null, null);
            }
            else
            {
                rbDynamic.Checked = true;
                rbDynamic_Click(null, null);

            }
        }
        public frmWLFieldEditor()
        {

            InitializeComponent();
        }

        public static WLField DoEdit(WLField param)
        {
            frmWLFieldEditor f = new frmWLFieldEditor();
            f.SetTarget((WLField)param.Clone());
            if (f.ShowDialog() == DialogResult.OK)
                return f.m_Target;
            else
                return null;
        }

        private void rbStatic_Click(object sender, EventArgs e)
        {
            grpDynamic.Enabled = false;
            grpStatic.Enabled = true;
            m_Target.Type = WLField.ColumnType.Static;
        }


        private void rbDynamic_Click(object sender, EventArgs e)
        {
            grpDynamic.Enabled = true;
            grpStatic.Enabled = false;
            m_Target.Type = WLField.ColumnType.Dynamic;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // Both kinds of selection are stored whatever the Type, so a dynamic column still
            // keeps the chosen property name.
            m_Target.StaicField = (string)cbCol.SelectedItem;

            // The grid-edited parameters are held and put back after Indicator is assigned, so
            // they are kept whatever that setter does.
            FormalParameters fp = m_Target.Paramaters;

            m_Target.Indicator = cbIndicator.Indicator;

            m_Target.Paramaters = fp;


            if (m_Target.Type == WLField.ColumnType.Static)
            {
            }
            else
            {
                if (m_Target.Indicator == null)
                {
                    Messenger.Warning(WatchListDescr.IndicatorContBeEmpty);
                    cbIndicator.Focus();
                    // Returning without setting DialogResult leaves the dialog open for the user
                    // to choose an indicator.
                    return;
                }
            }
            WLFieldsListRecent.Instance.Add(m_Target);
            WLFieldsListRecent.Instance.Save();
            // Setting DialogResult closes the modal form and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }

        private void cbIndicator_SelectedValueChanged(object sender, EventArgs e)
        {
            // The m_Target check skips events raised before SetTarget. Parameters are replaced
            // with a clone of the indicator's defaults, so grid edits do not change that default
            // object.
            if (cbIndicator.Indicator != null && m_Target != null)
            {
                m_Target.Paramaters = (FormalParameters)cbIndicator.Indicator.DefaultFormalParameters.Clone();
                pgDynamic.SelectedObject = m_Target.Paramaters;
            }
        }
    }

    
}
