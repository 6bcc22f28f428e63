// Stand-in server part (see Program.cs): the ddfplus (Barchart) web services 005's BarChartDataFeed
// calls over plain HTTP, under /ddf/.
//   getdataserver.htx?username&password: "Primary server : 127.0.0.1" (the feed reads from the 18th
//     character to the line end); empty for no user name, so the feed takes its fallback server.
//   historical/queryeod.ashx?username&password&symbol&data=daily|weekly|monthly[&start&end
//     (yyyyMMddHHmmss)][&maxrecords]: CSV "SYMBOL,MM/dd/yyyy,open,high,low,close,volume", oldest
//     first, the last maxrecords rows when given above 0; weekly and monthly bars join the daily
//     ones; "Error: login failed" for no user name, nothing for an unknown symbol (as the service).
//   historical/queryminutes.ashx, queryticks.ashx: the bar files hold daily bars only, so
//     "Error: no intraday data for SYMBOL".
//   stream/quotes.jsx?username&password&symbols: XML QUOTE (bid = ask = last = the latest close,
//     prices in hundredths with basecode "A", lastupdate = its day at 16:00) with a combined
//     SESSION (tradetime, last, volume); no QUOTE for an unknown symbol.
//   instruments/?lookup=SYMBOL: the symbol and its exchange time zone (America/Chicago for names
//     with '^', else America/New_York).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using LocalBarFiles;

namespace FeedServers
{
    public static class BarChartServer
    {
        private const string DateTimeFormat = "yyyyMMddHHmmss";

        public static void Handle(HttpListenerContext context, string path)
        {
            var q = context.Request.QueryString;
            var user = q["username"];
            switch (path)
            {
                case "getdataserver.htx":
                    Program.Reply(context, 200, "text/plain", string.IsNullOrEmpty(user) ? "" : "Primary server : 127.0.0.1\r\n");
                    return;
                case "historical/queryeod.ashx":
                    Program.Reply(context, 200, "text/plain", string.IsNullOrEmpty(user) ? "Error: login failed" : History(q["symbol"], q["data"], q["start"], q["end"], q["maxrecords"]));
                    return;
                case "historical/queryminutes.ashx":
                case "historical/queryticks.ashx":
                    Program.Reply(context, 200, "text/plain", "Error: no intraday data for " + q["symbol"]);
                    return;
                case "stream/quotes.jsx":
                    Program.Reply(context, 200, "text/xml", Quotes(q["symbols"]));
                    return;
                case "instruments/":
                    var symbol = q["lookup"] ?? "";
                    Program.Reply(context, 200, "text/plain", symbol + " " + (symbol.Contains("^") ? "America/Chicago" : "America/New_York"));
                    return;
            }
            Program.Reply(context, 404, "text/plain", "Not found");
        }

        private static string History(string symbol, string data, string start, string end, string maxRecords)
        {
            var bars = BarStore.Read(symbol) ?? new List<Bar>();
            if (!string.IsNullOrEmpty(start))
                bars = bars.Where(b => b.Date >= DateTime.ParseExact(start, DateTimeFormat, CultureInfo.InvariantCulture).Date).ToList();
            if (!string.IsNullOrEmpty(end))
                bars = bars.Where(b => b.Date <= DateTime.ParseExact(end, DateTimeFormat, CultureInfo.InvariantCulture)).ToList();
            if (data == "weekly")
                bars = Join(bars, b => b.Date.AddDays(-(int)b.Date.DayOfWeek));
            else if (data == "monthly")
                bars = Join(bars, b => new DateTime(b.Date.Year, b.Date.Month, 1));
            int max;
            if (int.TryParse(maxRecords, out max) && max > 0 && bars.Count > max)
                bars = bars.Skip(bars.Count - max).ToList();

            var text = new StringBuilder();
            foreach (var b in bars)
                text.Append(string.Format(CultureInfo.InvariantCulture, "{0},{1:MM/dd/yyyy},{2},{3},{4},{5},{6:0}\r\n", symbol.ToUpper(), b.Date, b.Open, b.High, b.Low, b.Close, b.Volume));
            return text.ToString();
        }

        private static List<Bar> Join(List<Bar> bars, Func<Bar, DateTime> period)
        {
            return bars.GroupBy(b => period(b).Date).Select(g => new Bar
            {
                Date = g.First().Date, Open = g.First().Open, High = g.Max(b => b.High), Low = g.Min(b => b.Low),
                Close = g.Last().Close, Volume = g.Sum(b => b.Volume)
            }).ToList();
        }

        private static string Quotes(string symbols)
        {
            var text = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><QUOTES>");
            foreach (var symbol in (symbols ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var bar = BarStore.Last(symbol);
                if (bar == null)
                    continue;
                var time = bar.Date.Date.AddHours(16).ToString(DateTimeFormat, CultureInfo.InvariantCulture);
                var price = Math.Round(bar.Close * 100).ToString(CultureInfo.InvariantCulture);
                text.Append($"<QUOTE symbol=\"{WebUtility.HtmlEncode(symbol)}\" lastupdate=\"{time}\" basecode=\"A\" bid=\"{price}\" ask=\"{price}\" bidsize=\"100\" asksize=\"100\">");
                text.Append($"<SESSION id=\"combined\" tradetime=\"{time}\" last=\"{price}\" volume=\"{Math.Round(bar.Volume * 100).ToString(CultureInfo.InvariantCulture)}\"/></QUOTE>");
            }
            return text.Append("</QUOTES>").ToString();
        }
    }
}
