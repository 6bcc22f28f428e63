namespace M4.M4Components.ImportDialog
{
    /// <summary>
    /// The choice made in the update/overwrite dialog; None when it was closed without PROCEED.
    /// </summary>
    public enum enumUpdateOverwrite
    {
        None,
        Update,
        Overwrite
    }
}
