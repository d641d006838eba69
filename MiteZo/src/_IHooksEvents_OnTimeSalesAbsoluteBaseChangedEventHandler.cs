/*
 * Callback signature taking two ints, lHandle and lBaseDelta, hidden from COM export.
 */
namespace MiteZo
{
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IHooksEvents_OnTimeSalesAbsoluteBaseChangedEventHandler(int lHandle, int lBaseDelta);
}
