// Stands in for Mommo.Data.ArrayDataView, a class of an outside library that can't be had:
// shows a two-dimensional array as a list a DataGridView can take as its DataSource. Each index of
// the first dimension is a row, each name in colNames a column; a cell holds the array's object
// as it is (a double or a string).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Mommo.Data
{
    public class ArrayDataView : ReadOnlyCollection<ArrayDataView.Row>, ITypedList
    {
        readonly PropertyDescriptorCollection m_Columns;

        public ArrayDataView(object[,] data, string[] colNames)
            : base(MakeRows(data))
        {
            PropertyDescriptor[] columns = new PropertyDescriptor[colNames.Length];
            for (int i = 0; i < colNames.Length; i++)
                columns[i] = new ColumnDescriptor(colNames[i], i);
            m_Columns = new PropertyDescriptorCollection(columns, true);
        }

        static IList<Row> MakeRows(object[,] data)
        {
            Row[] rows = new Row[data.GetLength(0)];
            for (int i = 0; i < rows.Length; i++)
                rows[i] = new Row(data, i);
            return rows;
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return m_Columns;
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return string.Empty;
        }

        /// <summary>One row of the array.</summary>
        public class Row
        {
            readonly object[,] m_Data;
            readonly int m_Index;

            internal Row(object[,] data, int index)
            {
                m_Data = data;
                m_Index = index;
            }

            public object this[int column]
            {
                get { return m_Data[m_Index, column]; }
            }
        }

        class ColumnDescriptor : PropertyDescriptor
        {
            readonly int m_Column;

            public ColumnDescriptor(string name, int column)
                : base(name, null)
            {
                m_Column = column;
            }

            public override Type ComponentType
            {
                get { return typeof(Row); }
            }

            public override Type PropertyType
            {
                get { return typeof(object); }
            }

            public override bool IsReadOnly
            {
                get { return true; }
            }

            public override object GetValue(object component)
            {
                return ((Row)component)[m_Column];
            }

            public override void SetValue(object component, object value)
            {
                throw new NotSupportedException();
            }

            public override bool CanResetValue(object component)
            {
                return false;
            }

            public override void ResetValue(object component)
            {
            }

            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }
        }
    }
}
