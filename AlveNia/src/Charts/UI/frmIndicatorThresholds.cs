/*
 * Edits a list of Threshold objects in a dialog, where each threshold has a value, a pen width and
 * a pen colour. The caller sets Thresholds before showing the form, and VisibleChanged then copies
 * those same objects into lbThresholds through DisplayData and sorts them by value. The side panel
 * writes width, colour and parsed value straight into the selected object, and each value edit
 * re-sorts the list. OK then rebuilds m_Thresholds from the sorted list box. m_Thresholds, the
 * list box items and m_bSupressEvents are the shared state, and DisplayData throws if Thresholds
 * was never set.
 */
#region Using Directives

using static AlveNia.Charts.Core.IndicatorDO;

using ColorButton;

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using AlveNia.CommonTypes;
using AlveNia.Symbols.Data;
using AlveNia.Symbols;
using AlveNia.Charts.Core;

#endregion

namespace AlveNia.Charts.UI
{
    public class frmIndicatorThresholds : System.Windows.Forms.Form
    {
        /// <summary>
        /// This is the caller's list instance, and OK clears and refills it in place, so the
        /// caller's own reference sees the result.
        /// </summary>
        private List<Threshold> m_Thresholds;

        /// <summary>
        /// The setter stores the reference it is given, so edits made in the dialog land on the
        /// caller's list and objects.
        /// </summary>
        public List<Threshold> Thresholds
        {
            get { return m_Thresholds; }
            set { m_Thresholds = value; }
        }

        #region Declarations

        /// <summary>
        /// This is true only while edValue_TextChanged runs, and it makes
        /// lbThresholds_SelectedIndexChanged return at once.
        /// </summary>
        private bool m_bSupressEvents = false;
        private System.Windows.Forms.ListBox lbThresholds;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.GroupBox grbSelItem;
        private ColorButton.ColorButton cbColor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown udWidth;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox edValue;
        private Label label3;
        private GroupBox groupBox2;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        public frmIndicatorThresholds()
        {
            InitializeComponent();
        }

        #endregion

        #region Controls event handlers

        public void SelectItemInList(Threshold item)
        {
            // Clearing first leaves nothing selected if the item is not found. Matching is by
            // reference because two thresholds may hold the same value.
            lbThresholds.SelectedIndex = -1;
            for (int i = 0; i < lbThresholds.Items.Count; i++)
            {
                if (object.ReferenceEquals(lbThresholds.Items[i], item))
                {
                    if (lbThresholds.SelectedIndex != i) lbThresholds.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Sorts in ascending order of Value with NaN first, e.g. values 3, NaN and 1 end up as
        /// NaN, 1, 3.
        /// </summary>
        private class ThresholdComparer : System.Collections.Generic.IComparer<Threshold>
        {
            public int Compare(Threshold x, Threshold y)
            {
                // A NaN value orders before any number, so a newly added item whose value is still
                // unset sits at the top of the list.
                if (double.IsNaN(y.Value)) return 1;
                else if (double.IsNaN(x.Value)) return -1;
                else return x.Value.CompareTo(y.Value);
            }
        }

        /// <summary>
        /// The new item takes the width and colour now shown in the editor, so it inherits the pen
        /// of the last selected item. RefreshList must come before SelectItemInList because
        /// re-sorting drops the selection.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                Threshold newThres = new Threshold();
                newThres.Value = double.NaN;
                newThres.Pen.Width = (float)udWidth.Value;
                newThres.Pen.Color = cbColor.Color;
                lbThresholds.Items.Add(newThres);
                RefreshList();
                SelectItemInList(newThres);
                // Parsing the empty text fails, so the new item's value stays NaN until a number
                // is typed.
                edValue.Text = "";
                edValue.Focus();
            }
            catch (Exception ex) 
            {
                Messenger.Error(ex.Message);
            }

        }

        /// <summary>
        /// With four items, removing index 1 selects the old index 2 item, now at index 1, while
        /// removing index 3 leaves three items and selects index 2.
        /// </summary>
        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            int lastIndex = lbThresholds.SelectedIndex;
            if (lbThresholds.SelectedIndex > -1)
                lbThresholds.Items.RemoveAt(lbThresholds.SelectedIndex);
            RefreshList();
            // Keeps the same position after removal, or moves to the new last item. When the list
            // becomes empty this gives -1, which clears the selection.
            if (lastIndex >= lbThresholds.Items.Count) lbThresholds.SelectedIndex = lbThresholds.Items.Count - 1;
            else lbThresholds.SelectedIndex = lastIndex;
        }

