/*
 * Shows the pool's current online data feed in a status strip: the feed's name as text, a
 * background colour for its state (green online, gray offline, red not available) and a tooltip
 * such as "Feed is Offline". The constructor looks up the feed once, applies its state and
 * subscribes to its StateChanged event. That handler marshals onto the main window's thread before
 * redrawing. OnStateChanged is the single place where colour, tooltip and text are set, and Init
 * re-applies it on demand.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AlveNia.Symbols.DataFeeds;

namespace AlveNia.Symbols.UI.Controls {
    public class OnlineDataFeedStateToolStripStatusLabel : ToolStripStatusLabel {

        public OnlineDataFeedStateToolStripStatusLabel() {
            // Styling, the feed lookup and the event subscription run only when DesignMode is
            // false.
            if (DesignMode == false) {
                base.BorderStyle = Border3DStyle.Flat;
                BorderSides = ToolStripStatusLabelBorderSides.All;
                TextAlign = ContentAlignment.MiddleCenter;
                AutoSize = false;
                Size = new Size(120, 17);

                // The feed is read once here, so a later change of the pool's current feed is not
                // reflected by this label.
                m_DataFeed = DataFeeds.DataFeedPool.Instance.CurrentOnlineDataFeed;

                // With no current feed the label keeps its default text and gets no subscription.
                if (m_DataFeed != null) {
                    Text = m_DataFeed.Name;
                    OnStateChanged();

                    m_DataFeed.StateChanged += new EventHandler<StateEventArgs>(m_DataFeed_StateChanged);
                }
            }
        }

        public void Init()
        {
            OnStateChanged();
        }
        #region Private Event Handlers

        /// <summary>
        /// If the call arrives off the UI thread, the handler posts itself back through the main
        /// window's BeginInvoke, so OnStateChanged touches the control only where InvokeRequired is
        /// false.
        /// </summary>
        private void m_DataFeed_StateChanged(object sender, StateEventArgs e) {
            AlveNia.Main.frmMain mainWindow = CommonTypes.Forms.Main;

            if (mainWindow.InvokeRequired) {
                mainWindow.BeginInvoke(new EventHandler<StateEventArgs>(m_DataFeed_StateChanged), new object[]{sender, e});
            } else {
                OnStateChanged();
            }
        }

        private void OnStateChanged() {
            BackColor = GetColorByDataFeedState(m_DataFeed.State);
            
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0} is ", m_DataFeed.Name);
            // A feed named "X" in state Offline gives the tooltip "X is Offline"; any state
            // outside these three cases leaves just "X is ".
            switch (m_DataFeed.State) {
                case DataFeedState.Online:
                    sb.Append("Online");
                    break;
            
                case DataFeedState.Offline:    
                    sb.Append("Offline");
                    break;

                case DataFeedState.NotAvailable:
                    sb.Append("Not Available");
                    break;
            }
            ToolTipText = sb.ToString();
            Text = m_DataFeed.Name;
        }

        #endregion

        #region Private services

        /// <summary>
        /// Starting from the current BackColor means an unlisted state keeps the existing colour.
        /// </summary>
        private Color GetColorByDataFeedState(DataFeedState state) {
            Color label = BackColor;
            switch (state) {
                case DataFeedState.Online:
                    label = Color.Green;
                    break;

                case DataFeedState.Offline:
                    label = Color.Gray;
                    break;

                case DataFeedState.NotAvailable:
                    label = Color.Red;
                    break;
            }

            return label;
        }

        #endregion

        #region Private fields

        private OnlineDataFeed m_DataFeed;

        #endregion


    }
}
