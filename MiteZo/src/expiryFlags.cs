/*
 * Bit values 1, 2 and 4, each distinct from the others.
 */
namespace MiteZo
{
    
    
    public enum expiryFlags
    {
        
        efDAY = 1,
        
        efGTC = 2,
        
        efIOC = 4,
    }
}
