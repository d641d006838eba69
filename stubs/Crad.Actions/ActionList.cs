// Stands in for Crad.Windows.Forms.Actions.ActionList, a class of an outside library that can't be had.
// It holds the actions of one form or control, binds tool strip items to them (SetAction), raises
// each action's Update while the application is idle, and runs an enabled action when its
// ShortcutKeys are pressed while the focus is inside ContainerControl.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace Crad.Windows.Forms.Actions
{
    public class ActionList : Component, ISupportInitialize
    {
        // Idle and message filters belong to the thread whose message loop runs them.
        [ThreadStatic]
        static List<ActionList> s_Lists;

        readonly ActionCollection m_Actions = new ActionCollection();
        readonly Dictionary<ToolStripItem, Action> m_Bindings = new Dictionary<ToolStripItem, Action>();
        ContainerControl m_ContainerControl;

        public ActionList()
        {
            if (s_Lists == null)
            {
                s_Lists = new List<ActionList>();
                Application.AddMessageFilter(new ShortcutFilter());
            }
            s_Lists.Add(this);
            Application.Idle += Application_Idle;
        }

        public ActionCollection Actions
        {
            get { return m_Actions; }
        }

        /// <summary>
        /// The form or control the actions belong to: their shortcuts work while the focus is inside
        /// it, and the list is released when it is disposed.
        /// </summary>
        public ContainerControl ContainerControl
        {
            get { return m_ContainerControl; }
            set
            {
                if (m_ContainerControl != null)
                    m_ContainerControl.Disposed -= ContainerControl_Disposed;
                m_ContainerControl = value;
                if (m_ContainerControl != null)
                    m_ContainerControl.Disposed += ContainerControl_Disposed;
            }
        }

        /// <summary>Binds item to action (null unbinds it); an item shows one action at a time.</summary>
        public void SetAction(ToolStripItem item, Action action)
        {
            Action old;
            if (m_Bindings.TryGetValue(item, out old))
            {
                old.Unbind(item);
                m_Bindings.Remove(item);
            }
            if (action != null)
            {
                action.Bind(item);
                m_Bindings[item] = action;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        void Application_Idle(object sender, EventArgs e)
        {
            // Updates start once the container is on screen and stop when it is gone.
            if (m_ContainerControl != null && (!m_ContainerControl.IsHandleCreated || m_ContainerControl.IsDisposed))
                return;
            foreach (Action action in new List<Action>(m_Actions))
                action.DoUpdate();
        }

        void ContainerControl_Disposed(object sender, EventArgs e)
        {
            Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Application.Idle -= Application_Idle;
                if (s_Lists != null)
                    s_Lists.Remove(this);
                foreach (KeyValuePair<ToolStripItem, Action> binding in m_Bindings)
                    binding.Value.Unbind(binding.Key);
                m_Bindings.Clear();
                ContainerControl = null;
            }
            base.Dispose(disposing);
        }

        Action FindShortcut(Keys keys)
        {
            foreach (Action action in m_Actions)
                if (action.ShortcutKeys == keys && action.Enabled)
                    return action;
            return null;
        }

        static int Depth(Control control)
        {
            int depth = 0;
            for (Control c = control.Parent; c != null; c = c.Parent)
                depth++;
            return depth;
        }

        /// <summary>
        /// Runs the action whose shortcut is pressed. When lists nest (a chart inside the main
        /// window) the innermost container holding the focus wins.
        /// </summary>
        class ShortcutFilter : IMessageFilter
        {
            const int WM_KEYDOWN = 0x100;
            const int WM_SYSKEYDOWN = 0x104;

            public bool PreFilterMessage(ref Message m)
            {
                if ((m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) || s_Lists == null)
                    return false;
                Keys keys = ((Keys)(int)m.WParam.ToInt64() & Keys.KeyCode) | Control.ModifierKeys;
                Action found = null;
                int foundDepth = -1;
                foreach (ActionList list in s_Lists)
                {
                    Control container = list.m_ContainerControl;
                    if (container == null || container.IsDisposed || !container.ContainsFocus)
                        continue;
                    Action action = list.FindShortcut(keys);
                    if (action == null)
                        continue;
                    int depth = Depth(container);
                    if (depth > foundDepth)
                    {
                        found = action;
                        foundDepth = depth;
                    }
                }
                if (found == null)
                    return false;
                found.DoExecute();
                return true;
            }
        }
    }

    public class ActionCollection : Collection<Action>
    {
        public void AddRange(Action[] actions)
        {
            foreach (Action action in actions)
                Add(action);
        }
    }
}
