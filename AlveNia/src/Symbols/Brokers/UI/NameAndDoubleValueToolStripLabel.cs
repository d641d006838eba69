/*
 * Tool strip labels that show "name: value", with the value formatted by DoubleValueViewer. A base
 * class builds the text; Ask, Bid and Account labels derive from it, plus a coloured variant used
 * for unrealized P/L. Subclasses set their name in the constructor through BaseInit, which also
 * shows 0, and forward their own setter to DoubleValue.
 */
using System.Windows.Forms;

namespace AlveNia.Symbols.Brokers.UI
{
    class NameAndDoubleValueToolStripLabel : ToolStripLabel
    {
        string m_NameText = string.Empty;

        public NameAndDoubleValueToolStripLabel()
        {}

        protected void BaseInit(string name)
        {
            m_NameText = name;            
            // DoubleValue is virtual, so in a coloured subclass this first 0 already sets the
            // green colour.
            DoubleValue = 0;
        }

        protected virtual double DoubleValue
        {
            set
            {
                Text = string.Format("{0}: {1}", m_NameText, new DoubleValueViewer(value));                
            }
        }
    }    

    class AskMonitor : NameAndDoubleValueToolStripLabel
    {        
        public AskMonitor()
        {
            // In the designer BaseInit is skipped, so the name stays empty and no value text is
            // set.
            if (DesignMode == false)
                BaseInit("Ask");
        }

        public double Ask
        {
            set
            {
                base.DoubleValue = value;
            }
        }
    }

    class BidMonitor : NameAndDoubleValueToolStripLabel
    {        
        public BidMonitor()
        {
            if (DesignMode == false)
                BaseInit("Bid");
        }

        public double Bid
        {
            set
            {
                base.DoubleValue = value;
            }
        }
    }

    class ColoredNameAndDoubleValueToolStripLabel : NameAndDoubleValueToolStripLabel
    {
        public ColoredNameAndDoubleValueToolStripLabel()
        {}

        protected override double DoubleValue
        {
            set
            {
                // Negative values turn red and zero or positive ones green, so -12.5 shows in red.
                if (value < 0)
                    ForeColor = System.Drawing.Color.Red;
                else
                    ForeColor = System.Drawing.Color.Green;
                base.DoubleValue = value;
            }
        }
    }

    class UnrealizedPLMonitor : ColoredNameAndDoubleValueToolStripLabel
    {
        public UnrealizedPLMonitor()
        {
            if (DesignMode == false)
                BaseInit("Unrealized P/L");
        }

        public double UnrealizedPL
        {
            set
            {
                // base.DoubleValue here is the coloured override, so P/L values get their colour
                // before the text is set.
                base.DoubleValue = value;
            }
        }
    }
    
    class AccountMonitor : NameAndDoubleValueToolStripLabel
    {
        public AccountMonitor()
        {
            if (DesignMode == false)
                BaseInit("Account");
        }
		
		public double Account
        {
            set
            {
                base.DoubleValue = value;
            }
        }
    }
}
