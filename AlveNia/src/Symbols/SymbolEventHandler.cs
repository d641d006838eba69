namespace AlveNia.Symbols {
    /// <summary>
    /// A delegate type for user actions with symbols
    /// </summary>
    public delegate void SymbolEventHandler(SymbolEventArgs e);
}
