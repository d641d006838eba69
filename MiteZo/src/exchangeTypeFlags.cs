/*
 * Values are sequential: etfNYSE | etfAMEX yields 3, which equals etfNASDAQ.
 */
namespace MiteZo
{
    
    
    public enum exchangeTypeFlags
    {
        
        etfNYSE = 1,
        
        etfAMEX = 2,
        
        etfNASDAQ = 3,
        
        etfOptions = 4,
    }
}
