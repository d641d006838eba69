/*
 * Presents every registered symbol as a row of a DataTable wrapped in a DataView, built once on
 * first access to Instance. The constructor fills the table from SymbolProvider's current symbols
 * in name order and then subscribes to SymbolAdded and SymbolRemoved, adding or deleting rows as
 * those events fire. Rows added later are appended at the end, and no sort is set on the view.
 */
using System;
using System.Collections.Generic;
using System.Data;

using AlveNia.CommonTypes;

namespace AlveNia.Symbols
{
    public sealed class SymbolsDataView
    {
        static SymbolsDataView m_Instance;

        private class SymbolDataTable : DataTable
        {

            public SymbolDataTable()
                :base("SymbolBase")
            {
                
                Columns.Add("Name", typeof(string));
                Columns.Add("Company", typeof(string));
                Columns.Add("Exchange", typeof(string));
                Columns.Add("Industry", typeof(string));
                Columns.Add("Market Sector", typeof(string));
                Columns.Add("Type", typeof(string));
                Columns.Add("DataFeed", typeof(string));
            }
            /// <summary>
            /// Fills the seven columns from the symbol and its properties, with the type shown as
            /// its enum name, and appends the row to the table.
            /// </summary>
            public DataRow AddSymbolRow(ISymbol symbol)
            {
                SymbolProperties props = symbol.Properties;
                DataRow row = NewRow();
                row.BeginEdit();
                row["Name"] = symbol.Name;
                row["Company"] = props.Description;
                row["Exchange"] = props.ExchangeName;
                row["Industry"] = props.Industry;
                row["Market Sector"] = props.MarketSector;
                row["Type"] = UI.EnumTools.GetName(props.Type);
                row["DataFeed"] = symbol.DataFeed.Name;
                row.EndEdit();
                this.Rows.Add(row);
                return row;
            }


        }

        SymbolDataTable m_SymbolDataTable;
        DataView m_DataView;

        private SymbolsDataView()
        {
            m_SymbolDataTable = new SymbolDataTable();

            SortedList<string, ISymbol> symbolList = new SortedList<string, ISymbol>();
            
            foreach( Symbol s in SymbolProvider.Instance.Symbols)
            {
                ISymbol symbol = s;
                symbolList.Add(symbol.Name, symbol);
            }
                

            foreach (ISymbol symbol in symbolList.Values)
                m_SymbolDataTable.AddSymbolRow(symbol);

            m_DataView = new DataView( (DataTable)m_SymbolDataTable);

            SymbolProvider provider = SymbolProvider.Instance;
            provider.SymbolAdded += new SymbolEventHandler(symbolProvider_SymbolAdded);
            provider.SymbolRemoved += new SymbolEventHandler(symbolProvider_SymbolRemoved);


        }


        void symbolProvider_SymbolAdded(SymbolEventArgs e)
        {
            m_SymbolDataTable.AddSymbolRow(e.Symbol);
        }

        /// <summary>
        /// Walks backward so that RemoveAt does not shift rows still to be checked, and removes
        /// every row carrying the symbol's name. Events suppressed by SymbolProvider.FreezeEvents
        /// never reach this handler.
        /// </summary>
        void symbolProvider_SymbolRemoved(SymbolEventArgs e)
        {
            for (int i = m_SymbolDataTable.Rows.Count - 1; i >= 0; i--)
                if (Equals(m_SymbolDataTable.Rows[i]["Name"], e.Symbol.Name))
                    m_SymbolDataTable.Rows.RemoveAt(i);
        }

        public static SymbolsDataView Instance
        {
            get
            {
                if (m_Instance == null)
                    m_Instance = new SymbolsDataView();

                return m_Instance;
            }
        }

        public DataView DataView
        {
            get { return m_DataView; }
        }

    }
}
