/*
 * Sequential values 1 to 21 plus 255, not bits, so compare with equality.
 */
namespace MiteZo
{
    
    
    public enum windowTypeFlags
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
        
        /// <summary>
        /// 255 lies outside the 1 to 21 run, so a range check on 1 to 21 excludes it.
        /// </summary>
        wtfUNKNOWN = 255,
    }
}
