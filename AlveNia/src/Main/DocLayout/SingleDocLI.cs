/*
 * Leaf layout item holding one document, which it docks beside the pane its parent reports as
 * preceding it, using the share the parent computes.
 */
using WeifenLuo.WinFormsUI.Docking;
using static AlveNia.CommonTypes.Forms;

namespace AlveNia.Main.DocLayout
{
    class SingleDocLI : LayoutItem
    {
        private DockContent m_Document;

        public SingleDocLI(DockContent doc)
        {
            m_Document = doc;
        }

        public override void Apply()
        {
            // Under a MultiDocLI the parent's Apply has usually shown this document already, so
            // this check makes the follow-up call do nothing.
            if (m_Document.Visible)
                return;

            double weight = m_Parent == null ? 1 : m_Parent.GetPortion(this);
            DockPane pane = m_Parent == null ? null : m_Parent.GetPreviousPane(this);
            DockAlignment a = DockAlignment.Right;
            MultiDocLI pi = m_Parent as MultiDocLI;
            if (pi != null)
            {
                // Alignment follows the parent's direction; any other kind of parent keeps Right.
                a = pi.Direction == MultiDocLI.DirectionType.Horizontal ? 
                    DockAlignment.Right : DockAlignment.Bottom;
            }
            if(pane != null)
            {
                m_Document.Show(pane, a, weight);
            }
            else
            {
                // With no parent or no preceding pane, the document is shown directly in the main
                // DockPanel.
                m_Document.Show(AlveNia.CommonTypes.Forms.Main.DockPanel);
            }
        }

        /// <summary>
        /// A leaf has no children, so, as in MultiDocLI for a child not in its list, there is no
        /// pane to give and the share is 0.
        /// </summary>
        public override DockPane GetPreviousPane(LayoutItem item)
        {
            return null;
        }

        public override double GetPortion(LayoutItem childItem)
        {
            return 0;
        }

        public override WeifenLuo.WinFormsUI.Docking.DockContent DockContent
        {
            get { return m_Document; }
        }
    }
}
