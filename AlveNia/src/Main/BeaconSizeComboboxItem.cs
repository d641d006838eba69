/*
 * Wraps a BeaconSize so a combobox shows its EnumElementNameAttribute name, while the Size
 * property still returns the enum value.
 */
using AlveNia.CommonTypes.Attributes;

namespace AlveNia.Main
{
	public class BeaconSizeComboboxItem
	{
		BeaconSize m_Size;

		public BeaconSizeComboboxItem(BeaconSize size)
		{
			m_Size = size;
		}

		public BeaconSize Size	{get {return m_Size;}}

		public override string ToString()
		{
			return EnumElementNameAttribute.GetName(m_Size);
		}
	}	
}
