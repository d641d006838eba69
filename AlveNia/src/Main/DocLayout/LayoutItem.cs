/*
 * Abstract node of the document layout tree with a settable parent link; subclasses define Apply,
 * a portion for a child item, a pane lookup for an item and the node's DockContent.
 */
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;
using static AlveNia.CommonTypes.Forms;

namespace AlveNia.Main.DocLayout
{
	abstract class LayoutItem
	{
		protected LayoutItem m_Parent;
		public LayoutItem Parent
		{
			get
			{
				return m_Parent;
			}
			set
			{
				m_Parent = value;
			}
		}
		public abstract void Apply();
		public abstract DockPane GetPreviousPane(LayoutItem item);
		public abstract double GetPortion(LayoutItem childItem);
		public abstract DockContent DockContent
		{
			get;
		}
	}
}
