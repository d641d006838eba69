/*
 * Same members as expiryFlags, with distinct bit values 1, 2 and 4.
 */
namespace MiteZo
{
    
    
    public enum __MIDL___MIDL_itf_winsig_0000_0004
    {
        
        efDAY = 1,
        
        efGTC = 2,
        
        efIOC = 4,
    }
}
