/*
 * Callback signature taking ints hWND and hParentWnd plus a windowTypeFlags value, tagged with the
 * COM alias MiteZo.windowTypeFlags.
 */
namespace MiteZo
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHooksEvents_OnWindowClosingEventHandler(
                int hWND, 
                int hParentWnd, 
                [System.Runtime.InteropServices.ComAliasNameAttribute("MiteZo.windowTypeFlags")] MiteZo.windowTypeFlags wtf);
}
