/*
 * Shows one of four tables of the active trading connection in a read-only grid and runs order
 * commands against that connection. The constructor wires grid and pool events and then binds the
 * current connection itself. A connection swap first detaches the old connection in
 * BeforeActiveConnectionChanged, then ActiveConnectionChanged attaches the new one, rebinds the
 * grid and seeds the counters. A tab change goes through the CurrentTab setter to
 * OnCurrentTabChanged, which rebinds and then calls RefreshActions. Row, current-cell and
 * context-menu events also call RefreshActions, and Dispose removes every subscription made here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AlveNia.CommonTypes.Controls;
using AlveNia.Main;
using AlveNia.Symbols.Brokers.UI.Controls;
using AlveNia.UsageStatistics;
using Crad.Windows.Forms.Actions;
using System.Linq;

namespace AlveNia.Symbols.Brokers.UI
{
    /// <summary>
    /// Dockable window showing one of four views of the active trading connection. It follows
    /// connection changes and keeps the per-view counters, account and unrealized PL in the toolbar
    /// current.
    /// </summary>
    internal class OrderWindow : DockingWindow, IHelpProvided
    {

        /// <summary>
        /// The view kinds. They key m_TabActionRelation and drive the switches that pick the data
        /// source, the visible columns and the enabled commands.
        /// </summary>
        enum OrderWindowTabs
        {
            OpenOrders,
            Executions,
            History,
            Portfolio
        }

        /// <summary>
        /// Maps each view to its toolbar action, so OnCurrentTabChanged can check exactly one of
        /// them. It is filled only outside design mode and stays empty in the designer.
        /// </summary>
        Dictionary<OrderWindowTabs, Crad.Windows.Forms.Actions.Action> m_TabActionRelation = new Dictionary<OrderWindowTabs, Crad.Windows.Forms.Actions.Action>();
        /// <summary>
        /// Starts at OpenOrders, so the window opens on that view. The CurrentTab setter guards
        /// changes to it, and RefreshActions and both switches in OnCurrentTabChanged read it.
        /// </summary>
        OrderWindowTabs m_CurrentTab = OrderWindowTabs.OpenOrders;
        /// <summary>
        /// Captured before the constructor body runs; ActiveConnectionChanged then reads the pool
        /// again. No handlers are attached to this first value, so detaching from it later removes
        /// nothing.
        /// </summary>
        TradingConnection m_Connection = ConnectionPool.Instance.ActiveConnection;
        /// <summary>
        /// Title captured before any broker prefix is added, so the prefix is rebuilt rather than
        /// appended on each connection change.
        /// </summary>
        string m_InitialFormText;


        /// <summary>
        /// The order matters: controls first, then the title capture, then the grid hooks, then the
        /// pool hooks, and finally the first connection binding.
        /// </summary>
        public OrderWindow()
        {
            InitializeComponent();
            // Must come after InitializeComponent, which sets ShowHint to Unknown.
            ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockBottom;
            // Read after InitializeComponent sets Text and before ActiveConnectionChanged rewrites
            // it.
            m_InitialFormText = Text;

            // These three hooks keep command visibility and enabled state in step with the grid
            // and the menu.
            m_ContextMenu.Opening += new CancelEventHandler(m_ContextMenu_Opening);
            m_DataGrid.Rows.CollectionChanged += new CollectionChangeEventHandler(Rows_CollectionChanged);
            m_DataGrid.CurrentCellChanged += new EventHandler(m_DataGrid_CurrentCellChanged);
            // In the designer the window neither subscribes to the pool nor binds any connection
            // data.
            if (!DesignMode)
            {
                // store tab to action relation
                m_TabActionRelation.Add(OrderWindowTabs.OpenOrders, actOpenOrders);
                m_TabActionRelation.Add(OrderWindowTabs.History, actHistory);
                m_TabActionRelation.Add(OrderWindowTabs.Executions, actExecutions);
                m_TabActionRelation.Add(OrderWindowTabs.Portfolio, actPortfolio);
                ConnectionPool.Instance.ActiveConnectionChanged += new EventHandler(ActiveConnectionChanged);
                ConnectionPool.Instance.BeforeActiveConnectionChanged += new EventHandler(BeforeActiveConnectionChanged);
                // The event only fires on later changes, so the current connection is bound here
                // directly. This also applies the default tab, because the CurrentTab setter
                // ignores assigning the value it already holds.
                ActiveConnectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Manage which tab is current
        /// </summary>
        private OrderWindowTabs CurrentTab
        {
            get { return m_CurrentTab; }
            set
            {
                // Reselecting the current tab does nothing, so the grid is not rebound needlessly.
                if (m_CurrentTab != value)
                {
                    // Stored before the notification, because OnCurrentTabChanged and
                    // RefreshActions read the field, not the new value.
                    m_CurrentTab = value;
                    OnCurrentTabChanged();
                }
            }
        }

        /// <summary>
        /// Tab was changed
        /// </summary>
        private void OnCurrentTabChanged()
        {
            // check only one action
            foreach (var item in m_TabActionRelation)
                item.Value.Checked = item.Key == m_CurrentTab;

            // asjust data rows
            DataTable t = null;
            // A tab with no case leaves t null and empties the grid.
            switch(m_CurrentTab)
            {
                case OrderWindowTabs.OpenOrders:
                    // Each case reads from m_Connection, so the window shows the tables of
                    // whichever connection was bound last.
                    t = m_Connection.OpenOrdersDataSource;
                    break;
                case OrderWindowTabs.History:
                    t = m_Connection.HistoryOrdersDataSource;
                    break;
                case OrderWindowTabs.Executions:
                    t = m_Connection.ExecutionOndersDataSource;
                    break;
                case OrderWindowTabs.Portfolio:
                    t = m_Connection.PortfolioDataSource;
                    break;
            }

            // Columns exist only after binding, so visibility is set after DataSource. Each bound
            // table must contain the columns named below.
            m_DataGrid.DataSource = t;

            // Price and DateTime are set both ways so the result does not depend on which tab was
            // shown before.
            switch (m_CurrentTab)
            {
                case OrderWindowTabs.OpenOrders:
                    // ID is hidden but still bound; actCancelPlaceOrder reads it from the current
                    // row.
                    m_DataGrid.Columns["ID"].Visible = false;
                    m_DataGrid.Columns["Price"].Visible = false;
                    m_DataGrid.Columns["DateTime"].Visible = false;
                    break;
                case OrderWindowTabs.Executions:
                case OrderWindowTabs.History:
                    m_DataGrid.Columns["ID"].Visible = false;
                    m_DataGrid.Columns["Price"].Visible = true;
                    m_DataGrid.Columns["DateTime"].Visible = true;
                    break;
                // Only Exchange is looked up here, so the portfolio table need not contain ID,
                // Price or DateTime columns.
                case OrderWindowTabs.Portfolio:
                    // Exchange is only hidden: actClosePosition still reads its value.
                    m_DataGrid.Columns["Exchange"].Visible = false;
                    break;
            }

            // The new source changes row count and current row, which drive the action states.
            RefreshActions();
        }

        /// <summary>
        /// refeesh action enabled status
        /// </summary>
        private void RefreshActions()
        {
            // Each command is shown only on its own tab. Enabled is updated below only for the
            // visible ones.
            actClearHistory.Visible = m_CurrentTab == OrderWindowTabs.History;
            actCancelAllOrders.Visible = m_CurrentTab == OrderWindowTabs.OpenOrders;
            actCancelPlaceOrder.Visible = m_CurrentTab == OrderWindowTabs.OpenOrders;
            actClosePosition.Visible = m_CurrentTab == OrderWindowTabs.Portfolio;

            // Executions has no case. All four commands are hidden on that tab, so nothing there
            // needs enabling.
            switch (m_CurrentTab)
            {
                case OrderWindowTabs.OpenOrders:
                    // Cancel needs a selected row. Cancel All, Clear History and Close Position
                    // need at least one row.
                    actCancelPlaceOrder.Enabled = m_DataGrid.CurrentRow != null;
                    // For example, three rows with no current row enable Cancel All but disable
                    // Cancel.
                    actCancelAllOrders.Enabled = m_DataGrid.Rows.Count > 0;
                    break;
                case OrderWindowTabs.History:
                    actClearHistory.Enabled = m_DataGrid.Rows.Count > 0;
                    break;
                case OrderWindowTabs.Portfolio:
                    actClosePosition.Enabled = m_DataGrid.Rows.Count > 0;
                    break;
            }
        }

        /// <summary>
        /// The tab and counter handlers set the tab first. A click on the tab already shown changes
        /// nothing in the grid but is still counted.
        /// </summary>
        private void actOpenOrders_Execute(object sender, EventArgs e)
        {
            CurrentTab = OrderWindowTabs.OpenOrders;
            //The counter is named in a hierarchical way.
            Stats.Instance.IncCounter("OrderWindow").IncCounter("Open");
        }

        private void actExecutions_Execute(object sender, EventArgs e)
        {
            CurrentTab = OrderWindowTabs.Executions;
            //The counter is named in a hierarchical way.
            Stats.Instance.IncCounter("OrderWindow").IncCounter("Execution");
        }

        private void actHistory_Execute(object sender, EventArgs e)
        {
            CurrentTab = OrderWindowTabs.History;
            //The counter is named in a hierarchical way.
            Stats.Instance.IncCounter("OrderWindow").IncCounter("History");
        }

        private void actPortfolio_Execute(object sender, EventArgs e)
        {
            CurrentTab = OrderWindowTabs.Portfolio;
            //The counter is named in a hierarchical way.
            Stats.Instance.IncCounter("OrderWindow").IncCounter("Portfolio");
        }

        /// <summary>
        /// Clears the history of the connection bound at the time of the click.
        /// </summary>
        private void actClearHistory_Execute(object sender, EventArgs e)
        {
            m_Connection.ClearAllHistory();
            //The counter is named in a hierarchical way.
            Stats.Instance.IncCounter("OrderWindow").IncCounter("ClearHistory");
        }

        /// <summary>
        /// Cancels the orders of the connection bound at the time of the click.
        /// </summary>
        private void actCancelAllOrders_Execute(object sender, EventArgs e)
        {
            m_Connection.CancelAllOrders();
            //The counter is named in a hierarchical way.
            Stats.Instance.IncCounter("OrderWindow").IncCounter("CancelAll");
        }

        /// <summary>
        /// The ID cell must hold a boxed int, because the unboxing cast does not convert other
        /// types. Without a current row nothing is sent and nothing is counted.
        /// </summary>
        private void actCancelPlaceOrder_Execute(object sender, EventArgs e)
        {
            var row = m_DataGrid.CurrentRow;
            if (row != null)
            {
                // An ID of -1 sends no cancel request, but the use is still counted.
                int id = (int)row.Cells["ID"].Value;

                if(id != -1)
                    m_Connection.CancelPlaceOrder(id);

                //The counter is named in a hierarchical way.
                Stats.Instance.IncCounter("OrderWindow").IncCounter("Cancel");
            }
        }

        /// <summary>
        /// Uses the current row's Symbol and Exchange. Without a current row nothing is closed and
        /// nothing is counted.
        /// </summary>
        private void actClosePosition_Execute(object sender, EventArgs e)
        {
            var row = m_DataGrid.CurrentRow;
            if (row != null)
            {
                string symbol= (string)row.Cells["Symbol"].Value;
                // Read from the hidden Exchange column.
                string exchange= (string)row.Cells["Exchange"].Value;

                m_Connection.ClosePosition(symbol, exchange);

                //The counter is named in a hierarchical way.
                Stats.Instance.IncCounter("OrderWindow").IncCounter("ClosePosition");
            }
        }

        /// <summary>
        /// Counts and PL come from the event arguments, not from the grid, so they cover every
        /// view, not just the one shown.
        /// </summary>
        void m_Connection_OrderStored(object sender, PortfolioStatEventArgs e)
        {
            // refresh counters
            actOpenOrders.NumberOfElements = e.OpenOrders;
            actExecutions.NumberOfElements = e.ExecutedOrders;
            actHistory.NumberOfElements = e.HistoryCount;
            actPortfolio.NumberOfElements = e.PortfolioCount;

            m_UnrealizedPLMonitor.UnrealizedPL = e.UnrealizedPL;
        }

        /// <summary>
        /// Each event replaces the account the toolbar monitor shows.
        /// </summary>
        void m_Connection_AccountUpdate(object sender, AccountEventArgs e)
        {
            m_AccountMonitor.Account = e.Account;
        }

        /// <summary>
        /// event handler to unsubscriube notification from current trading connection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BeforeActiveConnectionChanged(object sender, EventArgs e)
        {
            // Detach from the outgoing connection before the swap, so it can no longer update this
            // window.
            if (m_Connection != null)
            {
                // Removing by method group matches the delegates added in ActiveConnectionChanged.
                // Removing a handler that is not attached does nothing, so Dispose can call this
                // again after a swap.
                m_Connection.OrderStored -= m_Connection_OrderStored;
                m_Connection.AccountUpdate -= m_Connection_AccountUpdate;
            }
        }

        /// <summary>
        /// event handler - active connection has been changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActiveConnectionChanged(object sender, EventArgs e)
        {
            // Runs after BeforeActiveConnectionChanged has detached the old connection. The title
            // becomes "{BrokerName} - Order Window".
            m_Connection = ConnectionPool.Instance.ActiveConnection;
            this.Text = string.Format("{0} - {1}",m_Connection.BrokerName, m_InitialFormText);
            // Each call adds one pair of handlers, and the previous pair must already be gone. In
            // the constructor nothing is attached yet, so no detach is needed there.
            m_Connection.OrderStored += m_Connection_OrderStored;
            m_Connection.AccountUpdate += m_Connection_AccountUpdate;
            // Rebinds the current tab to the new connection's tables.
            OnCurrentTabChanged();

            // Counters are seeded from the data sources because OrderStored reports only later
            // changes.
            actOpenOrders.NumberOfElements = m_Connection.OpenOrdersDataSource.NumberOfOrders;
            // Seeded after OnCurrentTabChanged. From then on, OrderStored overwrites all four
            // counters together.
            actExecutions.NumberOfElements = m_Connection.ExecutionOndersDataSource.NumberOfOrders;
            actHistory.NumberOfElements = m_Connection.HistoryOrdersDataSource.NumberOfOrders;
            // Portfolio counts elements rather than orders.
            actPortfolio.NumberOfElements = m_Connection.PortfolioDataSource.NumberOfElements;
        }

        /// <summary>
        /// The menu holds all four commands. RefreshActions decides which of them show, based on
        /// the tab.
        /// </summary>
        private void m_ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // With no rows the menu is not shown at all. Otherwise the action states are refreshed
            // just before it opens.
            if (m_DataGrid.Rows.Count == 0)
            {
                e.Cancel = true;
            }
            else
                RefreshActions();
        }

        /// <summary>
        /// Adding or removing rows changes which commands are enabled.
        /// </summary>
        private void Rows_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            // For example, the last open order disappearing leaves zero rows and disables Cancel
            // All.
            RefreshActions();
        }

        private void m_DataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            // Moving the current cell can change CurrentRow, which decides whether Cancel is
            // enabled.
            RefreshActions();
        }

        #region IHelpProvided Members

        /// <summary>
        /// Topic file name that the help system looks up for this window.
        /// </summary>
        public string HelpKeyword
        {
            get { return "order_window_overview.htm"; }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Owns m_ContextMenu, which is created with this container, and disposes it in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton m_OpenOrdersButton;
        private System.Windows.Forms.ToolStripButton m_ExecutionsButton;
        private System.Windows.Forms.ToolStripButton m_HistoryButton;
        private System.Windows.Forms.ToolStripButton m_PortfolioButton;
        /// <summary>
        /// SetAction binds each button and menu item to an action, so setting Checked, Enabled or
        /// Visible on an action changes every item bound to it.
        /// </summary>
        private Crad.Windows.Forms.Actions.ActionList actionList1;
        private NumberedAction actOpenOrders;
        private NumberedAction actExecutions;
        private NumberedAction actHistory;
        private NumberedAction actPortfolio;
        private MyDataGridView m_DataGrid;
        private System.Windows.Forms.ContextMenuStrip m_ContextMenu;
        private Crad.Windows.Forms.Actions.Action actCancelPlaceOrder;
        private Crad.Windows.Forms.Actions.Action actCancelAllOrders;
        private Crad.Windows.Forms.Actions.Action actClearHistory;
        private System.Windows.Forms.ToolStripMenuItem cancelPlaceOrderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelAllOrdersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearHistoryToolStripMenuItem;
        private AccountMonitor m_AccountMonitor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private UnrealizedPLMonitor m_UnrealizedPLMonitor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private Crad.Windows.Forms.Actions.Action actClosePosition;
        private System.Windows.Forms.ToolStripMenuItem closePosToolStripMenuItem;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The pool handlers are removed first, so that no swap can reattach this window during
            // teardown. Then the connection handlers are detached.
            if (disposing)
            {
                ConnectionPool.Instance.ActiveConnectionChanged -= new EventHandler(ActiveConnectionChanged);
                ConnectionPool.Instance.BeforeActiveConnectionChanged -= new EventHandler(BeforeActiveConnectionChanged);
                // Detaches the order and account handlers from the current connection.
                BeforeActiveConnectionChanged(this, EventArgs.Empty);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets Text to "Order Window", which the constructor captures as the title base, and
        /// ShowHint to Unknown, which the constructor overrides. The grid is read-only with single
        /// full-row selection, so CurrentRow is the one row that Cancel and Close Position act on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.m_OpenOrdersButton = new System.Windows.Forms.ToolStripButton();
            this.m_ExecutionsButton = new System.Windows.Forms.ToolStripButton();
            this.m_HistoryButton = new System.Windows.Forms.ToolStripButton();
            this.m_PortfolioButton = new System.Windows.Forms.ToolStripButton();
            this.m_AccountMonitor = new AccountMonitor();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_UnrealizedPLMonitor = new UnrealizedPLMonitor();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.actionList1 = new Crad.Windows.Forms.Actions.ActionList();
            this.actOpenOrders = new NumberedAction();
            this.actExecutions = new NumberedAction();
            this.actHistory = new NumberedAction();
            this.actPortfolio = new NumberedAction();
            this.actCancelPlaceOrder = new Crad.Windows.Forms.Actions.Action();
            this.actCancelAllOrders = new Crad.Windows.Forms.Actions.Action();
            this.actClearHistory = new Crad.Windows.Forms.Actions.Action();
            this.actClosePosition = new Crad.Windows.Forms.Actions.Action();
            this.cancelPlaceOrderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelAllOrdersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closePosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DataGrid = new MyDataGridView();
            this.m_ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_DataGrid)).BeginInit();
            this.m_ContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_OpenOrdersButton,
            this.m_ExecutionsButton,
            this.m_HistoryButton,
            this.m_PortfolioButton,
            this.m_AccountMonitor,
            this.toolStripSeparator2,
            this.m_UnrealizedPLMonitor,
            this.toolStripSeparator5});
            this.toolStrip1.Location = new System.Drawing.Point(0, 4);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1204, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // m_OpenOrdersButton
            // 
            this.actionList1.SetAction(this.m_OpenOrdersButton, this.actOpenOrders);
            this.m_OpenOrdersButton.Image = Icons.ow_open_orders_16;
            this.m_OpenOrdersButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_OpenOrdersButton.Name = "m_OpenOrdersButton";
            this.m_OpenOrdersButton.Size = new System.Drawing.Size(112, 22);
            this.m_OpenOrdersButton.Text = "Open Orders";
            // 
            // m_ExecutionsButton
            // 
            this.actionList1.SetAction(this.m_ExecutionsButton, this.actExecutions);
            this.m_ExecutionsButton.Image = Icons.ow_executions_16;
            this.m_ExecutionsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_ExecutionsButton.Name = "m_ExecutionsButton";
            this.m_ExecutionsButton.Size = new System.Drawing.Size(97, 22);
            this.m_ExecutionsButton.Text = "Executions";
            // 
            // m_HistoryButton
            // 
            this.actionList1.SetAction(this.m_HistoryButton, this.actHistory);
            this.m_HistoryButton.Image = Icons.ow_history_16;
            this.m_HistoryButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_HistoryButton.Name = "m_HistoryButton";
            this.m_HistoryButton.Size = new System.Drawing.Size(73, 22);
            this.m_HistoryButton.Text = "History";
            // 
            // m_PortfolioButton
            // 
            this.actionList1.SetAction(this.m_PortfolioButton, this.actPortfolio);
            this.m_PortfolioButton.Image = Icons.ow_portfolio_16;
            this.m_PortfolioButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_PortfolioButton.Name = "m_PortfolioButton";
            this.m_PortfolioButton.Size = new System.Drawing.Size(79, 22);
            this.m_PortfolioButton.Text = "Portfolio";
            // 
            // m_AccountMonitor
            // 
            this.m_AccountMonitor.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.m_AccountMonitor.Name = "m_AccountMonitor";
            this.m_AccountMonitor.Size = new System.Drawing.Size(60, 22);
            this.m_AccountMonitor.Text = "Account";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // m_UnrealizedPLMonitor
            // 
            this.m_UnrealizedPLMonitor.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.m_UnrealizedPLMonitor.ForeColor = System.Drawing.Color.Green;
            this.m_UnrealizedPLMonitor.Name = "m_UnrealizedPLMonitor";
            this.m_UnrealizedPLMonitor.Size = new System.Drawing.Size(94, 22);
            this.m_UnrealizedPLMonitor.Text = "Unrealized PL";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // actionList1
            // 
            this.actionList1.Actions.Add(this.actOpenOrders);
            this.actionList1.Actions.Add(this.actExecutions);
            this.actionList1.Actions.Add(this.actHistory);
            this.actionList1.Actions.Add(this.actPortfolio);
            this.actionList1.Actions.Add(this.actCancelPlaceOrder);
            this.actionList1.Actions.Add(this.actCancelAllOrders);
            this.actionList1.Actions.Add(this.actClearHistory);
            this.actionList1.Actions.Add(this.actClosePosition);
            this.actionList1.ContainerControl = this;
            // 
            // actOpenOrders
            // 
            this.actOpenOrders.Image = Icons.ow_open_orders_16;
            this.actOpenOrders.Text = "Open Orders";
            this.actOpenOrders.ToolTipText = "Open Orders";
            this.actOpenOrders.Execute += new System.EventHandler(this.actOpenOrders_Execute);
            // 
            // actExecutions
            // 
            this.actExecutions.Image = Icons.ow_executions_16;
            this.actExecutions.Text = "Executions";
            this.actExecutions.ToolTipText = "Executions";
            this.actExecutions.Execute += new System.EventHandler(this.actExecutions_Execute);
            // 
            // actHistory
            // 
            this.actHistory.Image = Icons.ow_history_16;
            this.actHistory.Text = "History";
            this.actHistory.ToolTipText = "History";
            this.actHistory.Execute += new System.EventHandler(this.actHistory_Execute);
            // 
            // actPortfolio
            // 
            this.actPortfolio.Image = Icons.ow_portfolio_16;
            this.actPortfolio.Text = "Portfolio";
            this.actPortfolio.ToolTipText = "Portfolio";
            this.actPortfolio.Execute += new System.EventHandler(this.actPortfolio_Execute);
            // 
            // actCancelPlaceOrder
            // 
            this.actCancelPlaceOrder.Text = "Cancel";
            this.actCancelPlaceOrder.ToolTipText = "Cancel place order";
            this.actCancelPlaceOrder.Execute += new System.EventHandler(this.actCancelPlaceOrder_Execute);
            // 
            // actCancelAllOrders
            // 
            this.actCancelAllOrders.Text = "Cancel All";
            this.actCancelAllOrders.ToolTipText = "Cancel placing all orders";
            this.actCancelAllOrders.Execute += new System.EventHandler(this.actCancelAllOrders_Execute);
            // 
            // actClearHistory
            // 
            this.actClearHistory.Text = "Clear History";
            this.actClearHistory.ToolTipText = "Clear order history";
            this.actClearHistory.Execute += new System.EventHandler(this.actClearHistory_Execute);
            // 
            // actClosePosition
            // 
            this.actClosePosition.Text = "Close Position";
            this.actClosePosition.Execute += new System.EventHandler(this.actClosePosition_Execute);
            // 
            // cancelPlaceOrderToolStripMenuItem
            // 
            this.actionList1.SetAction(this.cancelPlaceOrderToolStripMenuItem, this.actCancelPlaceOrder);
            this.cancelPlaceOrderToolStripMenuItem.Name = "cancelPlaceOrderToolStripMenuItem";
            this.cancelPlaceOrderToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.cancelPlaceOrderToolStripMenuItem.Text = "Cancel";
            // 
            // cancelAllOrdersToolStripMenuItem
            // 
            this.actionList1.SetAction(this.cancelAllOrdersToolStripMenuItem, this.actCancelAllOrders);
            this.cancelAllOrdersToolStripMenuItem.Name = "cancelAllOrdersToolStripMenuItem";
            this.cancelAllOrdersToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.cancelAllOrdersToolStripMenuItem.Text = "Cancel All";
            // 
            // clearHistoryToolStripMenuItem
            // 
            this.actionList1.SetAction(this.clearHistoryToolStripMenuItem, this.actClearHistory);
            this.clearHistoryToolStripMenuItem.Name = "clearHistoryToolStripMenuItem";
            this.clearHistoryToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.clearHistoryToolStripMenuItem.Text = "Clear History";
            // 
            // closePosToolStripMenuItem
            // 
            this.actionList1.SetAction(this.closePosToolStripMenuItem, this.actClosePosition);
            this.closePosToolStripMenuItem.Name = "closePosToolStripMenuItem";
            this.closePosToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.closePosToolStripMenuItem.Text = "Close Position";
            // 
            // m_DataGrid
            // 
            this.m_DataGrid.AllowUserToAddRows = false;
            this.m_DataGrid.AllowUserToDeleteRows = false;
            this.m_DataGrid.AllowUserToOrderColumns = true;
            this.m_DataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.m_DataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_DataGrid.ContextMenuStrip = this.m_ContextMenu;
            this.m_DataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_DataGrid.Location = new System.Drawing.Point(0, 29);
            this.m_DataGrid.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.m_DataGrid.MultiSelect = false;
            this.m_DataGrid.Name = "m_DataGrid";
            this.m_DataGrid.ReadOnly = true;
            this.m_DataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_DataGrid.Size = new System.Drawing.Size(1204, 384);
            this.m_DataGrid.TabIndex = 1;
            // 
            // m_ContextMenu
            // 
            this.m_ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cancelPlaceOrderToolStripMenuItem,
            this.cancelAllOrdersToolStripMenuItem,
            this.clearHistoryToolStripMenuItem,
            this.closePosToolStripMenuItem});
            this.m_ContextMenu.Name = "m_ContextMenu";
            this.m_ContextMenu.Size = new System.Drawing.Size(179, 92);
            // 
            // OrderWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1204, 417);
            this.Controls.Add(this.m_DataGrid);
            this.Controls.Add(this.toolStrip1);
            this.Icon = Icons.order_window_ico;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "OrderWindow";
            this.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Unknown;
            this.TabText = "Order Window";
            this.Text = "Order Window";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_DataGrid)).EndInit();
            this.m_ContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
