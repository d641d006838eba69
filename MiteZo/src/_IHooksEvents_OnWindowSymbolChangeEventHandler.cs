/*
 * Callback signature like the window open and closing handlers, but with a symbol string,
 * marshaled as a BSTR, placed between hParentWnd and the windowTypeFlags value; ComVisible(false)
 * keeps it out of COM type export.
 */
namespace MiteZo
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHooksEvents_OnWindowSymbolChangeEventHandler(
                int hWND, 
                int hParentWnd, 
                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sSymbol, 
                [System.Runtime.InteropServices.ComAliasNameAttribute("MiteZo.windowTypeFlags")] MiteZo.windowTypeFlags wtf);
}
