/*
 * Callback signature taking a BSTR-marshaled symbol string plus int parameters lGroupNum and
 * crGroupColor, hidden from COM export.
 */
namespace MiteZo
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHooksEvents_OnSymbolGroupChangeEventEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol, int lGroupNum, int crGroupColor);
}
