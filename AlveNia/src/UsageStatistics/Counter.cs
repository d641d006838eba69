using System.Collections.Generic;
using System.Windows.Forms;

using ReadWriteLib;

namespace AlveNia.UsageStatistics
{
    /// <summary>
    /// A named usage count with named child counters. A full name joins the names from the head
    /// down with backslashes, e.g. "head\Charts\ChangeTimeFrame". A counter is not added to its
    /// parent's children by its constructor; the parent adds it (AddChild or m_Children).
    /// </summary>
    public class Counter : IReadWritable
    {
        private string m_Name;
        private Counter m_Parent;
        private int m_Value;
        protected Dictionary<string, Counter> m_Children = new Dictionary<string, Counter>();
        private ReadWriteHelper m_RW = null;

        public Counter(string name, Counter parent)
        {
            m_Name = name;
            m_Parent = parent;
        }

        /// <summary>
        /// An unnamed counter with no parent, also used by Read.
        /// </summary>
        public Counter() : this(string.Empty, null) { }

        public string Name
        {
            get { return m_Name; }
        }

        public string FullName
        {
            get { return m_Parent == null ? m_Name : m_Parent.FullName + "\\" + m_Name; }
        }

        public int Value
        {
            get { return m_Value; }
        }

        public void Increment()
        {
            m_Value++;
        }

        /// <summary>
        /// The child of this name, made on first use.
        /// </summary>
        public Counter GetCounter(string name)
        {
            Counter child;
            if (!m_Children.TryGetValue(name, out child))
            {
                child = new Counter(name, this);
                m_Children.Add(name, child);
            }
            return child;
        }

        /// <summary>
        /// Increments the child of this name and returns it, so calls can be chained.
        /// </summary>
        public Counter IncCounter(string name)
        {
            Counter child = GetCounter(name);
            child.Increment();
            return child;
        }

        /// <summary>
        /// Puts child under name, replacing a child of the same name.
        /// </summary>
        public void AddChild(string name, Counter child)
        {
            child.m_Parent = this;
            m_Children[name] = child;
        }

        /// <summary>
        /// Adds a node "Name: Value" for this counter, with its children below it, to parent and
        /// returns parent.
        /// </summary>
        public TreeNode GetTree(TreeNode parent)
        {
            TreeNode node = new TreeNode(m_Name + ": " + m_Value);
            foreach (Counter child in m_Children.Values)
                child.GetTree(node);
            parent.Nodes.Add(node);
            return parent;
        }

        /// <summary>
        /// Adds this counter and all below it to list, parents first.
        /// </summary>
        public void GetAllChildren(List<Counter> list)
        {
            list.Add(this);
            foreach (Counter child in m_Children.Values)
                child.GetAllChildren(list);
        }

        #region IReadWritable Members

        public ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                    m_RW = new ReadWriteHelper(Write, Read_v1);
                return m_RW;
            }
        }

        public RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }

        /// <summary>
        /// Children come back as plain counters.
        /// </summary>
        public void Read_v1(ReadWriter rw)
        {
            m_Name = rw.ReadString("Name");
            m_Value = rw.ReadInt("Value");
            List<Counter> children = new List<Counter>();
            rw.ReadListRW("Children", children);
            m_Children.Clear();
            foreach (Counter child in children)
                AddChild(child.Name, child);
        }

        public void Write(ReadWriter rw)
        {
            rw.Write("Name", m_Name);
            rw.Write("Value", m_Value);
            rw.WriteListRW("Children", new List<Counter>(m_Children.Values));
        }

        #endregion
    }
}
