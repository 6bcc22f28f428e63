// Stand-in for HistoryLookup4, the history class of the DordaDor feed program (a COM server that
// 006's interop reaches on Windows; there is no COM on Mono). Plain: every request is answered at
// once, through OnHistoryReceived, with the symbol's bars from the local bar files
// (stubs/LocalBarFiles) in the begin..end range, as rows "id,time,high,low,open,close,volume,volume,"
// (tick requests: "id,time,close,volume,") and a closing "id,!ENDMSG!," row. No bar in range gives
// "id,E,!NO_DATA!,"; an unknown symbol gives "id,E,Invalid symbol.," before the closing row.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using LocalBarFiles;

namespace DordaDor
{
    public class HistoryLookup4
    {
        /// <summary>Carries the replies of every kind of request: ticks, intervals, days, weeks, months.</summary>
        public event _IHistoryLookup4Events_OnIntervalMsgEventHandler OnHistoryReceived;

        /// <summary>Not raised: the stand-in has no connection to lose.</summary>
        public event _IHistoryLookup4Events_OnErrorMsgEventHandler OnErrorMsg;

        public void ReqHistoryTickTimeframe(string symbol, string beginDateTime, string endDateTime, int maxDatapoints,
            string beginFilterTime, string endFilterTime, int direction, string requestId, int datapointsPerSend)
        {
            Answer(symbol, beginDateTime, endDateTime, maxDatapoints, requestId, true);
        }

        public void ReqHistoryIntervalTimeframe(string symbol, int interval, string beginDateTime, string endDateTime,
            int maxDatapoints, string beginFilterTime, string endFilterTime, int direction, string requestId,
            int datapointsPerSend, string intervalType)
        {
            Answer(symbol, beginDateTime, endDateTime, maxDatapoints, requestId, false);
        }

        public void ReqHistoryDailyTimeframe(string symbol, string beginDate, string endDate, int maxDatapoints,
            int direction, string requestId, int datapointsPerSend)
        {
            Answer(symbol, beginDate, endDate, maxDatapoints, requestId, false);
        }

        /// <summary>The datapoints count weeks, not the file's bars, so all bars are sent.</summary>
        public void ReqHistoryWeeklyDatapoints(string symbol, int maxDatapoints, int direction, string requestId,
            int datapointsPerSend)
        {
            Answer(symbol, "", "", 0, requestId, false);
        }

        public void ReqHistoryMonthlyDatapoints(string symbol, int maxDatapoints, int direction, string requestId,
            int datapointsPerSend)
        {
            Answer(symbol, "", "", 0, requestId, false);
        }

        private void Answer(string symbol, string begin, string end, int maxDatapoints, string requestId, bool ticks)
        {
            var bars = BarStore.Read(symbol);
            var rows = new StringBuilder();
            if (bars == null)
                rows.Append(requestId).Append(",E,Invalid symbol.,\r\n").Append(requestId).Append(",!ENDMSG!,\r\n");
            else
            {
                DateTime? from = ParseTime(begin, false), to = ParseTime(end, true);
                List<Bar> range = bars.Where(b => (from == null || b.Date >= from) && (to == null || b.Date <= to)).ToList();
                if (maxDatapoints > 0 && range.Count > maxDatapoints)
                    range = range.Skip(range.Count - maxDatapoints).ToList();
                if (range.Count == 0)
                    rows.Append(requestId).Append(",E,!NO_DATA!,\r\n");
                else
                {
                    foreach (var b in range)
                        rows.Append(ticks
                            ? string.Join(",", requestId, T(b.Date), N(b.Close), N(b.Volume))
                            : string.Join(",", requestId, T(b.Date), N(b.High), N(b.Low), N(b.Open), N(b.Close), N(b.Volume), N(b.Volume)))
                            .Append(",\r\n");
                    rows.Append(requestId).Append(",!ENDMSG!,\r\n");
                }
            }
            var message = rows.ToString();
            OnHistoryReceived?.Invoke(ref message);
        }

        /// <summary>"yyyyMMdd HHmmss" or "yyyyMMdd" (as an end, the whole day); empty means no bound.</summary>
        private static DateTime? ParseTime(string text, bool isEnd)
        {
            DateTime time;
            if (DateTime.TryParseExact(text, "yyyyMMdd HHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                return time;
            if (DateTime.TryParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                return isEnd ? time.AddDays(1).AddTicks(-1) : time;
            return null;
        }

        private static string T(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        private static string N(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
