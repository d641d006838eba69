/*
 * Callback signature with the same parameters as the closing handler: ints hWND and hParentWnd
 * plus a windowTypeFlags value.
 */
namespace MiteZo
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHooksEvents_OnWindowOpenEventHandler(
                int hWND, 
                int hParentWnd, 
                [System.Runtime.InteropServices.ComAliasNameAttribute("MiteZo.windowTypeFlags")] MiteZo.windowTypeFlags wtf);
}
