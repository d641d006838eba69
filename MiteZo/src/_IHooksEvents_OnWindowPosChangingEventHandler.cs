/*
 * Callback signature again taking ints hWND and hParentWnd plus a windowTypeFlags value carrying
 * its COM alias name.
 */
namespace MiteZo
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHooksEvents_OnWindowPosChangingEventHandler(
                int hWND, 
                int hParentWnd, 
                [System.Runtime.InteropServices.ComAliasNameAttribute("MiteZo.windowTypeFlags")] MiteZo.windowTypeFlags wtf);
}
