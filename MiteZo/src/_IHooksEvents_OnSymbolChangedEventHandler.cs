/*
 * Callback signature taking one symbol string, marshaled across COM as a BSTR.
 */
namespace MiteZo
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHooksEvents_OnSymbolChangedEventHandler([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol);
}
