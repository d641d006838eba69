/*
 * Values 1 and 2 are distinct bits, so both can combine into 3.
 */
namespace MiteZo
{
    
    
    public enum barFlags
    {
        
        bfBIDASK = 1,
        
        bfTRADE = 2,
    }
}
