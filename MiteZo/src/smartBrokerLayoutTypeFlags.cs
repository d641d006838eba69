namespace MiteZo
{
    
    
    /// <summary>
    /// Must keep values matching the MIDL layout enum.
    /// </summary>
    public enum smartBrokerLayoutTypeFlags
    {
        
        sbltDEFAULT = 1,
        
        sbltGAIN = 2,
    }
}
