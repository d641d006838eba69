using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AlveNia.CommonTypes
{
    /// <summary>
    /// The list of recently used files in a menu. The entries stand in the drop-down of the recent
    /// files item, in place of the "no file" item, which shows only while the list is empty. The
    /// newest file comes first. Clicking an entry calls back with its number (0 for the first) and
    /// its file name. The list is kept in the registry under HKEY_CURRENT_USER\regKey.
    /// </summary>
    public class MruStripMenuInline
    {
        public delegate void ClickedHandler(int number, String filename);

        const int MaxEntries = 8;

        ToolStripMenuItem m_RecentFileMenuItem;
        ToolStripMenuItem m_NoFileMenuItem;
        ClickedHandler m_Clicked;
        string m_RegKey;
        List<string> m_Files = new List<string>();

        public MruStripMenuInline(ToolStripMenuItem recentFileMenuItem, ToolStripMenuItem noFileMenuItem,
            ClickedHandler clickedHandler, string regKey)
        {
            m_RecentFileMenuItem = recentFileMenuItem;
            m_NoFileMenuItem = noFileMenuItem;
            m_Clicked = clickedHandler;
            m_RegKey = regKey;
            RebuildMenu();
        }

        /// <summary>
        /// Puts the file first; a file already in the list moves up instead of being added twice.
        /// </summary>
        public void AddFile(string filename)
        {
            int i = m_Files.FindIndex(delegate(string f) { return String.Equals(f, filename, StringComparison.OrdinalIgnoreCase); });
            if (i >= 0)
                m_Files.RemoveAt(i);
            m_Files.Insert(0, filename);
            if (m_Files.Count > MaxEntries)
                m_Files.RemoveRange(MaxEntries, m_Files.Count - MaxEntries);
            RebuildMenu();
        }

        public void RemoveFile(int number)
        {
            if (number < 0 || number >= m_Files.Count)
                return;
            m_Files.RemoveAt(number);
            RebuildMenu();
        }

        /// <summary>
        /// Values File1..FileN of the key; a missing or unreadable key leaves the list empty.
        /// </summary>
        public void LoadFromRegistry()
        {
            m_Files.Clear();
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(m_RegKey))
                {
                    if (key != null)
                    {
                        for (int i = 1; i <= MaxEntries; i++)
                        {
                            string file = key.GetValue("File" + i) as string;
                            if (!String.IsNullOrEmpty(file))
                                m_Files.Add(file);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            RebuildMenu();
        }

        public void SaveToRegistry()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(m_RegKey))
                {
                    for (int i = 1; i <= MaxEntries; i++)
                    {
                        if (i <= m_Files.Count)
                            key.SetValue("File" + i, m_Files[i - 1]);
                        else
                            key.DeleteValue("File" + i, false);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        void RebuildMenu()
        {
            ToolStripItemCollection items = m_RecentFileMenuItem.DropDownItems;
            items.Clear();
            if (m_Files.Count == 0)
            {
                items.Add(m_NoFileMenuItem);
                return;
            }
            for (int i = 0; i < m_Files.Count; i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Text = String.Format("&{0} {1}", i + 1, m_Files[i].Replace("&", "&&"));
                item.Tag = i;
                item.Click += new EventHandler(item_Click);
                items.Add(item);
            }
        }

        void item_Click(object sender, EventArgs e)
        {
            int number = (int)((ToolStripMenuItem)sender).Tag;
            if (m_Clicked != null)
                m_Clicked(number, m_Files[number]);
        }
    }
}
