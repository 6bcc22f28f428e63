namespace M4
{
    /// <summary>
    /// The action buttons of an expert advisor's row; the names are the column headers.
    /// </summary>
    public enum EAActionType
    {
        Edit,
        Delete,
        Permission
    }
}
