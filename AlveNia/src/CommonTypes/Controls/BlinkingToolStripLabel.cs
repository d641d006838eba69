using System;
using System.Windows.Forms;

namespace AlveNia.CommonTypes.Controls
{
    /// <summary>
    /// A tool strip label whose text blinks while BlinkingEnabled is set: it is drawn and left out
    /// in turns, every BlinkInterval milliseconds. Switched from the UI thread.
    /// </summary>
    public class BlinkingToolStripLabel : ToolStripLabel
    {
        private Timer m_Timer = new Timer();
        private bool m_BlinkingEnabled = false;
        private bool m_Hidden = false;

        public BlinkingToolStripLabel()
        {
            m_Timer.Interval = 500;
            m_Timer.Tick += new EventHandler(m_Timer_Tick);
        }

        public bool BlinkingEnabled
        {
            get { return m_BlinkingEnabled; }
            set
            {
                m_BlinkingEnabled = value;
                m_Timer.Enabled = value;
                // The text is shown again when blinking stops.
                m_Hidden = false;
                Invalidate();
            }
        }

        /// <summary>
        /// Milliseconds between two changes.
        /// </summary>
        public double BlinkInterval
        {
            get { return m_Timer.Interval; }
            set { m_Timer.Interval = Math.Max(1, (int)value); }
        }

        void m_Timer_Tick(object sender, EventArgs e)
        {
            m_Hidden = !m_Hidden;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_BlinkingEnabled && m_Hidden)
                return;
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_Timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
