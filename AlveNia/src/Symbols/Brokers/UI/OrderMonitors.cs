/*
 * Two tool strip items for orders. A label shows "order status: value" through the status viewer.
 * A combo box lists every order type with the first selected, and its selection is read and set as
 * an order type.
 */
using System;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using AlveNia.Symbols.Brokers;
using Tradecision;

namespace AlveNia.Symbols.Brokers.UI
{
    class OrderStatusMonitor : ToolStripLabel
	{
		public OrderStatusMonitor()
		{
			Text=SymbolDescr.OrderStatus;			
		}		

		public EOrderStatus OrderStatus
		{
			set
			{
				EOrderStatusViewer os = new EOrderStatusViewer(value);
                string s = os.ToString();
				this.Text=string.Format("{0}: {1}",SymbolDescr.OrderStatus, s);
			}
		}	

		public void CleanUp()
		{}
	}

    class OrderTypeSelector : ToolStripComboBox
	{
		public OrderTypeSelector()
		{
			if (DesignMode==false)
			{
                foreach (EOrderType type in Enum.GetValues(typeof(EOrderType)))
					Items.Add(new OrderTypeViewer(type));
				if (Items.Count>0) SelectedIndex=0;
			}
		}

		public EOrderType OrderType
		{
            get { return (SelectedItem as OrderTypeViewer).Type; }
			set 
			{				
				// index counts every item, so it stays aligned with SelectedIndex; if no item has
				// the type, the selection is left unchanged.
				int index=0;
				foreach(object o in Items)
				{
                    OrderTypeViewer oType = o as OrderTypeViewer;
					if (oType!=null && oType.Type==value) 
					{
						SelectedIndex=index;
						break;
					}   
					index++;
				}
			}
		}
	}
}
