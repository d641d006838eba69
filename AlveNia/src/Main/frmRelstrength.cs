/*
 * Docked window, shown on the left by default, that hosts a RelStrengthControl and forwards most
 * calls to it. A license check on the InflationMap option decides whether the control is actually
 * on the form; without it the control is removed, MainMenu returns the form's own hidden one-item
 * menu, and that item's click repeats the check with true as its second argument. LoadFromStream
 * and Read_v1 each build a replacement control, dispose the old one and attach the new one only
 * when licensed; SaveToStream and Write are their counterparts.
 */
using System;
using System.Windows.Forms;
using AlveNia.CommonTypes.Controls;
using WeifenLuo.WinFormsUI.Docking;
using AlveNia.RelStrength;
using AlveNia.Symbols;
using System.IO;
using System.Collections.Generic;
using ReadWriteLib;

namespace AlveNia.Main
{
    public partial class frmRelstrength : DockingWindow, IfrmRelativeStrength, IChildWindowInfo, IHelpProvided, IReadWritable
    {
        public frmRelstrength()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                relStrengthControl1.InitializeDefault();
                m_DefaultWidth = 250;

                // The control is still created and initialised when the check fails; it is only
                // taken off the form, so delegating members keep working on it.
                if (!Program.CheckFunction(LicenseLib.ProductOptions.InflationMap, false))
                    this.Controls.Remove(relStrengthControl1);
            }

            this.ShowHint = DockState.DockLeft;
        }

        public void SetSymbols(List<ISymbol> from_list, List<ISymbol> to_list)
        {
            relStrengthControl1.SetSymbols(from_list, to_list);
        }

        public void SetExternalSymbols(System.Collections.Generic.IList<ISymbol> externalLIst)
        {
            relStrengthControl1.SetExternalSymbols(externalLIst);
        }

        public MenuStrip MainMenu
        {
            get
            {
                // Falls back to the form's own menu, whose item uses MergeAction.MatchOnly, when
                // the option is not licensed.
                if (!Program.CheckFunction(LicenseLib.ProductOptions.InflationMap, false))
                    return menuStrip1;
                else
                    return relStrengthControl1.MainMenu;
            }
        }

        public ToolStrip MyToolStrip
        {
            get { return relStrengthControl1.MyToolStrip; }
        }

        public void PropertyChanged()
        {
            relStrengthControl1.PropertyChanged();
        }

        #region IChildWindowInfo Members

        public string WindowGroup
        {
            get { return "Influence Map"; }
        }

        public System.Collections.Generic.IList<ISymbol> Symbols
        {
            // A new empty list on each call; this window reports no symbols.
            get { return new List<ISymbol>(); }
        }
        #endregion

        public void SaveToStream(Stream file)
        {
            relStrengthControl1.SaveToStream(file);
        }

        /// <summary>
        /// If the stream constructor throws, the old control stays in place. Otherwise the field is
        /// swapped even when unlicensed, so later calls reach the new control although it is not
        /// shown. The finally block resumes layout on the early return too.
        /// </summary>
        public void LoadFromStream(Stream file)
        {
            try
            {
                this.SuspendLayout();
                RelStrengthControl newControl = new RelStrengthControl(file);

                this.Controls.Remove(relStrengthControl1);
                this.relStrengthControl1.Dispose();

                // Anchored on all four sides with a fixed position and minimum size, unlike
                // Read_v1, which docks the control to fill.
                newControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
                newControl.Location = new System.Drawing.Point(0, -2);
                newControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
                newControl.MinimumSize = new System.Drawing.Size(620, 359);
                newControl.Name = "relStrengthControl1";
                newControl.Size = new System.Drawing.Size(709, 491);
                newControl.TabIndex = 0;
                relStrengthControl1 = newControl;

                if (!Program.CheckFunction(LicenseLib.ProductOptions.InflationMap, false))
                    return;
    
                this.Controls.Add(this.relStrengthControl1);
            }
            finally
            {
                this.ResumeLayout(false);
            }
        }

        private void frmRelstrength_VisibleChanged(object sender, EventArgs e)
        {
            relStrengthControl1.VisibilityIsChanged(this.Visible);
        }

        public string HelpKeyword
        {
            get { return "influence_map.htm"; }
        }
        #region IReadWritable Members

        /// <summary>
        /// Created lazily on first access to RW_Helper.
        /// </summary>
        ReadWriteHelper m_RW;

        public ReadWriteHelper RW_Helper
        {
            get
            {
                if (m_RW == null)
                {
                    m_RW = new ReadWriteHelper(this);
                }
                return m_RW;
            }
        }

        public RW_Version RW_Version
        {
            // Version 1 pairs with Read_v1.
            get { return new RW_Version(1); }
        }

        #endregion

        #region IReadWritable Members

        public void Read_v1(ReadWriter rw)
        {
            try
            {
                this.SuspendLayout();
                // Reads the entry Write stores under "Control"; the key strings must match.
                RelStrengthControl newControl = rw.CreateAndRead<RelStrengthControl>("Control");

                this.Controls.Remove(relStrengthControl1);
                this.relStrengthControl1.Dispose();

                // Docked to fill, matching the designer layout of the original control.
                newControl.Dock = DockStyle.Fill;
                newControl.Location = new System.Drawing.Point(0, 0);
                newControl.Size = new System.Drawing.Size(624, 586);
                newControl.Name = "relStrengthControl1";
                newControl.TabIndex = 0;
                relStrengthControl1 = newControl;

                if (!Program.CheckFunction(LicenseLib.ProductOptions.InflationMap, false))
                    return;

                this.Controls.Add(this.relStrengthControl1);
            }
            finally
            {
                this.ResumeLayout(false);
            }
        }

        public void Write(ReadWriter rw)
        {
            rw.Write("Control", relStrengthControl1);
        }

        #endregion

        private void influenceMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only runs the license check with true as its second argument; nothing follows in
            // either outcome.
            if (!Program.CheckFunction(LicenseLib.ProductOptions.InflationMap, true))
                return;

        }
    }
}
