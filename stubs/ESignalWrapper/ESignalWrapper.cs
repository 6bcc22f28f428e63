// Stand-in for ESignalWrapper, the wrapper assembly over the eSignal desktop data API (dbcapi, a
// native library talking to the eSignal Data Manager program) that 005's ESignalDataFeed uses. It
// answers in-process from the local bar files (stubs/LocalBarFiles) instead: Start accepts any
// non-empty user; Subscribe raises one quote from the symbol's latest bar (last = close, bid = ask =
// close, with the High, Low, Open, Prev, MidPrice fields the feed reads); GetHistory answers the
// daily bars between the yyyyMMdd dates, joined by n for "nD"/"nW" ("DAILY", "WEEKLY" = 1), newest
// first, at most barsCount when above 0; GetTickMinuteHistory has no intraday bars to give and answers
// an empty list. An unknown symbol gets no quote and an empty history. Times are UTC. Answers come
// on a pool thread.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using CommonObjects;
using LocalBarFiles;

public class ESignalWrapper
{
    private Action<WrappedQuote> _onQuote;
    private Action<Tuple<List<BarData>, long>> _onHistory;

    public bool Start(string user, string password, string appId, Action<WrappedQuote> onQuote, Action<Tuple<List<BarData>, long>> onHistory)
    {
        if (string.IsNullOrEmpty(user))
            return false;
        _onQuote = onQuote;
        _onHistory = onHistory;
        return true;
    }

    public void Stop()
    {
        _onQuote = null;
        _onHistory = null;
    }

    public void Subscribe(string symbol)
    {
        var bars = BarStore.Read(symbol);
        if (bars == null || bars.Count == 0)
            return;
        var last = bars[bars.Count - 1];
        var prev = bars.Count > 1 ? bars[bars.Count - 2].Close : last.Open;
        var fields = new Dictionary<string, decimal>
        {
            { "High", (decimal)last.High }, { "Low", (decimal)last.Low }, { "Open", (decimal)last.Open },
            { "Prev", (decimal)prev }, { "MidPrice", (decimal)last.Close }, { "TradeSize", 1 },
            { "Change", (decimal)(last.Close - prev) }, { "Ticks", 1 }
        };
        var quote = new WrappedQuote(symbol, last.Close, (int)last.Volume, last.Date.ToUniversalTime(), last.Close, 1, last.Close, 1, fields);
        Task.Run(() => _onQuote?.Invoke(quote));
    }

    public void Unsubscribe(string symbol)
    {
    }

    public void GetHistory(string symbol, int startDate, int endDate, string periodicity, int barsCount, long requestId)
    {
        var from = DateTime.ParseExact(startDate.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture);
        var till = DateTime.ParseExact(endDate.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture).AddDays(1);
        var bars = (BarStore.Read(symbol) ?? new List<Bar>()).Where(b => b.Date >= from && b.Date < till).ToList();

        var weekly = periodicity.EndsWith("W") || periodicity == "WEEKLY";
        int size;
        if (!int.TryParse(periodicity.TrimEnd('D', 'W'), out size) || size < 1)
            size = 1;
        var groups = weekly
            ? bars.GroupBy(b => b.Date.AddDays(-(int)b.Date.DayOfWeek).Date).Select(g => g.ToList()).ToList()
            : bars.Select(b => new List<Bar> { b }).ToList();

        var result = new List<BarData>();
        for (int i = 0; i < groups.Count; i += size)
        {
            var part = groups.Skip(i).Take(size).SelectMany(g => g).ToList();
            result.Add(BarFactory.Create(part[0].Date.ToUniversalTime(), part[0].Open, part.Max(b => b.High), part.Min(b => b.Low), part[part.Count - 1].Close, part.Sum(b => b.Volume)));
        }
        result.Reverse();
        if (barsCount > 0 && result.Count > barsCount)
            result = result.Take(barsCount).ToList();
        Answer(result, requestId);
    }

    public void GetTickMinuteHistory(string symbol, string from, string till, int minutes, int barsCount, long requestId)
    {
        Answer(new List<BarData>(), requestId);
    }

    private void Answer(List<BarData> bars, long requestId)
    {
        Task.Run(() => _onHistory?.Invoke(new Tuple<List<BarData>, long>(bars, requestId)));
    }
}
