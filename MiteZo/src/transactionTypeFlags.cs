/*
 * Eight distinct bits, 1 through 128, which together fit in one byte.
 */
namespace MiteZo
{
    
    
    public enum transactionTypeFlags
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
