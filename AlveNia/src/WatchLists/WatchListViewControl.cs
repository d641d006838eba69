using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.WatchLists
{
    /// <summary>
    /// Shows a watch list table: one row per symbol, numbers on the colour of their cell,
    /// unavailable values as their image or message. A click on a row header marks the symbol.
    /// </summary>
    public class WatchListViewControl : UserControl
    {
        WatchListGrid m_Grid;
        RealTimeTable m_Table;

        public WatchListViewControl()
        {
            m_Grid = new WatchListGrid();
            m_Grid.Dock = DockStyle.Fill;
            m_Grid.ReadOnly = true;
            m_Grid.AllowUserToAddRows = false;
            m_Grid.AllowUserToDeleteRows = false;
            m_Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_Grid.RowHeadersWidth = 30;
            m_Grid.BackgroundColor = SystemColors.Window;
            m_Grid.CellFormatting += new DataGridViewCellFormattingEventHandler(m_Grid_CellFormatting);
            m_Grid.CellPainting += new DataGridViewCellPaintingEventHandler(m_Grid_CellPainting);
            m_Grid.DragMouseDown += new DataGridViewCellMouseEventHandler(m_Grid_DragMouseDown);
            Controls.Add(m_Grid);
        }

        /// <summary>
        /// The table on view; setting it shows its default view.
        /// </summary>
        public RealTimeTable RealTimeTable
        {
            get { return m_Table; }
            set
            {
                m_Table = value;
                m_Grid.DataSource = value == null ? null : value.DefaultView;
            }
        }

        internal DataGridView Grid
        {
            get { return m_Grid; }
        }

        /// <summary>
        /// Name of the symbol in the current row, or null.
        /// </summary>
        internal string CurrentSymbolName
        {
            get
            {
                if (m_Grid.CurrentRow == null || m_Grid.CurrentRow.Index < 0)
                    return null;
                return Convert.ToString(m_Grid.CurrentRow.Cells["Name"].Value);
            }
        }

        /// <summary>
        /// Moves the current row by step, wrapping at both ends.
        /// </summary>
        internal void MoveCurrent(int step)
        {
            int count = m_Grid.Rows.Count;
            if (count == 0)
                return;
            int index = m_Grid.CurrentRow == null ? 0 : m_Grid.CurrentRow.Index + step;
            index = ((index % count) + count) % count;
            m_Grid.CurrentCell = m_Grid.Rows[index].Cells[m_Grid.CurrentCell == null ? 0 : m_Grid.CurrentCell.ColumnIndex];
        }

        void m_Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            CellContentIndicator indicator = e.Value as CellContentIndicator;
            if (indicator != null)
            {
                e.CellStyle.BackColor = indicator.Color;
                e.CellStyle.SelectionBackColor = indicator.Color;
                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
            }
            if (e.Value is CellContent)
            {
                e.Value = e.Value.ToString();
                e.FormattingApplied = true;
            }
        }

        void m_Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            CellContentError error = e.Value as CellContentError;
            if (error == null || error.Image == null)
                return;
            e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) != 0);
            e.Graphics.DrawImage(error.Image, e.CellBounds.Left + 2, e.CellBounds.Top + (e.CellBounds.Height - error.Image.Height) / 2);
            e.Handled = true;
        }

        /// <summary>
        /// Dragging the selected rows carries their symbols, which a chart takes on a drop.
        /// </summary>
        void m_Grid_DragMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            List<Symbols.ISymbol> symbols = new List<Symbols.ISymbol>();
            foreach (DataGridViewRow row in m_Grid.SelectedRows)
            {
                Symbols.ISymbol s = Symbols.SymbolProvider.Instance.GetSymbol(Convert.ToString(row.Cells["Name"].Value));
                if (s != null)
                    symbols.Add(s);
            }
            if (symbols.Count > 0)
                m_Grid.DoDragDrop(symbols, DragDropEffects.Copy);
        }
    }
}
