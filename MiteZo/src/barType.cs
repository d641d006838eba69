/*
 * Two sequential members, btBARS as 1 and btDAYS as 2.
 */
namespace MiteZo
{
    
    
    public enum barType
    {
        
        btBARS = 1,
        
        btDAYS = 2,
    }
}
