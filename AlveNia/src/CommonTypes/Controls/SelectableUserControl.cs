/*
 * A user control that keeps a selected flag and, while selected, draws a one-pixel border in the
 * control-dark colour inside its client area. Changing Selected raises SelectedChanged and then
 * invalidates the control so OnPaint redraws with or without the border.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlveNia.CommonTypes.Controls
{
	public class SelectableUserControl : UserControl
	{
		public SelectableUserControl()
		{}

		#region Events
		private EventHandler SelectedChangedHandler;
		public event EventHandler SelectedChanged
		{
			add { SelectedChangedHandler = (EventHandler)Delegate.Combine(SelectedChangedHandler, value); }
			remove { SelectedChangedHandler = (EventHandler)Delegate.Remove(SelectedChangedHandler, value); }
		}
		#endregion
		
		#region Protected Data Members

		protected bool		m_Selected = false; 
		protected Pen		m_SelectionPen = new Pen(Color.FromKnownColor(KnownColor.ControlDark)); 

		#endregion 

		#region Public Properties 

		public bool Selected 
		{ 
			get { return m_Selected; } 
			set
			{
				// The guard stops a repeated assignment of the same value from raising the event
				// or repainting.
				if(m_Selected != value)
				{
					m_Selected = value;
					OnSelectedChanged(EventArgs.Empty);
					this.Invalidate();
				}
			}
		} 
		#endregion  
      
		#region OnPaint Override  
      
		protected override void OnPaint(PaintEventArgs e) 
		{ 
			base.OnPaint (e); 
                
			if(m_Selected) 
			{ 
				Rectangle rect = this.ClientRectangle; 
				// DrawRectangle covers one extra pixel on the right and bottom, so a 100x50 client
				// area gives a 99x49 rectangle that stays fully visible.
				Rectangle selrect = new Rectangle(rect.X,rect.Y,rect.Width-1,rect.Height-1); 
                  
				e.Graphics.DrawRectangle(m_SelectionPen,selrect); 
			} 
		} 

		protected virtual void OnSelectedChanged(EventArgs e)
		{
			if (SelectedChangedHandler != null)
				SelectedChangedHandler(this, e);
		}

		#endregion 
	} 
}
