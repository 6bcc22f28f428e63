namespace M4
{
    /// <summary>
    /// What a change to a list, tree or folder did: added, edited (renamed) or deleted an item;
    /// Remove takes an item out without deleting it.
    /// </summary>
    public enum Operations
    {
        Add,
        Edit,
        Delete,
        Remove
    }
}
