namespace AlveNia.Symbols.Brokers.UI.TradingPanel
{
    partial class ctrlTradingPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tsTradingToolBar = new System.Windows.Forms.ToolStrip();
            this.tsbBrokerConnect = new System.Windows.Forms.ToolStripButton();
            this.tsbBrokerDisconnect = new System.Windows.Forms.ToolStripButton();
            this.tsbBrokerSymbolNameMapEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbBrokerSyncSymbol = new System.Windows.Forms.ToolStripButton();
            this.m_BrokerSymbolComboBox = new AlveNia.Symbols.Brokers.UI.Controls.SymbolComboBox();
            this.m_OrderTypeLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_OrderTypeSelector = new OrderTypeSelector();
            this.m_PositionLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_PositionTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.m_LimitPriceLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_LimitPriceTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.m_StopPriceLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_StopPriceTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.m_TIFLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_TIFSelector = new TIFSelector();
            this.tsbBuy = new System.Windows.Forms.ToolStripButton();
            this.tsbSell = new System.Windows.Forms.ToolStripButton();
            this.m_BrokerAccountMonitor = new AccountMonitor();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.m_AskMonitor = new AskMonitor();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.m_BidMonitor = new BidMonitor();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.actionList1 = new Crad.Windows.Forms.Actions.ActionList();
            this.actBrokerConnect = new Crad.Windows.Forms.Actions.Action();
            this.actBrokerDisconnect = new Crad.Windows.Forms.Actions.Action();
            this.actBrokerSymbolNameMapEdit = new Crad.Windows.Forms.Actions.Action();
            this.actBrokerSyncSymbol = new Crad.Windows.Forms.Actions.Action();
            this.actBrokerBuy = new Crad.Windows.Forms.Actions.Action();
            this.actBrokerSell = new Crad.Windows.Forms.Actions.Action();
            this.actTradingOptions = new Crad.Windows.Forms.Actions.Action();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.tsTradingToolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // tsTradingToolBar
            // 
            this.tsTradingToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsTradingToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbBrokerConnect,
            this.tsbBrokerDisconnect,
            this.tsbBrokerSymbolNameMapEdit,
            this.tsbBrokerSyncSymbol,
            this.m_BrokerSymbolComboBox,
            this.m_OrderTypeLabel,
            this.m_OrderTypeSelector,
            this.m_PositionLabel,
            this.m_PositionTextBox,
            this.m_LimitPriceLabel,
            this.m_LimitPriceTextBox,
            this.m_StopPriceLabel,
            this.m_StopPriceTextBox,
            this.m_TIFLabel,
            this.m_TIFSelector,
            this.tsbBuy,
            this.tsbSell,
            this.m_BrokerAccountMonitor,
            this.toolStripSeparator13,
            this.m_AskMonitor,
            this.toolStripSeparator11,
            this.m_BidMonitor,
            this.toolStripSeparator10});
            this.tsTradingToolBar.Location = new System.Drawing.Point(0, 0);
            this.tsTradingToolBar.Name = "tsTradingToolBar";
            this.tsTradingToolBar.Size = new System.Drawing.Size(906, 26);
            this.tsTradingToolBar.TabIndex = 10;
            this.tsTradingToolBar.Text = "toolStrip3";
            // 
            // tsbBrokerConnect
            // 
            this.actionList1.SetAction(this.tsbBrokerConnect, this.actBrokerConnect);
            this.tsbBrokerConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBrokerConnect.Image = Icons.connect;
            this.tsbBrokerConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBrokerConnect.Name = "tsbBrokerConnect";
            this.tsbBrokerConnect.Size = new System.Drawing.Size(23, 23);
            this.tsbBrokerConnect.Text = "Connect";
            // 
            // tsbBrokerDisconnect
            // 
            this.actionList1.SetAction(this.tsbBrokerDisconnect, this.actBrokerDisconnect);
            this.tsbBrokerDisconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBrokerDisconnect.Image = Icons.disconnect;
            this.tsbBrokerDisconnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBrokerDisconnect.Name = "tsbBrokerDisconnect";
            this.tsbBrokerDisconnect.Size = new System.Drawing.Size(23, 23);
            this.tsbBrokerDisconnect.Text = "Disconnect";
            // 
            // tsbBrokerSymbolNameMapEdit
            // 
            this.actionList1.SetAction(this.tsbBrokerSymbolNameMapEdit, this.actBrokerSymbolNameMapEdit);
            this.tsbBrokerSymbolNameMapEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBrokerSymbolNameMapEdit.Image = Icons.editor;
            this.tsbBrokerSymbolNameMapEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBrokerSymbolNameMapEdit.Name = "tsbBrokerSymbolNameMapEdit";
            this.tsbBrokerSymbolNameMapEdit.Size = new System.Drawing.Size(23, 23);
            this.tsbBrokerSymbolNameMapEdit.Text = "Synchronize symbols ( Datafeed-Broker)...";
            // 
            // tsbBrokerSyncSymbol
            // 
            this.actionList1.SetAction(this.tsbBrokerSyncSymbol, this.actBrokerSyncSymbol);
            this.tsbBrokerSyncSymbol.CheckOnClick = true;
            this.tsbBrokerSyncSymbol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBrokerSyncSymbol.Image = Icons._22_synchr;
            this.tsbBrokerSyncSymbol.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBrokerSyncSymbol.Name = "tsbBrokerSyncSymbol";
            this.tsbBrokerSyncSymbol.Size = new System.Drawing.Size(23, 23);
            this.tsbBrokerSyncSymbol.Text = "Syncronize";
            // 
            // m_BrokerSymbolComboBox
            // 
            this.m_BrokerSymbolComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.m_BrokerSymbolComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.m_BrokerSymbolComboBox.Name = "m_BrokerSymbolComboBox";
            this.m_BrokerSymbolComboBox.SelectedSymbol = null;
            this.m_BrokerSymbolComboBox.Size = new System.Drawing.Size(99, 26);
            this.m_BrokerSymbolComboBox.SelectedIndexChanged += new System.EventHandler(this.m_BrokerSymbolComboBox_SelectedIndexChanged);
            this.m_BrokerSymbolComboBox.TextChanged += new System.EventHandler(this.m_BrokerSymbolComboBox_TextChanged);
            this.m_BrokerSymbolComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.m_BrokerSymbolComboBox_Validating);
            // 
            // m_OrderTypeLabel
            // 
            this.m_OrderTypeLabel.Name = "m_OrderTypeLabel";
            this.m_OrderTypeLabel.Size = new System.Drawing.Size(42, 23);
            this.m_OrderTypeLabel.Text = "Type";
            // 
            // m_OrderTypeSelector
            // 
            this.m_OrderTypeSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_OrderTypeSelector.Name = "m_OrderTypeSelector";
            this.m_OrderTypeSelector.OrderType = Tradecision.EOrderType.MARKET;
            this.m_OrderTypeSelector.Size = new System.Drawing.Size(99, 26);
            this.m_OrderTypeSelector.Text = "MARKET";
            // 
            // m_PositionLabel
            // 
            this.m_PositionLabel.Name = "m_PositionLabel";
            this.m_PositionLabel.Size = new System.Drawing.Size(56, 23);
            this.m_PositionLabel.Text = "Position";
            // 
            // m_PositionTextBox
            // 
            this.m_PositionTextBox.Name = "m_PositionTextBox";
            this.m_PositionTextBox.Size = new System.Drawing.Size(65, 26);
            // Mono sizes a tool strip text box to its text (none when empty) and ignores Size.
            this.m_PositionTextBox.TextBox.MinimumSize = new System.Drawing.Size(65, 0);
            this.m_PositionTextBox.EnabledChanged += new System.EventHandler(this.m_PositionTextBox_EnabledChanged);
            this.m_PositionTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.m_PositionTextBox_Validating);
            this.m_PositionTextBox.TextChanged += new System.EventHandler(this.m_PositionTextBox_TextChanged);
            // 
            // m_LimitPriceLabel
            // 
            this.m_LimitPriceLabel.Name = "m_LimitPriceLabel";
            this.m_LimitPriceLabel.Size = new System.Drawing.Size(37, 23);
            this.m_LimitPriceLabel.Text = "Limit";
            // 
            // m_LimitPriceTextBox
            // 
            this.m_LimitPriceTextBox.Name = "m_LimitPriceTextBox";
            this.m_LimitPriceTextBox.Size = new System.Drawing.Size(65, 26);
            this.m_LimitPriceTextBox.TextBox.MinimumSize = new System.Drawing.Size(65, 0);
            this.m_LimitPriceTextBox.EnabledChanged += new System.EventHandler(this.m_LimitPriceTextBox_EnabledChanged);
            this.m_LimitPriceTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.m_LimitPriceTextBox_Validating);
            this.m_LimitPriceTextBox.TextChanged += new System.EventHandler(this.m_LimitPriceTextBox_TextChanged);
            // 
            // m_StopPriceLabel
            // 
            this.m_StopPriceLabel.Name = "m_StopPriceLabel";
            this.m_StopPriceLabel.Size = new System.Drawing.Size(37, 23);
            this.m_StopPriceLabel.Text = "Stop";
            // 
            // m_StopPriceTextBox
            // 
            this.m_StopPriceTextBox.Name = "m_StopPriceTextBox";
            this.m_StopPriceTextBox.Size = new System.Drawing.Size(65, 26);
            this.m_StopPriceTextBox.TextBox.MinimumSize = new System.Drawing.Size(65, 0);
            this.m_StopPriceTextBox.EnabledChanged += new System.EventHandler(this.m_StopPriceTextBox_EnabledChanged);
            this.m_StopPriceTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.m_StopPriceTextBox_Validating);
            this.m_StopPriceTextBox.TextChanged += new System.EventHandler(this.m_StopPriceTextBox_TextChanged);
            // 
            // m_TIFLabel
            // 
            this.m_TIFLabel.Name = "m_TIFLabel";
            this.m_TIFLabel.Size = new System.Drawing.Size(32, 23);
            this.m_TIFLabel.Text = "TIF";
            // 
            // m_TIFSelector
            // 
            this.m_TIFSelector.AutoSize = false;
            this.m_TIFSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_TIFSelector.Name = "m_TIFSelector";
            this.m_TIFSelector.Size = new System.Drawing.Size(65, 25);
            this.m_TIFSelector.Text = "GTD";
            this.m_TIFSelector.SelectedIndexChanged += new System.EventHandler(this.m_TIFSelector_SelectedIndexChanged);
            // 
            // tsbBuy
            // 
            this.actionList1.SetAction(this.tsbBuy, this.actBrokerBuy);
            this.tsbBuy.Image = Icons.buy;
            this.tsbBuy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBuy.Name = "tsbBuy";
            this.tsbBuy.Size = new System.Drawing.Size(57, 23);
            this.tsbBuy.Text = "BUY";
            // 
            // tsbSell
            // 
            this.actionList1.SetAction(this.tsbSell, this.actBrokerSell);
            this.tsbSell.Image = Icons.sell;
            this.tsbSell.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSell.Name = "tsbSell";
            this.tsbSell.Size = new System.Drawing.Size(58, 23);
            this.tsbSell.Text = "SELL";
            // 
            // m_BrokerAccountMonitor
            // 
            this.m_BrokerAccountMonitor.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.m_BrokerAccountMonitor.Name = "m_BrokerAccountMonitor";
            this.m_BrokerAccountMonitor.Size = new System.Drawing.Size(60, 18);
            this.m_BrokerAccountMonitor.Text = "Account";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 26);
            // 
            // m_AskMonitor
            // 
            this.m_AskMonitor.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.m_AskMonitor.Name = "m_AskMonitor";
            this.m_AskMonitor.Size = new System.Drawing.Size(31, 18);
            this.m_AskMonitor.Text = "Ask";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 26);
            // 
            // m_BidMonitor
            // 
            this.m_BidMonitor.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.m_BidMonitor.Name = "m_BidMonitor";
            this.m_BidMonitor.Size = new System.Drawing.Size(27, 18);
            this.m_BidMonitor.Text = "Bid";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 26);
            // 
            // actionList1
            // 
            this.actionList1.Actions.Add(this.actBrokerBuy);
            this.actionList1.Actions.Add(this.actBrokerConnect);
            this.actionList1.Actions.Add(this.actBrokerDisconnect);
            this.actionList1.Actions.Add(this.actBrokerSell);
            this.actionList1.Actions.Add(this.actBrokerSymbolNameMapEdit);
            this.actionList1.Actions.Add(this.actBrokerSyncSymbol);
            this.actionList1.Actions.Add(this.actTradingOptions);
            this.actionList1.ContainerControl = this;
            // 
            // actBrokerConnect
            // 
            this.actBrokerConnect.Image = Icons.connect;
            this.actBrokerConnect.Text = "Connect";
            this.actBrokerConnect.ToolTipText = "Connect";
            this.actBrokerConnect.Execute += new System.EventHandler(this.actBrokerConnect_Execute);
            // 
            // actBrokerDisconnect
            // 
            this.actBrokerDisconnect.Image = Icons.disconnect;
            this.actBrokerDisconnect.Text = "Disconnect";
            this.actBrokerDisconnect.ToolTipText = "Disconnect";
            this.actBrokerDisconnect.Execute += new System.EventHandler(this.actBrokerDisconnect_Execute);
            // 
            // actBrokerSymbolNameMapEdit
            // 
            this.actBrokerSymbolNameMapEdit.Image = Icons.editor;
            this.actBrokerSymbolNameMapEdit.Text = "Synchronize symbols ( Datafeed-Broker)...";
            this.actBrokerSymbolNameMapEdit.ToolTipText = "Synchronize symbols ( Datafeed-Broker)...";
            this.actBrokerSymbolNameMapEdit.Execute += new System.EventHandler(this.actBrokerSymbolNameMapEdit_Execute);
            // 
            // actBrokerSyncSymbol
            // 
            this.actBrokerSyncSymbol.CheckOnClick = true;
            this.actBrokerSyncSymbol.Image = Icons._22_synchr;
            this.actBrokerSyncSymbol.Text = "Syncronize";
            this.actBrokerSyncSymbol.Execute += new System.EventHandler(this.actBrokerSyncSymbol_Execute);
            // 
            // actBrokerBuy
            // 
            this.actBrokerBuy.Image = Icons.buy;
            this.actBrokerBuy.Text = "BUY";
            this.actBrokerBuy.Execute += new System.EventHandler(this.actBrokerBuy_Execute);
            // 
            // actBrokerSell
            // 
            this.actBrokerSell.Image = Icons.sell;
            this.actBrokerSell.Text = "SELL";
            this.actBrokerSell.Execute += new System.EventHandler(this.actBrokerSell_Execute);
            // 
            // actTradingOptions
            // 
            this.actTradingOptions.Text = "Trading Options...";
            this.actTradingOptions.Execute += new System.EventHandler(this.actTradingOptions_Execute);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ctrlTradingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tsTradingToolBar);
            this.Name = "ctrlTradingPanel";
            this.Size = new System.Drawing.Size(906, 26);
            this.tsTradingToolBar.ResumeLayout(false);
            this.tsTradingToolBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.actionList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip tsTradingToolBar;
        private System.Windows.Forms.ToolStripButton tsbBrokerConnect;
        private System.Windows.Forms.ToolStripButton tsbBrokerDisconnect;
        private System.Windows.Forms.ToolStripButton tsbBrokerSymbolNameMapEdit;
        private System.Windows.Forms.ToolStripButton tsbBrokerSyncSymbol;
        private AlveNia.Symbols.Brokers.UI.Controls.SymbolComboBox m_BrokerSymbolComboBox;
        private System.Windows.Forms.ToolStripLabel m_OrderTypeLabel;
        private OrderTypeSelector m_OrderTypeSelector;
        private System.Windows.Forms.ToolStripLabel m_PositionLabel;
        private System.Windows.Forms.ToolStripTextBox m_PositionTextBox;
        private System.Windows.Forms.ToolStripLabel m_LimitPriceLabel;
        private System.Windows.Forms.ToolStripTextBox m_LimitPriceTextBox;
        private System.Windows.Forms.ToolStripLabel m_StopPriceLabel;
        private System.Windows.Forms.ToolStripTextBox m_StopPriceTextBox;
        private System.Windows.Forms.ToolStripLabel m_TIFLabel;
        private TIFSelector m_TIFSelector;
        private System.Windows.Forms.ToolStripButton tsbBuy;
        private System.Windows.Forms.ToolStripButton tsbSell;
        private AccountMonitor m_BrokerAccountMonitor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private AskMonitor m_AskMonitor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private BidMonitor m_BidMonitor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private Crad.Windows.Forms.Actions.ActionList actionList1;
        private Crad.Windows.Forms.Actions.Action actBrokerConnect;
        private Crad.Windows.Forms.Actions.Action actBrokerSell;
        private Crad.Windows.Forms.Actions.Action actBrokerBuy;
        private Crad.Windows.Forms.Actions.Action actBrokerSymbolNameMapEdit;
        private Crad.Windows.Forms.Actions.Action actBrokerDisconnect;
        private Crad.Windows.Forms.Actions.Action actTradingOptions;
        private Crad.Windows.Forms.Actions.Action actBrokerSyncSymbol;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
