/*
 * A drop-down list that offers every ExchangeType except UNKNOWN and returns the chosen value.
 */
using System;
using System.Windows.Forms;

namespace AlveNia.Lamps.UI
{
    internal class ctrlSelectExchange : System.Windows.Forms.ComboBox
    {
        public ctrlSelectExchange()
        {
            // DropDownList blocks typed text, so SelectedItem is either an added item or null.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public void InitItems()
        {
            this.Items.Clear();
            foreach (ExchangeType exch in Enum.GetValues(typeof(ExchangeType)))
            {
                if (exch == ExchangeType.UNKNOWN) continue;
                Items.Add(exch);
            }
            // If the enum had no value besides UNKNOWN, the list would be empty and this
            // assignment would throw.
            SelectedIndex = 0;
        }

        public ExchangeType Exchange
        {
            // Before InitItems runs, SelectedItem is null, and this cast throws.
            get { return (ExchangeType)SelectedItem; }
        }
    }
}
