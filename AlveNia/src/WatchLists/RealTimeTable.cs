/*
 * Shows a watch list as a DataTable keyed on the Name column, with one row per symbol. Rows are
 * added through FillTable and AddRow, which also register each symbol with a realtime symbol list
 * whose update event drives OnGetRealData. On each update, columns whose caption matches a symbol
 * property get the property value, and columns tied to Dynamic WLFields are filled by running the
 * field's indicator over the symbol's bar proxy. m_DynamicColums maps each column created by the
 * constructor or AddColumn to its WLField; WLFields reads that map, and the column-change handler
 * prunes it. Deleting a row drops its symbol from the realtime list, and Dispose disposes that
 * list.
 */
using System;
using System.Collections.Generic;
using System.Data;

using AlveNia.Symbols;
using AlveNia.Lamps;
using AlveNia.CommonTypes;
using static AlveNia.CommonTypes.Forms;

namespace AlveNia.WatchLists
{
    /// <summary>
    /// Class holds one table of the watch list. 
    /// It is subscribed to the RealtimeSymbolList.
    /// </summary>
    public class RealTimeTable : DataTable, IDisposable
    {
        /// <summary>
        /// Realtime source for every symbol in the table; its SymbolUpdatedEvent is what refreshes
        /// rows after construction.
        /// </summary>
        private RealTimeSymbolList m_SymbolList = new RealTimeSymbolList(CommonTypes.Preferences.Instance.WatchListIndicatorTF, 200);
        /// <summary>
        /// Keys are DataColumn objects and values are the WLField that produced each column, static
        /// or dynamic, including the Name column.
        /// </summary>
        private System.Collections.Hashtable m_DynamicColums = new System.Collections.Hashtable();
        public RealTimeTable(IList<AlveNia.Symbols.ISymbol> list)
        {
            DataColumn col = new DataColumn("Name", typeof(System.String));
            Columns.Add(col);

            WLField field = new WLField();
            field.Type = WLField.ColumnType.Static;
            field.StaicField = "Name";
            // Registering Name as a static field makes it part of the list that WLFields returns.
            m_DynamicColums.Add(col, field);

            // The primary key on Name lets Rows.Find(symbolName) locate a symbol's row in
            // FillTable, OnGetRealData and AddRow.
            PrimaryKey = new DataColumn[] { col };
            FillTable(list);
            m_SymbolList.SymbolUpdatedEvent += new RealTimeSymbolList.SymbolUpdated(OnGetRealData);
            // This handler is attached after the Name column is added, so the constructor's own
            // Columns.Add does not trigger it.
            Columns.CollectionChanged += new System.ComponentModel.CollectionChangeEventHandler(Columns_CollectionChanged);
        }
        /// <summary>
        /// Add symbols to the table
        /// </summary>
        /// <param name="list"></param>
        private void FillTable(IList<AlveNia.Symbols.ISymbol> list)
        {
            // The loop runs from the end of the list, so rows appear in reverse order: a list [A,
            // B, C] yields rows C, B, A.
            for (int i = list.Count - 1; i >= 0;i--)
            {
                ISymbol symbol = list[i];
                // Names already present are skipped, so duplicates in the input list add only one
                // row.
                if (Rows.Find(symbol.Name) == null)
                {
                    DataRow newrow = NewRow();
                    //add symbol into new row;
                    newrow["Name"] = symbol.Name;
                    // AddRow also subscribes the symbol to realtime updates and fills property
                    // columns.
                    AddRow(newrow);
                }
            }
        }
        /// <summary>
        /// Add a column to the current table.
        /// </summary>
        /// <param name="par"></param>
        public void AddColumn(WLField par) 
        {
            if (par.Type == WLField.ColumnType.Static)
            {
                // For a static field the column name is par.ToString(), which equals StaicField,
                // so this check matches the name used below.
                if (!Columns.Contains(par.StaicField))
                {
                    DataColumn column = new DataColumn(par.ToString(), typeof(object));//for all symbols
                    Columns.Add(column);
                    foreach (DataRow newrow in Rows)
                    {
                        // The Leader property is wrapped in its own cell type; every other
                        // property is formatted by AddCellFromSymbolProperty.
                        if (par.StaicField == "Leader")
                            newrow[par.StaicField] = new CellContentLeader((Leader)SymbolProvider.Instance.GetSymbol(newrow["Name"].ToString()).Properties[par.StaicField]);
                        else
                            AddCellFromSymbolProperty(newrow, column, SymbolProvider.Instance.GetSymbol(newrow["Name"].ToString()).Properties[par.StaicField]);
                    }
                    // The field is mapped only when a new column was created; a repeated static
                    // field adds nothing.
                    m_DynamicColums.Add(column, par);
                }
            }
            else if (par.Type == WLField.ColumnType.Dynamic)
            {
                // For a dynamic field the column name is the indicator's signature string with its
                // parameters.
                string h = par.ToString();
                if (!Columns.Contains(h))
                {
                    DataColumn column = new DataColumn(h, typeof(object));//for all symbols
                    m_DynamicColums.Add(column, par);
                    Columns.Add(column);
                    // Re-running the update handler for each subscribed symbol fills the new
                    // column right away instead of waiting for the next tick.
                    foreach (ISymbol s in m_SymbolList)
                        OnGetRealData(s);
                }
            }
        }
        /// <summary>
        /// Builds a new list on every call from the map's values; Hashtable enumeration order is
        /// unspecified, and WLFieldsList.Add drops fields whose ToString repeats.
        /// </summary>
        public WLFieldsList WLFields
        {
            get 
            {
                WLFieldsList list = new WLFieldsList();
                foreach (WLField v in m_DynamicColums.Values)
                    list.Add(v);
                return list;
            }
        }
        /// <summary>
        /// BeforeRemoveRow
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRowDeleting(DataRowChangeEventArgs e)
        {
            // The symbol is removed from the realtime list before the base raises RowDeleting, so
            // later updates for it stop reaching this table.
            ISymbol s = SymbolProvider.Instance.GetSymbol(e.Row["Name"].ToString());
            m_SymbolList.Remove(s);
            base.OnRowDeleting(e);
        }
        /// <summary>
        /// If the column is removed then also remove entities from m_DynamicColums.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Columns_CollectionChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            // Removes the first mapped column whose caption is no longer in Columns; the break is
            // required because changing a Hashtable while enumerating its Keys throws.
            foreach (object h in m_DynamicColums.Keys)
            {
                if (! Columns.Contains(((DataColumn)h).Caption))
                {
                    m_DynamicColums.Remove(h);
                    break;
                }
            }
        }
        /// <summary>
        /// function gets the instance of the column and its property.
        /// depending on the property's type it sets proper property to the
        /// value cell instance.
        /// </summary>
        /// <param name="column"></param>
        /// <param name="prop"></param>
        private void AddCellFromSymbolProperty(DataRow dr, DataColumn column, object prop)
        {
            // int, float and double values become an indicator cell, and anything else is stored
            // as its string; for example, int 5 becomes CellContentIndicator(prms, 5.0, 5.0).
            if (prop is double ||
                prop is int||
                prop is float)
            {
                ColorPresenterParams prms = new ColorPresenterParams();
                prms.Type = ColorPresenterParams.ColorPresentType.OnePole;
                // A one-pole range spanning the whole double range, so no numeric value falls
                // outside it.
                prms.Down = double.MinValue;
                prms.Up = double.MaxValue;
                double sp = 0.0;
                if (prop is double) sp = (double)prop;
                if (prop is int) sp = (int)prop;
                if (prop is float) sp = (float)prop;
                dr[column] = new CellContentIndicator(prms,sp, sp);
            }
            else
                dr[column] = prop.ToString();
        }
        /// <summary>
        /// received new symbol must be prossed...
        /// </summary>
        /// <param name="s"></param>
        private void OnGetRealData(ISymbol s)
        {
            try
            {
                // A null row means the symbol's row was deleted after the update was queued, so
                // there is nothing to refresh.
                DataRow r = Rows.Find(s.Name);
                if (r == null) return; //the row has been removed
                //update every property valued...
                foreach (DataColumn dc in Columns)
                {
                    // Any column whose caption equals a property key is refreshed, whether or not
                    // it appears in m_DynamicColums.
                    if (s.Properties.ContainsKey(dc.Caption))
                    {
                        AddCellFromSymbolProperty(r, dc, s.Properties[dc.Caption]);
                    }
                }
                // The proxy is fetched once per update and shared by all dynamic columns of this
                // row.
                BarSeriesProxy ip = m_SymbolList.GetProxy(s);
                foreach (DataColumn dc in m_DynamicColums.Keys)
                {
                    if (((WLField)m_DynamicColums[dc]).Type != WLField.ColumnType.Dynamic)
                    {
                        continue;
                    }
                    // A symbol-level error from the realtime list takes precedence and is shown in
                    // every dynamic cell of the row.
                    if (this.m_SymbolList.GetError(s) == null)
                    {
                        if (ip == null)
                        {
                            r[dc] = new CellContentError(Icons.NotAvailable);
                            continue;
                        }
                        WLField field = (WLField)m_DynamicColums[dc];
                        // The indicator runs over the single bar proxy with this column's
                        // parameters, giving a date-keyed series.
                        var tfs = field.Indicator.CalculateValue(s.StatInfo, new[] { ip }, field.Paramaters);
                        if (tfs.Count > 0)
                        {
                            var res = new CommonTypes.TimeSeries();
                            // Moving-average indicators are shown as the relative distance of the
                            // close from the average on each matching bar date: a close of 105
                            // against an average of 100 gives (105 − 100) / 100 = 0.05.
                            if (field.Indicator.GroupName == AlveNia.Indicators.IndDescriptor.MovAvgGroup)
                            {
                                for (int i = 0; i < ip.Count; i++)
                                {
                                    DateTime dt = ip[i].DateTime;
                                    if (tfs.IndexOfKey(dt) >= 0)
                                        res.Add(dt, (ip[i].Close - tfs[dt]) / tfs[dt]);
                                }
                            }
                            else
                            {
                                res = tfs;
                            }
                            // The shared default colour parameters are cloned so that setting Up
                            // and Down below does not alter them for other cells.
                            ColorPresenterParams presenter = (ColorPresenterParams)field.Indicator.GetDefaultColorParameters().Clone();
                            bool isPresentionNeeded = true;
                            // With AutoCalc, the colour range spans the series' own minimum and
                            // maximum; a flat series leaves no range to present.
                            if (presenter.AutoCalc)
                            {
                                double maxV = Wintellect.PowerCollections.Algorithms.Maximum(res.Values);
                                double minV = Wintellect.PowerCollections.Algorithms.Minimum(res.Values);
                                presenter.Up = maxV;
                                presenter.Down = minV;
                                if (minV == maxV) isPresentionNeeded = false;
                            }
                            // A flat series of more than one point shows NotAvailable; otherwise
                            // the cell holds the last raw indicator value and the last presented
                            // value.
                            if (!isPresentionNeeded && tfs.Count > 1)
                                r[dc] = new CellContentError(Icons.NotAvailable);
                            else
                                r[dc] = new CellContentIndicator(presenter, tfs[tfs.Keys[tfs.Count - 1]], res[res.Keys[res.Count - 1]]);
                            //put an indicator into table
                        }
                        else
                            r[dc] = new CellContentError(Icons.NotAvailable);
                    }
                    else
                        r[dc] = new CellContentError(m_SymbolList.GetError(s));
                }
            }
            catch (Exception)
            {
                // Any exception raised while updating cells is swallowed, and
                // WatchListPanel.Reselect is called instead.
                WatchListPanel.Reselect();
            }
        }
        /// <summary>
        /// add new symbol to the realtimesymbollist
        /// </summary>
        /// <param name="r"></param>
        private void AddRow(DataRow r)
        {
            // The row is in Rows before the symbol joins m_SymbolList, so OnGetRealData can find
            // the row for any update about that symbol.
            Rows.Add(r);
            ISymbol s = SymbolProvider.Instance.GetSymbol(r["Name"].ToString());
            m_SymbolList.Add(s);
            foreach (DataColumn dc in Columns)
            {
                ISymbol symb = SymbolProvider.Instance.GetSymbol(r["Name"].ToString());
                // Property columns are filled only when the provider returns a symbol for this
                // name.
                if (symb != null)
                {
                    if (symb.Properties.ContainsKey(dc.Caption))
                    {
                        AddCellFromSymbolProperty(r, dc, symb.Properties[dc.Caption]);
                    }
                }
            }
        }
        #region IDisposable Members

        /// <summary>
        /// Because the class lists IDisposable again, calls through IDisposable reach this method,
        /// while calls through a DataTable reference reach only the base Dispose.
        /// </summary>
        public new void Dispose()
        {
            base.Dispose();
            DisposeMy(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed = false;

        /// <summary>
        /// The symbol list is disposed only when called from Dispose and not from the finalizer;
        /// after the first call the flag makes later calls do nothing.
        /// </summary>
        protected void DisposeMy(bool disposing)
        {
            if (! this.disposed )
            {
                if (disposing)
                {
                    m_SymbolList.Dispose();
                }
            }
            disposed = true;
        }

        ~RealTimeTable()
        {
            // Passes false so the finalizer does not touch the managed symbol list.
            DisposeMy(false);
        }

        #endregion
    }
}
