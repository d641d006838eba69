/*
 * A modal dialog listing the main dock panel's documents as DocumentItem entries, each shown by
 * its tab text. Activate brings one forward and closes the dialog. Close and Close All close
 * documents and then refill the list so it matches the panel again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using AlveNia.CommonTypes;
using WeifenLuo.WinFormsUI.Docking;

namespace AlveNia.Main
{
    /// <summary>
    /// Window > Windows Manager: lists the open documents of the main window; the selected ones
    /// can be activated or closed, or all of them closed.
    /// </summary>
    public class WindowsManager : Form
    {
        /// <summary>
        /// A list entry: the document with its tab text.
        /// </summary>
        class DocumentItem
        {
            public readonly IDockContent Document;

            public DocumentItem(IDockContent document)
            {
                Document = document;
            }

            /// <summary>
            /// The ListBox displays each entry through ToString; a document with an empty tab text
            /// falls back to its form's caption.
            /// </summary>
            public override string ToString()
            {
                string text = Document.DockHandler.TabText;
                return String.IsNullOrEmpty(text) ? Document.DockHandler.Form.Text : text;
            }
        }

        ListBox lbDocuments;

        public WindowsManager()
        {
            Text = "Windows Manager";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 250);

            lbDocuments = new ListBox();
            // MultiExtended lets Shift and Ctrl select several documents for Close, while Activate
            // uses only the first selected one through SelectedItem.
            lbDocuments.SelectionMode = SelectionMode.MultiExtended;
            lbDocuments.IntegralHeight = false;
            lbDocuments.SetBounds(12, 12, 270, 226);
            // Double-clicking an entry activates it, just like the Activate button.
            lbDocuments.DoubleClick += new EventHandler(btActivate_Click);

            Button btActivate = new Button();
            btActivate.Text = "Activate";
            btActivate.SetBounds(293, 12, 75, 23);
            btActivate.Click += new EventHandler(btActivate_Click);

            Button btClose = new Button();
            btClose.Text = MainDescr.Close;
            btClose.SetBounds(293, 41, 75, 23);
            btClose.Click += new EventHandler(btClose_Click);

            Button btCloseAll = new Button();
            btCloseAll.Text = MainDescr.CloseAll;
            btCloseAll.SetBounds(293, 70, 75, 23);
            btCloseAll.Click += new EventHandler(btCloseAll_Click);

            Button btOk = new Button();
            btOk.Text = "OK";
            btOk.DialogResult = DialogResult.OK;
            btOk.SetBounds(293, 215, 75, 23);

            Controls.AddRange(new Control[] { lbDocuments, btActivate, btClose, btCloseAll, btOk });
            AcceptButton = btOk;
            CancelButton = btOk;

            // The list is a snapshot taken when the dialog is built, and it is rebuilt only after
            // Close and Close All.
            FillList();
        }

        void FillList()
        {
            lbDocuments.Items.Clear();
            foreach (IDockContent d in Forms.Main.DockPanel.Documents)
                lbDocuments.Items.Add(new DocumentItem(d));
        }

        void btActivate_Click(object sender, EventArgs e)
        {
            DocumentItem item = lbDocuments.SelectedItem as DocumentItem;
            // With nothing selected, the dialog simply stays open.
            if (item == null)
                return;
            item.Document.DockHandler.Activate();
            // The dialog closes once the document has been activated.
            DialogResult = DialogResult.OK;
        }

        void btClose_Click(object sender, EventArgs e)
        {
            // The selection is copied into a separate list so the closing loop does not enumerate
            // the list box's live selection collection.
            List<DocumentItem> selected = new List<DocumentItem>();
            foreach (DocumentItem item in lbDocuments.SelectedItems)
                selected.Add(item);
            foreach (DocumentItem item in selected)
                item.Document.DockHandler.Close();
            // The list is rebuilt from the panel's current documents so closed entries disappear.
            FillList();
        }

        void btCloseAll_Click(object sender, EventArgs e)
        {
            // CloseAllButThis gets null, so no document is named as the one to keep; the list is
            // rebuilt afterwards.
            Documents.CloseAllButThis(null);
            FillList();
        }
    }
}
