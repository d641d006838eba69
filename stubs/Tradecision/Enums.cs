// Stands in for the enums of the Tradecision broker type library (the COM interface between a
// trading program and a broker bridge), which can't be had. Only the members the callers use.

namespace Tradecision
{
    /// <summary>Kind of an order.</summary>
    public enum EOrderType
    {
        MARKET,
        LIMIT,
        STOP,
        STOP_LIMIT
    }

    /// <summary>State of an order as the broker reports it.</summary>
    public enum EOrderStatus
    {
        OS_UnknownStatus,
        OS_BrokerPlacingAndAcknowledgingOrder,
        OS_PartiaExecuted,
        OS_Executed,
        OS_Cancelled,
        OS_Rejected
    }

    /// <summary>How long an order stays in force.</summary>
    public enum ETimeInForce
    {
        inforGTC,
        inforGTD,
        inforDAY
    }

    /// <summary>Category of the traded instrument.</summary>
    public enum ESymbolCategory
    {
        SC_Stock,
        SC_Index,
        SC_Future,
        SC_Forex
    }

    /// <summary>The order signal: side of the trade and whether it opens or closes a position.</summary>
    public enum VelleMex
    {
        vellemexBuyToOpen,
        vellemexSellToClose,
        vellemexSellToOpen,
        vellemexBuyToCover
    }

    /// <summary>Kind of a message the bridge shows to the user.</summary>
    public enum EMessageTypes
    {
        EMT_Error,
        EMT_Info
    }
}
