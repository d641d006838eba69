/*
 * Dialog for editing a RelStrengthParameters object. The property grid edits its properties, and
 * the numeric box edits Precision, limited by the designer to a maximum of 10. Every change calls
 * CommonTypes.Forms.RelStrength.PropertyChanged straight away, so Close only dismisses the form.
 */
using System;
using System.Windows.Forms;
using AlveNia.Main;

namespace AlveNia.RelStrength
{
    public partial class frmRelStrengthParametersEdit : Form
    {
        private RelStrengthParameters m_Target;
        public frmRelStrengthParametersEdit()
        {
            InitializeComponent();
        }

        public frmRelStrengthParametersEdit( RelStrengthParameters param)
        {
            InitializeComponent();
            // The target must be assigned before Value is set. Setting a new Value raises
            // ValueChanged, which writes to m_Target.
            m_Target = param;
            propertyGrid1.SelectedObject = m_Target;
            // If Precision is not zero, this raises ValueChanged once during construction. A
            // Precision above 10 or below 0 is outside the box's range.
            edPower.Value = m_Target.Precision;
        }

        private void edPower_ValueChanged(object sender, EventArgs e)
        {
            m_Target.Precision = (int)edPower.Value;
            CommonTypes.Forms.RelStrength.PropertyChanged();
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            CommonTypes.Forms.RelStrength.PropertyChanged();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btPropose_Click(object sender, EventArgs e)
        {
            frmProposeFeature.Propose(FeatureType.Analyticaltools);
        }
    }
}
