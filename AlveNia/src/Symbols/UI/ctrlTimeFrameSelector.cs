/*
 * A drop-down-only combo box for picking a TimeFrame, listing the primary frames, then a separator
 * item, then the alternative frames. When the selection lands on a string item past index 0, it
 * steps back to the item above. The TimeFrame property reads the selected item and, when set,
 * selects the first matching TimeFrame.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using AlveNia.CommonTypes;
using AlveNia.Symbols.UI;

namespace AlveNia.Symbols.UI
{
	/// <summary>
	/// Summary description for ctrlTimeFrameSelector.
	/// </summary>
	public class ctrlTimeFrameSelector : System.Windows.Forms.ComboBox
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ctrlTimeFrameSelector()
		{
			InitializeComponent();

			DropDownStyle = ComboBoxStyle.DropDownList;

			if (!DesignerDetector.IsComponentInDesignMode(this))
			{
				Items.Clear();
				Items.AddRange(AlveNia.Symbols.TimeFrame.PrimaryTimeFrames);
				Items.Add( TimeFrame.ListSeparator );
				Items.AddRange( TimeFrame.AlternativeTimeFrames );

				// Counts every item including the separator, so 5 primary and 3 alternative frames
				// give 9 and the whole list shows without scrolling.
				MaxDropDownItems = TimeFrame.PrimaryTimeFrames.Length + TimeFrame.AlternativeTimeFrames.Length + 1;

				// The first item is selected before the handler is attached, so this initial
				// change does not go through it.
				SelectedIndex = 0;

				SelectedIndexChanged +=new EventHandler(ctrlTimeFrameSelector_SelectedIndexChanged);
			}
		}

		#region Event Handlers

		private void ctrlTimeFrameSelector_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( Items[SelectedIndex] is string && SelectedIndex > 0 )
			{
				// The handler is detached while changing SelectedIndex so that this change does
				// not re-enter it.
				SelectedIndexChanged-=new EventHandler(ctrlTimeFrameSelector_SelectedIndexChanged);

				// With five primary frames the separator sits at index 5, and choosing it moves
				// the selection to index 4, the last primary frame.
				SelectedIndex-=1;

				SelectedIndexChanged+=new EventHandler(ctrlTimeFrameSelector_SelectedIndexChanged);
			}
		}

		#endregion
	
		#region Public properties

		public TimeFrame TimeFrame
		{
			get { return (TimeFrame)SelectedItem; }
			set
			{
				// Non-TimeFrame entries are skipped but still counted, so idx stays equal to the
				// item's index; if nothing matches, the selection is left unchanged.
				int idx = 0;
				foreach(object item in Items)
				{
					TimeFrame loopTimeFrame = item as TimeFrame;
					if( loopTimeFrame != null && loopTimeFrame.Equals(value) )
					{
						SelectedIndex = idx;
						break;
					}

					idx++;
				}
			}
		}
		
		#endregion



		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
