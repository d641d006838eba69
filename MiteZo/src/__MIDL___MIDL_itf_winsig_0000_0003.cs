/*
 * Same members as supportFlags; each value is a distinct power of two, so values combine with OR.
 */
namespace MiteZo
{
    
    
    public enum __MIDL___MIDL_itf_winsig_0000_0003
    {
        
        sfCANCEL = 1,
        
        sfCANCELALL = 2,
        
        sfCLOSEPOSITION = 4,
        
        sfCLOSEALLPOSITIONS = 8,
        
        sfCANCELANDREPLACE = 16,
    }
}
