using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AlveNia.Main;
using ReadWriteLib;

namespace AlveNia.Lamps
{
    /// <summary>
    /// Common part of the beacons shown on a tab of the Beacon Panel. A beacon is drawn from its
    /// parameters; the tab holding it handles its clicks.
    /// </summary>
    public abstract class LampControl : UserControl
    {
        /// <summary>
        /// The tab of the Beacon Panel the beacon sits on; set when the tab takes the beacon.
        /// </summary>
        protected internal GlobalPanelTab m_GlobalPanel;

        /// <summary>
        /// Size the beacon was designed with, kept to scale it back from the small size.
        /// </summary>
        Size m_NormalSize = Size.Empty;

        /// <summary>
        /// Text that identifies the parameters of the beacon.
        /// </summary>
        [Browsable(false)]
        public abstract string ParametersID { get; }

        public abstract CommonLampParameters GetParameters();
        public abstract void SetParameters(CommonLampParameters parameters);

        /// <summary>
        /// Small beacons take 60% of the normal width and height.
        /// </summary>
        internal void FitBeaconSize(BeaconSize size)
        {
            if (m_NormalSize.IsEmpty)
                m_NormalSize = Size;
            if (size == BeaconSize.Small)
                Size = new Size(m_NormalSize.Width * 6 / 10, m_NormalSize.Height * 6 / 10);
            else
                Size = m_NormalSize;
            Invalidate();
        }

        #region Read/Write of the common part

        ReadWriteHelper m_RW = null;

        /// <summary>
        /// Beacons write this before their own data; the common part holds no fields.
        /// </summary>
        [Browsable(false)]
        public virtual ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                    m_RW = new ReadWriteHelper(new WriteDelegate(WriteCommon), new ReadDelegate(ReadCommon_v1));
                return m_RW;
            }
        }

        [Browsable(false)]
        public virtual RW_Version RW_Version
        {
            get { return new RW_Version(1); }
        }

        void ReadCommon_v1(ReadWriter rw)
        {
        }

        void WriteCommon(ReadWriter rw)
        {
        }

        #endregion
    }
}
