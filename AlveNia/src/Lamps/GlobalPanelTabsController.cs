using System;
using System.Windows.Forms;

using AlveNia.Main;
using ReadWriteLib;

namespace AlveNia.Lamps
{
    /// <summary>
    /// Keeps the tabs of the Beacon Panel in its tab control and puts new beacons on the active
    /// tab.
    /// </summary>
    public class GlobalPanelTabsController : IReadWritable
    {
        TabControl m_TabControl;

        /// <summary>
        /// Needed by ReadWriter.Read; the panel always reads into a controller made with its tab
        /// control.
        /// </summary>
        public GlobalPanelTabsController()
            : this(new TabControl())
        {
        }

        public GlobalPanelTabsController(TabControl tabControl)
        {
            m_TabControl = tabControl;
            frmBeaconPanel panel = tabControl.FindForm() as frmBeaconPanel;
            if (panel != null)
                panel.BeaconSizeChanged += new EventHandler(Panel_BeaconSizeChanged);
        }

        void Panel_BeaconSizeChanged(object sender, EventArgs e)
        {
            BeaconSize size = ((frmBeaconPanel)sender).BeaconSize;
            foreach (TabPage page in m_TabControl.TabPages)
                ((GlobalPanelTab)page.Tag).FitBeaconSize(size);
        }

        /// <summary>
        /// The selected tab, or null when there are no tabs.
        /// </summary>
        public GlobalPanelTab ActiveTab
        {
            get
            {
                if (m_TabControl.SelectedTab == null)
                    return null;
                return (GlobalPanelTab)m_TabControl.SelectedTab.Tag;
            }
        }

        /// <summary>
        /// The new beacon takes the exchange of the active tab.
        /// </summary>
        public void AddMarketLamp(MarketLampParameters parameters)
        {
            if (parameters.Exchange != ActiveTab.Exchange)
                parameters.Exchange = ActiveTab.Exchange;
            MarketLampControl lamp = new MarketLampControl();
            lamp.SetParameters(parameters);
            ActiveTab.AddLamp(lamp);
        }

        public void AddIndexLamp(IndexLampParameters parameters)
        {
            IndexLampControl lamp = new IndexLampControl();
            lamp.SetParameters(parameters);
            ActiveTab.AddLamp(lamp);
        }

        /// <summary>
        /// Adds a tab and makes it the active one.
        /// </summary>
        public void AddTab(ExchangeType exchange, string name)
        {
            GlobalPanelTab tab = new GlobalPanelTab(exchange, name);
            m_TabControl.TabPages.Add(tab.Page);
            m_TabControl.SelectedTab = tab.Page;
        }

        public void RemoveActive()
        {
            GlobalPanelTab tab = ActiveTab;
            if (tab == null)
                return;
            tab.Clear();
            m_TabControl.TabPages.Remove(tab.Page);
        }

        /// <summary>
        /// Replaces all tabs with one empty tab per exchange.
        /// </summary>
        public void SetDefaultTabs()
        {
            RemoveAll();
            foreach (ExchangeType exchange in Enum.GetValues(typeof(ExchangeType)))
                if (exchange != ExchangeType.UNKNOWN)
                    AddTab(exchange, exchange.ToString());
            m_TabControl.SelectedIndex = 0;
        }

        /// <summary>
        /// True when another tab than 'except' has this name.
        /// </summary>
        internal bool IsNameUsed(string name, GlobalPanelTab except)
        {
            foreach (TabPage page in m_TabControl.TabPages)
                if (page.Tag != except && ((GlobalPanelTab)page.Tag).Name == name)
                    return true;
            return false;
        }

        void RemoveAll()
        {
            while (m_TabControl.TabPages.Count > 0)
            {
                m_TabControl.SelectedIndex = 0;
                RemoveActive();
            }
        }

        #region IReadWritable Members

        ReadWriteHelper m_RW = null;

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

        public void Read_v1(ReadWriter rw)
        {
            RemoveAll();
            int count = rw.ReadInt("Count");
            for (int i = 0; i < count; i++)
            {
                GlobalPanelTab tab = rw.CreateAndRead<GlobalPanelTab>("Tab#" + i);
                if (tab != null)
                    m_TabControl.TabPages.Add(tab.Page);
            }
            int active = rw.ReadInt("Active");
            if (active >= 0 && active < m_TabControl.TabPages.Count)
                m_TabControl.SelectedIndex = active;
        }

        public void Write(ReadWriter rw)
        {
            rw.Write("Count", m_TabControl.TabPages.Count);
            for (int i = 0; i < m_TabControl.TabPages.Count; i++)
                rw.Write("Tab#" + i, (GlobalPanelTab)m_TabControl.TabPages[i].Tag);
            rw.Write("Active", m_TabControl.SelectedIndex);
        }

        #endregion
    }
}
