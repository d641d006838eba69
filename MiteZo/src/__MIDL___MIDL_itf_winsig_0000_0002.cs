/*
 * Same names and values as barFlags, so casts keep each member.
 */
namespace MiteZo
{
    
    
    public enum __MIDL___MIDL_itf_winsig_0000_0002
    {
        
        bfBIDASK = 1,
        
        bfTRADE = 2,
    }
}
