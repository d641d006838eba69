using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AlveNia.CommonTypes.Controls;

using AlveNia.Main;

namespace AlveNia.Charts.Relativity
{
	/// <summary>
	/// Docking window hosting the Relativity Panel
	/// for AlveNia
	/// </summary>
	public class frmRelativityPanel : DockingWindow, IHelpProvided
	{

		private ctrlRelativityPanel ctrlRelativityPanel1;

		private System.ComponentModel.IContainer components = null;

		#region Construction

		public frmRelativityPanel()
		{
            InitializeComponent();

            if (!CommonTypes.DesignerDetector.IsComponentInDesignMode(this))
			{
				// Left at -1 in the designer, so no auto-sizing happens there. 190 pixels is
				// applied on first display.
				m_DefaultWidth = 190;
			}

			// If we don't have access to the feature, don't
			// show anything
			if ( !Program.CheckFunction(LicenseLib.ProductOptions.RelativityPanelAccess, false) )
			{
				// Runs after InitializeComponent so the child controls exist. The window still
				// shows, but empty.
				foreach (Control c in Controls)
					c.Visible = false;	
			}
		}

		#endregion
		#region public interface

		/// <summary>
		/// Returns the general help for the Relativity Panel
		/// </summary>
		/// <value></value>
		public string HelpKeyword
		{
            get { return "understanding_the_relativity_panel.htm"; }
		}


		#endregion

		#region VS Generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRelativityPanel));
			this.ctrlRelativityPanel1 = new AlveNia.Charts.Relativity.ctrlRelativityPanel();
			this.SuspendLayout();
			// 
			// ctrlRelativityPanel1
			//
			this.ctrlRelativityPanel1.BackColor = System.Drawing.Color.White;
			this.ctrlRelativityPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctrlRelativityPanel1.Location = new System.Drawing.Point(0, 3);
			this.ctrlRelativityPanel1.Name = "ctrlRelativityPanel1";
			this.ctrlRelativityPanel1.Size = new System.Drawing.Size(292, 267);
			this.ctrlRelativityPanel1.TabIndex = 0;
			// 
			// frmRelativityPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Controls.Add(this.ctrlRelativityPanel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmRelativityPanel";
			this.ShowInTaskbar = false;
			this.TabText = "Relativity Panel";
			this.Text = "Relativity Panel";
			this.ResumeLayout(false);

		}
		#endregion


		#endregion // VS Generated code

	}
}
