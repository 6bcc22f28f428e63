namespace M4.User_Controls
{
    /// <summary>
    /// How the folder file browser lists a folder: its files, or the securities of a MetaStock
    /// folder's master file.
    /// </summary>
    public enum FilesLook
    {
        Default,
        MetaStock
    }
}
