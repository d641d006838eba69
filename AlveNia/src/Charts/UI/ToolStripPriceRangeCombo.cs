namespace AlveNia.Charts.UI {
	using System;
    using System.Windows.Forms;

    /// <summary>
    /// Hosts a PriceRangeCombo on a ToolStrip and passes its properties and selection events
    /// through.
    /// </summary>
    public class ToolStripPriceRangeCombo : ToolStripControlHost {

        public ToolStripPriceRangeCombo()
            : base(new PriceRangeCombo()) {
        }

		public PriceRangeCombo PriceRangeComboControl {
			// Returns null if the hosted control is not a PriceRangeCombo, which makes the
			// forwarding properties throw.
			get{ return Control as PriceRangeCombo; }
		}

		public AlveNia.Symbols.Data.PriceRange PriceRange {
			get{ return PriceRangeComboControl.PriceRange; }
			set{ PriceRangeComboControl.PriceRange = value;} 
		}

		public PriceRangeCombo.PeriodicityType Periodicity
		{
			get { return PriceRangeComboControl.Periodicity; }
			set { PriceRangeComboControl.Periodicity = value; }
		}

		public int MaxDropDownItems {
			get{ return PriceRangeComboControl.MaxDropDownItems; }
			set{ PriceRangeComboControl.MaxDropDownItems = value;} 
		}

		public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// Re-raises the inner combo's event with the original sender, so handlers get the
        /// PriceRangeCombo and not this host.
        /// </summary>
        public void OnSelectedIndexChanged(Object sender, EventArgs e)
        {
			if (SelectedIndexChanged != null)
				SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// The host calls this when a control is attached; Unsubscribe must remove the same handler
        /// so a detached combo keeps no reference to this item.
        /// </summary>
        protected override void OnSubscribeControlEvents(Control c) {
            // Call the base class so it can subscribe to its internal events.
            base.OnSubscribeControlEvents(c);
            // Cast the control to a PriceRangeCombo control.
            PriceRangeCombo priceRangeCombo = (PriceRangeCombo)c;

			priceRangeCombo.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
        }
        protected override void OnUnsubscribeControlEvents(Control c) {
            // Call the base class so it can Unsubscribe to its events.
            base.OnUnsubscribeControlEvents(c);
            // Cast the control to a bar type Priceranage control.
            PriceRangeCombo priceRangeCombo = (PriceRangeCombo)c;
			// Remove the SelectedIndexChanged event handler OnSelectedIndexChanged method
			priceRangeCombo.SelectedIndexChanged -= new EventHandler(OnSelectedIndexChanged);
		}


    }
}
