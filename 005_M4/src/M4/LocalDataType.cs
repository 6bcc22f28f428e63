namespace M4
{
    /// <summary>
    /// The format of a local data folder. The values follow the order of
    /// frmLocalData.DataTypesExtensions, whose combo box index is cast to this enum; txt is a
    /// plain text file read as ASCII.
    /// </summary>
    public enum LocalDataType
    {
        ASCII,
        CSV,
        MetaStock,
        txt
    }
}