        /// <summary>
        /// Loads the selected item into the editor panel. Setting edValue.Text runs
        /// edValue_TextChanged, which writes the same value back and re-sorts, and this handler is
        /// suppressed meanwhile. Setting udWidth runs udWidth_ValueChanged, which stores the same
        /// width again.
        /// </summary>
        private void lbThresholds_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_bSupressEvents) return;
            if (lbThresholds.SelectedIndex > -1)
            {
                grbSelItem.Enabled = true;
                Threshold selThres = lbThresholds.SelectedItem as Threshold;
                if (!double.IsNaN(selThres.Value))
                    edValue.Text = selThres.Value.ToString();
                else edValue.Text = "";
                // udWidth accepts only 1 to 5, so a pen width outside that range throws here.
                udWidth.Value = (decimal)selThres.Pen.Width;
                cbColor.Color = selThres.Pen.Color;
                cbColor.Invalidate();
            }
            else
            {
                // With no selection, udWidth_ValueChanged and cbColor_Changed do nothing, so these
                // resets only restore the designer defaults in the disabled panel.
                grbSelItem.Enabled = false;
                if (edValue.Text != "") edValue.Text = "";
                udWidth.Value = 1;
                cbColor.Color = Color.Blue;
            }
        }

        /// <summary>
        /// For sorted values NaN, 1, 2, 2, 5 the result is 1, 2, 5. Setting DialogResult closes the
        /// form when it is shown modally.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The list box holds the same Threshold objects as m_Thresholds, so value, width and
            // colour edits are already on those objects. This step only decides which of them are
            // kept.
            m_Thresholds.Clear();
            Threshold last = null;
            foreach (object itemObj in lbThresholds.Items)
            {
                Threshold curr = itemObj as Threshold;
                // This relies on the list being sorted, so that equal values are adjacent. It
                // keeps the first item of each run of equal values and drops items whose value was
                // never set (NaN).
                if ((last == null || curr.Value != last.Value) && !double.IsNaN(curr.Value)) m_Thresholds.Add(curr);
                last = curr;           
            }
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Only the selected item's pen changes, and no re-sort is needed because width plays no
        /// part in the ordering.
        /// </summary>
        private void udWidth_ValueChanged(object sender, EventArgs e)
        {
            if (lbThresholds.SelectedIndex > -1)
            {
                Threshold selThres = lbThresholds.SelectedItem as Threshold;
                selThres.Pen.Width = (float)udWidth.Value;
            }
        }

        /// <summary>
        /// Same as the width handler, and colour also leaves the ordering unchanged.
        /// </summary>
        private void cbColor_Changed(object sender, EventArgs e)
        {
            if (lbThresholds.SelectedIndex > -1)
            {
                Threshold selThres = lbThresholds.SelectedItem as Threshold;
                selThres.Pen.Color = cbColor.Color;
            }
        }

        /// <summary>
        /// The list box gets references to the objects in m_Thresholds, not copies, first in
        /// m_Thresholds order and then sorted.
        /// </summary>
        private void DisplayData()
        {
            // The handler is detached so that filling the list does not raise a selection event
            // per item.
            lbThresholds.SelectedIndexChanged -= new EventHandler(lbThresholds_SelectedIndexChanged);
            lbThresholds.Items.Clear();
            foreach (Threshold thres in m_Thresholds)
                lbThresholds.Items.Add(thres);
            lbThresholds.SelectedIndexChanged += new EventHandler(lbThresholds_SelectedIndexChanged);
            RefreshList();
            // Called directly because RefreshList leaves nothing selected, so the editor panel is
            // reset to its disabled defaults.
            lbThresholds_SelectedIndexChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Clearing and refilling the items drops the selection, so callers must reselect
        /// afterwards.
        /// </summary>
        private void RefreshList()
        {
            // The items are copied out, sorted and re-added because ListBox has no sort for custom
            // keys. List.Sort is not stable, so items with equal values may swap places.
            List<Threshold> orderedList = new List<Threshold>();
            foreach (object itemObj in lbThresholds.Items)
                orderedList.Add(itemObj as Threshold);
            orderedList.Sort(new ThresholdComparer());
            lbThresholds.Items.Clear();
            foreach (Threshold thres in orderedList)
                lbThresholds.Items.Add(thres);
        }

        #endregion

        /// <summary>
        /// This runs on both show and hide and rebuilds the list from m_Thresholds each time.
        /// </summary>
        private void frmIndicatorThresholds_VisibleChanged(object sender, EventArgs e)
        {
            // Selecting index 0 loads the first, lowest, item into the editor. On an empty list
            // the panel stays disabled.
            DisplayData();
            if (lbThresholds.Items.Count > 0)
                lbThresholds.SelectedIndex = 0;
        }

        /// <summary>
        /// A successful parse moves the item to its sorted place and keeps it selected. For
        /// example, with values 1, 5 and 9 and the first item selected, typing 7 gives the order 5,
        /// 7, 9 with the edited item at index 1.
        /// </summary>
        private void edValue_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The flag stops selection changes made by RefreshList and SelectItemInList from
                // writing the item back into edValue, which would reformat the text while the user
                // is typing.
                m_bSupressEvents = true;
                // Partial or empty input (e.g. "-") throws here. The exception is swallowed, so
                // the item keeps its previous value until the text parses.
                double val = double.Parse(edValue.Text);
                // A parsed NaN is ignored, so only numbers can be stored through this box.
                if (double.IsNaN(val)) return;

                Threshold selThres = lbThresholds.SelectedItem as Threshold;
                // With no selection the typed text is not stored anywhere.
                if (selThres == null) return;
                selThres.Value = val;
                RefreshList();
                SelectItemInList(selThres);
            }
            catch (Exception) 
            { }
            finally
            {
                // This runs on the early returns and after a swallowed exception too, so the flag
                // can never stay set.
                m_bSupressEvents = false;
            }
        }

        #region Windows Form Designer Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// udWidth is limited to 1 through 5. btnOk is the AcceptButton and btnCancel the
        /// CancelButton, so Enter confirms and Escape cancels. The selection handler attached here
        /// is the one DisplayData detaches and reattaches.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbThresholds = new System.Windows.Forms.ListBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.grbSelItem = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.edValue = new System.Windows.Forms.TextBox();
            this.cbColor = new ColorButton.ColorButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.udWidth = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.grbSelItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udWidth)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbThresholds
            // 
            this.lbThresholds.FormattingEnabled = true;
            this.lbThresholds.ItemHeight = 16;
            this.lbThresholds.Location = new System.Drawing.Point(15, 23);
            this.lbThresholds.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.lbThresholds.Name = "lbThresholds";
            this.lbThresholds.Size = new System.Drawing.Size(159, 116);
            this.lbThresholds.TabIndex = 0;
            this.lbThresholds.SelectedIndexChanged += new System.EventHandler(this.lbThresholds_SelectedIndexChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(15, 146);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(76, 28);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(99, 146);
            this.btnRemove.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(76, 28);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "&Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // grbSelItem
            // 
            this.grbSelItem.Controls.Add(this.label3);
            this.grbSelItem.Controls.Add(this.edValue);
            this.grbSelItem.Controls.Add(this.cbColor);
            this.grbSelItem.Controls.Add(this.label2);
            this.grbSelItem.Controls.Add(this.label1);
            this.grbSelItem.Controls.Add(this.udWidth);
            this.grbSelItem.Location = new System.Drawing.Point(215, 15);
            this.grbSelItem.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grbSelItem.Name = "grbSelItem";
            this.grbSelItem.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grbSelItem.Size = new System.Drawing.Size(199, 187);
            this.grbSelItem.TabIndex = 1;
            this.grbSelItem.TabStop = false;
            this.grbSelItem.Text = "Selected Item";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 32);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 17);
            this.label3.TabIndex = 7;
            this.label3.Text = "Value";
            // 
            // edValue
            // 
            this.edValue.Location = new System.Drawing.Point(85, 28);
            this.edValue.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.edValue.Name = "edValue";
            this.edValue.Size = new System.Drawing.Size(93, 22);
            this.edValue.TabIndex = 0;
            this.edValue.TextChanged += new System.EventHandler(this.edValue_TextChanged);
            // 
            // cbColor
            // 
            this.cbColor.Automatic = "Automatic";
            this.cbColor.Color = System.Drawing.Color.Blue;
            this.cbColor.Location = new System.Drawing.Point(85, 100);
            this.cbColor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbColor.MoreColors = "More Colors...";
            this.cbColor.Name = "cbColor";
            this.cbColor.Size = new System.Drawing.Size(95, 28);
            this.cbColor.TabIndex = 2;
            this.cbColor.UseVisualStyleBackColor = true;
            this.cbColor.Changed += new System.EventHandler(this.cbColor_Changed);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 106);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "Color";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 65);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Width";
            // 
            // udWidth
            // 
            this.udWidth.Location = new System.Drawing.Point(85, 63);
            this.udWidth.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.udWidth.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.udWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.udWidth.Name = "udWidth";
            this.udWidth.Size = new System.Drawing.Size(93, 22);
            this.udWidth.TabIndex = 1;
            this.udWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.udWidth.ValueChanged += new System.EventHandler(this.udWidth_ValueChanged);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(216, 217);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(95, 28);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(319, 217);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbThresholds);
            this.groupBox2.Controls.Add(this.btnAdd);
            this.groupBox2.Controls.Add(this.btnRemove);
            this.groupBox2.Location = new System.Drawing.Point(16, 15);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox2.Size = new System.Drawing.Size(191, 187);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Thresholds";
            // 
            // frmIndicatorThresholds
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(429, 260);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grbSelItem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIndicatorThresholds";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Indicator Thresholds";
            this.VisibleChanged += new System.EventHandler(this.frmIndicatorThresholds_VisibleChanged);
            this.grbSelItem.ResumeLayout(false);
            this.grbSelItem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udWidth)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
