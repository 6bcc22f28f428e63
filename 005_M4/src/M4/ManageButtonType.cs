namespace M4
{
    /// <summary>
    /// The buttons of a scheduler row's manage cell.
    /// </summary>
    public enum ManageButtonType
    {
        Run,
        Abort,
        Edit,
        View,
        Delete
    }
}
