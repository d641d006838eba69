namespace MiteZo
{
    
    
    /// <summary>
    /// Same members as timeSalesDataFlags; tsdNA is 0, the value with no bits set.
    /// </summary>
    public enum __MIDL___MIDL_itf_winsig_0000_0007
    {
        
        tsdNA = 0,
        
        tsdBID = 1,
        
        tsdASK = 2,
        
        tsdTRADE = 4,
    }
}
