/*
 * Same names and values as barType, so a cast maps members one-to-one.
 */
namespace MiteZo
{
    
    
    public enum __MIDL___MIDL_itf_winsig_0000_0001
    {
        
        btBARS = 1,
        
        btDAYS = 2,
    }
}
