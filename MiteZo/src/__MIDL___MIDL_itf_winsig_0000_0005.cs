/*
 * Same members as placeOrderFlags: values 1, 2 and 255.
 */
namespace MiteZo
{
    
    
    public enum __MIDL___MIDL_itf_winsig_0000_0005
    {
        
        pofNORMAL = 1,
        
        pofOCA = 2,
        
        pofUNKNOWN = 255,
    }
}
