/*
 * Same members as timeSalesFlags; each value is a distinct power of two, so a combined value is
 * tested per member with (value & member) != 0.
 */
namespace MiteZo
{
    
    
    public enum __MIDL___MIDL_itf_winsig_0000_0008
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
