/*
 * Holds one tab of the beacon panel: a TabPage whose flow panel holds the beacons as controls. The
 * tab adds, resizes, edits and removes beacons, and it handles their clicks and right-click menu.
 * Its Exchange setter pushes the exchange into market beacon parameters. It reads and writes
 * itself through ReadWriter, storing its name, exchange and a numbered list of beacons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using AlveNia.CommonTypes;
using AlveNia.Main;
using ReadWriteLib;

namespace AlveNia.Lamps
{
    /// <summary>
    /// One tab of the Beacon Panel: a page of beacons for one exchange. The breadth beacons on it
    /// follow the tab's exchange.
    /// </summary>
    public class GlobalPanelTab : IReadWritable
    {
        string m_Name = "";
        ExchangeType m_Exchange = ExchangeType.NYSE;
        TabPage m_Page;
        FlowLayoutPanel m_Lamps;
        ContextMenuStrip m_LampMenu;
        /// <summary>
        /// The beacon last right-clicked, which the Edit and Remove menu items act on.
        /// </summary>
        LampControl m_MenuLamp;

        public GlobalPanelTab()
        {
            m_Page = new TabPage();
            // The Tag leads from a TabPage back to its tab, and the tab controller relies on it.
            m_Page.Tag = this;
            m_Page.UseVisualStyleBackColor = true;
            m_Lamps = new FlowLayoutPanel();
            m_Lamps.Dock = DockStyle.Fill;
            m_Lamps.AutoScroll = true;
            m_Page.Controls.Add(m_Lamps);

            m_LampMenu = new ContextMenuStrip();
            // The handlers read m_MenuLamp when the item is clicked, not when the menu is built.
            m_LampMenu.Items.Add("Edit Beacon...", null, delegate { EditLamp(m_MenuLamp); });
            m_LampMenu.Items.Add("Remove Beacon", null, delegate { RemoveLamp(m_MenuLamp); });
        }

        public GlobalPanelTab(ExchangeType exchange, string name)
            : this()
        {
            // The exchange is set before any beacon exists, so the setter's loop has nothing to
            // change.
            Exchange = exchange;
            Name = name;
        }

        public string Name
        {
            get { return m_Name; }
            set
            {
                m_Name = value;
                m_Page.Text = value;
            }
        }

        /// <summary>
        /// Changing the exchange moves every breadth beacon of the tab to it.
        /// </summary>
        public ExchangeType Exchange
        {
            get { return m_Exchange; }
            set
            {
                m_Exchange = value;
                foreach (LampControl lamp in Lamps)
                {
                    MarketLampParameters par = lamp.GetParameters() as MarketLampParameters;
                    // Only beacons with MarketLampParameters change; others come back null from
                    // the cast and are skipped. Beacons already on the exchange skip
                    // SetParameters.
                    if (par != null && par.Exchange != value)
                    {
                        par.Exchange = value;
                        lamp.SetParameters(par);
                    }
                }
            }
        }

        internal TabPage Page
        {
            get { return m_Page; }
        }

        internal List<LampControl> Lamps
        {
            get
            {
                // A new list is built on every call, cast from each control, so callers may remove
                // beacons while looping over it.
                List<LampControl> lamps = new List<LampControl>();
                foreach (Control c in m_Lamps.Controls)
                    lamps.Add((LampControl)c);
                return lamps;
            }
        }

        internal void AddLamp(LampControl lamp)
        {
            // Links the beacon to this tab and fits it to the panel's current beacon size before
            // showing it.
            lamp.m_GlobalPanel = this;
            lamp.FitBeaconSize(Forms.GlobalPanel.BeaconSize);
            m_Lamps.Controls.Add(lamp);
        }

        internal void FitBeaconSize(BeaconSize size)
        {
            foreach (LampControl lamp in Lamps)
                lamp.FitBeaconSize(size);
        }

        /// <summary>
        /// Releases the beacons' data subscriptions; their Dispose is reached through IDisposable,
        /// which each beacon implements itself.
        /// </summary>
        internal void RemoveLamp(LampControl lamp)
        {
            if (lamp == null)
                return;
            m_Lamps.Controls.Remove(lamp);
            ((IDisposable)lamp).Dispose();
        }

        internal void Clear()
        {
            // Removes and disposes every beacon; the Lamps snapshot keeps the loop valid while
            // controls are removed.
            foreach (LampControl lamp in Lamps)
                RemoveLamp(lamp);
        }

        /// <summary>
        /// A click edits the beacon's parameters.
        /// </summary>
        public void LampClicked(LampControl lamp)
        {
            EditLamp(lamp);
        }

        public void LampRightClicked(LampControl lamp)
        {
            m_MenuLamp = lamp;
            // The menu opens at the cursor, converted to the beacon's own coordinates.
            m_LampMenu.Show(lamp, lamp.PointToClient(Cursor.Position));
        }

        /// <summary>
        /// The editor works on a copy, so Cancel leaves the beacon unchanged.
        /// </summary>
        void EditLamp(LampControl lamp)
        {
            if (lamp == null || lamp.GetParameters() == null)
                return;
            // A null result ends the edit with no change. Otherwise the edited copy is cast back
            // and replaces the beacon's parameters.
            object result = PropertyEditor.DoEditObject(lamp.GetParameters().Clone(), "Beacon");
            if (result == null)
                return;
            lamp.SetParameters((CommonLampParameters)result);
            lamp.Invalidate();
        }

        #region IReadWritable Members

        /// <summary>
        /// Created on first use of RW_Helper.
        /// </summary>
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

        /// <summary>
        /// Each beacon is stored after a "Type" entry that names its class.
        /// </summary>
        public void Read_v1(ReadWriter rw)
        {
            Name = rw.ReadString("Name");
            // The field is set, not the property, so the loaded beacons keep the exchange stored
            // in their own data.
            m_Exchange = (ExchangeType)rw.ReadEnum("Exchange");
            // Reading into a tab that already has beacons disposes them first, so the stored set
            // replaces them.
            Clear();
            int count = rw.ReadInt("Count");
            for (int i = 0; i < count; i++)
            {
                string type = rw.ReadString("Type#" + i);
                LampControl lamp = null;
                // Any type other than "Market" is read as an index beacon, matching Write, which
                // stores "Index" for every other beacon.
                if (type == "Market")
                    lamp = rw.CreateAndRead<MarketLampControl>("Lamp#" + i);
                else
                    lamp = rw.CreateAndRead<IndexLampControl>("Lamp#" + i);
                if (lamp != null)
                    AddLamp(lamp);
            }
        }

        public void Write(ReadWriter rw)
        {
            rw.Write("Name", m_Name);
            rw.WriteEnum("Exchange", m_Exchange);
            // Taken once, so the count and the entries come from the same snapshot.
            List<LampControl> lamps = Lamps;
            rw.Write("Count", lamps.Count);
            for (int i = 0; i < lamps.Count; i++)
            {
                // Keys follow the beacon's position: the third beacon is stored as "Type#2" and
                // "Lamp#2", so the panel's order comes back on reading.
                rw.Write("Type#" + i, lamps[i] is MarketLampControl ? "Market" : "Index");
                rw.Write("Lamp#" + i, (IReadWritable)lamps[i]);
            }
        }

        #endregion
    }
}
