// Stand-in for LevelOne2, the level-1 quote class of the DordaDor feed program (a COM server that
// 006's interop reaches on Windows; there is no COM on Mono). Plain: it answers from the local bar
// files (stubs/LocalBarFiles). A watch raises one update message with the symbol's latest bar, an
// unknown symbol gets an error message, and the object reports the server connected on its own
// shortly after it is created, as the running feed program does.
using System.Globalization;
using System.Threading.Tasks;
using LocalBarFiles;

namespace DordaDor
{
    public class LevelOne2
    {
        public event _ILevelOne2Events_OnSystemMsgEventHandler OnSystemMsg;
        public event _ILevelOne2Events_OnErrorMsgEventHandler OnErrorMsg;
        public event _ILevelOne2Events_OnUpdateMsgEventHandler OnUpdateMsg;
        public event _ILevelOne2Events_OnSummaryMsgEventHandler OnSummaryMsg;
        public event _ILevelOne2Events_OnFundamentalMsgEventHandler OnFundamentalMsg;
        public event _ILevelOne2Events_OnOtherMsgEventHandler OnOtherMsg;

        public LevelOne2()
        {
            // Delayed so that the creator has attached its handlers first.
            Task.Delay(100).ContinueWith(t => ReqServerConnect());
        }

        public void ReqServerConnect()
        {
            var message = "S,SERVER CONNECTED,";
            OnSystemMsg?.Invoke(ref message);
        }

        /// <summary>
        /// Fields after the leading "Q": symbol, last date, last time, total volume, last size, bid,
        /// bid size, ask, ask size, open, high, low, close, last, change, range, open interest, spread,
        /// tick, percent change, settle, extended trading change. Change is against the bar before.
        /// </summary>
        public void ReqWatch(string symbol)
        {
            var bars = BarStore.Read(symbol);
            string message;
            if (bars == null || bars.Count == 0)
            {
                message = "Invalid symbol: " + symbol;
                OnErrorMsg?.Invoke(ref message);
                return;
            }
            var bar = bars[bars.Count - 1];
            var previous = bars.Count > 1 ? bars[bars.Count - 2].Close : bar.Open;
            var change = bar.Close - previous;
            var percent = previous == 0 ? 0 : change / previous * 100;
            message = string.Join(",", "Q", symbol.Trim(), bar.Date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                bar.Date.ToString("HH:mm:ss.ffffff", CultureInfo.InvariantCulture), N(bar.Volume), "", N(bar.Close), "",
                N(bar.Close), "", N(bar.Open), N(bar.High), N(bar.Low), N(bar.Close), N(bar.Close), N(change),
                N(bar.High - bar.Low), "", "0", "", N(percent), "", "") + ",";
            OnUpdateMsg?.Invoke(ref message);
        }

        /// <summary>A watch raises its one message at once, so there is no stream to stop.</summary>
        public void ReqUnwatch(string symbol)
        {
        }

        public void ReqUnwatchAll()
        {
        }

        private static string N(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
