/*
 * Values 1, 2 and 255; 255 sits apart from the low values.
 */
namespace MiteZo
{
    
    
    public enum placeOrderFlags
    {
        
        pofNORMAL = 1,
        
        pofOCA = 2,
        
        pofUNKNOWN = 255,
    }
}
