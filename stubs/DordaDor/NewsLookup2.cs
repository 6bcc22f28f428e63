// Stand-in for NewsLookup2, the news class of the DordaDor feed program (a COM server that 006's
// interop reaches on Windows; there is no COM on Mono). Plain: the news are the lines of news.txt in
// the bar files' folder (BarStore.Folder), "Date,Symbol,Headline" with a header line first (.txt so
// that the bar files' symbol list does not take it for a symbol). Each reply is one XML message that
// ends with "!ENDMSG!,"; a headline's source is its symbol, its id its line number, its story the
// headline itself. An unknown story id gets the error event.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using LocalBarFiles;

namespace DordaDor
{
    public class NewsLookup2
    {
        public const string FileName = "news.txt";

        private const string EndMarker = "!ENDMSG!,\r\n";

        public event _INewsLookup2Events_OnNewsConfigMsgEventHandler OnNewsConfigMsg;
        public event _INewsLookup2Events_OnNewsHeadlinesMsgEventHandler OnNewsHeadlinesMsg;
        public event _INewsLookup2Events_OnNewsStoryMsgEventHandler OnNewsStoryMsg;
        public event _INewsLookup2Events_OnOtherMsgEventHandler OnOtherMsg;
        public event _INewsLookup2Events_OnErrorEventHandler OnError;

        /// <summary>The configuration comes in two messages, a heading line and then the tree.</summary>
        public void ReqNewsConfig(string format, string requestId)
        {
            var heading = "<?xml version=\"1.0\"?>\r\n";
            OnNewsConfigMsg?.Invoke(ref heading);
            var config = "<DynamicNewsConf><category name=\"Local\"><major_type name=\"" + FileName +
                "\" type=\"LOCAL\"></major_type></category></DynamicNewsConf>" + EndMarker;
            OnNewsConfigMsg?.Invoke(ref config);
        }

        /// <summary>The newest headlines first, at most limit of them; sources and symbols are not filtered.</summary>
        public void ReqNewsHeadlines(string sources, string symbols, string format, int limit, string date, string requestId)
        {
            var xml = new StringBuilder("<news_headlines>");
            foreach (var item in Read().OrderByDescending(n => n.Date).Take(limit > 0 ? limit : int.MaxValue))
                xml.Append("<news_headline><id>").Append(item.Id).Append("</id><source>").Append(SecurityElement.Escape(item.Symbol))
                    .Append("</source><text>").Append(SecurityElement.Escape(item.Headline)).Append("</text><timestamp>")
                    .Append(item.Date.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture)).Append("</timestamp></news_headline>");
            var message = xml.Append("</news_headlines>").Append(EndMarker).ToString();
            OnNewsHeadlinesMsg?.Invoke(ref message);
        }

        public void ReqNewsStory(string id, string format, string deliverTo, string requestId)
        {
            var item = Read().FirstOrDefault(n => n.Id == id);
            string message;
            if (item == null)
            {
                message = "No story with id " + id;
                OnError?.Invoke(ref message);
                return;
            }
            message = "<news_stories><news_story><story_text>" + SecurityElement.Escape(item.Headline) +
                "</story_text></news_story></news_stories>" + EndMarker;
            OnNewsStoryMsg?.Invoke(ref message);
        }

        private class NewsItem
        {
            public string Id;
            public DateTime Date;
            public string Symbol;
            public string Headline;
        }

        /// <summary>Lines without a date in front (the header) are skipped.</summary>
        private static List<NewsItem> Read()
        {
            var items = new List<NewsItem>();
            var path = Path.Combine(BarStore.Folder, FileName);
            if (!File.Exists(path))
                return items;
            var lines = File.ReadAllLines(path);
            for (var i = 0; i < lines.Length; i++)
            {
                var f = lines[i].Split(new[] { ',' }, 3);
                DateTime date;
                if (f.Length < 3 || !DateTime.TryParse(f[0].Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    continue;
                items.Add(new NewsItem { Id = (i + 1).ToString(CultureInfo.InvariantCulture), Date = date, Symbol = f[1].Trim(), Headline = f[2].Trim() });
            }
            return items;
        }
    }
}
