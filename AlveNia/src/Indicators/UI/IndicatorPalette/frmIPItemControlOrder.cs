/*
 * Lets the user choose which item controls are displayed, and in what order, and keeps that choice
 * in a binary file in the data folder. The constructor fills the left list with every
 * OrderableControl value, loads the saved order (or the default), and shows it in the right list.
 * The arrow buttons and double-clicks move descriptors between the lists and reorder them. OK
 * replaces m_Order with the right list's contents, closing saves m_Order, and ControlsOrder
 * exposes it to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ReadWriteLib;
using AlveNia.CommonTypes;
using System.IO;

namespace AlveNia.Indicators.UI.IndicatorPalette
{
  public partial class frmIPItemControlOrder : Form
  {
    private IPItemContolsOrder m_Order;
    /// <summary>
    /// TryLoad reads this file and Save writes it, both under the "ControlsOrder" key.
    /// </summary>
    private string _fileName = Folders.DataFolder + @"\ipitem.dat";
    public frmIPItemControlOrder()
    {
      InitializeComponent();
      // List filling and file loading run only outside design mode.
      if (!this.DesignMode)
      {
        m_allItemsListBox.BeginUpdate();
        foreach (OrderableControl val in Enum.GetValues(typeof(OrderableControl)))
          m_allItemsListBox.AddItem(new IPItemControlDescriptor(val));
        m_allItemsListBox.EndUpdate();
        // A missing or unreadable file leaves the form on IPItemContolsOrder.Default.
        if (!TryLoad())
          m_Order = IPItemContolsOrder.Default;
        ShowCurrentOrder();
      }

      m_addButton.Click += m_addButton_Click;
      m_addAllButton.Click += m_addAllButton_Click;
      m_removeButton.Click += m_removeButton_Click;
      m_removeAllButton.Click += m_removeAllButton_Click;
      m_okButton.Click += m_okButton_Click;
      m_upButton.Click += m_upButton_Click;
      m_downButton.Click += m_downButton_Click;
      m_allItemsListBox.DoubleClick += m_allItemsListBox_DoubleClick;
      m_selectedItemsListBox.DoubleClick += m_selectedItemsListBox_DoubleClick;
    }

    public IPItemContolsOrder ControlsOrder { get { return m_Order;}}

    private void Save()
    {
      BinaryFileReadWriter rw = null;
      try
      {
        rw = new BinaryFileReadWriter(_fileName);
        rw.StartWriting();
        // Any write error is swallowed. EndWriting still runs whenever the writer was constructed.
        rw.Write("ControlsOrder", m_Order);
      }
      catch (Exception) { }
      finally
      {
        if (rw != null)
          rw.EndWriting();
      }
    }

    private bool TryLoad()
    {
      if (!File.Exists(_fileName))
        return false;

      bool ok = false;
      BinaryFileReadWriter rw = null;
      try
      {
        rw = new BinaryFileReadWriter(_fileName);
        rw.StartReading();
        // m_Order is filled through ref, and ok becomes true only if this read does not throw.
        rw.Read("ControlsOrder", ref m_Order);
        ok = true;
      }
      catch (Exception) 
      {
        ok = false;
      }
      finally
      {
        if (rw != null)
          rw.EndReading();
      }
      return ok;
    }

    private void ShowCurrentOrder()
    {
      m_selectedItemsListBox.BeginUpdate();
      m_selectedItemsListBox.Items.Clear();
      m_selectedItemsListBox.Items.AddRange(m_Order.ItemOrder);
      m_selectedItemsListBox.EndUpdate();
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // Refills the right list from m_Order when the form loads, discarding its previous contents.
      ShowCurrentOrder();
    }

    private void m_okButton_Click(object sender, EventArgs e)
    {
      // An empty selection is rejected. DialogResult stays unset, so the dialog remains open.
      if (m_selectedItemsListBox.AllItems.Length == 0)
      {
        Messenger.Error(IndDescriptor.ErrYouMustSelectAtLeastOneItem);
        return;
      }
      // The new order copies the right list's items in their displayed top-to-bottom order.
      m_Order = new IPItemContolsOrder(
        new List<IPItemControlDescriptor>(m_selectedItemsListBox.AllItems));
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    private void m_downButton_Click(object sender, EventArgs e)
    {
      m_selectedItemsListBox.MoveSelectedItemDown();
    }

    private void m_upButton_Click(object sender, EventArgs e)
    {
      m_selectedItemsListBox.MoveSelectedItemUp();
    }

    private void m_removeAllButton_Click(object sender, EventArgs e)
    {
      m_selectedItemsListBox.RemoveAllItems();
    }

    private void m_removeButton_Click(object sender, EventArgs e)
    {
      IPItemControlDescriptor desc = m_selectedItemsListBox.SelectedItem;
      if (desc == null)
        return;

      m_selectedItemsListBox.Items.Remove(desc);
    }

    private void m_addAllButton_Click(object sender, EventArgs e)
    {
      foreach (IPItemControlDescriptor desc in m_allItemsListBox.Items)
        m_selectedItemsListBox.AddItem(desc);
    }

    private void m_addButton_Click(object sender, EventArgs e)
    {
      m_selectedItemsListBox.AddItem(m_allItemsListBox.SelectedItem);
    }

    private void m_selectedItemsListBox_DoubleClick(object sender, EventArgs e)
    {
      m_selectedItemsListBox.RemoveSelectedItem();
    }

    private void m_allItemsListBox_DoubleClick(object sender, EventArgs e)
    {
      m_selectedItemsListBox.AddItem(m_allItemsListBox.SelectedItem);
    }

    protected override void OnClosed(EventArgs e)
    {
      base.OnClosed(e);
      // Runs on every close, Cancel included. After Cancel, m_Order still holds the loaded or
      // default order, so that is what gets written.
      Save();
    }
  }
}
