using System;
using System.Globalization;

namespace M4
{
    /// <summary>
    /// A group of a quote list: its id, which sets the group's place in the list, its name and its
    /// style. The grid groups rows by the key Format(Id, Name), "id|name".
    /// </summary>
    [Serializable]
    public class WatchGroupInfo
    {
        public WatchGroupInfo(decimal id, string name, GridElementStyle style = null)
        {
            Id = id;
            Name = name;
            Style = style;
        }

        public decimal Id { get; set; }

        public string Name { get; set; }

        public GridElementStyle Style { get; set; }

        public static string Format(decimal id, string name)
        {
            return id.ToString(CultureInfo.InvariantCulture) + WatchGroupComparer.GroupIdSplitChar + name;
        }

        /// <summary>
        /// Reads a group key written by Format; false for any other text.
        /// </summary>
        public static bool TryParse(string text, out WatchGroupInfo info)
        {
            info = null;
            if (string.IsNullOrEmpty(text))
                return false;
            var index = text.IndexOf(WatchGroupComparer.GroupIdSplitChar, StringComparison.Ordinal);
            if (index <= 0 || !decimal.TryParse(text.Substring(0, index), NumberStyles.Number, CultureInfo.InvariantCulture, out var id))
                return false;
            info = new WatchGroupInfo(id, text.Substring(index + WatchGroupComparer.GroupIdSplitChar.Length));
            return true;
        }

        public override string ToString()
        {
            return Format(Id, Name);
        }
    }
}
