/*
 * tsdNA is 0, so testing (value & tsdNA) never yields true.
 */
namespace MiteZo
{
    
    
    public enum timeSalesDataFlags
    {
        
        tsdNA = 0,
        
        tsdBID = 1,
        
        tsdASK = 2,
        
        tsdTRADE = 4,
    }
}
