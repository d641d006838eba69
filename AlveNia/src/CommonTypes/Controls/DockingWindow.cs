using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.ComponentModel;

namespace AlveNia.CommonTypes.Controls
{
	/// <summary>
	/// Basic docking window class for AlveNia
	/// </summary>
	public class DockingWindow : DockContent
	{
		/// <summary>
		/// -1 turns off first-show sizing. Any other value is the wanted width in pixels, turned
		/// into a share of the dock panel.
		/// </summary>
		protected int m_DefaultWidth = -1;	// -1 means not to auto-size
		private bool m_bWasDisplayed = false;	// did the application display it 1 time already ?
		private System.ComponentModel.IContainer components = null;

		#region Constructors / Destructor
		
		/// <summary>
		/// Default constructor for an AlveNia docking Window
		/// </summary>
		public DockingWindow()
		{
			InitializeComponent();
			SuspendLayout();
			DockAreas = DockAreas.Float | DockAreas.DockTop | DockAreas.DockLeft
				| DockAreas.DockBottom | DockAreas.DockRight;
			DockPadding.Bottom = 3;
			DockPadding.Top = 3;
			HideOnClose = true;
			ShowHint = DockState.DockRight;		// By default, these appear on the right side
			ResumeLayout(false);
			VisibleChanged += new EventHandler(DockingWindow_VisibleChanged);
		}

		private void DockingWindow_VisibleChanged(object sender, EventArgs e)
		{
			// This runs on every show and hide, so the global form checks are refreshed both ways.
			if (!DesignMode)
				Forms.Main.UpdateGlobalFormChecks();

			// Do this work only on the first time the window is shown
			//
			if (Visible && !m_bWasDisplayed)
			{
				// Note that this will change after
				// the window was displayed once
				// already !
				m_bWasDisplayed = true;

				if (m_DefaultWidth != -1)
				{
					// Get the ratio of the size we want vs the current window size
					double dRatio = (double)m_DefaultWidth / (double)DockPanel.Width;
					// Only a narrower-than-panel width is applied. A zero-width panel gives an
					// infinite ratio and is skipped. Example: 190 / 950 = 0.2.
					if (dRatio < 1.0)
					{
						// Only left and right docking are resized. Floating, top and bottom
						// windows keep their size.
						switch (DockState)
						{
							case DockState.DockLeft:
								DockPanel.DockLeftPortion = dRatio;
								break;
							case DockState.DockRight:
								DockPanel.DockRightPortion = dRatio;
								break;
						}
					}
				}
			}
		}

		#endregion

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
		}

		/// <summary>
		/// Text for the docking window
		/// </summary>
		/// <remarks>Setting this sets the Tab Text too</remarks>
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
				// The tab caption follows the window text, so setting Text alone updates both.
				base.TabText = value;
			}
		}

		#region VS Generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && this.components != null )
			{
				this.components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			// 
			// DockingWindow
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
		#endregion
	}
}
