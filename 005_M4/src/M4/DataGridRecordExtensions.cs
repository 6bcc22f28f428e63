using M4.Watch;

namespace M4
{
    /// <summary>
    /// Helpers over the rows of the quote lists.
    /// </summary>
    public static class DataGridRecordExtensions
    {
        /// <summary>
        /// True for a group's placeholder row, which has no symbol.
        /// </summary>
        public static bool IsBlank(this DataGridRecord record)
        {
            return record.ManagerSymbol == null || record.ManagerSymbol.IsBlank;
        }
    }
}
