/*
 * Same members as exchangeTypeFlags; values 1 to 4 are sequential, not bits.
 */
namespace MiteZo
{
    
    
    public enum __MIDL___MIDL_itf_winsig_0000_0013
    {
        
        etfNYSE = 1,
        
        etfAMEX = 2,
        
        etfNASDAQ = 3,
        
        etfOptions = 4,
    }
}
