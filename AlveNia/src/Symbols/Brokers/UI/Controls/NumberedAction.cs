/*
 * An action whose text gets a count appended, such as "Orders (3)", and returns to its plain text
 * at 0.
 */
using System;
using Crad.Windows.Forms.Actions;
using System.Windows.Forms;

namespace AlveNia.Symbols.Brokers.UI.Controls
{
    class NumberedAction : Crad.Windows.Forms.Actions.Action
    {
        string m_InitialText;

        public NumberedAction()
        {

        }

        public int NumberOfElements
        {
            set
            {
                // The text seen at the first set is kept as the base, so later Text changes are
                // not picked up.
                if (m_InitialText == null)
                    m_InitialText = Text;
                if (value == 0)
                    Text = m_InitialText;
                else
                    Text = string.Format("{0} ({1})", m_InitialText, value);
            }
        }
    }
}
