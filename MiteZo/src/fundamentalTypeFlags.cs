/*
 * Twenty distinct power-of-two bits from 1 to 524288 plus ftfALL, so several fields can be
 * requested in one OR-ed value.
 */
namespace MiteZo
{
    
    
    public enum fundamentalTypeFlags
    {
        
        ftf52HDATE = 1,
        
        ftf52LDATE = 2,
        
        ftf52WHIGH = 4,
        
        ftf52WLOW = 8,
        
        ftfCUSIP = 16,
        
        ftfDIVIDEND = 32,
        
        ftfDIVINT = 64,
        
        ftfEPS = 128,
        
        ftfLISTEXG = 256,
        
        ftfMCAP = 512,
        
        ftfNAME = 1024,
        
        ftfNAV = 2048,
        
        ftfNAICS = 4096,
        
        ftfOPENINT = 8192,
        
        ftfPE = 16384,
        
        ftfSHARES = 32768,
        
        ftfSIC = 65536,
        
        ftfUPCRES = 131072,
        
        ftfXDATE = 262144,
        
        ftfYIELD = 524288,
        
        /// <summary>
        /// As a 32-bit int, -1 has every bit set and so includes every member above.
        /// </summary>
        ftfALL = -1,
    }
}
