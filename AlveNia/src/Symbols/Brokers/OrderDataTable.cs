/*
 * Shows orders as rows of a data table and persists them to a binary file. A dictionary maps each
 * Order object to its row, and every add, refresh and removal goes through it, so the dictionary
 * and the table's rows stay in step; the query methods read the Order objects, not the rows. Save
 * writes the table through ReadWriteLib, which stores a count and one entry per order via Write.
 * LoadOrDefault reads it back through Read_v1, which rebuilds each row with AddOrRefreshOrderRow,
 * and any failure while loading yields an empty table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Tradecision;
using ReadWriteLib;

namespace AlveNia.Symbols.Brokers
{
    /// <summary>
    /// This is adapter class. It provides MVC pattern for ordr collection. 
    /// It is "V" of MVC for orders collection that represented in terminal (as tool window subform).
    /// </summary>
    internal class OrderDataTable : DataTable, IReadWritable
    {
        #region Declarations And Definitions
            #region Public Constants
                public const string DateTimeColumnName = "DateTime";
            #endregion

            #region Private constant
                private const string SymbolColumnName = "Symbol";
                private const string ExchangeColumnName = "Exchange";
                private const string PositionColumnName = "Position";
                private const string StatusColumnName = "Status";
                private const string ActionColumnName = "Action";
                private const string OrderTypeColumnName = "Order Type";
                private const string LimitPriceColumnName = "Limit Price";
                private const string StopPriceColumnName = "Stop Price";
                private const string TIFColumnName = "TIF";
                public const string IDColumnName = "ID";
                public const string PriceColumnName = "Price";
            #endregion

            #region Private Fields
                /// <summary>
                /// Helps to write-read objs to the file for saving table state on
                /// program terminate session
                /// </summary>
                private ReadWriteHelper m_RW;

                /// <summary>
                /// Maps each displayed order to its row, using Order's own equality for the keys,
                /// so the same order refreshes its existing row instead of adding a new one.
                /// </summary>
                private Dictionary<Order, DataRow> m_OrderDRRelation = new Dictionary<Order, DataRow>();
            #endregion
        #endregion

        #region Constructors
            /// <summary>
            /// Creates class
            /// </summary>
            public OrderDataTable()
            {
                // Columns typed as viewer classes show whatever each viewer's ToString returns;
                // for example, a LIMIT order type cell shows "LIMIT".
                Columns.Add(IDColumnName, typeof(Int32));
                Columns.Add(DateTimeColumnName, typeof(DateTime));
                Columns.Add(SymbolColumnName, typeof(string));
                Columns.Add(ExchangeColumnName, typeof(string));
                Columns.Add(PositionColumnName, typeof(Int32));
                Columns.Add(StatusColumnName, typeof(EOrderStatusViewer));
                Columns.Add(ActionColumnName, typeof(VelleMexActionViewer));
                Columns.Add(PriceColumnName, typeof(DoubleValueViewer));
                Columns.Add(OrderTypeColumnName, typeof(OrderTypeViewer));
                Columns.Add(LimitPriceColumnName, typeof(DoubleValueViewer));
                Columns.Add(StopPriceColumnName, typeof(DoubleValueViewer));
                Columns.Add(TIFColumnName, typeof(TIFViewer));
            }
        #endregion

        #region Public Methods
            /// <summary>
            /// Attempts to create new record. If record already created - refreshes it.
            /// </summary>
            public void AddOrRefreshOrderRow(Order order)
            {
                DataRow dr;
                // A new order gets a fresh row appended to the table. For a known order the row is
                // kept, but its key is removed and added again, so the entry now holds the Order
                // instance passed in this call.
                if (!m_OrderDRRelation.TryGetValue(order, out dr))
                {
                    dr = this.NewRow();
                    dr.EndEdit();

                    this.Rows.Add(dr);
                }
                else
                {
                    m_OrderDRRelation.Remove(order);
                }

                m_OrderDRRelation.Add(order, dr);
                // Must come after the Add above, because RefreshOrderRow looks the row up in the
                // dictionary by this order.
                RefreshOrderRow(order);
            }

            /// <summary>
            /// Removes given order from UI table
            /// </summary>
            public void RemoveOrderRow(Order order)
            {
                DataRow dr;
                // An order that is not in the table is ignored, so removing it twice has no
                // further effect.
                if (m_OrderDRRelation.TryGetValue(order, out dr))
                {
                    this.Rows.Remove(dr);
                    m_OrderDRRelation.Remove(order);
                }
            }
            
            /// <summary>
            /// Removes orders from data table with order status creation date greater than daysToRemoveAfter parameter
            /// </summary>
            public void RemoveOldOrders(int daysToRemoveAfter)
            {
                List<Order> ordersToRemove = new List<Order>();
                Order order;
                TimeSpan ts;

                // Removal is deferred to a second loop because RemoveOrderRow changes the
                // dictionary, and changing it during this enumeration would throw.
                foreach (Order o in m_OrderDRRelation.Keys)
                {
                    order = o;
                    // Age is measured from the latest status time to the local clock. With
                    // daysToRemoveAfter 3, a status 3.5 days old is removed and one 2.9 days old
                    // stays.
                    ts = DateTime.Now - order.Status.DateTime;
                    if (ts.TotalDays > daysToRemoveAfter)
                        ordersToRemove.Add(order);
                }

                foreach (Order o in ordersToRemove)
                {
                    order = o;
                    RemoveOrderRow(order);
                }
            }

            /// <summary>
            /// Removes all
            /// </summary>
            public void RemoveAllOrders()
            {
                // BeginLoadData suspends notifications, index upkeep and constraints during the
                // bulk removal. The keys are copied to a list first for the same reason as in
                // RemoveOldOrders.
                this.BeginLoadData();
                List<Order> ordersToRemove = new List<Order>(m_OrderDRRelation.Keys);
                foreach (Order o in ordersToRemove)
                    RemoveOrderRow(o);
                this.EndLoadData();
            }

            public List<int> GetAllOrderIDs()
            {
                List<int> ret = new List<int>();
                // IDs come in the dictionary's enumeration order, not in table or ID order.
                foreach (Order o in m_OrderDRRelation.Keys)
                    ret.Add(o.ID);

                return ret;
            }

            public List<Order> GetOrdersForSymbol(Symbol symbol)
            {
                List<Order> ret = new List<Order>();
                Order o;
                foreach (KeyValuePair<Order, DataRow> kvp in m_OrderDRRelation)
                {
                    o = kvp.Key;
                    // The match depends on how Symbol defines ==, or on reference identity if it
                    // does not define it.
                    if (o.Symbol == symbol)
                        ret.Add(o);
                }

                return ret;
            }

            /// <summary>
            /// Returns filled orders for given symbol.
            /// </summary>
            /// <param name="symbol">
            /// If < null > - returns all filled orders regardless to symbol
            /// Symbol - returns filled orders for the symbol only.</param>
            public List<Order> GetFilledOrders(Symbol symbol)
            {
                List<Order> ret = new List<Order>();
                Order o;
                foreach (KeyValuePair<Order, DataRow> kvp in m_OrderDRRelation)
                {
                    o = kvp.Key;
                    // Only the executed status counts as filled. A null symbol turns off the
                    // symbol filter.
                    if (o.Status.EOrderStatus == Tradecision.EOrderStatus.OS_Executed &&
                        (symbol == null || o.Symbol == symbol))
                    {
                        ret.Add(o);
                    }
                }

                return ret;
            }

            /// <summary>
            /// Returns orders that can be filled in future for given symbol.
            /// </summary>
            /// <param name="symbol">
            /// If < null > - returns all delayed orders regardless to symbol
            /// Symbol - returns delayed orders for the symbol only.</param>
            public List<Order> GetDelayedOrders(Symbol symbol)
            {
                List<Order> ret = new List<Order>();
                Order o;
                foreach (KeyValuePair<Order, DataRow> kvp in m_OrderDRRelation)
                {
                    o = kvp.Key;
                    // Delayed means a non-market order whose status is still
                    // placing-and-acknowledging, the status the dummy broker gives limit and stop
                    // orders when it submits them.
                    if (o.Info.Type != Tradecision.EOrderType.MARKET &&
                        o.Status.EOrderStatus == Tradecision.EOrderStatus.OS_BrokerPlacingAndAcknowledgingOrder &&
                        (symbol == null || o.Symbol == symbol))
                    {
                        ret.Add(o);
                    }
                }

                return ret;
            }

            /// <summary>
            /// Gets number of orders in table
            /// </summary>
            public int NumberOfOrders
            {
                get { return m_OrderDRRelation.Count; }
            }

            /// <summary>
            /// Saves order table to disk.
            /// </summary>
            public void Save(string fileName)
            {
                BinaryFileReadWriter rw = null;
                // Any exception while writing is caught and not reported to the caller; EndWriting
                // still runs whenever the writer was constructed.
                try
                {
                    rw = new BinaryFileReadWriter(fileName);
                    rw.StartWriting();
                    rw.Write("OrderDataTable", this);
                }
                catch (System.Exception)
                {
                    
                }
                finally
                {
                    if (rw != null)
                        rw.EndWriting();
                }
            }

            /// <summary>
            /// Loads order table from disk 
            /// </summary>
            /// <param name="fileName"></param>
            /// <returns></returns>
            public static OrderDataTable LoadOrDefault(string fileName)
            {
                // Starts from an empty table so that a missing or unreadable file still returns a
                // usable instance.
                OrderDataTable ret = new OrderDataTable();
                BinaryFileReadWriter rw = null;
                try
                {
                    rw = new BinaryFileReadWriter(fileName);
                    rw.StartReading();
                    // The key "OrderDataTable" must match the one Save writes.
                    rw.Read("OrderDataTable", ref ret);
                }
                catch (Exception)
                {
                    // A table partly filled before the failure is discarded and replaced by an
                    // empty one.
                    ret = new OrderDataTable();
                }
                finally
                {
                    if (rw != null)
                        rw.EndReading();
                }

                return ret;
            }
        #endregion

        #region Private Methods
            /// <summary>
            /// Dipslaying order data
            /// </summary>
            private void RefreshOrderRow(Order order)
            {
                DataRow dr = m_OrderDRRelation[order];

                // BeginEdit and EndEdit group all the column writes into one row change.
                dr.BeginEdit();
                dr[IDColumnName] = order.ID;
                dr[DateTimeColumnName] = order.Status.DateTime;
                dr[SymbolColumnName] = order.SymbolInfo.Name;
                dr[ExchangeColumnName] = order.SymbolInfo.Exchange;
                // Executed orders show the filled position from their status; all others show the
                // requested position from the order info.
                dr[PositionColumnName] = order.Status.EOrderStatus == EOrderStatus.OS_Executed ?
                                                order.Status.Position : order.Info.Position;
                dr[StatusColumnName] = new EOrderStatusViewer(order.Status.EOrderStatus);
                dr[ActionColumnName] = new VelleMexActionViewer(order.Info.Signal);
                // Statuses built with the three-argument OrderStatus constructor carry price 0,
                // which the viewer shows as "0" until an execution status sets a real price.
                dr[PriceColumnName] = new DoubleValueViewer(order.Status.Price);
                dr[OrderTypeColumnName] = new OrderTypeViewer(order.Info.Type);
                dr[LimitPriceColumnName] = new DoubleValueViewer(order.Info.LimitPrice);
                dr[StopPriceColumnName] = new DoubleValueViewer(order.Info.StopPrice);
                dr[TIFColumnName] = new TIFViewer(order.Info.TimeInForce);
                dr.EndEdit();
            }
        #endregion

        #region IReadWritable Members
            public ReadWriteLib.ReadWriteHelper RW_Helper
            {
                get 
                {
                    // Created on first use with this table as its target.
                    if (m_RW == null)
                        m_RW = new ReadWriteHelper(this);

                    return m_RW;    
                }
            }

            public ReadWriteLib.RW_Version RW_Version
            {
                get { return new RW_Version(1); }
            }

            public void Read_v1(ReadWriter rw)
            {
                // Reads the count stored by Write, then one order per index under the keys
                // "Order0", "Order1" and so on.
                int o_count = rw.ReadInt("NumberOfOrders");

                for (int i = 0; i < o_count; i++)
                {
                    // A fresh Order is created for each entry, so each loaded row is keyed to its
                    // own object.
                    Order o = new Order();
                    rw.Read<Order>("Order" + i, ref o);

                    // Going through AddOrRefreshOrderRow rebuilds the dictionary entry and the row
                    // together.
                    AddOrRefreshOrderRow(o);
                }
            }

            public void Write(ReadWriter rw)
            {
                // Keys are copied to a list so that index i gives the order stored under
                // "Order"+i, matching what Read_v1 reads; three orders are written as
                // NumberOfOrders 3 followed by Order0 to Order2.
                List<Order> orders = new List<Order>(m_OrderDRRelation.Keys);

                rw.Write("NumberOfOrders", orders.Count);

                for (int i = 0; i < orders.Count; i++)
                {
                    rw.Write("Order" + i, orders[i]);
                }
            }
        #endregion
    }
}
