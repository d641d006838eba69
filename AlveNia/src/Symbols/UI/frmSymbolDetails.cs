/*
 * Collects a symbol's details in a dialog and, on OK, either creates the symbol through
 * SymbolProvider or renames and updates the one being edited. EditSymbol and AddSymbol fill the
 * controls and set m_Symbol before showing the dialog modally. m_OK_Click then reads m_Symbol to
 * choose between creating and updating, and to choose which provider event to fire. The lists of
 * the combo boxes are built once in the constructor from the exchange list, the SymbolType values,
 * the data feed pool and the sectors and industries of the symbols already known. Invalid input
 * shows an error and leaves the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using AlveNia.CommonTypes;
using AlveNia.Symbols.DataFeeds;

namespace AlveNia.Symbols.UI
{
    /// <summary>
    /// Adds a symbol to the base or edits one: name, description, exchange, market sector,
    /// industry, type, data source and the CSV file the CSV data source reads.
    /// </summary>
    public class frmSymbolDetails : Form
    {
        private TextBox m_Name = new TextBox();
        private TextBox m_Description = new TextBox();
        private ComboBox m_Exchange = new ComboBox();
        private ComboBox m_MarketSector = new ComboBox();
        private ComboBox m_Industry = new ComboBox();
        private ComboBox m_Type = new ComboBox();
        private ComboBox m_DataFeed = new ComboBox();
        private TextBox m_CSVFile = new TextBox();
        private Button m_Browse = new Button();
        private Button m_OK = new Button();
        private Button m_Cancel = new Button();

        /// <summary>The symbol edited, or null when adding.</summary>
        private Symbol m_Symbol;

        public frmSymbolDetails()
        {
            Text = SymbolDescr.frmSymbolDetailsText;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(380, 290);

            // Exchange, type and data source accept only listed items; the sector and industry
            // boxes keep the default editable style, so new values can be typed.
            m_Exchange.DropDownStyle = ComboBoxStyle.DropDownList;
            m_Type.DropDownStyle = ComboBoxStyle.DropDownList;
            m_DataFeed.DropDownStyle = ComboBoxStyle.DropDownList;
            // Without FormattingEnabled the Format handlers below are not called, and the items
            // show their ToString text.
            m_Exchange.FormattingEnabled = true;
            m_Type.FormattingEnabled = true;
            // Format changes only the shown text: the items stay Exchange and SymbolType objects,
            // so SelectedItem can be set and read back as those types in EditSymbol and
            // m_OK_Click.
            m_Exchange.Format += delegate(object sender, ListControlConvertEventArgs e) { e.Value = ((Exchange)e.ListItem).ShortName; };
            m_Type.Format += delegate(object sender, ListControlConvertEventArgs e) { e.Value = EnumTools.GetName(e.ListItem); };

            foreach (Exchange exchange in ExchangeList.Instance)
                m_Exchange.Items.Add(exchange);
            foreach (SymbolType type in Enum.GetValues(typeof(SymbolType)))
                m_Type.Items.Add(type);
            // The items are DataFeed objects, which m_OK_Click gets back from SelectedItem with an
            // "as" cast.
            m_DataFeed.Items.AddRange(DataFeedPool.Instance.AllAvailable);

            // Sectors and industries already in the base are offered; a new one may be typed.
            List<string> sectors = new List<string>();
            List<string> industries = new List<string>();
            // Each distinct value is kept once; for example, symbols in sectors "Tech", "Tech" and
            // "Energy" give the list Energy, Tech after sorting.
            foreach (Symbol s in SymbolProvider.Instance.Symbols)
            {
                if (!sectors.Contains(s.Properties.MarketSector)) sectors.Add(s.Properties.MarketSector);
                if (!industries.Contains(s.Properties.Industry)) industries.Add(s.Properties.Industry);
            }
            sectors.Sort();
            industries.Sort();
            m_MarketSector.Items.AddRange(sectors.ToArray());
            m_Industry.Items.AddRange(industries.ToArray());

            m_Browse.Text = "...";
            m_Browse.Width = 30;
            m_Browse.Click += new EventHandler(m_Browse_Click);

            // Three columns: a 100-pixel caption column, a column that takes the remaining width
            // for the inputs, and a 36-pixel column for the browse button; RowCount starts at zero
            // and grows in AddRow.
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Top;
            table.Height = 250;
            table.ColumnCount = 3;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 36));
            AddRow(table, "Symbol", m_Name);
            AddRow(table, "Description", m_Description);
            AddRow(table, "Exchange", m_Exchange);
            AddRow(table, SymbolDescr.MarketSector, m_MarketSector);
            AddRow(table, SymbolDescr.Industry, m_Industry);
            AddRow(table, "Type", m_Type);
            AddRow(table, "Data Source", m_DataFeed);
            AddRow(table, "CSV File", m_CSVFile);
            // This must follow the CSV File row: with eight rows made, RowCount is 8, so the
            // button goes in row 7, column 2, beside the file box.
            table.Controls.Add(m_Browse, 2, table.RowCount - 1);

            m_OK.Text = "OK";
            m_OK.Location = new System.Drawing.Point(210, 258);
            // OK has no DialogResult of its own, so the dialog closes only when m_OK_Click sets
            // one after the input passes its checks.
            m_OK.Click += new EventHandler(m_OK_Click);
            m_Cancel.Text = "Cancel";
            m_Cancel.Location = new System.Drawing.Point(295, 258);
            // Cancel closes the dialog without writing anything to a symbol.
            m_Cancel.DialogResult = DialogResult.Cancel;

            Controls.Add(table);
            Controls.Add(m_OK);
            Controls.Add(m_Cancel);
            AcceptButton = m_OK;
            CancelButton = m_Cancel;
        }

        /// <summary>
        /// Grows the table by one row and puts the caption in column 0 and the stretched control in
        /// column 1 at index RowCount - 1; the first call thus fills row 0.
        /// </summary>
        private void AddRow(TableLayoutPanel table, string caption, Control control)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            control.Dock = DockStyle.Fill;
            table.RowCount++;
            table.Controls.Add(label, 0, table.RowCount - 1);
            table.Controls.Add(control, 1, table.RowCount - 1);
        }

        /// <summary>
        /// Shows the symbol's details and writes them back on OK. The symbol is renamed when the
        /// name changed, and SymbolModified is fired.
        /// </summary>
        public DialogResult EditSymbol(Symbol symbol)
        {
            // A non-null m_Symbol is what makes m_OK_Click update this symbol instead of creating
            // one.
            m_Symbol = symbol;
            Text = SymbolDescr.frmSymbolDetailsEditText;

            SymbolProperties props = symbol.Properties;
            m_Name.Text = symbol.Name;
            m_Description.Text = props.Description;
            m_Exchange.SelectedItem = props.Exchange;
            m_MarketSector.Text = props.MarketSector;
            m_Industry.Text = props.Industry;
            m_Type.SelectedItem = props.Type;
            m_DataFeed.SelectedItem = symbol.DataFeed;
            m_CSVFile.Text = symbol.CSVFileName;

            return ShowDialog();
        }

        /// <summary>
        /// On OK a new symbol with the entered details joins the base and SymbolAdded is fired.
        /// </summary>
        public DialogResult AddSymbol()
        {
            // Cleared so that a form used earlier by EditSymbol creates a new symbol instead of
            // changing the old one.
            m_Symbol = null;
            Text = SymbolDescr.frmSymbolDetailsAddSymbolText;

            // The default properties fill the fields; the exchange is left unselected.
            SymbolProperties props = SymbolProperties.Default;
            m_Description.Text = props.Description;
            m_MarketSector.Text = props.MarketSector;
            m_Industry.Text = props.Industry;
            m_Type.SelectedItem = props.Type;
            m_DataFeed.SelectedItem = DataFeedPool.Instance.CurrentOnlineDataFeed;

            return ShowDialog();
        }

        private void m_Browse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = SymbolDescr.DMOpenFile;
            dlg.Filter = SymbolDescr.CSVFileFilter;
            // The dialog starts at the current text; when it is cancelled, the text stays as it
            // was.
            dlg.FileName = m_CSVFile.Text;
            if (dlg.ShowDialog(this) == DialogResult.OK)
                m_CSVFile.Text = dlg.FileName;
        }

        private void m_OK_Click(object sender, EventArgs e)
        {
            // The name is trimmed, so a name of only spaces counts as empty.
            string name = m_Name.Text.Trim();
            DataFeed dataFeed = m_DataFeed.SelectedItem as DataFeed;
            if (name == string.Empty)
            {
                Messenger.Error(SymbolDescr.SymbolNameCntBeEmpty);
                return;
            }
            // A CSV file is required only when the CSV data source is selected; with no data
            // source selected, this check passes.
            if (dataFeed == CSVFile.Instance && m_CSVFile.Text.Trim() == string.Empty)
            {
                Messenger.Error(SymbolDescr.CSVFileNameEmpty);
                return;
            }

            SymbolProvider provider = SymbolProvider.Instance;
            Symbol symbol = m_Symbol;
            try
            {
                // A new symbol gets the default properties and the selected data source, or the
                // current online one when none is selected; the fields below then overwrite them.
                if (symbol == null)
                    symbol = provider.NewSymbol(name, SymbolProperties.Default, dataFeed ?? DataFeedPool.Instance.CurrentOnlineDataFeed);
                else if (symbol.Name != name)
                {
                    // A rename is tried only when the trimmed name differs. A refused rename or a
                    // SymbolsException from creating or renaming leaves the dialog open with
                    // nothing written.
                    if (!provider.CanRemoveOrRenameSymbol(symbol))
                    {
                        Messenger.Error(SymbolDescr.SymbolCannotBeRenamed);
                        return;
                    }
                    provider.RenameSymbol(symbol, name);
                }
            }
            catch (SymbolsException ex)
            {
                Messenger.Error(ex.Message);
                return;
            }

            SymbolProperties props = symbol.Properties;
            props.Description = m_Description.Text;
            // The exchange is replaced only when one is selected, and ExchangeName is kept equal
            // to its short name.
            Exchange exchange = m_Exchange.SelectedItem as Exchange;
            if (exchange != null)
            {
                props.Exchange = exchange;
                props.ExchangeName = exchange.ShortName;
            }
            props.MarketSector = m_MarketSector.Text;
            props.Industry = m_Industry.Text;
            // The check comes before the cast, since unboxing a null SelectedItem to SymbolType
            // would throw.
            if (m_Type.SelectedItem != null)
                props.Type = (SymbolType)m_Type.SelectedItem;
            // With no data source selected, the symbol keeps its current one.
            if (dataFeed != null)
                symbol.DataFeed = dataFeed;
            // The trimmed file name is stored even when it is empty or another data source is
            // used.
            symbol.CSVFileName = m_CSVFile.Text.Trim();

            // symbol is non-null in both cases, so m_Symbol tells an add from an edit.
            if (m_Symbol == null)
                provider.FireSymbolAddedEvent(symbol);
            else
                provider.FireSymbolModifiedEvent(symbol);

            // Setting DialogResult closes the modal dialog, and ShowDialog returns OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }
    }
}
