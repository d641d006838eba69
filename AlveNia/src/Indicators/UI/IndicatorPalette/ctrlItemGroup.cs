using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using ReadWriteLib;

namespace AlveNia.Indicators.UI.IndicatorPalette
{
	/// <summary>
	/// A named group of the indicator palette: a header with the open/close square and the name,
	/// and the group's rows below it while it is open. The header's menu adds an indicator,
	/// renames or removes the group. The palette file stores each group with its rows.
	/// </summary>
	public class ctrlItemGroup : UserControl, IReadWritable
	{
		public static readonly Color TreeControlColor = Color.Gray;

		private const int HeaderHeight = 20;

		private GroupContainer m_GroupContainer;
		private List<ctrlIndicatorPaletteItem> m_Items = new List<ctrlIndicatorPaletteItem>();
		private bool m_Opened = true;

		private Panel m_Header;
		private ctrlGroupOpenController m_OpenController;
		private Label m_NameLabel;
		private Panel m_ItemsPanel;
		private ReadWriteHelper m_RW = null;

		/// <summary>
		/// For reading from the palette file, which sets the name.
		/// </summary>
		public ctrlItemGroup()
		{
			Dock = DockStyle.Top;
			BackColor = SystemColors.Window;

			m_OpenController = new ctrlGroupOpenController();
			m_OpenController.Dock = DockStyle.Left;
			m_OpenController.Size = new Size(HeaderHeight, HeaderHeight);
			m_OpenController.Owner = this;

			m_NameLabel = new Label();
			m_NameLabel.Dock = DockStyle.Fill;
			m_NameLabel.TextAlign = ContentAlignment.MiddleLeft;
			m_NameLabel.Font = new Font(Font, FontStyle.Bold);

			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Items.Add("Add Indicator...", null, new EventHandler(AddIndicator_Click));
			menu.Items.Add("Rename Group...", null, new EventHandler(Rename_Click));
			menu.Items.Add("Remove Group", null, new EventHandler(Remove_Click));

			m_Header = new Panel();
			m_Header.Dock = DockStyle.Top;
			m_Header.Height = HeaderHeight;
			m_Header.ContextMenuStrip = menu;
			m_NameLabel.ContextMenuStrip = menu;
			m_Header.Controls.Add(m_NameLabel);
			m_Header.Controls.Add(m_OpenController);

			m_ItemsPanel = new Panel();
			m_ItemsPanel.Dock = DockStyle.Fill;

			Controls.Add(m_ItemsPanel);
			Controls.Add(m_Header);
			UpdateLayout();
		}

		public ctrlItemGroup(string name) : this()
		{
			Name = name;
			m_NameLabel.Text = name;
		}

		internal GroupContainer GroupContainer
		{
			get { return m_GroupContainer; }
			set { m_GroupContainer = value; }
		}

		/// <summary>
		/// The rows from top to bottom.
		/// </summary>
		public ctrlIndicatorPaletteItem[] Items
		{
			get { return m_Items.ToArray(); }
		}

		public bool IsEmpty
		{
			get { return m_Items.Count == 0; }
		}

		public bool Opened
		{
			get { return m_Opened; }
			set
			{
				m_Opened = value;
				UpdateLayout();
			}
		}

		public void AddItem(ctrlIndicatorPaletteItem item)
		{
			item.Group = this;
			m_Items.Add(item);
			m_ItemsPanel.Controls.Add(item);
			UpdateLayout();
		}

		public void RemoveItem(ctrlIndicatorPaletteItem item)
		{
			m_Items.Remove(item);
			m_ItemsPanel.Controls.Remove(item);
			item.Group = null;
			UpdateLayout();
		}

		/// <summary>
		/// Puts itemToMove where itemInsteadOfMove is, moving that one and the rows after it down.
		/// </summary>
		public void ReorderItems(ctrlIndicatorPaletteItem itemToMove, ctrlIndicatorPaletteItem itemInsteadOfMove)
		{
			m_Items.Remove(itemToMove);
			m_Items.Insert(m_Items.IndexOf(itemInsteadOfMove), itemToMove);
			UpdateLayout();
		}

		/// <summary>
		/// Rows dock to the top, and the one brought to the front last lies lowest, so bringing
		/// them forward in list order stacks them from the top. The height covers the header and,
		/// when open, the rows.
		/// </summary>
		private void UpdateLayout()
		{
			SuspendLayout();
			int height = HeaderHeight;
			for (int i = 0; i < m_Items.Count; i++)
			{
				ctrlIndicatorPaletteItem item = m_Items[i];
				item.BringToFront();
				item.IsLast = i == m_Items.Count - 1;
				height += item.Height;
			}
			m_ItemsPanel.Visible = m_Opened;
			Height = m_Opened ? height : HeaderHeight;
			ResumeLayout();
			m_OpenController.Invalidate();
		}

		private void AddIndicator_Click(object sender, EventArgs e)
		{
			Forms.IndicatorPalette.AddIndicatorToGroup(this);
		}

		private void Rename_Click(object sender, EventArgs e)
		{
			using (frmAddModifyGroup frm = new frmAddModifyGroup())
			{
				if (frm.ModifyGroup(Name) == DialogResult.OK)
				{
					m_GroupContainer.RenameGroup(Name, frm.GroupName);
					m_NameLabel.Text = Name;
				}
			}
		}

		private void Remove_Click(object sender, EventArgs e)
		{
			if (Messenger.Qustion(string.Format(IndDescriptor.RemoveGroupWarning, Name)))
				Forms.IndicatorPalette.RemoveGroup(Name);
		}

		#region IReadWritable Members

		public ReadWriteHelper RW_Helper
		{
			get
			{
				if (m_RW == null)
					m_RW = new ReadWriteHelper(this);
				return m_RW;
			}
		}

		public RW_Version RW_Version
		{
			get { return new RW_Version(1); }
		}

		/// <summary>
		/// Rows whose indicator is no longer known are left out.
		/// </summary>
		public void Read_v1(ReadWriter rw)
		{
			Name = rw.ReadString("Name");
			m_NameLabel.Text = Name;
			int count = rw.ReadInt("Count");
			for (int i = 0; i < count; i++)
			{
				IndicatorPaletteItemProperties props = null;
				rw.Read<IndicatorPaletteItemProperties>("Item" + i, ref props);
				if (props != null && props.Indicator != null)
					AddItem(new ctrlIndicatorPaletteItem(props));
			}
			Opened = rw.ReadBool("Opened");
		}

		public void Write(ReadWriter rw)
		{
			rw.Write("Name", Name);
			rw.Write("Count", m_Items.Count);
			for (int i = 0; i < m_Items.Count; i++)
				rw.Write("Item" + i, m_Items[i].Properties);
			rw.Write("Opened", m_Opened);
		}

		#endregion
	}
}
