/*
 * Same members as windowTypeFlags. Its values run in sequence from 1 to 21, plus 255, so they are
 * not separate bits, and a value must be compared for equality rather than tested with bitwise
 * AND. For example, wtfBASICCHART (2) | wtfADVANCEDCHART (3) gives 3.
 */
namespace MiteZo
{
    
    
    public enum __MIDL___MIDL_itf_winsig_0000_0010
    {
        
        wtfQUOTEWINDOW = 1,
        
        wtfBASICCHART = 2,
        
        wtfADVANCEDCHART = 3,
        
        wtfFORMULAEDITOR = 4,
        
        wtfDETAIL = 5,
        
        wtfMARKETDEPTH = 6,
        
        wtfPORTFOLIO = 7,
        
        wtfOPTIONS = 8,
        
        wtfINTERNET = 9,
        
        wtfSTORY = 10,
        
        wtfSUMMARY = 11,
        
        wtfOBCVIEW = 12,
        
        wtfCHAT = 13,
        
        wtfQUOTEBOARD = 14,
        
        wtfTIMESALES = 15,
        
        wtfMARKETPROFILE = 16,
        
        wtfGBTICKET = 17,
        
        wtfTICKER = 18,
        
        wtfHEADLINES = 19,
        
        wtfHEADLINESEXTERNAL = 20,
        
        wtfFOREXBOARD = 21,
        
        wtfUNKNOWN = 255,
    }
}
