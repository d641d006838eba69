/*
 * Same members as smartBrokerLayoutTypeFlags, with values 1 and 2.
 */
namespace MiteZo
{
    
    
    public enum __MIDL___MIDL_itf_winsig_0000_0011
    {
        
        sbltDEFAULT = 1,
        
        sbltGAIN = 2,
    }
}
