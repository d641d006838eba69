using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlveNia.CommonTypes.Controls
{
	/// <summary>
	/// Button that leaves the parent's background showing and draws only a black frame when
	/// hovered, plus a white fill when pressed.
	/// </summary>
	public class TransparentButton : Button
	{
		private System.ComponentModel.IContainer components = null;

		bool m_bMouseHovers = false;
		bool m_bPressed = false;

		public TransparentButton()
		{
			InitializeComponent();
		}

		protected override void OnPaint(PaintEventArgs pe) 
		{ 
			Graphics g = pe.Graphics; 
			
			//
			// Fill button background (actually parent form background) with transparent color.
			//
		
			Rectangle Rect = ClientRectangle; 
			// Alpha 0 gives a fully transparent fill, so the default button face is not drawn.
			Color BackCol = Color.FromArgb(0,Color.White);
			g.FillRectangle(new SolidBrush(BackCol), Rect); 
			
			Pen p;
			//
			// Checked.
			//
			if(m_bPressed)
			{
				p = new Pen(Color.Black);
				// The pressed look fills the whole client area before the frame is drawn, so the
				// frame stays on top.
				g.FillRectangle(new SolidBrush(Color.White), Rect);
				g.DrawRectangle(p, Rect);
			}
		
			//
			// Button.
			//
			if(m_bMouseHovers)
			{
				p = new Pen(Color.Black);
				g.DrawRectangle(p, Rect);
			}

		} 
		


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			// 
			// TransparentButton
			// 
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
