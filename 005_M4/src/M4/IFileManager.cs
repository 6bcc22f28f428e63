namespace M4
{
    /// <summary>
    /// The file a manager keeps its XML in.
    /// </summary>
    public interface IFileManager
    {
        string LoadXml();
        void SaveXml(string xml);
    }
}
