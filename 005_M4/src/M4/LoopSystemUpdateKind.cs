namespace M4
{
    /// <summary>
    /// What changed in a loop trading system: the values of its conditions, or one field of its
    /// row.
    /// </summary>
    public enum LoopSystemUpdateKind
    {
        Values,
        Field
    }
}
