/*
 * Callback signature taking a single int lHandle, excluded from COM export.
 */
namespace MiteZo
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHooksEvents_OnTimeSalesChangedEventHandler(int lHandle);
}
