// Stands in for Crad.Windows.Forms.Actions.Action, a class of an outside library that can't be had.
// An action is one command with its state (text, image, tooltip, shortcut, checked, enabled,
// visible). Every ToolStripMenuItem or ToolStripButton bound to it through ActionList.SetAction
// shows that state, also when it is changed from code, and a click on such an item raises Execute.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Crad.Windows.Forms.Actions
{
    public class Action : Component
    {
        string m_Text;
        Image m_Image;
        string m_ToolTipText;
        Keys m_ShortcutKeys = Keys.None;
        CheckState m_CheckState = CheckState.Unchecked;
        bool m_CheckOnClick;
        bool m_Enabled = true;
        bool m_Visible = true;
        readonly List<ToolStripItem> m_Items = new List<ToolStripItem>();

        /// <summary>Raised with the action as sender when a bound item is clicked or the shortcut is pressed.</summary>
        public event EventHandler Execute;

        /// <summary>Raised with the action as sender each time the application goes idle.</summary>
        public event EventHandler Update;

        public string Text
        {
            get { return m_Text; }
            set
            {
                if (m_Text == value)
                    return;
                m_Text = value;
                foreach (ToolStripItem item in m_Items)
                    item.Text = value;
            }
        }

        public Image Image
        {
            get { return m_Image; }
            set
            {
                if (m_Image == value)
                    return;
                m_Image = value;
                foreach (ToolStripItem item in m_Items)
                    item.Image = value;
            }
        }

        public string ToolTipText
        {
            get { return m_ToolTipText; }
            set
            {
                if (m_ToolTipText == value)
                    return;
                m_ToolTipText = value;
                foreach (ToolStripItem item in m_Items)
                    item.ToolTipText = value;
            }
        }

        public Keys ShortcutKeys
        {
            get { return m_ShortcutKeys; }
            set
            {
                if (m_ShortcutKeys == value)
                    return;
                m_ShortcutKeys = value;
                foreach (ToolStripItem item in m_Items)
                    ShowShortcut(item);
            }
        }

        public bool Checked
        {
            get { return m_CheckState != CheckState.Unchecked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public CheckState CheckState
        {
            get { return m_CheckState; }
            set
            {
                if (m_CheckState == value)
                    return;
                m_CheckState = value;
                foreach (ToolStripItem item in m_Items)
                    ShowCheckState(item);
            }
        }

        /// <summary>When set, a click flips Checked before Execute is raised.</summary>
        public bool CheckOnClick
        {
            get { return m_CheckOnClick; }
            set { m_CheckOnClick = value; }
        }

        public bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                foreach (ToolStripItem item in m_Items)
                    item.Enabled = value;
            }
        }

        public bool Visible
        {
            get { return m_Visible; }
            set
            {
                if (m_Visible == value)
                    return;
                m_Visible = value;
                foreach (ToolStripItem item in m_Items)
                    item.Visible = value;
            }
        }

        internal void Bind(ToolStripItem item)
        {
            if (m_Items.Contains(item))
                return;
            m_Items.Add(item);
            item.Click += Item_Click;
            // Values the action has not been given leave the item's own ones in place.
            if (m_Text != null)
                item.Text = m_Text;
            if (m_Image != null)
                item.Image = m_Image;
            if (m_ToolTipText != null)
                item.ToolTipText = m_ToolTipText;
            if (m_ShortcutKeys != Keys.None)
                ShowShortcut(item);
            ShowCheckState(item);
            item.Enabled = m_Enabled;
            item.Visible = m_Visible;
        }

        internal void Unbind(ToolStripItem item)
        {
            if (m_Items.Remove(item))
                item.Click -= Item_Click;
        }

        internal void DoExecute()
        {
            if (!m_Enabled)
                return;
            if (m_CheckOnClick)
                Checked = !Checked;
            EventHandler handler = Execute;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        internal void DoUpdate()
        {
            EventHandler handler = Update;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        void Item_Click(object sender, EventArgs e)
        {
            DoExecute();
        }

        void ShowShortcut(ToolStripItem item)
        {
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null)
                menuItem.ShortcutKeys = m_ShortcutKeys;
        }

        void ShowCheckState(ToolStripItem item)
        {
            if (item is ToolStripMenuItem)
                ((ToolStripMenuItem)item).CheckState = m_CheckState;
            else if (item is ToolStripButton)
                ((ToolStripButton)item).CheckState = m_CheckState;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ToolStripItem item in m_Items)
                    item.Click -= Item_Click;
                m_Items.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
