/*
 * Shows one row per currency pair and keeps the rows updated from the quote events of a single
 * feed. InitializePairs takes the data manager from the main form, picks the first feed key,
 * creates the rows, hooks NewQuote and subscribes the pairs. The handler moves each quote onto the
 * UI thread and fills the row of the matching pair. Dispose unhooks the event and unsubscribes the
 * same pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonObjects;

namespace M4
{
    /// <summary>
    /// The Quote Panel: a board of currency pairs with their bid, ask and last price as the first
    /// connected feed quotes them.
    /// </summary>
    public class ctlForex : UserControl
    {
        private readonly ListView _board;
        /// <summary>
        /// Maps a pair name to its row. The keys are the distinct pairs, and they form the set that
        /// is both subscribed and unsubscribed.
        /// </summary>
        private readonly Dictionary<string, ListViewItem> _rows = new Dictionary<string, ListViewItem>();
        private IDataManager _dataManager;
        /// <summary>
        /// Key of the first feed returned by GetFeedsKeys. It is null when there is no data manager
        /// or no feed, and then nothing is subscribed.
        /// </summary>
        private string _feedKey;

        public ctlForex()
        {
            Name = "ctlForex";
            _board = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable };
            _board.Columns.Add("Pair", 100);
            _board.Columns.Add("Bid", 90);
            _board.Columns.Add("Ask", 90);
            _board.Columns.Add("Last", 90);
            _board.Columns.Add("Time", 140);
            Controls.Add(_board);
        }

        /// <summary>
        /// Lists the pairs and subscribes them on the first feed.
        /// </summary>
        public void InitializePairs(List<string> pairs)
        {
            _dataManager = frmMain.GInstance?.DataManager;
            _feedKey = _dataManager?.GetFeedsKeys().Select(f => f.Item1).FirstOrDefault();
            // Distinct drops repeated pairs. For example, {EURUSD, EURUSD, USDJPY} gives two rows.
            foreach (var pair in pairs.Distinct())
            {
                var row = new ListViewItem(new[] { pair, "", "", "", "" });
                _rows[pair] = row;
                _board.Items.Add(row);
            }
            // The rows are shown even without a feed, but they then stay empty.
            if (_dataManager == null || _feedKey == null)
                return;
            _dataManager.NewQuote += DataManager_NewQuote;
            _dataManager.Subscribe(_feedKey, _rows.Keys.Select(p => new ManagerSymbol(p)).ToArray());
        }

        private void DataManager_NewQuote(string feedKey, WrappedQuote quote)
        {
            // Quotes from other feeds, for unlisted symbols, or arriving after disposal are
            // ignored before any marshalling.
            if (feedKey != _feedKey || quote?.Symbol == null || !_rows.ContainsKey(quote.Symbol.Name) || IsDisposed)
                return;
            if (InvokeRequired)
            {
                // Calls itself again on the UI thread, where the same checks run once more.
                BeginInvoke(new Action(() => DataManager_NewQuote(feedKey, quote)));
                return;
            }
            var row = _rows[quote.Symbol.Name];
            // Bid and Ask may be null and then show as empty. The time is shown in the current
            // culture's general "G" format.
            row.SubItems[1].Text = quote.Bid?.ToString() ?? "";
            row.SubItems[2].Text = quote.Ask?.ToString() ?? "";
            row.SubItems[3].Text = quote.Last.ToString();
            row.SubItems[4].Text = quote.Timestamp.ToString("G");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _dataManager != null)
            {
                _dataManager.NewQuote -= DataManager_NewQuote;
                // Unsubscribes exactly the keys that InitializePairs subscribed.
                if (_feedKey != null)
                    _dataManager.UnSubscribe(_feedKey, _rows.Keys.Select(p => new ManagerSymbol(p)).ToArray());
            }
            base.Dispose(disposing);
        }
    }
}
