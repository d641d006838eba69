/*
 * A grid that makes a right-clicked cell the current cell, so actions on the current row see the
 * clicked one; header clicks, with index -1, are skipped.
 */
using System.Windows.Forms;

namespace AlveNia.Symbols.Brokers.UI
{
    class MyDataGridView : DataGridView
    {
        public MyDataGridView()
        {}

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseDown(e);
            if (e.Button == MouseButtons.Right && e.ColumnIndex >= 0 && e.RowIndex >= 0)
                CurrentCell = this[e.ColumnIndex, e.RowIndex];
        }
    }
}
