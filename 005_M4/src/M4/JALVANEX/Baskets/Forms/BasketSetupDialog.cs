/*
 * Runs the dialog for creating or editing a basket: its name, optional password, data feed,
 * benchmark and constituent symbols, and data-structure option. The constructor works on a copy of
 * the wrapped BasketItem (or a new one) and fills the controls from it. OnLoad then builds the
 * structure tree and loads both symbol panels in the background. Later check changes in either
 * panel are coalesced by a timer-based skipper before the tree is refreshed on the UI thread. Ok
 * validates the input, writes it into the copy, serializes and encrypts it, and exposes the
 * wrapper through Result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.UI;


using CommonObjects;

namespace M4.JALVANEX.Baskets.Forms
{
    public partial class BasketSetupDialog : RadForm
    {
        /// <summary>
        /// A null selectedItem means a new basket; basketManager is only used later for the
        /// duplicate-name check.
        /// </summary>
        public BasketSetupDialog(BasketManager basketManager, ItemWrapper selectedItem = null)
        {
            this._basketManager = basketManager;

            this.InitializeComponent();

            this.FormElement.TitleBar.TitlePrimitive.ForeColor = System.Drawing.Color.White;
            this.Icon = IconHelper.ProgramIcon;

            if (selectedItem != null)
            {
                // The real password is never shown; the placeholder marks it as unchanged, and
                // btnOk_Click compares the field against it.
                if (selectedItem.HasPassword)
                    this.txtPassword.Text = filledPasswordText;

                this._originalBasket = selectedItem;

                // If unwrapping yields null, _originalBasket is still set but editing falls
                // through to a new BasketItem below.
                var basket = StoreSecurity.GetWrappedObject<BasketItem>(selectedItem);
                if (basket != null)
                    this._currentBasket = basket.Copy();
            }

            if (this._currentBasket == null)
                this._currentBasket = new BasketItem();

            // Every stored DataStructure other than SeekCommonDates, including Original, opens
            // with Fill Gaps checked.
            var seekCommonDates = this._currentBasket.DataStructure == CommonObjects.DataStructure.SeekCommonDates;
            this.chkFillGaps.IsChecked = !seekCommonDates;
            this.chkSeekCommonDates.IsChecked = seekCommonDates;

            this.txtBasketName.Text = this._currentBasket.BasketName;

            this.spBenchmarks.CheckedSymbolsUpdated += this.SpBenchmarks_CheckedSymbolsUpdated;
            this.spBasketConstituents.CheckedSymbolsUpdated += this.SpBasketConstituents_CheckedSymbolsUpdated;

            this.spBenchmarks.Init(frmMain.GInstance.ShowLiveSymbolsPanel, true, true, true, new List<TimePeriod> { TimePeriod.Daily, TimePeriod.Weekly }, null, null);

            this.spBasketConstituents.Init(frmMain.GInstance.ShowLiveSymbolsPanel, true, true, true, new List<TimePeriod> { TimePeriod.Daily, TimePeriod.Weekly }, null, null);

            // Data feeds
            foreach (var feed in frmMain.GInstance.DataManager.GetFeedsKeys())
                if (feed.Item2 != FeedStatus.NONE)
                    this.cmbDataFeeds.Items.Add(new RadListDataItem(feed.Item1 + " - " + feed.Item2.ToString(), feed.Item1));

            // Matches the saved FeedName against each item's Value; a new basket, or a feed
            // filtered out for status NONE, finds no match and falls back to the first item. The
            // selection change raises cmbDataFeeds_SelectedIndexChanged, which pushes the provider
            // name into both panels.
            this.cmbDataFeeds.SelectedItem = this.cmbDataFeeds.Items.FirstOrDefault(x => object.Equals(x.Value, _currentBasket.FeedName));
            if (this.cmbDataFeeds.SelectedIndex < 0)
                this.cmbDataFeeds.SelectedIndex = 0;
        }

        #region form events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Suppresses the CheckedSymbolsUpdated handlers while LoadSymbols re-checks the saved
            // symbols; it is cleared only at the end of the constituents task.
            this._isLoading = true;

            var staScheduler = AsyncHelper.CreateOperation();

            // The tree is filled from the saved lists first, so it shows the basket before the
            // panels finish loading.
            AsyncHelper.Send(staScheduler, () => this.ctlBasketStructure.UpdateBenchmarksNodes(_currentBasket.Benchmarks));

            AsyncHelper.Send(staScheduler, () => this.ctlBasketStructure.UpdateBasketConstituentsNodes(_currentBasket.Constituents));

            AsyncHelper.RunAsync((op) =>
            {
                this.spBenchmarks.LoadPortfolios(false, false);
                this.spBenchmarks.LoadSymbols(_currentBasket.Benchmarks);
            });

            AsyncHelper.RunAsync((op) =>
            {
                this.spBasketConstituents.LoadPortfolios(false, false);
                this.spBasketConstituents.LoadSymbols(_currentBasket.Constituents);

                this._isLoading = false;
            });
        }

        /// <summary>
        /// Returning Point.Empty stops the form from scrolling to whichever control gains focus.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return Point.Empty;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // A close without a result, such as from the title bar, is cancelled and turned into
            // Cancel, so callers only ever see OK or Cancel.
            if (this.DialogResult == DialogResult.None)
            {
                e.Cancel = true;
                this.DialogResult = DialogResult.Cancel;
            }
        }

        #endregion

        #region ctrl events

        private void cmbDataFeeds_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            var dataProviderName = this.cmbDataFeeds.SelectedItem?.Value as string;

            this.picFeedLogo.Image = ImageManager.GetDataFeedLogo(dataProviderName, ImageSize.Small);

            frmMain.SetFeedCopyright(dataProviderName, this.tlpCopyright);

            this.spBenchmarks.DataProviderName = dataProviderName;
            this.spBasketConstituents.DataProviderName = dataProviderName;
        }

        #region btnOk_Click

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this._currentBasket == null)
                return;

            var basketName = this.txtBasketName.Text;
            if (string.IsNullOrWhiteSpace(basketName))
            {
                RadMessageBox.Show("Basket name cannot be empty!", "Warning", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                this.DialogResult = DialogResult.None;
                return;
            }

            var feedName = this.cmbDataFeeds.SelectedItem?.Value as string;
            if (string.IsNullOrWhiteSpace(feedName))
            {
                RadMessageBox.Show("Please, select data feed!", "Warning", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                this.DialogResult = DialogResult.None;
                return;
            }

            // Uses a non-short-circuit &, so both sides are evaluated. Re-saving under the
            // basket's own name passes; only a rename onto an existing name is refused.
            var basketExists = this._basketManager.GetBasketByName(basketName) != null;
            var basketNameChenged = _currentBasket.BasketName != basketName;
            if (basketExists & basketNameChenged)
            {
                RadMessageBox.Show("Basket with such name already exists!", "Warning", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }

            this._currentBasket.BasketName = basketName;
            // Fill Gaps wins if checked, then Seek Common Dates; Original is written only when
            // neither radio button is checked.
            this._currentBasket.DataStructure = this.chkFillGaps.IsChecked
                ? DataStructure.FillGaps
                : this.chkSeekCommonDates.IsChecked
                ? DataStructure.SeekCommonDates
                : DataStructure.Original;
            this._currentBasket.FeedName = feedName;

            // Replaces the stored lists with whatever each panel has checked now.
            this._currentBasket.Benchmarks = this.spBenchmarks.GetCheckedStructuredSymbolsSymbols();
            this._currentBasket.Constituents = this.spBasketConstituents.GetCheckedStructuredSymbolsSymbols();

            var password = this.txtPassword.Text;
            var useNewPassword = false;
            // Asks only for an existing basket whose field no longer shows the placeholder. A new
            // basket skips the prompt and is encrypted with the typed text, which may be empty.
            if (this._originalBasket != null && password != filledPasswordText)
                switch (RadMessageBox.Show(string.IsNullOrWhiteSpace(password) ? "Save item without password?" : "Apply new password to item?", "Password protection",
                    MessageBoxButtons.YesNoCancel, RadMessageIcon.Question))
                {
                    case DialogResult.Cancel:
                        return;

                    // Returning on Cancel leaves the dialog open, but the name, feed and symbol
                    // changes above are already written into _currentBasket.
                    case DialogResult.No:
                        // No keeps this click's edits. useNewPassword stays false, so the original
                        // encryption path is used.
                        break;

                    case DialogResult.Yes:
                        useNewPassword = true;
                        break;
                }

            var result = new ItemWrapper
            {
                DeserializedData = this._currentBasket,
                Name = basketName,
                Type = StoreItemType.Basket
            };

            var serializableObj = this._currentBasket.ProtoSerialize();
            // Example: editing a protected basket without touching the field, or answering No,
            // encrypts with the original item's SerializedData; answering Yes encrypts with the
            // newly typed password.
            result.SerializedData = this._originalBasket != null && !useNewPassword
                ? StoreSecurity.EncryptStoreData(serializableObj, this._originalBasket.SerializedData)
                : StoreSecurity.EncryptStoreData(serializableObj, password);

            this.Result = result;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        #endregion

        /// <summary>
        /// The first key pressed on the placeholder clears the field and is swallowed, so the new
        /// password is typed from empty.
        /// </summary>
        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.txtPassword.Text == filledPasswordText)
            {
                e.Handled = true;
                this.txtPassword.Text = string.Empty;
            }
        }

        private void SpBasketConstituents_CheckedSymbolsUpdated()
        {
            if (this._isLoading)
                return;

            // Keyed by handler name, so a burst of updates from one panel collapses to its latest
            // action.
            this.UpdateSkipper(nameof(this.SpBasketConstituents_CheckedSymbolsUpdated), () =>
            {
                var structuredSymbols = this.spBasketConstituents.GetCheckedStructuredSymbolsSymbols();

                this.ctlBasketStructure.UpdateBasketConstituentsNodes(structuredSymbols);
            });
        }

        private void SpBenchmarks_CheckedSymbolsUpdated()
        {
            if (this._isLoading)
                return;

            this.UpdateSkipper(nameof(this.SpBenchmarks_CheckedSymbolsUpdated), () =>
            {
                var structuredSymbols = this.spBenchmarks.GetCheckedStructuredSymbolsSymbols();

                this.ctlBasketStructure.UpdateBenchmarksNodes(structuredSymbols);
            });
        }
        #endregion

        #region skipper

        /// <summary>
        /// Latest pending action per key, guarded by _skipLocker because the timer reads it on
        /// another thread.
        /// </summary>
        private Dictionary<string /*key*/, Action> _pendingActions = new Dictionary<string, Action>();
        private object _skipLocker = new object();
        private System.Timers.Timer _skipper;

        private bool _skip;

        /// <summary>
        /// Each call replaces the action for its key, sets _skip and restarts the shared 25 ms
        /// timer, created on first use.
        /// </summary>
        private void UpdateSkipper(string key, Action action)
        {
            lock (this._skipLocker)
                this._pendingActions[key] = action;

            if (this._skipper == null)
            {
                this._skipper = new System.Timers.Timer(25);

                // Hook up the Elapsed event for the timer. 
                this._skipper.Elapsed += this.Timer_Elapsed;
            }

            this._skip = true;
            this._skipper.Start();
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed off the UI thread, so the pending actions are posted
        /// to the form with BeginInvoke.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            this._skipper.Stop();

            if (this.IsDisposed)
                return;

            List<Action> actions = null;

            lock (this._skipLocker)
            {
                // Snapshot and clear under the lock, so actions queued during the flush wait for
                // the next tick.
                actions = this._pendingActions.Values.ToList();
                this._pendingActions.Clear();
            }

            foreach (var action in actions)
            {
                if (this.InvokeRequired)
                    this.BeginInvoke(action);
            }

            // Gives one extra 25 ms cycle after activity. Trace: an update at 0 ms flushes at 25
            // ms, clears _skip and restarts; at 50 ms anything new is flushed and, with _skip
            // false, the timer stays stopped.
            if (this._skip)
            {
                this._skip = false;
                this._skipper.Start();
            }
        }

        #endregion

        #region Props

        /// <summary>
        /// Set only on a successful Ok, so it stays null after a cancel.
        /// </summary>
        public ItemWrapper Result { get; private set; }

        #endregion

        #region Variables

        /// <summary>
        /// The placeholder shown in the password field when the edited item already has a password.
        /// </summary>
        private const string filledPasswordText = "******";

        private bool _isLoading;

        private BasketItem _currentBasket;
        private ItemWrapper _originalBasket;
        private BasketManager _basketManager;

        #endregion
    }
}
