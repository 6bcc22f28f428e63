using System;

namespace M4
{
    /// <summary>
    /// One story of the RSS news reader: its headline, summary, link and time, with the reader's
    /// marks (read, favourite, deleted, found by the last search). Saved as XML with the reader's
    /// news file.
    /// </summary>
    [Serializable]
    public class NewsEvent
    {
        public string EventId { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string Link { get; set; }

        public DateTime DateTime { get; set; }

        public bool IsRead { get; set; }

        /// <summary>
        /// Cleared when the story is deleted; deleted stories stay listed under Deleted.
        /// </summary>
        public bool IsVisible { get; set; } = true;

        public bool IsFavourite { get; set; }

        public bool IsSearchResult { get; set; }

        /// <summary>
        /// The id that tells stories apart when feeds are read again: link, headline and time.
        /// </summary>
        public string GetFullId()
        {
            return Link + "|" + Title + "|" + DateTime.ToString("o");
        }
    }
}
