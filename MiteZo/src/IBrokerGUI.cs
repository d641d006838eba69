/*
 * Declares, for .NET code, a COM interface that is implemented outside the managed runtime. Its
 * methods build and update a broker display: categories with columns and rows, cell text and
 * styling, menu commands, orders, executions, positions, and smart-broker layout settings. Because
 * the interface is ComImport and each method is an InternalCall with no body, every call goes to
 * the COM object behind the interface pointer. Each string crosses the boundary as a BSTR, and
 * each time value crosses as a VARIANT.
 */
namespace MiteZo {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// FDual lets callers use either direct vtable calls or IDispatch with the DispIds below. For a
    /// ComImport interface the vtable slots follow declaration order, so reordering, inserting or
    /// removing members breaks early-bound calls even when the DispIds stay the same.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
    [Guid("667ADD3B-AB3D-4C5A-80EC-133ED644D2E1")]
    [ComImport()]
    public interface IBrokerGUI {
        
        /// <summary>
        /// DispIds run from 1 to 32 with no gaps or repeats. Late-bound callers find members by
        /// these numbers, so a member's number must not change.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBrokerName([MarshalAs(UnmanagedType.BStr)] string sBrokerName);
        
        /// <summary>
        /// This category key is the first part of the address that the column, row, cell and
        /// context-menu methods below take.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddBrokerCategory([MarshalAs(UnmanagedType.BStr)] string sNewCategoryKey, [MarshalAs(UnmanagedType.BStr)] string sDescription);
        
        /// <summary>
        /// The alignment flag is a plain 32-bit int rather than a bool. The value is passed as it
        /// is, with no conversion between managed bool and a COM boolean type.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddBrokerCategoryColumn([MarshalAs(UnmanagedType.BStr)] string sCategoryKey, int bAlignLeft, int nWidth, [MarshalAs(UnmanagedType.BStr)] string sNewColumnKey, [MarshalAs(UnmanagedType.BStr)] string sDescription);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResetBroker();
        
        /// <summary>
        /// The row is addressed by two keys, category then row. The top/bottom choice is an int
        /// flag, like the other flags in this interface.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddBrokerCategoryRow([MarshalAs(UnmanagedType.BStr)] string sCategoryKey, [MarshalAs(UnmanagedType.BStr)] string sNewRowKey, int bAddToTop);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteBrokerCategoryRow([MarshalAs(UnmanagedType.BStr)] string sCategoryKey, [MarshalAs(UnmanagedType.BStr)] string sRowKey);
        
        /// <summary>
        /// Cells are addressed by a three-key set of category, column and row, and every cell
        /// getter and setter below uses the same order. The returned BSTR is converted to a managed
        /// string by the marshaler.
        /// </summary>
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetBrokerCellData([MarshalAs(UnmanagedType.BStr)] string sCategoryKey, [MarshalAs(UnmanagedType.BStr)] string sColumnKey, [MarshalAs(UnmanagedType.BStr)] string sRowKey);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBrokerCellData([MarshalAs(UnmanagedType.BStr)] string sCategoryKey, [MarshalAs(UnmanagedType.BStr)] string sColumnKey, [MarshalAs(UnmanagedType.BStr)] string sRowKey, [MarshalAs(UnmanagedType.BStr)] string sCellData);
        
        /// <summary>
        /// The getters return a 32-bit int and the setters take one, so the italic and bold state
        /// keep the same int form in both directions.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetBrokerCellItalic([MarshalAs(UnmanagedType.BStr)] string sCategoryKey, [MarshalAs(UnmanagedType.BStr)] string sColumnKey, [MarshalAs(UnmanagedType.BStr)] string sRowKey);
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBrokerCellItalic([MarshalAs(UnmanagedType.BStr)] string sCategoryKey, [MarshalAs(UnmanagedType.BStr)] string sColumnKey, [MarshalAs(UnmanagedType.BStr)] string sRowKey, int bItalic);
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetBrokerCellBold([MarshalAs(UnmanagedType.BStr)] string sCategoryKey, [MarshalAs(UnmanagedType.BStr)] string sColumnKey, [MarshalAs(UnmanagedType.BStr)] string sRowKey);
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBrokerCellBold([MarshalAs(UnmanagedType.BStr)] string sCategoryKey, [MarshalAs(UnmanagedType.BStr)] string sColumnKey, [MarshalAs(UnmanagedType.BStr)] string sRowKey, int bBold);
        
        /// <summary>
        /// Foreground and background colours cross the boundary as one 32-bit int each, the same
        /// width for get and set.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetBrokerCellFGColor([MarshalAs(UnmanagedType.BStr)] string sCategoryKey, [MarshalAs(UnmanagedType.BStr)] string sColumnKey, [MarshalAs(UnmanagedType.BStr)] string sRowKey);
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBrokerCellFGColor([MarshalAs(UnmanagedType.BStr)] string sCategoryKey, [MarshalAs(UnmanagedType.BStr)] string sColumnKey, [MarshalAs(UnmanagedType.BStr)] string sRowKey, int argbFGColor);
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetBrokerCellBGColor([MarshalAs(UnmanagedType.BStr)] string sCategoryKey, [MarshalAs(UnmanagedType.BStr)] string sColumnKey, [MarshalAs(UnmanagedType.BStr)] string sRowKey);
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBrokerCellBGColor([MarshalAs(UnmanagedType.BStr)] string sCategoryKey, [MarshalAs(UnmanagedType.BStr)] string sColumnKey, [MarshalAs(UnmanagedType.BStr)] string sRowKey, int argbBGColor);
        
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddBrokerMainMenuCommand([MarshalAs(UnmanagedType.BStr)] string sMenuCommandKey, [MarshalAs(UnmanagedType.BStr)] string sDescription);
        
