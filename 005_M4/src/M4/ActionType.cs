namespace M4
{
    /// <summary>
    /// What happened to a chart symbol, as the symbols managers report it through SymbolChanged.
    /// </summary>
    public enum ActionType
    {
        Init,
        Add,
        Insert,
        Replace,
        Update,
        Delete
    }
}
