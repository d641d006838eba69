/*
 * Same members as orderTypeFlags, with bit values 1, 2, 4 and 8.
 */
namespace MiteZo
{
    
    
    public enum __MIDL___MIDL_itf_winsig_0000_0009
    {
        
        otfMARKET = 1,
        
        otfLIMIT = 2,
        
        otfSTOP = 4,
        
        otfSTOPLIMIT = 8,
    }
}