        /// <summary>
        /// The transaction type is an enum. ComAliasName only records its type-library alias for
        /// tools and does not change how the value is marshaled.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddBrokerTradeMenuCommand([MarshalAs(UnmanagedType.BStr)] string sTradeCommandKey, [MarshalAs(UnmanagedType.BStr)] string sDescription, [ComAliasName("MiteZo.transactionTypeFlags")] transactionTypeFlags TransactionType);
        
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddBrokerContextMenuCommand([MarshalAs(UnmanagedType.BStr)] string sCategoryKey, [MarshalAs(UnmanagedType.BStr)] string sContextCommandKey, [MarshalAs(UnmanagedType.BStr)] string sDescription);
        
        /// <summary>
        /// The order time is declared as object and marshaled as a VARIANT, so the boxed managed
        /// value decides the variant type that the COM side receives. The size, limit price and
        /// stop price go by value as int and doubles.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddBrokerOrder([MarshalAs(UnmanagedType.BStr)] string sOrderKey, [MarshalAs(UnmanagedType.BStr)] string sSymbol, [ComAliasName("MiteZo.transactionTypeFlags")] transactionTypeFlags TransactionType, [ComAliasName("MiteZo.orderTypeFlags")] orderTypeFlags OrderType, [ComAliasName("MiteZo.expiryFlags")] expiryFlags Expiry, int nSize, [MarshalAs(UnmanagedType.BStr)] string sRoute, double dLimitPrice, double dStopPrice, [MarshalAs(UnmanagedType.Struct)] object orderTime);
        
        /// <summary>
        /// The update takes the remaining size, new prices and time under the key given to
        /// AddBrokerOrder. The symbol, transaction type, order type, expiry and route are not taken
        /// here, so they cannot be changed through this call.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateBrokerOrder([MarshalAs(UnmanagedType.BStr)] string sOrderKey, int nSizeRemaining, double dLimitPrice, double dStopPrice, [MarshalAs(UnmanagedType.Struct)] object orderTime);
        
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteBrokerOrder([MarshalAs(UnmanagedType.BStr)] string sOrderKey);
        
        /// <summary>
        /// The execution time also travels as a VARIANT. Here the transaction type comes last,
        /// while in AddBrokerOrder it follows the symbol, so positional callers must follow each
        /// signature separately.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddBrokerExecution([MarshalAs(UnmanagedType.BStr)] string sExecutionKey, [MarshalAs(UnmanagedType.BStr)] string sSymbol, int nSize, [MarshalAs(UnmanagedType.BStr)] string sRoute, double dFillPrice, [MarshalAs(UnmanagedType.Struct)] object executionTime, [ComAliasName("MiteZo.transactionTypeFlags")] transactionTypeFlags TransactionType);
        
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteBrokerExecution([MarshalAs(UnmanagedType.BStr)] string sExecutionKey);
        
        /// <summary>
        /// Positions take only a key, a symbol and an int size. UpdateBrokerPosition changes only
        /// the size under that key.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddBrokerPosition([MarshalAs(UnmanagedType.BStr)] string sPositionKey, [MarshalAs(UnmanagedType.BStr)] string sSymbol, int nSize);
        
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateBrokerPosition([MarshalAs(UnmanagedType.BStr)] string sPositionKey, int nSize);
        
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteBrokerPosition([MarshalAs(UnmanagedType.BStr)] string sPositionKey);
        
        /// <summary>
        /// The background is given as a path string. Loading the file happens on the COM side, so a
        /// bad path is reported, if at all, by that implementation through the usual COM error
        /// translation.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSmartBrokerBackground([MarshalAs(UnmanagedType.BStr)] string sBackgroundPNGFullPath);
        
        /// <summary>
        /// Four ints are passed as they are: two button counts and two button sizes. Checking their
        /// ranges is left to the COM implementation.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSmartBrokerVolumeButtonsDimensions(int xButtons, int yButtons, int xButtonSize, int yButtonSize);
        
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddSmartBrokerVolumeButton(int nValue, [MarshalAs(UnmanagedType.BStr)] string sDescription);
        
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSmartBrokerHeaders([MarshalAs(UnmanagedType.BStr)] string sManualHeader, [MarshalAs(UnmanagedType.BStr)] string sButtonsHeader, [MarshalAs(UnmanagedType.BStr)] string sGridHeader);
        
        /// <summary>
        /// This member is last in the vtable. A new member added after it keeps the earlier slots
        /// unchanged.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSmartBrokerLayoutType([ComAliasName("MiteZo.smartBrokerLayoutTypeFlags")] smartBrokerLayoutTypeFlags smartBrokerLayoutType);
    }
}
