/*
 * Tests that drive the running main window through its menu items and, by reflection, its private
 * fields and handlers, then check the active broker, orders, portfolio, chart markers and saved
 * files. They share the App.Main window and the ConnectionPool, DummyBroker and InteractiveBroker
 * singletons, so state carries from one test into the next. Online picks a broker through the menu
 * and connects it, Quotes waits for a first bid, PumpUntil polls the message loop, and
 * AnswerMessageBox closes a modal box from a timer. Each test works on its own symbol name, so
 * orders left by other tests on the same connection don't mix into its checks.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlveNia.Charts;
using AlveNia.CommonTypes;
using AlveNia.Symbols;
using AlveNia.Symbols.Brokers;
using AlveNia.Symbols.Brokers.Dummy;
using AlveNia.Symbols.Brokers.TWS;
using AlveNia.Symbols.Brokers.UI;
using AlveNia.Symbols.Brokers.UI.Controls;
using AlveNia.Symbols.Data;
using ReadWriteLib;
using Tradecision;
using Xunit;

namespace AlveNia.Tests
{
    /// <summary>
    /// Brokers and orders: the active broker, the emulator, the TWS bridge, the order window, the
    /// trading panel and the symbol name map editor.
    /// </summary>
    public class BrokerTests
    {
        /// <summary>
        /// DeclaredOnly finds only members declared on the type itself, so Field and Call walk up
        /// BaseType on their own to reach private members of base classes.
        /// </summary>
        const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// Climbs from the runtime type until a type declares the field; a name no type declares
        /// runs past object, and the GetField call on the null type throws NullReferenceException.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            Type t = o.GetType();
            while (t.GetField(name, Own) == null) t = t.BaseType;
            // The cast to T throws InvalidCastException when the field holds another type.
            return (T)t.GetField(name, Own).GetValue(o);
        }

        /// <summary>Calls a private handler of the object or of its base class.</summary>
        static object Call(object o, string name, params object[] args)
        {
            Type t = o.GetType();
            while (t.GetMethod(name, Own) == null) t = t.BaseType;
            // An exception thrown by the handler reaches the test wrapped in
            // TargetInvocationException, as Invoke does.
            return t.GetMethod(name, Own).Invoke(o, args);
        }

        /// <summary>Clicks a menu item of the main window, as the user does.</summary>
        static void Click(string menuItem)
        {
            // PerformClick runs the item's own Click handlers, so the broker switch and the check
            // marks come from the main window's code, not the test's.
            Field<ToolStripMenuItem>(App.Main, menuItem).PerformClick();
        }

        /// <summary>Makes the broker active through the main menu and brings its connection online.</summary>
        static TradingConnection Online(string menuItem)
        {
            Click(menuItem);
            // Read after the click, so it is the connection of the broker just chosen.
            TradingConnection c = ConnectionPool.Instance.ActiveConnection;
            // The program connects from the message loop, and the bridge answers through its
            // context; the runner's own context would answer on a pool thread.
            System.Threading.SynchronizationContext runner = System.Threading.SynchronizationContext.Current;
            // Restored in finally, so the runner's context is back even when Connect throws.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try { c.Connect(); }
            finally { System.Threading.SynchronizationContext.SetSynchronizationContext(runner); }
            // Gives the answers posted to the message loop time to arrive before the state is
            // checked.
            App.Pump(200);
            Assert.Equal(ConnectionState.Online, c.State);
            return c;
        }

        /// <summary>Lets the message loop run until done holds, at most 5 s.</summary>
        static void PumpUntil(Func<bool> done)
        {
            // done is tested before each round, so a condition already true returns at once; 50
            // rounds of 100 ms make the 5 s limit. Running out of time doesn't fail here; the
            // asserts that follow do.
            for (int i = 0; i < 50 && !done(); i++)
                App.Pump(100);
        }

        /// <summary>Asks the connection for quotes of s and waits for the first bid.</summary>
        static void Quotes(TradingConnection c, Symbol s)
        {
            bool bid = false;
            // The |= keeps bid true once a bid for s has come; bids for other symbols leave it as
            // it is.
            EventHandler<SymbolBidEventArgs> h = (o, e) => bid |= e.Symbol == s;
            c.BidUpdate += h;
            c.RequestMarketData(s);
            PumpUntil(() => bid);
            // Removed so the lambda isn't called on later bid updates.
            c.BidUpdate -= h;
        }

        /// <summary>Runs act; a message box it shows is closed and its text returned (null if none).</summary>
        static string AnswerMessageBox(System.Action act)
        {
            string text = null;
            // A Windows Forms timer ticks on the UI thread, so it still runs while the modal box
            // inside act pumps messages.
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                // Copied with ToArray because closing a form changes Application.OpenForms during
                // the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.Modal)
                    {
                        // When the modal form has a private msgbox_text field, its value is taken
                        // as the message; otherwise the window caption is.
                        FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        text = fi != null ? (string)fi.GetValue(f) : f.Text;
                        // With several modal forms in one tick, text keeps the last one's.
                        f.Close();
                    }
            };
            t.Start();
            try { act(); }
            finally { t.Stop(); t.Dispose(); }
            // Stays null when no modal form appeared while act ran.
            return text;
        }

        /// <summary>A CSV symbol whose last close is 129.5, announced as a new symbol is.</summary>
        static Symbol CsvSymbol(string name)
        {
            // Read before the CSV symbol is made, so the added event fires only the first time a
            // name is used in the run.
            bool known = SymbolProvider.Instance.GetSymbol(name) != null;
            Symbol s = TestData.CsvSymbol(name, 60, DateTime.Today.AddDays(-1).AddHours(10));
            if (!known)
                SymbolProvider.Instance.FireSymbolAddedEvent(s);
            return s;
        }

        [Fact]
        public void ActiveBrokerSwitchesFromTheMenuAndIsSaved()
        {
            Click("emulatorToolStripMenuItem");
            Assert.Same(DummyBroker.Instance, ConnectionPool.Instance.ActiveBroker);
            Assert.Equal(DummyBroker.Instance.Name, ConnectionPool.Instance.ActiveConnection.BrokerName);
            Assert.True(Field<ToolStripMenuItem>(App.Main, "emulatorToolStripMenuItem").Checked);
            Assert.False(Field<ToolStripMenuItem>(App.Main, "tWSBrokerToolStripMenuItem").Checked);

            // The pool saves the active broker when the main window closes.
            Call(ConnectionPool.Instance, "Main_FormClosed", App.Main, new FormClosedEventArgs(CloseReason.UserClosing));
            // A fresh pool is filled from the file Main_FormClosed wrote; Assert.Same shows the
            // read gives back the DummyBroker singleton itself.
            ConnectionPool saved = new ConnectionPool();
            BinaryFileReadWriter rw = new BinaryFileReadWriter(Folders.DataFolder + @"\ConnectionPool.dat");
            rw.StartReading();
            rw.Read("ConnectionPoolData", ref saved);
            rw.EndReading();
            Assert.Same(DummyBroker.Instance, saved.ActiveBroker);

            // Choosing the other broker moves both the active broker and the check mark.
            Click("tWSBrokerToolStripMenuItem");
            Assert.Same(InteractiveBroker.Instance, ConnectionPool.Instance.ActiveBroker);
            Assert.True(Field<ToolStripMenuItem>(App.Main, "tWSBrokerToolStripMenuItem").Checked);
        }

        [Fact]
        public void EmulatorFillsMarketOrdersAtLastCloseAndLeavesLimitOrdersSubmitted()
        {
            TradingConnection c = Online("emulatorToolStripMenuItem");
            Symbol s = CsvSymbol("T6EMU");
            Quotes(c, s);

            // With the last close at 129.5 the test expects this buy to fill at the ask, 129.51,
            // and the sell below at the bid, 129.49.
            c.PlaceOrder(s, new OrderInfo(EOrderType.MARKET, 10, 0, 0, ETimeInForce.inforGTC), TradingAction.Buy);
            c.PlaceOrder(s, new OrderInfo(EOrderType.MARKET, 4, 0, 0, ETimeInForce.inforGTC), TradingAction.Sell);
            // A buy limit at 120, under the 129.5 price, is expected to stay pending.
            c.PlaceOrder(s, new OrderInfo(EOrderType.LIMIT, 5, 120, 0, ETimeInForce.inforGTC), TradingAction.Buy);
            // Waits only for the two market fills; the limit order has no fill to wait for.
            PumpUntil(() => c.ExecutionOndersDataSource.GetFilledOrders(s).Count == 2);

            Order[] filled = c.ExecutionOndersDataSource.GetFilledOrders(s).OrderBy(o => o.ID).ToArray();
            Assert.Equal(2, filled.Length);
            Assert.Equal(129.51, filled[0].Status.Price, 6);
            Assert.Equal(129.49, filled[1].Status.Price, 6);
            Order limit = c.OpenOrdersDataSource.GetDelayedOrders(s).Single();
            Assert.Equal(EOrderStatus.OS_BrokerPlacingAndAcknowledgingOrder, limit.Status.EOrderStatus);
            Assert.Equal(120, limit.Info.LimitPrice);
            // 10 bought minus 4 sold leaves 6 held.
            Assert.Equal(6, c.PortfolioDataSource.GetRecordForSymbol(s).Quantity);
            // Selling to close sells at the bid, buying to cover buys at the ask.
            OrderInfo close = new OrderInfo(EOrderType.MARKET, 2, 0, 0, ETimeInForce.inforGTC) { Signal = VelleMex.vellemexSellToClose };
            OrderInfo cover = new OrderInfo(EOrderType.MARKET, 1, 0, 0, ETimeInForce.inforGTC) { Signal = VelleMex.vellemexBuyToCover };
            double account = 0;
            c.AccountUpdate += (o, e) => account = e.Account;
            // Placed on the broker directly with the mapped symbol info, so the signal set on
            // OrderInfo goes out unchanged; selling 2 to close takes the 6 to 4.
            DummyBroker.Instance.PlaceOrder(c.NameMap.GetInfoForSymbol(s), close);
            PumpUntil(() => c.PortfolioDataSource.GetRecordForSymbol(s).Quantity == 4);
            // Taken after the close has settled, so the next drop in the account comes from the
            // cover alone.
            double before = account;
            DummyBroker.Instance.PlaceOrder(c.NameMap.GetInfoForSymbol(s), cover);
            PumpUntil(() => c.PortfolioDataSource.GetRecordForSymbol(s).Quantity == 5);
            Assert.Equal(5, c.PortfolioDataSource.GetRecordForSymbol(s).Quantity);
            // Covering 1 at the ask of 129.51 lowers the account by 129.51; 4 plus 1 gives the 5
            // checked above.
            Assert.Equal(before - 129.51, account, 6);
            // The history is saved after every change.
            OrderDataTable history = OrderDataTable.LoadOrDefault(Folders.DataFolder + @"\History-" + c.BrokerName + ".dat");
            // Rounded to 6 places because 129.5 plus or minus 0.01 isn't exact in a double.
            Assert.Equal(new[] { 129.51, 129.49 }, history.GetFilledOrders(s).OrderBy(o => o.ID).Select(o => Math.Round(o.Status.Price, 6)));

            // Closing the position from the order window sells what is held; the emptied position
            // leaves the portfolio.
            OrderWindow window = Forms.OrderWindow;
            DataGridView grid = Field<DataGridView>(window, "m_DataGrid");
            // Shows the portfolio in the window's grid, so the close acts on a portfolio row.
            Call(window, "actPortfolio_Execute", window, EventArgs.Empty);
            Assert.Same(c.PortfolioDataSource, grid.DataSource);
            // Making a cell of the symbol's row current is what picks the position to close.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Symbol"].Value == s.Name).Cells["Symbol"];
            Call(window, "actClosePosition_Execute", window, EventArgs.Empty);
            // Closing sells all 5 held, so the record disappears.
            PumpUntil(() => c.PortfolioDataSource.GetRecordForSymbol(s) == null);
            Assert.Null(c.PortfolioDataSource.GetRecordForSymbol(s));
            // Puts the window back on open orders for the steps and tests that follow.
            Call(window, "actOpenOrders_Execute", window, EventArgs.Empty);

            c.CancelPlaceOrder(limit.ID);
            Assert.Equal(0, c.OpenOrdersDataSource.NumberOfOrders);
            Assert.Equal(EOrderStatus.OS_Cancelled, limit.Status.EOrderStatus);
            // A market order cancelled before its fill is not filled.
            c.PlaceOrder(s, new OrderInfo(EOrderType.MARKET, 3, 0, 0, ETimeInForce.inforGTC), TradingAction.Buy);
            Order cancelled = c.OpenOrdersDataSource.GetOrdersForSymbol(s).Single();
            c.CancelPlaceOrder(cancelled.ID);
            // A fixed wait: there is no event to wait for, as the fill must not come.
            App.Pump(500);
            Assert.Equal(EOrderStatus.OS_Cancelled, cancelled.Status.EOrderStatus);
            Assert.Null(c.PortfolioDataSource.GetRecordForSymbol(s));

            // After a reconnect the connection still follows the symbol's quotes.
            c.Disconnect();
            c.Connect();
            // m_MDRequestSymbols maps request ids to symbols; s must still be among them after
            // Disconnect and Connect.
            Assert.Contains(s, Field<System.Collections.Generic.SortedList<int, Symbol>>(c, "m_MDRequestSymbols").Values);
        }

        [Fact]
        public void TwsBridgeConnectsAcknowledgesAndCancelsOrders()
        {
            TradingConnection c = Online("tWSBrokerToolStripMenuItem");
            Symbol s = CsvSymbol("T6TWS");
            // Arguments are type, quantity, limit price, stop price and time in force, so this is
            // a sell stop of 7 at 95.5 for the day.
            c.PlaceOrder(s, new OrderInfo(EOrderType.STOP, 7, 0, 95.5, ETimeInForce.inforDAY), TradingAction.Sell);
            App.Pump(200);

            Order o = c.OpenOrdersDataSource.GetOrdersForSymbol(s).Single();
            Assert.True(o.ID >= 0);
            Assert.Equal(EOrderStatus.OS_BrokerPlacingAndAcknowledgingOrder, o.Status.EOrderStatus);
            // The test expects a sell with no held position to go out as sell-to-open.
            Assert.Equal(VelleMex.vellemexSellToOpen, o.Info.Signal);

            c.CancelPlaceOrder(o.ID);
            App.Pump(200);
            Assert.Empty(c.OpenOrdersDataSource.GetOrdersForSymbol(s));
            // A cancelled order leaves the open list and is kept in the history.
            Assert.Contains(o, c.HistoryOrdersDataSource.GetOrdersForSymbol(s));
            Assert.Equal(EOrderStatus.OS_Cancelled, o.Status.EOrderStatus);
            c.Disconnect();
            Assert.Equal(ConnectionState.Offline, c.State);
        }

        // TWS reports an order's executions piece by piece; one filled status carries the total.
        [Fact]
        public void TwsPartialExecutionsMakeOneFill()
        {
            TradingConnection c = Online("tWSBrokerToolStripMenuItem");
            Symbol s = CsvSymbol("T6PART");
            c.PlaceOrder(s, new OrderInfo(EOrderType.MARKET, 100, 0, 0, ETimeInForce.inforDAY), TradingAction.Buy);
            App.Pump(200);
            Order o = c.OpenOrdersDataSource.GetOrdersForSymbol(s).Single();

            // The broker implements the callback interface, so the test plays the bridge by
            // calling OrderStatus itself.
            ITradecisionUpdate2 bridge = InteractiveBroker.Instance;
            // Reported partly filled, the order still works.
            bridge.OrderStatus(o.ID, EOrderStatus.OS_PartiaExecuted, 40, 10.0, DateTime.Now);
            Assert.Contains(o, c.OpenOrdersDataSource.GetOrdersForSymbol(s));
            // An executed report of 40 out of 100 isn't a fill yet.
            bridge.OrderStatus(o.ID, EOrderStatus.OS_Executed, 40, 10.0, DateTime.Now);
            Assert.Empty(c.ExecutionOndersDataSource.GetFilledOrders(s));
            // 40 plus 60 reaches the ordered 100, so one fill appears carrying the whole quantity.
            bridge.OrderStatus(o.ID, EOrderStatus.OS_Executed, 60, 10.2, DateTime.Now);
            Assert.Equal(100, c.ExecutionOndersDataSource.GetFilledOrders(s).Single().Status.Position);
            Assert.Empty(c.OpenOrdersDataSource.GetOrdersForSymbol(s));
        }

        [Fact]
        public void TradingPanelPlacesOrdersTheOrderWindowShows()
        {
            TradingConnection c = Online("emulatorToolStripMenuItem");
            Symbol s = CsvSymbol("T6PANEL");
            var panel = App.Main.TradingPanel;
            OrderWindow window = Forms.OrderWindow;
            DataGridView grid = Field<DataGridView>(window, "m_DataGrid");
            Assert.StartsWith(DummyBroker.Instance.Name, window.Text);

            // An empty price box still has room to type in.
            Assert.Equal(65, Field<ToolStripTextBox>(panel, "m_StopPriceTextBox").Width);
            // The panel's controls are set as a user would, then the buy handler runs on those
            // values.
            Field<SymbolComboBox>(panel, "m_BrokerSymbolComboBox").SelectedSymbol = s;
            Field<OrderTypeSelector>(panel, "m_OrderTypeSelector").OrderType = EOrderType.LIMIT;
            Field<ToolStripTextBox>(panel, "m_PositionTextBox").Text = "3";
            Field<ToolStripTextBox>(panel, "m_LimitPriceTextBox").Text = "101.5";
            Call(panel, "actBrokerBuy_Execute", panel, EventArgs.Empty);
            App.Pump(300);

            Order o = c.OpenOrdersDataSource.GetOrdersForSymbol(s).Single();
            Assert.Equal(101.5, o.Info.LimitPrice);
            // A limit order is expected to carry no stop price, 0.
            Assert.Equal(0, o.Info.StopPrice);
            Assert.Same(c.OpenOrdersDataSource, grid.DataSource);
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Symbol"].Value == s.Name);
            Assert.Equal("Submitted", row.Cells["Status"].Value.ToString());

            // Cancel from the order window, on the selected row.
            grid.CurrentCell = row.Cells["Symbol"];
            // The cancel acts on the grid's current row, the one set just above.
            Call(window, "actCancelPlaceOrder_Execute", window, EventArgs.Empty);
            App.Pump(200);
            Assert.Empty(c.OpenOrdersDataSource.GetOrdersForSymbol(s));
        }

        // A quantity that is no positive whole number stops the order, with the reason shown.
        [Fact]
        public void TradingPanelRejectsInvalidOrderInfo()
        {
            TradingConnection c = Online("emulatorToolStripMenuItem");
            Symbol s = CsvSymbol("T6BAD");
            var panel = App.Main.TradingPanel;
            Field<SymbolComboBox>(panel, "m_BrokerSymbolComboBox").SelectedSymbol = s;
            Field<OrderTypeSelector>(panel, "m_OrderTypeSelector").OrderType = EOrderType.MARKET;
            Field<ToolStripTextBox>(panel, "m_PositionTextBox").Text = "-2";

            // Without AnswerMessageBox the modal box would block the handler and the test.
            string msg = AnswerMessageBox(() => Call(panel, "actBrokerSell_Execute", panel, EventArgs.Empty));
            Assert.Contains(Main.MainDescr.PleaseProvideCorrectPosition, msg);
            App.Pump(200);
            Assert.Empty(c.OpenOrdersDataSource.GetOrdersForSymbol(s));
            // Neither an open nor an executed order may exist for the symbol.
            Assert.Empty(c.ExecutionOndersDataSource.GetOrdersForSymbol(s));
        }

        // A chart with orders shown marks the fills, the pending orders and the open position.
        [Fact]
        public void ChartShowsTheOrdersOfItsSymbol()
        {
            TradingConnection c = Online("emulatorToolStripMenuItem");
            Symbol s = CsvSymbol("T6CHART");
            Quotes(c, s);
            c.PlaceOrder(s, new OrderInfo(EOrderType.MARKET, 8, 0, 0, ETimeInForce.inforGTC), TradingAction.Buy);
            // A sell of 8 with limit 131 and stop 130, by the OrderInfo argument order.
            c.PlaceOrder(s, new OrderInfo(EOrderType.STOP_LIMIT, 8, 131, 130, ETimeInForce.inforGTC), TradingAction.Sell);
            // Waits for the market buy to be filled, so the chart has a position to show.
            PumpUntil(() => c.PortfolioDataSource.GetRecordForSymbol(s) != null);

            App.Main.Activate();
            // The shadow copy the tests run lacks the chart's cursor files.
            string cursors = Folders.Cursors.Replace('\\', '/');
            System.IO.Directory.CreateDirectory(cursors);
            foreach (string f in System.IO.Directory.GetFiles(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cursors")))
                System.IO.File.Copy(f, System.IO.Path.Combine(cursors, System.IO.Path.GetFileName(f)), true);
            ChartSet cs = (ChartSet)Forms.Main.CreateChartWindow();
            try
            {
                cs.SetMainSymbol(new BarSeriesInfo(s.Name, TimeFrame.TF_MINUTE, 60));
                App.Pump(500);
                cs.ShowOrders();
                App.Pump(500);

                // The last fill is the market buy of 8.
                Assert.Equal(8, cs.ChartOrders.LastFilledOrder.Status.Position);
                // The stop-limit order is marked twice: at its stop and at its limit price.
                Assert.Equal(new[] { "StopOrderDO", "LimitOrderDO" }, cs.ChartOrders.DelayedOrders.Select(i => i.DrawingObject.GetType().Name).ToArray());
                Assert.Equal(8, cs.ChartOrders.ProfitLoss.Info.Position);

                // With the stop-limit order gone, no pending-order marker is left.
                c.CancelAllOrders();
                App.Pump(300);
                Assert.Empty(cs.ChartOrders.DelayedOrders);

                // A closed chart no longer follows the account, which the emulator sends on connecting.
                Forms.Main.CloseAllDocuments();
                App.Pump(100);
                // Reads the event's own delegate field to see who still follows account updates.
                EventHandler<AccountEventArgs> followers = Field<EventHandler<AccountEventArgs>>(c, "AccountUpdate");
                // Holds when nobody follows or no follower's target is the closed chart.
                Assert.True(followers == null || !followers.GetInvocationList().Any(d => d.Target == cs));
                // Connecting again makes the emulator send the account, which must not reach the
                // closed chart.
                c.Connect();
            }
            finally
            {
                // Runs even when an assert fails, so no chart is left open for the next tests.
                Forms.Main.CloseAllDocuments();
                App.Pump(100);
            }
        }

        [Fact]
        public void SymbolNameMapEditorMapsASymbolAndSavesIt()
        {
            Click("emulatorToolStripMenuItem");
            Symbol s = CsvSymbol("T6MAP");
            SymbolNameMapEditor editor = Forms.SymbolNameMapEditor;
            editor.Show();
            SymbolListBox list = Field<SymbolListBox>(editor, "m_SymbolListBox");
            // The symbol is put in the list first, since only a listed symbol can be selected for
            // editing.
            list.AddRangeOfSymbol(new Symbol[] { s });
            list.SelectedSymbol = s;
            SymbolInfoEditor info = Field<SymbolInfoEditor>(editor, "m_SymbolInfoEditor");
            Field<TextBox>(info, "m_NameTextBox").Text = "T6MAP.X";
            Field<TextBox>(info, "m_ExchangeTextBox").Text = "NYSE";
            // OK applies the edited name and exchange to the map of the active broker, the
            // emulator here.
            Field<Button>(editor, "m_OkButton").PerformClick();
            editor.Hide();

            SymbolNameMap map = DummyBroker.Instance.SymbolNameMap;
            Assert.Equal("NYSE", map.GetInfoForSymbol(s).Exchange);
            Assert.Same(s, map.GetSymbolByItsMappedName("T6MAP.X"));

            // The broker saves its map when the main window closes.
            Call(DummyBroker.Instance, "Main_FormClosed", App.Main, new FormClosedEventArgs(CloseReason.UserClosing));
            // Loaded from the file the broker wrote when Main_FormClosed ran.
            SymbolNameMap saved = SymbolNameMap.LoadOrDefault(Folders.DataFolder + @"\SNM-" + DummyBroker.Instance.Name + ".dat");
            Assert.Same(s, saved.GetSymbolByItsMappedName("T6MAP.X"));

            // Each broker has its own map: the editor follows the active broker.
            Click("tWSBrokerToolStripMenuItem");
            Assert.DoesNotContain(s, list.Items.Cast<Symbol>());
            // The test expects SMART as the exchange of s in the TWS map, where s was never
            // edited.
            Assert.Equal("SMART", InteractiveBroker.Instance.SymbolNameMap.GetInfoForSymbol(s).Exchange);
        }
    }
}
