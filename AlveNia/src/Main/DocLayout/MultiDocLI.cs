/*
 * Describes a row or column of weighted children and docks them into the main DockPanel. Apply
 * first shows each hidden child beside its preceding sibling's pane, or the pane the parent
 * reports for the first child, then calls Apply on every child so nested groups place their own
 * documents. GetPortion and GetPreviousPane give children the share and pane to dock against.
 */
using System.Collections.Generic;
using WeifenLuo.WinFormsUI.Docking;
using static AlveNia.CommonTypes.Forms;

namespace AlveNia.Main.DocLayout
{
    class MultiDocLI : LayoutItem
    {
        public enum DirectionType
        {
            Horizontal,
            Vertical
        }

        public class Content
        {
            public LayoutItem Item;
            /// <summary>
            /// Relative share; weights need not sum to 1 because GetPortion uses only their ratios.
            /// </summary>
            public double Weight;

            public Content(LayoutItem item, double weight)
            {
                Item = item;
                Weight = weight;
            }
        }

        private List<Content> m_Contents = new List<Content>();
        private DirectionType m_Direction = DirectionType.Horizontal;

        public MultiDocLI(DirectionType direction, IEnumerable<Content> contents)
        {
            m_Direction = direction;

            m_Contents = new List<Content>();
            m_Contents.AddRange(contents);

            foreach (Content c in contents)
            {
                c.Item.Parent = this;
            }
        }

        public MultiDocLI(DirectionType direction, IEnumerable<LayoutItem> items)
        {
            m_Direction = direction;

            List<LayoutItem> li = new List<LayoutItem>(items);
            // Equal shares, e.g. four items get 0.25 each; with no items the loop adds nothing.
            double weight = 1d / li.Count;
            foreach (LayoutItem i in items)
            {
                m_Contents.Add(new Content(i, weight));
                i.Parent = this;
            }
        }

        public MultiDocLI(DirectionType direction, IEnumerable<DockContent> dcList)
        {
            m_Direction = direction;

            m_Contents = new List<Content>();
            List<DockContent> li = new List<DockContent>(dcList);
            double weight = 1d / li.Count;
            LayoutItem mp;
            foreach (DockContent i in dcList)
            {
                // Wrapping each document in a leaf lets Apply and the pane lookups treat it like
                // any other child.
                mp = new SingleDocLI(i);
                mp.Parent = this;
                m_Contents.Add(new Content(mp, weight));
            }
        }

        public override WeifenLuo.WinFormsUI.Docking.DockContent DockContent
        {
            get 
            {
                // A group stands for its first child's document, the one docked against the pane
                // before the group; at least one content is needed.
                return m_Contents[0].Item.DockContent; 
            }
        }

        public DirectionType Direction
        {
            get { return m_Direction; }
            set { m_Direction = value; }
        }

        public override void Apply()
        {
            int i = 0;
            foreach (Content c in m_Contents)
            {
                DockContent dc = c.Item.DockContent;
                if (!dc.Visible)
                {
                    double weight = GetPortion(i);
                    // The previous sibling was shown earlier in this loop, so its Pane exists
                    // here.
                    DockPane pane = i == 0 ? (m_Parent == null ? null : m_Parent.GetPreviousPane(this)) :
                        m_Contents[i - 1].Item.DockContent.Pane;
                    if (pane != null)
                    {
                        dc.Show(pane, m_Direction == DirectionType.Horizontal ? 
                            DockAlignment.Right : DockAlignment.Bottom, weight);
                    }
                    else
                    {
                        dc.Show(AlveNia.CommonTypes.Forms.Main.DockPanel);
                    }
                }
                i++;
            }
            // This runs only after all direct children are placed, so nested groups can dock their
            // remaining documents against those panes.
            foreach (Content c in m_Contents)
            {
                c.Item.Apply();
            }
        }

        public double GetPortion(int iContentNum)
        {
            double weightAll = 0;
            double weightBefore = 0;
            for (int i = m_Contents.Count - 1; i >= 0; i--)
            {
                double w = m_Contents[i].Weight;
                if (i >= iContentNum)
                    weightBefore += w;
                if (i >= iContentNum - 1)
                    weightAll += w;
            }
            // This gives the fraction of the previous child's pane that this child and its
            // followers take. With three equal weights, child 1 gets 2/3 of child 0's pane, child
            // 2 gets (1/3)/(2/3) = 0.5 of child 1's pane, and child 0 gets 1.
            return (1d / weightAll) * weightBefore;
        }

        public override double GetPortion(LayoutItem childItem)
        {
            int iContentNum = 0;
            foreach (Content c in m_Contents)
            {
                if (c.Item == childItem)
                {
                    break;
                }
                // An unlisted child ends with index Count, where weightBefore is 0.
                iContentNum++;
            }
            return GetPortion(iContentNum);
        }

        public override DockPane GetPreviousPane(LayoutItem childItem)
        {
            DockPane fpane = null;
            for (int i = m_Contents.Count - 1; i >= 0; i--)
            {
                // The scan runs downward, so a child listed twice resolves to its lowest index.
                if (m_Contents[i].Item == childItem)
                    fpane = i > 0 ? 
                        m_Contents[i - 1].Item.DockContent.Pane 
                        : (m_Parent == null ? null : m_Parent.GetPreviousPane(this));
            }
            return fpane;
        }
    }
}
