/*
 * Builds and drives one editable order row: a single-row table holds order type, symbol, account,
 * side, quantity, prices, time in force and expiry, followed by a sync box and four allocation
 * dropdowns. Properties read and write those controls and switch dependent controls on and off as
 * values change, and ToOrderInfo gathers the current state into an OrderInfo. The constructor
 * loads accounts and enum items before ResetOrder picks defaults by name. The allocation dropdowns
 * exclude each other through EnableDropdowns, and a checked sync box makes them follow four header
 * dropdowns that the host supplies.
 */
using M4.Common;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4.Trading.Controls {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// One order-entry row. Combo items store the enum value in Value and the getters cast it back,
    /// so those items must come from SetValues.
    /// </summary>
    public class OrderRow : UserControl, IDisposable {
        /// <summary>
        /// Backs OrderNumber; the setter compares against it so the label is not rewritten with the
        /// same number.
        /// </summary>
        private int _orderNumber;
        /// <summary>
        /// Holds the side separately from picSide, whose image only changes through the IsBuyOrder
        /// setter, so write the property rather than this field.
        /// </summary>
        private bool _isBuyOrder;

        /// <summary>
        /// Designer container that Dispose(bool) disposes when present; InitializeComponent never
        /// assigns it, so it stays null here.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Single-row table with 17 columns whose positions are fixed in InitializeComponent;
        /// OrderTag changes column 0's width and VisibledDropDowns cuts the column count.
        /// </summary>
        private TableLayoutPanel tlpOrder;
        private RadLabel lblOrderTag;
        private RadLabel lblOrderNumber;
        /// <summary>
        /// Its items carry an OrderType in Value, which the Type getter casts back.
        /// </summary>
        private RadDropDownList cmbOrderType;
        private RadTextBox txtSymbol;
        /// <summary>
        /// Plain account list filled by UpdateAccounts with text-only items, separate from
        /// cmbAccounts, which holds family IDs for allocation.
        /// </summary>
        private RadDropDownList cmbAccount;
        private PictureBox picSide;
        /// <summary>
        /// Quantity spinner; its Minimum and Maximum from InitializeComponent apply to every write,
        /// since Quantity adds no check of its own.
        /// </summary>
        private RadSpinEditor numQuantity;
        private RadSpinEditor numLimit;
        /// <summary>
        /// Holds the stop price; ToOrderInfo maps Price to StopPrice.
        /// </summary>
        private RadSpinEditor numPrice;
        /// <summary>
        /// Time-in-force choices, one item per Expiration value, read back through Flags.
        /// </summary>
        private RadDropDownList cmbFlags;
        private RadDateTimePicker dtExpirationDate;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        /// <summary>
        /// Public, so outside code can toggle it too; its ToggleStateChanged handler routes any
        /// change through IsTopLevelSymbol.
        /// </summary>
        public RadCheckBox chkIsTopLevelSymbol;
        /// <summary>
        /// Family IDs built from account aliases, with a blank entry at index 0 meaning none.
        /// </summary>
        private RadDropDownList cmbAccounts;
        /// <summary>
        /// Alias names from the same list as cmbAccounts, also with a blank first entry.
        /// </summary>
        private RadDropDownList cmbSubAccounts;
        private RadDropDownList cmbProfiles;
        private RadDropDownList cmbGroups;
        /// <summary>
        /// When checked, the four allocation dropdowns copy their indexes from the header
        /// dropdowns.
        /// </summary>
        public RadCheckBox chkIsSync;

        #region Header DropDowns
        /// <summary>
        /// The host supplies these four header dropdowns. The row subscribes to them only in
        /// chkIsSync_ToggleStateChanged and unsubscribes in Dispose(bool), which tolerates null.
        /// </summary>
        public RadDropDownList CmbHeaderAccount { get; set; }
        public RadDropDownList CmbHeaderSubAccount { get; set; }
        public RadDropDownList CmbHeaderProfile { get; set; }
        public RadDropDownList CmbHeaderGroup { get; set; }
        #endregion

        public string OrderTag {
            get => lblOrderTag.Text;
            set {
                // Column 0 holds the tag label. A width of 0 hides it when there is no tag, and 56
                // matches the width set in InitializeComponent.
                tlpOrder.ColumnStyles[0].Width = string.IsNullOrEmpty(value) ? 0 : 56;
                lblOrderTag.Text = value;
            }
        }

        public int OrderNumber {
            get => _orderNumber;
            set {
                if (_orderNumber != value) {
                    _orderNumber = value;
                    // The label is rewritten only on change. The field starts at 0, so
                    // ResetOrder's 1 first shows "1 ".
                    lblOrderNumber.Text = $"{_orderNumber} ";
                }
            }
        }

        /// <summary>
        /// When true, the symbol box and the account list are disabled; Symbol still accepts writes
        /// because its setter also checks this flag.
        /// </summary>
        public bool IsTopLevelSymbol {
            get => chkIsTopLevelSymbol.Checked;
            set {
                // Setting Checked raises ToggleStateChanged, which re-enters this setter. The
                // guard stops the loop there, but SymbolChanged can then be raised by both the
                // inner and the outer call.
                if (chkIsTopLevelSymbol.Checked != value) {
                    chkIsTopLevelSymbol.Checked = value;
                }
                txtSymbol.Enabled = !value;
                cmbAccount.Enabled = !value;

                // Raised on every set, even when the value did not change.
                OnSymbolChanged();
            }
        }

        /// <summary>
        /// The getter falls back to Market when nothing is selected, so a type is always reported.
        /// </summary>
        public OrderType Type {
            get {
                if (cmbOrderType.SelectedItem != null) {
                    return (OrderType)cmbOrderType.SelectedItem.Value;
                }
                return OrderType.Market;
            }
            set {
                // Assigning SelectedItem raises SelectedIndexChanged, whose handler calls this
                // setter again; the text comparison ends that round trip.
                if (cmbOrderType.SelectedItem == null || cmbOrderType.SelectedItem.Text != value.ToString())
                    cmbOrderType.SelectedItem = cmbOrderType.FindItemExact(value.ToString(), false);

                // Enablement follows the item actually selected, and with nothing selected the
                // getter yields Market. numPrice carries the stop price and is used by Stop,
                // StopLimit and MIT; numLimit is used by Limit and StopLimit.
                var currentType = Type;
                // Example: StopLimit enables both spinners, Limit enables only numLimit, MIT
                // enables only numPrice, and Market enables neither.
                numPrice.Enabled = currentType == OrderType.Stop || currentType == OrderType.StopLimit || currentType == OrderType.MIT;
                numLimit.Enabled = currentType == OrderType.Limit || currentType == OrderType.StopLimit;
            }
        }

        /// <summary>
        /// Writes are ignored while the box is disabled unless the row is top level. A top-level
        /// row disables the box, so that second check is what lets ResetOrder and hosts push
        /// symbols in.
        /// </summary>
        public string Symbol {
            get => txtSymbol.Text;
            set {
                // Check if we can set the symbol
                var canSet = txtSymbol.Enabled || IsTopLevelSymbol;
                if (! canSet)
                    return;

                txtSymbol.Text = value;

                // SymbolChanged fires on every accepted write, an empty string included.
                OnSymbolChanged();
            }
        }


        /// <summary>
        /// Reads null when nothing is selected; a written value missing from the list also leaves
        /// nothing selected.
        /// </summary>
        public string Account {
            get =>  cmbAccount.SelectedItem?.Text;
            set {
                // On a top-level row the account is looked up again even when the text already
                // matches.
                if (cmbAccount.SelectedItem?.Text != value || IsTopLevelSymbol) {
                    // Assigning the found item raises CmbAccount_SelectedIndexChanged, which calls
                    // back into this setter with that item's text.
                    cmbAccount.SelectedItem = cmbAccount.FindItemExact(value, false);
                }
            }
        }

        public bool IsBuyOrder {
            get => _isBuyOrder;
            set {
                if (_isBuyOrder != value) {
                    _isBuyOrder = value;
                    // SideChanged is raised only on an actual flip. InitializeComponent shows the
                    // sell image while the field starts false, and ResetOrder then sets buy.
                    picSide.Image = _isBuyOrder ? Properties.Resources.buy_side : Properties.Resources.sell_side;
                    // Handlers receive the row itself, so one handler can serve many rows.
                    if (SideChanged != null) {
                        SideChanged(this);
                    }
                }
            }
        }

        public decimal Quantity {
            get => numQuantity.Value;
            set => numQuantity.Value = value;
        }

        public decimal Price {
            // A disabled spinner reports 0, so the order record carries 0 for a price its type
            // does not use. Writes to a disabled spinner are dropped, so set Type before the
            // prices.
            get => numPrice.Enabled ? numPrice.Value : 0;
            set {
                if (numPrice.Enabled)
                    numPrice.Value = value;
            }
        }

        /// <summary>
        /// Mirrors Price for numLimit: a read gives 0 and a write is dropped whenever the current
        /// Type leaves the spinner disabled.
        /// </summary>
        public decimal LimitPrice {
            get => numLimit.Enabled ? numLimit.Value : 0;
            set {
                if (numLimit.Enabled)
                    numLimit.Value = value;
            }
        }

        /// <summary>
        /// Falls back to Day when nothing is selected, which matches ResetOrder's default.
        /// </summary>
        public Expiration Flags {
            get {
                if (cmbFlags.SelectedItem != null) {
                    return (Expiration)cmbFlags.SelectedItem.Value;
                }
                return Expiration.Day;
            }
            set {
                // Same guard as Type: CmbFlags_SelectedIndexChanged calls back into this setter,
                // and the text check stops a second lookup.
                if (cmbFlags.SelectedItem == null || cmbFlags.SelectedItem.Text != value.ToString())
                    cmbFlags.SelectedItem = cmbFlags.FindItemExact(value.ToString(), false);

                // Only GTD enables the date picker. The check reads Flags back, so with nothing
                // selected it yields Day.
                dtExpirationDate.Enabled = Flags == Expiration.GTD;
            }
        }

        public DateTime? ExpirationDate {
            get {
                // Only GTD orders carry a date, moved to end of day by ToEndDayTime; other types
                // give null whatever the picker holds.
                if (Flags == Expiration.GTD) return dtExpirationDate.Value.ToEndDayTime();
                return null;
            }
            set {
                // This writes the picker regardless of Flags, and null clears it.
                if (value.HasValue)
                    dtExpirationDate.Value = value.Value;
                else
                    dtExpirationDate.SetToNullValue();
            }
        }

        /// <summary>
        /// Yields the selected item's ToString() inside an object, or an empty string when the list
        /// is disabled or has no selection; ToOrderInfo calls ToString on the result.
        /// </summary>
        public object Groups {
            get {
                return cmbGroups.Enabled && cmbGroups.SelectedItem != null ? cmbGroups?.SelectedItem.ToString() : string.Empty;
            }
            set {
                // Clearing also drops the current selection, so reloading the list forgets any
                // chosen group.
                cmbGroups.Items.Clear();
                // Index 0 is always a blank entry meaning no group; the selection handlers and
                // DropDownsSelectedItem rely on it.
                cmbGroups.Items.Add("");
                // A ListOfGroups enables the list and adds each name after the blank entry. Null
                // disables it. Any other type leaves only the blank entry and keeps the Enabled
                // state as it was.
                if (value is ListOfGroups) {
                    cmbGroups.Enabled = true;
                    foreach (var group in (value as ListOfGroups).Group) {
                        cmbGroups.Items.Add(group.name);
                    }
                } else if (value == null) {
                    cmbGroups.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Same scheme as Groups, using allocation profile names from a ListOfAllocationProfiles.
        /// </summary>
        public object Profiles {
            get {
                return cmbProfiles.Enabled && cmbProfiles.SelectedItem != null ? cmbProfiles.SelectedItem.ToString() : string.Empty;
            }
            set {
                cmbProfiles.Items.Clear();
                cmbProfiles.Items.Add("");
                if (value is ListOfAllocationProfiles) {
                    cmbProfiles.Enabled = true;
                    foreach (var profile in (value as ListOfAllocationProfiles).AllocationProfile) {
                        cmbProfiles.Items.Add(profile.name);
                    }
                } else if (value == null) {
                    cmbProfiles.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The family account wins over the sub-account when both are enabled and selected; with
        /// neither, the result is an empty string.
        /// </summary>
        public object AccountsAndSubAccounts {
            get {
                return cmbAccounts.Enabled && cmbAccounts?.SelectedItem != null ? cmbAccounts?.SelectedItem.ToString() :
                    cmbSubAccounts.Enabled && cmbSubAccounts?.SelectedItem != null ? cmbSubAccounts?.SelectedItem.ToString() :
                    string.Empty;
            }
            set {
                cmbAccounts.Items.Clear();
                cmbSubAccounts.Items.Clear();

                cmbSubAccounts.Items.Add("");
                cmbAccounts.Items.Add("");

                // Every alias is listed as a sub-account, while each family ID is listed once.
                // Example: aliases A1 and A2 in family F give sub-accounts "", A1, A2 and accounts
                // "", F. A non-null value of another type leaves only the blank entries and keeps
                // the Enabled state unchanged.
                if (value is ListOfAccountAliases) {
                    cmbSubAccounts.Enabled = true;
                    cmbAccounts.Enabled = true;
                    var accounts = value as ListOfAccountAliases;
                    for (int i = 0; i < accounts.AccountAlias.Count; i++) {
                        cmbSubAccounts.Items.Add(accounts.AccountAlias[i].alias);
                        // Each family ID is compared with the text of the items already added, so
                        // a family shared by several aliases appears once, in the order it was
                        // first seen.
                        if (cmbAccounts.Items.FirstOrDefault(n => n.ToString() == accounts.AccountAlias[i].FamilyId) == null) {
                            cmbAccounts.Items.Add(accounts.AccountAlias[i].FamilyId);
                        }
                    }
                } else if (value == null) {
                    cmbSubAccounts.Enabled = false;
                    cmbAccounts.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Raised from IsTopLevelSymbol, Symbol and txtSymbol_Validated, so handlers can see the
        /// same symbol more than once.
        /// </summary>
        public event Action<OrderRow> SymbolChanged;
        /// <summary>
        /// Raised only when IsBuyOrder actually flips. The flip to buy inside ResetOrder happens
        /// during construction, before any outside handler can be attached.
        /// </summary>
        public event Action<OrderRow> SideChanged;
        /// <summary>
        /// Columns 12 to 16 hold the sync box and the four allocation dropdowns, so a column count
        /// of 12 keeps only tag through expiry date.
        /// </summary>
        public void VisibledDropDowns() {
            // Use this only on rows that will not use allocation again: DropDownsSelectedItem,
            // AccountsAndSubAccounts, Groups, Profiles and ToOrderInfo still read these controls
            // after they are disposed below.
            this.Controls.Remove(cmbAccounts);
            this.Controls.Remove(cmbSubAccounts);
            this.Controls.Remove(cmbProfiles);
            this.Controls.Remove(cmbGroups);
            this.Controls.Remove(chkIsSync);
            cmbAccounts.Dispose();
            cmbSubAccounts.Dispose();
            cmbProfiles.Dispose();
            cmbGroups.Dispose();
            chkIsSync.Dispose();
            tlpOrder.ColumnCount = 12;

        }
        /// <summary>
        /// True when any allocation dropdown has a real entry selected. Index 0 is the blank entry,
        /// and index -1 gives a null item.
        /// </summary>
        public bool DropDownsSelectedItem() {
            // Example: a group at index 2 gives true. All four at index 0 give false. A list with
            // nothing selected has index -1 and a null item, so it also counts as nothing chosen.
            if((cmbAccounts.SelectedIndex != 0 && cmbAccounts.SelectedItem != null) ||
                (cmbSubAccounts.SelectedIndex != 0 && cmbSubAccounts.SelectedItem != null) ||
                (cmbProfiles.SelectedIndex != 0 && cmbProfiles.SelectedItem != null) ||
                (cmbGroups.SelectedIndex != 0 && cmbGroups.SelectedItem != null)) { return true; }
            return false;
        }
        /// <summary>
        /// Order matters here: ResetOrder selects account index 0 and picks Market and Day by name,
        /// so the account list and the enum items must already be loaded.
        /// </summary>
        public OrderRow(List<string> accounts) {
            // Builds the controls and hooks their selection handlers, so the selections made later
            // in this constructor already run those handlers.
            InitializeComponent();
            // A null list skips loading, which leaves cmbAccount empty when ResetOrder sets index
            // 0.
            if (accounts != null)
                UpdateAccounts(accounts);
            SetValues();

            ResetOrder();
        }

        /// <summary>
        /// Adds one item per enum value, in the order Enum.GetValues gives, with the name as Text
        /// and the value in Value; Type and Flags find items by that name.
        /// </summary>
        private void SetValues() {
            foreach (Expiration exp in Enum.GetValues(typeof(Expiration))) {
                cmbFlags.Items.Add(new RadListDataItem { Text = exp.ToString(), Value = exp });
            }

            foreach (OrderType exp in Enum.GetValues(typeof(OrderType))) {
                cmbOrderType.Items.Add(new RadListDataItem { Text = exp.ToString(), Value = exp });
            }

            // The chained assignment sets Value first and then MinDate, both to the end of today,
            // so past days can't be picked.
            dtExpirationDate.MinDate = dtExpirationDate.Value = DateTime.Now.ToEndDayTime();
        }

        /// <summary>
        /// Shared raise point, so all three callers get the same null check for an event with no
        /// subscribers.
        /// </summary>
        private void OnSymbolChanged() {
            if (SymbolChanged != null) {
                SymbolChanged(this);
            }
        }

        /// <summary>
        /// IsTopLevelSymbol goes true before Symbol is cleared so that the write is not dropped.
        /// Market and Day leave the price spinners and the date picker disabled.
        /// </summary>
        public void ResetOrder() {
            OrderTag = string.Empty;
            // Rows start as number 1; the host can renumber them later through OrderNumber.
            OrderNumber = 1;
            IsTopLevelSymbol = true;
            Type = OrderType.Market;
            Symbol = string.Empty;
            // Picks the first account by position, not by name; this raises
            // CmbAccount_SelectedIndexChanged, which writes Account back.
            cmbAccount.SelectedIndex = 0;
            IsBuyOrder = true;
            Flags = Expiration.Day;
            // ExpirationDate's setter ignores Flags, so the picker is cleared even though Day has
            // just disabled it.
            ExpirationDate = null;
        }

        /// <summary>
        /// AccountId comes from the allocation dropdowns, not from cmbAccount.
        /// AccountsAndSubAccounts, Groups and Profiles each yield an empty string when nothing
        /// usable is chosen.
        /// </summary>
        public OrderInfo ToOrderInfo() {
            // Example: a Limit buy of 100 with limit 12.50 gives Side Buy, LimitPrice 12.50,
            // StopPrice 0 because numPrice is disabled, and ExpirationDate null unless TIF is GTD.
            return new OrderInfo {
                Side = IsBuyOrder ? OrderSide.Buy : OrderSide.Sell,
                AccountId = AccountsAndSubAccounts.ToString(),
                ExpirationDate = ExpirationDate,
                LimitPrice = LimitPrice,
                StopPrice = Price,
                Quantity = Quantity,
                TIF = Flags,
                Symbol = Symbol,
                Type = Type,
                Group = Groups.ToString(),
                Profile =Profiles.ToString(),
            };
        }

        /// <summary>
        /// A null list throws when the loop enumerates it; the constructor guards against that
        /// case, so other callers must pass a list.
        /// </summary>
        public void UpdateAccounts(List<string> accounts) {
            var oldAccount = Account;
            cmbAccount.Items.Clear();
            // Null names are skipped. The previous account is restored by text and is lost if the
            // new list lacks it.
            foreach (var acc in accounts) {
                if (acc != null) {
                    cmbAccount.Items.Add(new RadListDataItem { Text = acc });
                }
            }
            // Reassigning runs Account's lookup. If the old text is gone, the selection ends up
            // empty and Account reads null.
            Account = oldAccount;
        }

        /// <summary>
        /// Precision and step come from the symbol. Example: decimals 2 and tickSize 0.25 show
        /// prices as 12.50 and step by 0.25.
        /// </summary>
        public void UpdateSymbol(int decimals, decimal tickSize) {
            numPrice.DecimalPlaces = decimals;
            numLimit.DecimalPlaces = decimals;
            numPrice.Increment = tickSize;
            numLimit.Increment = tickSize;
        }

        /// <summary>
        /// Each click flips the side and, through the setter, swaps the image and raises
        /// SideChanged.
        /// </summary>
        private void PicSide_Click(object sender, EventArgs e) {
            IsBuyOrder = !IsBuyOrder;
        }

        /// <summary>
        /// Forwards user choices to Type so spinner enablement follows them; a null item is ignored
        /// and the spinners keep their state.
        /// </summary>
        private void CmbOrderType_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e) {
            var item = cmbOrderType.SelectedItem;
            if (item != null) {
                Type = (OrderType)item.Value;
            }
        }

        /// <summary>
        /// Passes the box's new state to IsTopLevelSymbol, whose guarded write keeps this handler
        /// from looping.
        /// </summary>
        private void ChkIsTopLevelSymbol_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args) {
            IsTopLevelSymbol = chkIsTopLevelSymbol.Checked;
        }

        /// <summary>
        /// Sends the chosen text to Account; for rows that are not top level, its text comparison
        /// stops the echo.
        /// </summary>
        private void CmbAccount_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e) {
            var item = cmbAccount.SelectedItem;
            if (item != null) {
                Account = item.Text;
            }
        }

        /// <summary>
        /// Forwards user choices to Flags so the date picker's enablement follows them.
        /// </summary>
        private void CmbFlags_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e) {
            var item = cmbFlags.SelectedItem;
            if (item != null) {
                Flags = (Expiration)item.Value;
            }
        }

        /// <summary>
        /// A blank symbol keeps focus in the box, and Validated raises SymbolChanged only once the
        /// value passes.
        /// </summary>
        private void txtSymbol_Validating(object sender, CancelEventArgs e) {
            // Whitespace-only input counts as blank. The box upper-cases typed text, so accepted
            // symbols arrive in upper case.
            e.Cancel = string.IsNullOrWhiteSpace(Symbol);
        }

        private void txtSymbol_Validated(object sender, EventArgs e) {
            OnSymbolChanged();
        }

        /// <summary>
        /// This is an explicit implementation, so only a call through an IDisposable reference,
        /// such as a using block, lands here. Calling Dispose() on the class goes through
        /// Dispose(bool).
        /// </summary>
        void IDisposable.Dispose() {
            // Empties the item lists that SetValues and UpdateAccounts filled.
            cmbAccount.Items.Clear();
            cmbFlags.Items.Clear();
            cmbOrderType.Items.Clear();

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The parameter names hide the Account property inside this method; each flag sets one
        /// allocation dropdown, in the order account, sub-account, profile, group.
        /// </summary>
        private void EnableDropdowns(bool Account, bool SubAccount, bool Profile, bool Group) {

            cmbAccounts.Enabled = Account;
            cmbSubAccounts.Enabled = SubAccount;
            cmbProfiles.Enabled = Profile;
            cmbGroups.Enabled = Group;
        }

        /// <summary>
        /// Only one allocation kind can be chosen at a time. A real entry disables the other three
        /// dropdowns, and the blank entry at index 0 re-enables all four. A null selection also
        /// takes the else branch.
        /// </summary>
        private void cmbAccounts_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e) {
            // This handler tests the index, while the other three test for empty item text; both
            // rely on the blank entry sitting at index 0.
            if (cmbAccounts.SelectedItem != null && cmbAccounts.SelectedIndex == 0) {
                EnableDropdowns(true, true, true, true);
            } else {
                // Example: choosing family F leaves only cmbAccounts enabled, so
                // AccountsAndSubAccounts returns F and Groups and Profiles return empty strings.
                EnableDropdowns(true, false, false, false);
            }

        }

        private void cmbSubAccounts_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e) {
            // Example: picking alias A1 disables the account, profile and group lists, so the
            // AccountsAndSubAccounts getter falls through to A1.
            if (cmbSubAccounts.SelectedItem != null && cmbSubAccounts.SelectedItem.ToString() == "") {
                EnableDropdowns(true, true, true, true);
            } else {
                EnableDropdowns(false, true, false, false);
            }
        }

        private void cmbProfiles_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e) {
            if (cmbProfiles.SelectedItem != null && cmbProfiles.SelectedItem.ToString() == "") {
                EnableDropdowns(true, true, true, true);
            } else {
                // Choosing a profile leaves only the profile list enabled, so ToOrderInfo sends an
                // empty AccountId and Group.
                EnableDropdowns(false, false, true, false);
            }
        }

        private void cmbGroups_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e) {
            if (cmbGroups.SelectedItem != null && cmbGroups.SelectedItem.ToString() == "") {
                EnableDropdowns(true, true, true, true);
            } else {
                // Choosing a group leaves only the group list enabled, so Profiles and
                // AccountsAndSubAccounts yield empty strings.
                EnableDropdowns(false, false, false, true);
            }
        }

        /// <summary>
        /// Indexes are copied by position, so each header list must hold the same items in the same
        /// order as the row list, with the blank entry first.
        /// </summary>
        private void CmbHeaderAccount_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e) {
            // The write raises this row's own selection handler, so a header change also resets
            // which row dropdowns stay enabled.
            cmbAccounts.SelectedIndex = CmbHeaderAccount.SelectedIndex;
        }

        private void CmbHeaderSubAccount_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e) {
            cmbSubAccounts.SelectedIndex = CmbHeaderSubAccount.SelectedIndex;
        }

        private void CmbHeaderProfile_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e) {
            cmbProfiles.SelectedIndex = CmbHeaderProfile.SelectedIndex;
        }

        private void CmbHeaderGroup_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e) {
            cmbGroups.SelectedIndex = CmbHeaderGroup.SelectedIndex;
        }

        /// <summary>
        /// Checking subscribes this row to the four header dropdowns and makes its own dropdowns
        /// read-only. Unchecking removes those handlers, which has no effect if they were never
        /// added. The header properties must be set before this box is toggled.
        /// </summary>
        private void chkIsSync_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args) {
            // ReadOnly keeps the user from picking in the row while its indexes still follow the
            // headers.
            if (chkIsSync.Checked) {
                CmbHeaderAccount.SelectedIndexChanged += CmbHeaderAccount_SelectedIndexChanged;
                CmbHeaderSubAccount.SelectedIndexChanged += CmbHeaderSubAccount_SelectedIndexChanged;
                CmbHeaderProfile.SelectedIndexChanged += CmbHeaderProfile_SelectedIndexChanged;
                CmbHeaderGroup.SelectedIndexChanged += CmbHeaderGroup_SelectedIndexChanged;
                cmbAccounts.ReadOnly = true;
                cmbSubAccounts.ReadOnly = true;
                cmbProfiles.ReadOnly = true;
                cmbGroups.ReadOnly = true;
                // Each copied index raises the row's own SelectedIndexChanged, which calls
                // EnableDropdowns, so the last dropdown copied decides which row dropdowns stay
                // enabled. The checks below copy once more from the first enabled header, in the
                // order account, sub-account, profile, group.
                if (CmbHeaderAccount.Enabled && CmbHeaderSubAccount.Enabled) {
                    cmbAccounts.SelectedIndex = CmbHeaderAccount.SelectedIndex;
                    cmbSubAccounts.SelectedIndex = CmbHeaderSubAccount.SelectedIndex;
                    cmbProfiles.SelectedIndex = CmbHeaderProfile.SelectedIndex;
                    cmbGroups.SelectedIndex = CmbHeaderGroup.SelectedIndex;
                }

                if (CmbHeaderAccount.Enabled) {
                    cmbAccounts.SelectedIndex = CmbHeaderAccount.SelectedIndex;
                    return;
                }

                if (CmbHeaderSubAccount.Enabled) {
                    cmbSubAccounts.SelectedIndex = CmbHeaderSubAccount.SelectedIndex;
                    return;
                }

                if (CmbHeaderProfile.Enabled) {
                    cmbProfiles.SelectedIndex = CmbHeaderProfile.SelectedIndex;
                    return;
                }

                if (CmbHeaderGroup.Enabled) {
                    cmbGroups.SelectedIndex = CmbHeaderGroup.SelectedIndex;
                    return;
                }
            }
            else {
                CmbHeaderAccount.SelectedIndexChanged -= CmbHeaderAccount_SelectedIndexChanged;
                CmbHeaderSubAccount.SelectedIndexChanged -= CmbHeaderSubAccount_SelectedIndexChanged;
                CmbHeaderProfile.SelectedIndexChanged -= CmbHeaderProfile_SelectedIndexChanged;
                CmbHeaderGroup.SelectedIndexChanged -= CmbHeaderGroup_SelectedIndexChanged;
                cmbAccounts.ReadOnly = false;
                cmbSubAccounts.ReadOnly = false;
                cmbProfiles.ReadOnly = false;
                cmbGroups.ReadOnly = false;
            }


        }

        /// <summary>
        /// Unsubscribes from the header dropdowns, whose events would otherwise keep referencing
        /// this row; the null checks cover rows whose headers were never set.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            if (disposing) {
                if (CmbHeaderAccount != null) CmbHeaderAccount.SelectedIndexChanged -= CmbHeaderAccount_SelectedIndexChanged;
                if (CmbHeaderSubAccount != null) CmbHeaderSubAccount.SelectedIndexChanged -= CmbHeaderSubAccount_SelectedIndexChanged;
                if (CmbHeaderProfile != null) CmbHeaderProfile.SelectedIndexChanged -= CmbHeaderProfile_SelectedIndexChanged;
                if (CmbHeaderGroup != null) CmbHeaderGroup.SelectedIndexChanged -= CmbHeaderGroup_SelectedIndexChanged;
            }
            // The base class then finishes disposing the control and its children.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and places each in its column: tag 0, number 1, type 2, top-level
        /// box 3, symbol 4, account 5, side 6, quantity 7, stop price 8, limit 9, time in force 10,
        /// expiry 11, sync 12 and allocation 13 to 16. It also wires the selection, toggle, click
        /// and validation handlers and sets the theme name. Enum items and defaults come only
        /// afterwards, from SetValues and ResetOrder.
        /// </summary>
        private void InitializeComponent() {
            this.tlpOrder = new TableLayoutPanel();
            this.chkIsSync = new RadCheckBox();
            this.cmbGroups = new RadDropDownList();
            this.cmbProfiles = new RadDropDownList();
            this.cmbSubAccounts = new RadDropDownList();
            this.cmbAccounts = new RadDropDownList();
            this.numLimit = new RadSpinEditor();
            this.lblOrderNumber = new RadLabel();
            this.lblOrderTag = new RadLabel();
            this.cmbOrderType = new RadDropDownList();
            this.chkIsTopLevelSymbol = new RadCheckBox();
            this.txtSymbol = new RadTextBox();
            this.cmbAccount = new RadDropDownList();
            this.picSide = new PictureBox();
            this.numQuantity = new RadSpinEditor();
            this.numPrice = new RadSpinEditor();
            this.cmbFlags = new RadDropDownList();
            this.dtExpirationDate = new RadDateTimePicker();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.tlpOrder.SuspendLayout();
            ((ISupportInitialize)(this.chkIsSync)).BeginInit();
            ((ISupportInitialize)(this.cmbGroups)).BeginInit();
            ((ISupportInitialize)(this.cmbProfiles)).BeginInit();
            ((ISupportInitialize)(this.cmbSubAccounts)).BeginInit();
            ((ISupportInitialize)(this.cmbAccounts)).BeginInit();
            ((ISupportInitialize)(this.numLimit)).BeginInit();
            ((ISupportInitialize)(this.lblOrderNumber)).BeginInit();
            ((ISupportInitialize)(this.lblOrderTag)).BeginInit();
            ((ISupportInitialize)(this.cmbOrderType)).BeginInit();
            ((ISupportInitialize)(this.chkIsTopLevelSymbol)).BeginInit();
            ((ISupportInitialize)(this.txtSymbol)).BeginInit();
            ((ISupportInitialize)(this.cmbAccount)).BeginInit();
            ((ISupportInitialize)(this.picSide)).BeginInit();
            ((ISupportInitialize)(this.numQuantity)).BeginInit();
            ((ISupportInitialize)(this.numPrice)).BeginInit();
            ((ISupportInitialize)(this.cmbFlags)).BeginInit();
            ((ISupportInitialize)(this.dtExpirationDate)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpOrder
            // 
            this.tlpOrder.ColumnCount = 17;
            this.tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 56F));
            this.tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            this.tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 7.404958F));
            this.tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            this.tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 7.404959F));
            this.tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 7.404959F));
            this.tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            this.tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.727941F));
            this.tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 7.92116F));
            this.tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.581259F));
            this.tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.151551F));
            this.tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.237394F));
            this.tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
            this.tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.211018F));
            this.tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.982991F));
            this.tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.982991F));
            this.tlpOrder.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.988823F));
            this.tlpOrder.Controls.Add(this.chkIsSync, 12, 0);
            this.tlpOrder.Controls.Add(this.cmbGroups, 16, 0);
            this.tlpOrder.Controls.Add(this.cmbProfiles, 15, 0);
            this.tlpOrder.Controls.Add(this.cmbSubAccounts, 14, 0);
            this.tlpOrder.Controls.Add(this.cmbAccounts, 13, 0);
            this.tlpOrder.Controls.Add(this.numLimit, 9, 0);
            this.tlpOrder.Controls.Add(this.lblOrderNumber, 1, 0);
            this.tlpOrder.Controls.Add(this.lblOrderTag, 0, 0);
            this.tlpOrder.Controls.Add(this.cmbOrderType, 2, 0);
            this.tlpOrder.Controls.Add(this.chkIsTopLevelSymbol, 3, 0);
            this.tlpOrder.Controls.Add(this.txtSymbol, 4, 0);
            this.tlpOrder.Controls.Add(this.cmbAccount, 5, 0);
            this.tlpOrder.Controls.Add(this.picSide, 6, 0);
            this.tlpOrder.Controls.Add(this.numQuantity, 7, 0);
            this.tlpOrder.Controls.Add(this.numPrice, 8, 0);
            this.tlpOrder.Controls.Add(this.cmbFlags, 10, 0);
            this.tlpOrder.Controls.Add(this.dtExpirationDate, 11, 0);
            this.tlpOrder.Dock = DockStyle.Fill;
            this.tlpOrder.Location = new Point(0, 0);
            this.tlpOrder.Name = "tlpOrder";
            this.tlpOrder.RowCount = 1;
            this.tlpOrder.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpOrder.Size = new Size(992, 30);
            this.tlpOrder.TabIndex = 0;
            // 
            // chkIsSync
            // 
            this.chkIsSync.Anchor = AnchorStyles.None;
            this.chkIsSync.Location = new Point(676, 6);
            this.chkIsSync.Name = "chkIsSync";
            this.chkIsSync.Size = new Size(17, 18);
            this.chkIsSync.TabIndex = 16;
            this.chkIsSync.ThemeName = "VisualStudio2012Dark";
            this.chkIsSync.ToggleStateChanged += new StateChangedEventHandler(this.chkIsSync_ToggleStateChanged);
            // 
            // cmbGroups
            // 
            this.cmbGroups.AutoSize = false;
            this.cmbGroups.Dock = DockStyle.Fill;
            this.cmbGroups.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbGroups.Location = new Point(915, 3);
            this.cmbGroups.Name = "cmbGroups";
            this.cmbGroups.Size = new Size(74, 24);
            this.cmbGroups.TabIndex = 15;
            this.cmbGroups.ThemeName = "VisualStudio2012Dark";
            this.cmbGroups.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbGroups_SelectedIndexChanged);
            // 
            // cmbProfiles
            // 
            this.cmbProfiles.AutoSize = false;
            this.cmbProfiles.Dock = DockStyle.Fill;
            this.cmbProfiles.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbProfiles.Location = new Point(841, 3);
            this.cmbProfiles.Name = "cmbProfiles";
            this.cmbProfiles.Size = new Size(68, 24);
            this.cmbProfiles.TabIndex = 14;
            this.cmbProfiles.ThemeName = "VisualStudio2012Dark";
            this.cmbProfiles.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbProfiles_SelectedIndexChanged);
            // 
            // cmbSubAccounts
            // 
            this.cmbSubAccounts.AutoSize = false;
            this.cmbSubAccounts.Dock = DockStyle.Fill;
            this.cmbSubAccounts.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbSubAccounts.Location = new Point(767, 3);
            this.cmbSubAccounts.Name = "cmbSubAccounts";
            this.cmbSubAccounts.Size = new Size(68, 24);
            this.cmbSubAccounts.TabIndex = 13;
            this.cmbSubAccounts.ThemeName = "VisualStudio2012Dark";
            this.cmbSubAccounts.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbSubAccounts_SelectedIndexChanged);
            // 
            // cmbAccounts
            // 
            this.cmbAccounts.AutoSize = false;
            this.cmbAccounts.Dock = DockStyle.Fill;
            this.cmbAccounts.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbAccounts.Location = new Point(699, 3);
            this.cmbAccounts.Name = "cmbAccounts";
            this.cmbAccounts.Size = new Size(62, 24);
            this.cmbAccounts.TabIndex = 12;
            this.cmbAccounts.ThemeName = "VisualStudio2012Dark";
            this.cmbAccounts.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbAccounts_SelectedIndexChanged);
            // 
            // numLimit
            // 
            this.numLimit.AutoSize = false;
            this.numLimit.DecimalPlaces = 5;
            this.numLimit.Dock = DockStyle.Fill;
            this.numLimit.Increment = new decimal(new int[] { 1, 0, 0, 327680 });
            this.numLimit.Location = new Point(462, 3);
            this.numLimit.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numLimit.Minimum = new decimal(new int[] { 1, 0, 0, 327680 });
            this.numLimit.Name = "numLimit";
            this.numLimit.NullableValue = new decimal(new int[] { 1, 0, 0, 327680 });
            this.numLimit.Size = new Size(65, 24);
            this.numLimit.TabIndex = 9;
            this.numLimit.TabStop = false;
            this.numLimit.ThemeName = "VisualStudio2012Dark";
            this.numLimit.ThousandsSeparator = true;
            this.numLimit.Value = new decimal(new int[] { 1, 0, 0, 327680 });
            // 
            // lblOrderNumber
            // 
            this.lblOrderNumber.Anchor = AnchorStyles.Right;
            this.lblOrderNumber.BackColor = Color.DarkBlue;
            this.lblOrderNumber.Location = new Point(70, 4);
            this.lblOrderNumber.Name = "lblOrderNumber";
            this.lblOrderNumber.Padding = new Padding(0, 2, 0, 2);
            this.lblOrderNumber.Size = new Size(13, 22);
            this.lblOrderNumber.TabIndex = 1;
            this.lblOrderNumber.Text = "#";
            this.lblOrderNumber.TextAlignment = ContentAlignment.MiddleCenter;
            this.lblOrderNumber.ThemeName = "VisualStudio2012Dark";
            // 
            // lblOrderTag
            // 
            this.lblOrderTag.Anchor = AnchorStyles.Right;
            this.lblOrderTag.Location = new Point(3, 6);
            this.lblOrderTag.Name = "lblOrderTag";
            this.lblOrderTag.Size = new Size(50, 18);
            this.lblOrderTag.TabIndex = 0;
            this.lblOrderTag.Text = "Order Tag";
            this.lblOrderTag.TextAlignment = ContentAlignment.MiddleCenter;
            this.lblOrderTag.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbOrderType
            // 
            this.cmbOrderType.AutoSize = false;
            this.cmbOrderType.Dock = DockStyle.Fill;
            this.cmbOrderType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbOrderType.Location = new Point(89, 3);
            this.cmbOrderType.Name = "cmbOrderType";
            this.cmbOrderType.Size = new Size(55, 24);
            this.cmbOrderType.TabIndex = 2;
            this.cmbOrderType.ThemeName = "VisualStudio2012Dark";
            this.cmbOrderType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.CmbOrderType_SelectedIndexChanged);
            // 
            // chkIsTopLevelSymbol
            // 
            this.chkIsTopLevelSymbol.Anchor = AnchorStyles.None;
            this.chkIsTopLevelSymbol.Location = new Point(150, 6);
            this.chkIsTopLevelSymbol.Name = "chkIsTopLevelSymbol";
            this.chkIsTopLevelSymbol.Size = new Size(17, 18);
            this.chkIsTopLevelSymbol.TabIndex = 3;
            this.chkIsTopLevelSymbol.ThemeName = "VisualStudio2012Dark";
            this.chkIsTopLevelSymbol.ToggleStateChanged += new StateChangedEventHandler(this.ChkIsTopLevelSymbol_ToggleStateChanged);
            // 
            // txtSymbol
            // 
            this.txtSymbol.AutoSize = false;
            this.txtSymbol.CharacterCasing = CharacterCasing.Upper;
            this.txtSymbol.Dock = DockStyle.Fill;
            this.txtSymbol.Location = new Point(173, 3);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new Size(55, 24);
            this.txtSymbol.TabIndex = 4;
            this.txtSymbol.ThemeName = "VisualStudio2012Dark";
            this.txtSymbol.Validating += new CancelEventHandler(this.txtSymbol_Validating);
            this.txtSymbol.Validated += new EventHandler(this.txtSymbol_Validated);
            // 
            // cmbAccount
            // 
            this.cmbAccount.AutoSize = false;
            this.cmbAccount.Dock = DockStyle.Fill;
            this.cmbAccount.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbAccount.Location = new Point(234, 3);
            this.cmbAccount.Name = "cmbAccount";
            this.cmbAccount.Size = new Size(55, 24);
            this.cmbAccount.TabIndex = 5;
            this.cmbAccount.ThemeName = "VisualStudio2012Dark";
            this.cmbAccount.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.CmbAccount_SelectedIndexChanged);
            // 
            // picSide
            // 
            this.picSide.Anchor = AnchorStyles.None;
            this.picSide.Image = Properties.Resources.sell_side;
            this.picSide.Location = new Point(295, 3);
            this.picSide.Name = "picSide";
            this.picSide.Size = new Size(24, 23);
            this.picSide.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picSide.TabIndex = 6;
            this.picSide.TabStop = false;
            this.picSide.Click += new EventHandler(this.PicSide_Click);
            // 
            // numQuantity
            // 
            this.numQuantity.AutoSize = false;
            this.numQuantity.Dock = DockStyle.Fill;
            this.numQuantity.Location = new Point(325, 3);
            this.numQuantity.Maximum = new decimal(new int[] { 100000000, 0, 0, 0 });
            this.numQuantity.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numQuantity.Name = "numQuantity";
            this.numQuantity.NullableValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.numQuantity.Size = new Size(66, 24);
            this.numQuantity.TabIndex = 7;
            this.numQuantity.TabStop = false;
            this.numQuantity.ThemeName = "VisualStudio2012Dark";
            this.numQuantity.ThousandsSeparator = true;
            this.numQuantity.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // numPrice
            // 
            this.numPrice.AutoSize = false;
            this.numPrice.DecimalPlaces = 5;
            this.numPrice.Dock = DockStyle.Fill;
            this.numPrice.Increment = new decimal(new int[] { 1, 0, 0, 327680 });
            this.numPrice.Location = new Point(397, 3);
            this.numPrice.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numPrice.Minimum = new decimal(new int[] { 1, 0, 0, 327680 });
            this.numPrice.Name = "numPrice";
            this.numPrice.NullableValue = new decimal(new int[] { 1, 0, 0, 327680 });
            this.numPrice.Size = new Size(59, 24);
            this.numPrice.TabIndex = 8;
            this.numPrice.TabStop = false;
            this.numPrice.ThemeName = "VisualStudio2012Dark";
            this.numPrice.ThousandsSeparator = true;
            this.numPrice.Value = new decimal(new int[] { 1, 0, 0, 327680 });
            // 
            // cmbFlags
            // 
            this.cmbFlags.AutoSize = false;
            this.cmbFlags.Dock = DockStyle.Fill;
            this.cmbFlags.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbFlags.Location = new Point(533, 3);
            this.cmbFlags.Name = "cmbFlags";
            this.cmbFlags.Size = new Size(61, 24);
            this.cmbFlags.TabIndex = 10;
            this.cmbFlags.ThemeName = "VisualStudio2012Dark";
            this.cmbFlags.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.CmbFlags_SelectedIndexChanged);
            // 
            // dtExpirationDate
            // 
            this.dtExpirationDate.AutoSize = false;
            this.dtExpirationDate.Culture = new CultureInfo("");
            this.dtExpirationDate.Dock = DockStyle.Fill;
            this.dtExpirationDate.Location = new Point(600, 3);
            this.dtExpirationDate.Name = "dtExpirationDate";
            this.dtExpirationDate.Size = new Size(70, 24);
            this.dtExpirationDate.TabIndex = 11;
            this.dtExpirationDate.TabStop = false;
            this.dtExpirationDate.Text = "Monday, 14 August 2017";
            this.dtExpirationDate.ThemeName = "VisualStudio2012Dark";
            this.dtExpirationDate.Value = new DateTime(2017, 8, 14, 1, 5, 14, 467);
            // 
            // OrderRow
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.tlpOrder);
            this.Name = "OrderRow";
            this.Size = new Size(992, 30);
            this.tlpOrder.ResumeLayout(false);
            this.tlpOrder.PerformLayout();
            ((ISupportInitialize)(this.chkIsSync)).EndInit();
            ((ISupportInitialize)(this.cmbGroups)).EndInit();
            ((ISupportInitialize)(this.cmbProfiles)).EndInit();
            ((ISupportInitialize)(this.cmbSubAccounts)).EndInit();
            ((ISupportInitialize)(this.cmbAccounts)).EndInit();
            ((ISupportInitialize)(this.numLimit)).EndInit();
            ((ISupportInitialize)(this.lblOrderNumber)).EndInit();
            ((ISupportInitialize)(this.lblOrderTag)).EndInit();
            ((ISupportInitialize)(this.cmbOrderType)).EndInit();
            ((ISupportInitialize)(this.chkIsTopLevelSymbol)).EndInit();
            ((ISupportInitialize)(this.txtSymbol)).EndInit();
            ((ISupportInitialize)(this.cmbAccount)).EndInit();
            ((ISupportInitialize)(this.picSide)).EndInit();
            ((ISupportInitialize)(this.numQuantity)).EndInit();
            ((ISupportInitialize)(this.numPrice)).EndInit();
            ((ISupportInitialize)(this.cmbFlags)).EndInit();
            ((ISupportInitialize)(this.dtExpirationDate)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
