namespace M4
{
    /// <summary>
    /// The answer to the close dialog's Save Current WorkSpace? question.
    /// </summary>
    public enum SaveDialogResult
    {
        Save,
        No,
        Cancel
    }
}
