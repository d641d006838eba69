/*
 * Same members as transactionTypeFlags: eight distinct powers of two from 1 to 128, all fitting in
 * one byte.
 */
namespace MiteZo
{
    
    
    public enum __MIDL___MIDL_itf_winsig_0000_0006
    {
        
        ttfBUY = 1,
        
        ttfSELL = 2,
        
        ttfSHORT = 4,
        
        ttfBUYOPEN = 8,
        
        ttfSELLCLOSE = 16,
        
        ttfSELLOPEN = 32,
        
        ttfBUYCLOSE = 64,
        
        ttfCOVER = 128,
    }
}
