using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace M4
{
    /// <summary>
    /// Reads an RSS or Atom feed for SyndicationFeed, rewriting the dates of items (pubDate,
    /// lastBuildDate, updated, published) that do not follow the strict formats the feed reader
    /// accepts, so that one odd date does not lose the whole feed.
    /// </summary>
    public class ExtXmlReader : XmlTextReader
    {
        private bool _readingRssDate;
        private bool _readingAtomDate;

        public ExtXmlReader(Stream stream) : base(stream)
        {
        }

        public override bool IsStartElement(string localname, string ns)
        {
            _readingRssDate = localname == "pubDate" || localname == "lastBuildDate";
            _readingAtomDate = localname == "updated" || localname == "published";
            return base.IsStartElement(localname, ns);
        }

        public override string ReadString()
        {
            var text = base.ReadString();
            var atom = _readingAtomDate;
            if (!_readingRssDate && !atom)
                return text;
            _readingRssDate = _readingAtomDate = false;
            if (!DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var date))
                return text;
            return atom ? XmlConvert.ToString(date, XmlDateTimeSerializationMode.Utc) : date.ToString("r", CultureInfo.InvariantCulture);
        }
    }
}
