/*
 * Five distinct powers of two, so a combined value needs bitwise tests.
 */
namespace MiteZo
{
    
    
    public enum supportFlags
    {
        
        sfCANCEL = 1,
        
        sfCANCELALL = 2,
        
        sfCLOSEPOSITION = 4,
        
        sfCLOSEALLPOSITIONS = 8,
        
        sfCANCELANDREPLACE = 16,
    }
}
