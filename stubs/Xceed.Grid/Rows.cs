// Stands in for Xceed.Grid (a commercial grid control that can't be had): columns, rows, cells and
// groups of the owner-drawn GridControl, with the members the program calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Grid
{
    /// <summary>
    /// A column is found by its FieldName; Title is the header caption and starts equal to it.
    /// </summary>
    public class Column
    {
        internal GridControl m_Grid;
        private readonly string m_FieldName;
        private readonly Type m_DataType;
        private string m_Title;
        private int m_Width = 100;
        private int m_MinWidth = 0;
        private int m_MaxWidth = int.MaxValue;
        private bool m_Visible = true;
        private SortDirection m_SortDirection = SortDirection.None;

        public Column(string fieldName, Type dataType)
        {
            m_FieldName = fieldName;
            m_DataType = dataType;
            m_Title = fieldName;
        }

        public string FieldName { get { return m_FieldName; } }
        public Type DataType { get { return m_DataType; } }

        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; if (m_Grid != null) m_Grid.OnColumnTitleChanged(this); }
        }

        /// <summary>Kept between MinWidth and MaxWidth.</summary>
        public int Width
        {
            get { return Math.Max(m_MinWidth, Math.Min(m_MaxWidth, m_Width)); }
            set { m_Width = value; Changed(); }
        }

        public int MinWidth { get { return m_MinWidth; } set { m_MinWidth = value; Changed(); } }
        public int MaxWidth { get { return m_MaxWidth; } set { m_MaxWidth = value; Changed(); } }
        public bool Visible { get { return m_Visible; } set { m_Visible = value; Changed(); } }

        public SortDirection SortDirection
        {
            get { return m_SortDirection; }
            set { m_SortDirection = value; Changed(); }
        }

        private void Changed()
        {
            if (m_Grid != null) m_Grid.OnLayoutChanged();
        }
    }

    public class ColumnCollection : Collection<Column>
    {
        private readonly GridControl m_Grid;

        internal ColumnCollection(GridControl grid) { m_Grid = grid; }

        /// <summary>The column with this field name, or null.</summary>
        public Column this[string fieldName]
        {
            get
            {
                int i = IndexOf(fieldName);
                return i < 0 ? null : this[i];
            }
        }

        public int IndexOf(string fieldName)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].FieldName == fieldName) return i;
            return -1;
        }

        protected override void InsertItem(int index, Column item)
        {
            item.m_Grid = m_Grid;
            base.InsertItem(index, item);
            m_Grid.OnColumnsChanged();
        }

        protected override void SetItem(int index, Column item)
        {
            this[index].m_Grid = null;
            item.m_Grid = m_Grid;
            base.SetItem(index, item);
            m_Grid.OnColumnsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].m_Grid = null;
            base.RemoveItem(index);
            m_Grid.OnColumnsChanged();
        }

        protected override void ClearItems()
        {
            foreach (Column c in this) c.m_Grid = null;
            base.ClearItems();
            m_Grid.OnColumnsChanged();
        }
    }

    /// <summary>
    /// Unset colours and font come from the grid. A row belongs to a grid once it is a data row,
    /// the data row template, a fixed header row or the header of a group.
    /// </summary>
    public abstract class Row
    {
        internal GridControl m_Grid;
        private object m_Tag;
        private bool m_Visible = true;
        private int m_Height = -1;
        private int m_MinHeight = 0;
        private int m_MaxHeight = int.MaxValue;
        private Color m_ForeColor = Color.Empty;
        private Color m_BackColor = Color.Empty;
        private Font m_Font;
        internal GridPaintEventHandler m_Paint;
        internal MouseEventHandler m_MouseDown;

        // Place in the grid's content, set by its layout.
        internal bool m_IsShown;
        internal int m_LayoutLeft;
        internal int m_LayoutTop;

        public GridControl GridControl { get { return m_Grid; } }

        public object Tag { get { return m_Tag; } set { m_Tag = value; } }

        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; if (m_Grid != null) m_Grid.OnLayoutChanged(); }
        }

        public int Height
        {
            get { return Math.Max(m_MinHeight, Math.Min(m_MaxHeight, m_Height >= 0 ? m_Height : DefaultHeight)); }
            set { m_Height = value; if (m_Grid != null) m_Grid.OnLayoutChanged(); }
        }

        public int MinHeight { get { return m_MinHeight; } set { m_MinHeight = value; if (m_Grid != null) m_Grid.OnLayoutChanged(); } }
        public int MaxHeight { get { return m_MaxHeight; } set { m_MaxHeight = value; if (m_Grid != null) m_Grid.OnLayoutChanged(); } }

        internal virtual int DefaultHeight { get { return Font.Height + 4; } }

        public Color ForeColor
        {
            get { return !m_ForeColor.IsEmpty ? m_ForeColor : m_Grid != null ? m_Grid.ForeColor : SystemColors.WindowText; }
            set { m_ForeColor = value; Repaint(); }
        }

        public Color BackColor
        {
            get { return !m_BackColor.IsEmpty ? m_BackColor : DefaultBackColor; }
            set { m_BackColor = value; Repaint(); }
        }

        internal virtual Color DefaultBackColor
        {
            get { return m_Grid != null ? m_Grid.BackColor : SystemColors.Window; }
        }

        public Font Font
        {
            get { return m_Font ?? (m_Grid != null ? m_Grid.Font : Control.DefaultFont); }
            set { m_Font = value; if (m_Grid != null) m_Grid.OnLayoutChanged(); }
        }

        public bool IsSelected
        {
            get { return m_Grid != null && m_Grid.SelectedRows.Contains(this); }
            set
            {
                if (m_Grid == null) return;
                if (value) m_Grid.SelectedRows.Add(this);
                else m_Grid.SelectedRows.Remove(this);
            }
        }

        /// <summary>Where the row is drawn, in grid client coordinates; empty when not shown.</summary>
        public Rectangle DisplayRectangle
        {
            get { return m_Grid == null ? Rectangle.Empty : m_Grid.GetDisplayRectangle(this); }
        }

        public event GridPaintEventHandler Paint { add { m_Paint += value; } remove { m_Paint -= value; } }
        public event MouseEventHandler MouseDown { add { m_MouseDown += value; } remove { m_MouseDown -= value; } }

        internal void Repaint()
        {
            if (m_Grid != null) m_Grid.Invalidate();
        }

        internal void CopyStyleFrom(Row template)
        {
            m_Height = template.m_Height;
            m_MinHeight = template.m_MinHeight;
            m_MaxHeight = template.m_MaxHeight;
            m_ForeColor = template.m_ForeColor;
            m_BackColor = template.m_BackColor;
            m_Font = template.m_Font;
            m_Paint = template.m_Paint;
            m_MouseDown = template.m_MouseDown;
        }
    }

    /// <summary>A row with one cell per grid column, kept in step with the columns.</summary>
    public abstract class CellRow : Row
    {
        private readonly CellCollection m_Cells = new CellCollection();

        public CellCollection Cells { get { return m_Cells; } }

        internal abstract Cell CreateCell(Column column);

        /// <summary>Keeps the cells of columns still present and makes cells for new ones.</summary>
        internal void SyncCells(IList<Column> columns)
        {
            List<Cell> cells = new List<Cell>();
            foreach (Column c in columns)
                cells.Add(m_Cells[c] ?? CreateCell(c));
            m_Cells.m_List.Clear();
            m_Cells.m_List.AddRange(cells);
        }
    }

    public class CellCollection : IEnumerable<Cell>
    {
        internal readonly List<Cell> m_List = new List<Cell>();

        /// <summary>The cell of the column with this field name, or null.</summary>
        public Cell this[string fieldName]
        {
            get
            {
                foreach (Cell c in m_List)
                    if (c.FieldName == fieldName) return c;
                return null;
            }
        }

        public Cell this[int index] { get { return m_List[index]; } }

        internal Cell this[Column column]
        {
            get
            {
                foreach (Cell c in m_List)
                    if (c.ParentColumn == column) return c;
                return null;
            }
        }

        public int Count { get { return m_List.Count; } }

        public IEnumerator<Cell> GetEnumerator() { return m_List.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return m_List.GetEnumerator(); }
    }

    /// <summary>
    /// A row of data. A new row of the grid takes the handlers and style set on the cells of the
    /// grid's DataRowTemplate.
    /// </summary>
    public class DataRow : CellRow, ISupportInitialize
    {
        public DataRow()
        {
        }

        internal override Cell CreateCell(Column column)
        {
            DataCell cell = new DataCell(this, column);
            if (m_Grid != null && m_Grid.DataRowTemplate != null && m_Grid.DataRowTemplate != this)
            {
                Cell template = m_Grid.DataRowTemplate.Cells[column];
                if (template != null) cell.CopyFrom(template);
            }
            return cell;
        }

        /// <summary>The row is part of the grid from AddNew on; this only redraws it.</summary>
        public void EndEdit()
        {
            Repaint();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The column headers: one cell per column showing its caption.</summary>
    public class ColumnManagerRow : CellRow, ISupportInitialize
    {
        public ColumnManagerRow()
        {
        }

        internal override int DefaultHeight { get { return Font.Height + 6; } }

        internal override Color DefaultBackColor { get { return SystemColors.Control; } }

        internal override Cell CreateCell(Column column)
        {
            ColumnManagerCell cell = new ColumnManagerCell(this, column);
            cell.Value = column.Title;
            return cell;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Header of a group. Title is TitleFormat with %GROUPKEY% replaced by the group key and
    /// %DATAROWCOUNT% by the number of visible data rows in the group.
    /// </summary>
    public class GroupManagerRow : Row
    {
        private string m_TitleFormat = "%GROUPKEY%";
        internal Group m_ParentGroup;

        public GroupManagerRow()
        {
        }

        public string TitleFormat
        {
            get { return m_TitleFormat; }
            set { m_TitleFormat = value; Repaint(); }
        }

        public Group ParentGroup { get { return m_ParentGroup; } }

        public string Title
        {
            get
            {
                if (m_ParentGroup == null) return m_TitleFormat;
                return m_TitleFormat
                    .Replace("%GROUPKEY%", m_ParentGroup.Title)
                    .Replace("%DATAROWCOUNT%", m_ParentGroup.CountVisibleDataRows().ToString());
            }
        }

        internal override int DefaultHeight { get { return Font.Height + 6; } }

        internal override Color DefaultBackColor { get { return SystemColors.Control; } }

        internal GroupManagerRow Clone()
        {
            GroupManagerRow row = new GroupManagerRow();
            row.CopyStyleFrom(this);
            row.m_TitleFormat = m_TitleFormat;
            return row;
        }
    }

    /// <summary>
    /// FieldName and AccessibleName are those of the cell's column (field name and title). Unset
    /// colours and font come from the row.
    /// </summary>
    public abstract class Cell
    {
        private readonly CellRow m_ParentRow;
        private readonly Column m_Column;
        private object m_Value;
        private Font m_Font;
        private Color m_ForeColor = Color.Empty;
        internal EventHandler m_Click;
        internal MouseEventHandler m_MouseDown;
        internal MouseEventHandler m_MouseUp;
        internal GridPaintEventHandler m_Paint;

        internal Cell(CellRow parentRow, Column column)
        {
            m_ParentRow = parentRow;
            m_Column = column;
        }

        public CellRow ParentRow { get { return m_ParentRow; } }
        public Column ParentColumn { get { return m_Column; } }
        public string FieldName { get { return m_Column.FieldName; } }
        public string AccessibleName { get { return m_Column.Title; } }

        public object Value
        {
            get { return m_Value; }
            set
            {
                m_Value = value;
                if (m_ParentRow.m_Grid != null) m_ParentRow.m_Grid.OnCellValueChanged(this);
            }
        }

        internal void SetValueSilently(object value) { m_Value = value; }

        public Font Font
        {
            get { return m_Font ?? m_ParentRow.Font; }
            set { m_Font = value; m_ParentRow.Repaint(); }
        }

        public Color ForeColor
        {
            get { return m_ForeColor.IsEmpty ? m_ParentRow.ForeColor : m_ForeColor; }
            set { m_ForeColor = value; m_ParentRow.Repaint(); }
        }

        public event EventHandler Click { add { m_Click += value; } remove { m_Click -= value; } }
        public event MouseEventHandler MouseDown { add { m_MouseDown += value; } remove { m_MouseDown -= value; } }
        public event MouseEventHandler MouseUp { add { m_MouseUp += value; } remove { m_MouseUp -= value; } }
        public event GridPaintEventHandler Paint { add { m_Paint += value; } remove { m_Paint -= value; } }

        internal void CopyFrom(Cell template)
        {
            m_Font = template.m_Font;
            m_ForeColor = template.m_ForeColor;
            m_Click = template.m_Click;
            m_MouseDown = template.m_MouseDown;
            m_MouseUp = template.m_MouseUp;
            m_Paint = template.m_Paint;
        }
    }

    public class DataCell : Cell
    {
        internal DataCell(CellRow parentRow, Column column) : base(parentRow, column) { }
    }

    public class ColumnManagerCell : Cell
    {
        internal ColumnManagerCell(CellRow parentRow, Column column) : base(parentRow, column) { }
    }

    /// <summary>
    /// A group of data rows sharing a key, with its sub-groups (next grouping level) or, at the
    /// last level, its data rows.
    /// </summary>
    public abstract class GroupBase
    {
        internal GridControl m_Grid;
        internal object m_Key;
        internal int m_Level;
        internal Group m_Template;
        internal readonly List<GroupBase> m_Groups = new List<GroupBase>();
        internal readonly List<DataRow> m_DataRows = new List<DataRow>();
        private bool m_Visible = true;
        private bool m_Collapsed;

        public ReadOnlyCollection<GroupBase> Groups { get { return m_Groups.AsReadOnly(); } }

        public string Title { get { return m_Key == null ? string.Empty : m_Key.ToString(); } }

        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; if (m_Grid != null) m_Grid.OnLayoutChanged(); }
        }

        public bool Collapsed { get { return m_Collapsed; } }

        public void Collapse()
        {
            m_Collapsed = true;
            if (m_Grid != null) m_Grid.OnLayoutChanged();
        }

        public void Expand()
        {
            m_Collapsed = false;
            if (m_Grid != null) m_Grid.OnLayoutChanged();
        }

        /// <summary>
        /// The group's own data rows in the grid's sort order, followed, when recursive, by those
        /// of its sub-groups in group order.
        /// </summary>
        public DataRow[] GetSortedDataRows(bool recursive)
        {
            List<DataRow> rows = m_Grid != null ? m_Grid.SortRows(m_DataRows) : new List<DataRow>(m_DataRows);
            if (recursive)
                foreach (GroupBase g in m_Groups)
                    rows.AddRange(g.GetSortedDataRows(true));
            return rows.ToArray();
        }

        internal int CountVisibleDataRows()
        {
            int n = 0;
            foreach (DataRow r in m_DataRows)
                if (r.Visible) n++;
            foreach (GroupBase g in m_Groups)
                n += g.CountVisibleDataRows();
            return n;
        }
    }

    /// <summary>
    /// Added to GridControl.GroupTemplates, a Group says which field groups the rows (GroupBy) and
    /// which header rows each group gets. The grid's groups are Groups too, made from the template.
    /// </summary>
    public class Group : GroupBase
    {
        private string m_GroupBy;
        private readonly List<GroupManagerRow> m_HeaderRows = new List<GroupManagerRow>();

        public Group()
        {
        }

        public string GroupBy { get { return m_GroupBy; } set { m_GroupBy = value; } }

        public List<GroupManagerRow> HeaderRows { get { return m_HeaderRows; } }
    }
}
