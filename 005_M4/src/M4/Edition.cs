using System.Collections.Generic;

namespace M4
{
    /// <summary>
    /// The edition a licence grants, as the licence service returns it (JSON): the numbers of the
    /// add-ons, data feeds and order routing interfaces (brokers) it includes.
    /// </summary>
    public class Edition
    {
        public List<int> Addons { get; set; } = new List<int>();

        public List<int> DataFeeds { get; set; } = new List<int>();

        public List<int> OrderApis { get; set; } = new List<int>();
    }
}
