/*
 * Shows portfolio items as rows of a data table, keeping a dictionary from each item object to its
 * row so later updates rewrite the same row. Items are added or refreshed through
 * AddOrUpdatePortfolioItem and removed through RemovePortfolioItemRow. Lookups by symbol name or
 * exchange, and the total unrealized profit/loss, all scan the dictionary keys rather than the
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// Datatable class for portfolio items
    /// </summary>
    internal class PortfolioDataTable : DataTable
    {
        #region Public Constants
            public const string SymbolColumnName = "Symbol";
            public const string ExchangeColumnName = "Exchange";
            public const string QuantityColumnName = "Quantity";
            public const string PLColumnName = "Profit/Loss";
        #endregion

        #region Private Fields
            /// <summary>
            /// Keys are the item objects themselves, so two distinct items for the same symbol get
            /// separate rows unless the item type defines its own equality.
            /// </summary>
            private Dictionary<PortfolioTableItem, DataRow> m_ItemRowRelation = new Dictionary<PortfolioTableItem, DataRow>();
        #endregion

        #region Constructors
            /// <summary>
            /// Creates the class
            /// </summary>
            public PortfolioDataTable()
            {
                Columns.Add(SymbolColumnName, typeof(string));
                Columns.Add(ExchangeColumnName, typeof(string));
                Columns.Add(QuantityColumnName, typeof(Int32));
                Columns.Add(PLColumnName, typeof(DoubleValueViewer));
            }
        #endregion

        public int NumberOfElements
        {
            get { return m_ItemRowRelation.Count; }
        }

        public void AddOrUpdatePortfolioItem(PortfolioTableItem item)
        {
            DataRow dr = null;
            // A new item gets a fresh row; a known one keeps its row but is removed and added
            // again, so the refresh below always finds its key.
            if (!m_ItemRowRelation.TryGetValue(item, out dr))
            {
                dr = NewRow();
                dr.EndEdit();

                Rows.Add(dr);
            }
            else
                m_ItemRowRelation.Remove(item);

            m_ItemRowRelation.Add(item, dr);
            RefreshPortfolioItemRow(item);
        }

        public void RemovePortfolioItemRow(PortfolioTableItem item)
        {
            DataRow dr;
            if (m_ItemRowRelation.TryGetValue(item, out dr))
            {
                m_ItemRowRelation.Remove(item);
                Rows.Remove(dr);
            }
        }

        public double SummaryUnrealizedPL
        {
            get
            {
                double ret = 0;
                foreach (PortfolioTableItem p in m_ItemRowRelation.Keys)
                    ret += p.UnrealizedPL;
                return ret;
            }
        }

        public PortfolioTableItem GetRecordForSymbol(Symbol s)
        {
            PortfolioTableItem item = null;

            // This overload compares names only and does not stop at the first match, so when
            // several items share a name the last one enumerated is returned.
            foreach (KeyValuePair<PortfolioTableItem, DataRow> kvp in m_ItemRowRelation)
            {
                if (kvp.Key.Symbol == s.Name)
                    item = kvp.Key;
            }

            return item;
        }

        public PortfolioTableItem GetRecordForSymbol(string symbolName)
        {
            // An empty exchange matches only items whose exchange is also empty; an item with an
            // exchange set is not found by name alone.
            return GetRecordForSymbol(symbolName, string.Empty);
        }

        public PortfolioTableItem GetRecordForSymbol(string symbol, string exchange)
        {
            PortfolioTableItem item = null;

            foreach (PortfolioTableItem ptItem in m_ItemRowRelation.Keys)
                if (ptItem.Symbol == symbol &&
                    ptItem.Exchange == exchange)
                {
                    item = ptItem;
                    break;
                }

            return item;
        }

        private void RefreshPortfolioItemRow(PortfolioTableItem item)
        {
            DataRow dr = m_ItemRowRelation[item];

            dr.BeginEdit();
            dr[SymbolColumnName] = item.Symbol;
            dr[ExchangeColumnName] = item.Exchange;
            dr[QuantityColumnName] = item.Quantity;
            // The row shows ProfitLoss, while SummaryUnrealizedPL adds up UnrealizedPL.
            dr[PLColumnName] = new DoubleValueViewer(item.ProfitLoss);
            dr.EndEdit();
        }
    }
}
