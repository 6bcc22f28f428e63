using System.Collections.Generic;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Orders a quote list's groups by the id in their keys (see WatchGroupInfo.Format), highest
    /// first, so the Default group (id 1000000) leads; keys without an id come last, by text.
    /// </summary>
    public class WatchGroupComparer : IComparer<Group<GridViewRowInfo>>
    {
        /// <summary>
        /// Separates the id from the name in a group key; group names may not contain it.
        /// </summary>
        public const string GroupIdSplitChar = "|";

        public int Compare(Group<GridViewRowInfo> x, Group<GridViewRowInfo> y)
        {
            var xKey = x?.Key?.ToString();
            var yKey = y?.Key?.ToString();
            var xParsed = WatchGroupInfo.TryParse(xKey, out var xInfo);
            var yParsed = WatchGroupInfo.TryParse(yKey, out var yInfo);
            if (xParsed && yParsed)
                return yInfo.Id.CompareTo(xInfo.Id);
            if (xParsed != yParsed)
                return xParsed ? -1 : 1;
            return string.CompareOrdinal(xKey, yKey);
        }
    }
}
