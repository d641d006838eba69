namespace AlveNia.Symbols.Utils {
    /// <summary>
    /// A delegate for user actions with symbols.
    /// </summary>
    /// <param name="s"></param>
    public delegate void SymbolAction(Symbol s);
}
