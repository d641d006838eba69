/*
 * Base class for flat buttons that display one bar series drawing object and repaint whenever that
 * object reports a change. Setting DrawingObject moves the two event subscriptions from the
 * previous object to the new one. Both handlers only call Refresh, so subclasses read every value
 * they paint from the current DrawingObject. An unbound button, with DrawingObject null, has no
 * subscriptions, and the subclasses then skip their own drawing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AlveNia.CommonTypes.Controls;
using AlveNia.Charts.Core;

namespace AlveNia.Charts.UI.BarSeriesPanel
{
    /// <summary>
    /// Summary description for BSFlatButton.
    /// </summary>
    public abstract class BSFlatButton : FlatButton
    {
        #region Properties

        #region DrawingObject

        /// <summary>
        /// The bound series; null means the button is unbound.
        /// </summary>
        BarSeriesDO m_DrawingObject = null;

        public BarSeriesDO DrawingObject
        {
            get { return m_DrawingObject; }
            set
            {
                // Returning on the same object keeps the handlers from being attached a second
                // time, which would make every change refresh the button twice.
                if (m_DrawingObject == value) return;

                // Detaching from the old object before switching stops it from repainting this
                // button after it has been replaced, and its events no longer hold a reference to
                // the button.
                if (m_DrawingObject != null)
                {
                    // A freshly created delegate removes the earlier one because delegate equality
                    // compares target and method.
                    m_DrawingObject.PropertiesChanged -= new EventHandler(DrawingObject_BarSeriesInfoChanged);
                    m_DrawingObject.DrawingInfoChanged -= new EventHandler(m_DrawingObject_DrawingInfoChanged);
                }
                m_DrawingObject = value;
                // Null is accepted and simply leaves the button without subscriptions.
                if (m_DrawingObject != null)
                {
                    m_DrawingObject.PropertiesChanged += new EventHandler(DrawingObject_BarSeriesInfoChanged);
                    m_DrawingObject.DrawingInfoChanged += new EventHandler(m_DrawingObject_DrawingInfoChanged);
                }
            }
        }

        #endregion DrawingObject
        #endregion //Properties

        #region Ctor/Dctor
        protected BSFlatButton()
        {
        }
        #endregion //Ctor/Dctor

        #region Event Handlers
        /// <summary>
        /// Repaints only; the paint code reads the changed values from DrawingObject itself.
        /// </summary>
        void m_DrawingObject_DrawingInfoChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        void DrawingObject_BarSeriesInfoChanged(object sender, EventArgs e)
        {
            Refresh();
        }
        #endregion //Event Handlers

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion //Private Implementation

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Designer Generated Method

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion
    }
}
