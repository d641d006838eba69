/*
 * Ten distinct bits: seven from 1 to 64, then three from 256 to 1024; no member uses 128.
 */
namespace MiteZo
{
    
    
    public enum timeSalesFlags
    {
        
        tsfTRADEATASK = 1,
        
        tsfTRADEATBID = 2,
        
        tsfTRADEABOVEASK = 4,
        
        tsfTRADEBELOWBID = 8,
        
        tsfTRADEINSIDE = 16,
        
        tsfQUOTEBID = 32,
        
        tsfQUOTEASK = 64,
        
        tsfFORMTUPTICK = 256,
        
        tsfFORMTDOWNTICK = 512,
        
        tsfFORMT = 1024,
    }
}
