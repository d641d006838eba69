/*
 * Four distinct bit values: 1, 2, 4 and 8.
 */
namespace MiteZo
{
    
    
    public enum orderTypeFlags
    {
        
        otfMARKET = 1,
        
        otfLIMIT = 2,
        
        otfSTOP = 4,
        
        otfSTOPLIMIT = 8,
    }
}
