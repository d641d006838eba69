/*
 * Same members as topTenTypeFlags; values 1, 2 and 3 are sequential.
 */
namespace MiteZo
{
    
    
    public enum __MIDL___MIDL_itf_winsig_0000_0014
    {
        
        tttfGainers = 1,
        
        tttfLosers = 2,
        
        tttfVolume = 3,
    }
}
