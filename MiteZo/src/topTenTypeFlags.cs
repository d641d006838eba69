namespace MiteZo
{
    
    
    /// <summary>
    /// Sequential, not bits; mirror of the MIDL top-ten enum.
    /// </summary>
    public enum topTenTypeFlags
    {
        
        tttfGainers = 1,
        
        tttfLosers = 2,
        
        tttfVolume = 3,
    }
}
