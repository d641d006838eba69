/*
 * Edits an ISymbol property in a modal frmSymbolSelect dialog preset to the current value. It
 * returns the picked symbol when the dialog ends with OK, and the unchanged value otherwise.
 */
using System;
using System.Drawing.Design;
using AlveNia.Symbols.UI;
using System.Windows.Forms;

namespace AlveNia.Symbols
{
    class SymbolEditor : UITypeEditor 
    {
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext con)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext con, IServiceProvider provider, object obj)
        {
            frmSymbolSelect frm = new frmSymbolSelect();
            frm.SetTarget((ISymbol)obj);
            if (frm.ShowDialog() == DialogResult.OK) return frm.GetTarget();
            else return obj;            
        }
    }
}
