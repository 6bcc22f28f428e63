/*
 * Builds an order-entry control: a scrollable table of OrderRow rows under a fixed header row,
 * plus a broker/symbol "link" that every top-level row follows. The constructor wires broker-data
 * and trading-manager events, and in non-advisor mode strips the IB header dropdowns and the
 * table's trailing columns. Subclasses add rows through AddRange or AddOrderRows, each built by
 * CreateNewOrderRow and hooked to OrderRow_SymbolChanged. Submitting runs ValidateFields, then the
 * virtual SubmitOrders, and disables the submit button. Orders placed in _orders by
 * AddOrdersToStore are tracked under _locker by the OrderUpdated handler, which re-enables submit
 * once every stored order has finished.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonObjects;
using M4.Common;
using M4.Data_Feed.InteractiveBroker;
using M4.Trading.Base;
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using M4.Trading.Forms.OrdersManagement;
using CutomUI;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace M4.Trading.Controls.OrderControls
{
    public partial class BaseOrderControl : UserControl, ITradingSymbolLinked
    {
        #region Properties

        /// <summary>
        /// Orders still awaited after submission. AddOrdersToStore fills it and
        /// TradingManager_OrderUpdated empties it; both touch it only while holding _locker.
        /// </summary>
        protected List<OrderInfo> _orders = new List<OrderInfo>();
        protected TradingManager _manager;
        protected object _locker = new object();
        InteractiveBrokerDataFeed _IBDataFeed = InteractiveBrokerDataFeed.Instance;
        /// <summary>
        /// Field initialisers run before the constructor body, so frmMain.GInstance must already
        /// exist. The array is a one-time snapshot of the feeds connected at that moment, and every
        /// later "is IB connected" check reads this snapshot.
        /// </summary>
        IDataFeed[] DataFeed = frmMain.GInstance.DataManager.GetFeeds().Where(n => n.Status == FeedStatus.Connected).ToArray();
        private string _linkBroker;
        private string _linkSymbol;
        /// <summary>
        /// Symbol resolved in ChangeLinkSymbol. OrderRow_SymbolChanged uses it for top-level rows
        /// instead of looking the symbol up again; it is null when the lookup fails.
        /// </summary>
        private ManagerSymbol _linkedSymbol;
        /// <summary>
        /// The three IB lists are replaced only by non-null values from _brokerData, so an update
        /// carrying a null list keeps the previous one.
        /// </summary>
        ListOfAccountAliases _IBsubAccounts;
        ListOfGroups _IBgroups;
        ListOfAllocationProfiles _IBprofiles;
        InitializerBrokerData _brokerData;
        #endregion

        #region Events

        /// <summary>
        /// Raised with this control and the new BackColor of pnlTradingLinkColor each time that
        /// colour changes.
        /// </summary>
        public event Action<BaseOrderControl, Color> LinkColorChanged;

        #endregion

        #region Ctor

        /// <summary>
        /// InitializeComponent must run first because every later step touches controls. UpdateData
        /// is subscribed before SetData(true) so an update raised by that call is not missed; its
        /// handler does not use _manager, which is still null then. RefreshAccounts needs _manager,
        /// so it comes after the assignment.
        /// </summary>
        public BaseOrderControl(TradingManager manager)
        {
            InitializeComponent();
            _brokerData = InitializerBrokerData.Instance;
            _brokerData.UpdateData += brokerdata_UpdateData;
            _brokerData.SetData(true);
            _manager = manager;
            RefreshAccounts();
            _manager.BrokerSettingsChanged += TradingManager_BrokerSettingsChanged;
            _manager.ConnectionChanged += TradingManager_ConnectionChanged;
            _manager.OrderUpdated += TradingManager_OrderUpdated;
            pnlTradingLinkColor.Value = TradingLink.UnlinkedColor;

            // Outside IB advisor mode the header dropdowns, their labels and the link-colour
            // strips are removed and disposed. CreateNewOrderRow still hands the disposed combos
            // to each row, and those rows call VisibledDropDowns.
            if (!frmMain.GInstance.IBAdvisor)
            {
                Controls.Remove(cmbAccount);
                Controls.Remove(cmbProfile);
                Controls.Remove(cmbGroup);
                Controls.Remove(cmbSubAccount);
                Controls.Remove(radLabel1);
                Controls.Remove(radLabel2);
                Controls.Remove(radLabel3);
                Controls.Remove(radLabel4);
                Controls.Remove(pnlAccountLinkColor);
                Controls.Remove(pnlSubAccountLinkColor);
                Controls.Remove(pnlProfileLinkColor);

                cmbAccount.Dispose();
                cmbProfile.Dispose();
                cmbGroup.Dispose();
                cmbSubAccount.Dispose();
                radLabel1.Dispose();
                radLabel2.Dispose();
                radLabel3.Dispose();
                radLabel4.Dispose();
                pnlAccountLinkColor.Dispose();
                pnlSubAccountLinkColor.Dispose();
                pnlProfileLinkColor.Dispose();
                pnlGroupLinkColor.Dispose();

                // The designer creates 17 columns; the header labels sit in columns 0–11. Trimming
                // to 12 drops the last five before any row exists, so rows added later span only
                // 12 columns, because AddOrderRow reads ColumnCount.
                while (tlpOrders.ColumnStyles.Count != 12)
                {
                    tlpOrders.ColumnStyles.RemoveAt(tlpOrders.ColumnStyles.Count - 1);
                }
                tlpOrders.ColumnCount = 12;
            }
        }

        /// <summary>
        /// Runs only for a true update in advisor mode. It copies the non-null lists, rebuilds the
        /// header dropdowns, then pushes the lists to every existing row. setValuesForDropdowns
        /// also checks the feed snapshot, so without a connected IB feed the rows still get the
        /// lists but the header combos stay unchanged.
        /// </summary>
        private void brokerdata_UpdateData(bool Update)
        {
            if (Update && frmMain.GInstance.IBAdvisor)
            {
                if (_brokerData.IBAccounts != null)
                {
                    _IBsubAccounts = _brokerData.IBAccounts;
                }
                if (_brokerData.IBProfiles != null)
                {
                    _IBprofiles = _brokerData.IBProfiles;
                }
                if (_brokerData.IBGroups != null)
                {
                    _IBgroups = _brokerData.IBGroups;
                }
                setValuesForDropdowns();
                foreach (var item in tlpOrders.Controls)
                {
                    if (item is OrderRow)
                    {
                        (item as OrderRow).Groups = _IBgroups;
                        (item as OrderRow).Profiles = _IBprofiles;
                        (item as OrderRow).AccountsAndSubAccounts = _IBsubAccounts;
                    }
                }
            }
        }

        /// <summary>
        /// The button stays disabled to block a second submission until btnReset_Click or
        /// TradingManager_OrderUpdated enables it again. The status dialog is modeless and owned by
        /// this control.
        /// </summary>
        private async void BtnSubmitOrders_Click(object sender, EventArgs e)
        {
            if (ValidateFields())
            {
                btnSubmitOrders.Enabled = false;
                var orders = SubmitOrders();
                var frmStatus = new SubmittedOrdersDialog(_manager, orders);
                frmStatus.Show(this);
            }
        }

        /// <summary>
        /// Only re-enables submission; rows and stored orders are left as they are.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            btnSubmitOrders.Enabled = true;
        }

        private void PnlTradingLinkColor_BackColorChanged(object sender, EventArgs e)
        {
            // The handlers run synchronously on the thread that changed the colour.
            LinkColorChanged?.Invoke(this, LinkColor);
        }

        /// <summary>
        /// The menu opens at the click point, relative to the colour panel.
        /// </summary>
        private void pnlTradingLinkColor_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                mnuColorLinking.Show(pnlTradingLinkColor, e.Location);
        }

        private void mnuRemoveLink_Click(object sender, EventArgs e)
        {
            ResetLink();
        }

        #endregion

        /// <summary>
        /// Reads BackColor rather than the selector's Value.
        /// </summary>
        public Color LinkColor => pnlTradingLinkColor.BackColor;
        /// <summary>
        /// The setter calls ChangeLinkBroker only when the value differs, so reassigning the
        /// current broker leaves the rows untouched.
        /// </summary>
        public string LinkBroker
        {
            get => _linkBroker;
            set
            {
                if (_linkBroker != value)
                    ChangeLinkBroker(value);
            }
        }
        public string LinkSymbol
        {
            get => _linkSymbol;
            set
            {
                if (_linkSymbol != value)
                    ChangeLinkSymbol(value);
            }
        }

        /// <summary>
        /// When called off the UI thread it re-queues itself with BeginInvoke and returns at once.
        /// _linkBroker therefore still holds the old value until the queued call runs, so reading
        /// LinkBroker straight after setting it from a worker thread returns the previous broker.
        /// Only top-level rows receive the account.
        /// </summary>
        private void ChangeLinkBroker(string accountName)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() =>
                {
                    ChangeLinkBroker(accountName);
                }));
                return;
            }
            _linkBroker = accountName;
            txtLinkBroker.Text = accountName;
            foreach (var item in GetOrdersRows())
            {
                if (item.IsTopLevelSymbol)
                    item.Account = accountName;
            }
        }

        /// <summary>
        /// The symbol is looked up under the broker of the current LinkBroker. Setting the broker
        /// before the symbol makes that lookup use the new broker, which is the order ResetLink
        /// follows.
        /// </summary>
        private void ChangeLinkSymbol(string symbol)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() =>
                {
                    ChangeLinkSymbol(symbol);
                }));
                return;
            }
            _linkSymbol = symbol;
            _linkedSymbol = frmMain.FindSymbol(symbol, _manager.GetBrokerNameByAccount(LinkBroker), false);
            txtLinkSymbol.Text = symbol;
            foreach (var item in GetOrdersRows())
            {
                if (item.IsTopLevelSymbol)
                    item.Symbol = symbol;
            }
        }

        /// <summary>
        /// Clears the broker before the symbol, so the symbol lookup inside ChangeLinkSymbol runs
        /// with an empty broker.
        /// </summary>
        private void ResetLink()
        {
            pnlTradingLinkColor.Value = TradingLink.UnlinkedColor;
            LinkBroker = string.Empty;
            LinkSymbol = string.Empty;
        }

        /// <summary>
        /// Called from the constructor, on connection or broker-settings changes, and after rows
        /// are added. It gives every row the manager's local accounts, then reapplies the link
        /// values to top-level rows.
        /// </summary>
        public void RefreshAccounts()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() =>
                {
                    RefreshAccounts();
                }));
                return;
            }

            var accounts = _manager.GetLocalAccounts();
            foreach (var item in GetOrdersRows())
            {
                item.UpdateAccounts(accounts);
                if (item.IsTopLevelSymbol)
                {
                    item.Account = LinkBroker;
                    item.Symbol = LinkSymbol;
                }
            }
        }

        /// <summary>
        /// IB lists are handed over only when the feed snapshot held an InteractiveBrokerDataFeed
        /// and advisor mode is on; otherwise the row gets nulls. Every row also receives the header
        /// combos.
        /// </summary>
        private OrderRow CreateNewOrderRow(List<string> accounts, int index, string tag = "")
        {
            bool IB = DataFeed.FirstOrDefault(feed => feed is InteractiveBrokerDataFeed) != null && frmMain.GInstance.IBAdvisor;
            OrderRow curRow = new OrderRow(accounts)
            {
                Dock = DockStyle.Top,
                OrderNumber = index,
                OrderTag = tag,
                Symbol = LinkSymbol,
                Account = LinkBroker,
                Groups = IB ? _IBgroups : null,
                Profiles = IB ? _IBprofiles : null,
                AccountsAndSubAccounts = IB ? _IBsubAccounts : null,
                CmbHeaderAccount = cmbAccount,
                CmbHeaderGroup = cmbGroup,
                CmbHeaderProfile = cmbProfile,
                CmbHeaderSubAccount = cmbSubAccount
            };
            if (!frmMain.GInstance.IBAdvisor)
            {
                curRow.VisibledDropDowns();
            }
            curRow.SymbolChanged += OrderRow_SymbolChanged;
            return curRow;
        }

        /// <summary>
        /// Each combo is cleared and starts with "-" at index 0. Every alias goes into the
        /// sub-account list, while each FamilyId is added to the account list only once. For
        /// example, aliases A1(F1), A2(F1), A3(F2) give sub-accounts -,A1,A2,A3 and accounts
        /// -,F1,F2.
        /// </summary>
        public void setValuesForDropdowns()
        {
            if (DataFeed.FirstOrDefault(feed => feed is InteractiveBrokerDataFeed) != null && frmMain.GInstance.IBAdvisor)
            {
                if (_brokerData != null)
                {
                    if (_brokerData.IBAccounts != null)
                    {
                        _IBsubAccounts = _brokerData.IBAccounts;
                    }
                    if (_brokerData.IBProfiles != null)
                    {
                        _IBprofiles = _brokerData.IBProfiles;
                    }
                    if (_brokerData.IBGroups != null)
                    {
                        _IBgroups = _brokerData.IBGroups;
                    }
                }
                cmbProfile.Items.Clear();
                cmbGroup.Items.Clear();
                cmbSubAccount.Items.Clear();
                cmbAccount.Items.Clear();
                cmbProfile.Items.Add("-");
                cmbGroup.Items.Add("-");
                cmbSubAccount.Items.Add("-");
                cmbAccount.Items.Add("-");
                if (_IBprofiles != null)
                {
                    foreach (var item in _IBprofiles.AllocationProfile)
                    {
                        cmbProfile.Items.Add(item.name);
                    }
                }
                if (_IBgroups != null)
                {
                    foreach (var item in _IBgroups.Group)
                    {
                        cmbGroup.Items.Add(item.name);
                    }
                }
                if (_IBsubAccounts != null)
                {
                    for (int i = 0; i < _IBsubAccounts.AccountAlias.Count; i++)
                    {
                        cmbSubAccount.Items.Add(_IBsubAccounts.AccountAlias[i].alias);
                        if (cmbAccount.Items.FirstOrDefault(value => value.ToString() == _IBsubAccounts.AccountAlias[i].FamilyId) == null)
                        {
                            cmbAccount.Items.Add(_IBsubAccounts.AccountAlias[i].FamilyId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If the symbol is missing or has no TickSize, the row gets the defaults of 5 decimals and
        /// a step of 0.00001.
        /// </summary>
        private void OrderRow_SymbolChanged(OrderRow sender)
        {
            ManagerSymbol symbol;
            if (sender.IsTopLevelSymbol)
                symbol = _linkedSymbol;
            else
                symbol = frmMain.FindSymbol(sender.Symbol, _manager.GetBrokerNameByAccount(sender.Account), false);

            int decimals = symbol?.Decimals ?? 5;
            decimal orderstep = symbol != null && symbol.TickSize != null ? (decimal)symbol.TickSize : 0.00001M;
            sender.UpdateSymbol(decimals, orderstep);
        }

        /// <summary>
        /// Added without a cell position, the row goes into the next free cell and spans every
        /// current column, so it fills a whole table row.
        /// </summary>
        protected OrderRow AddOrderRow(List<string> accounts, int index, string tag = "")
        {
            var orderRow = CreateNewOrderRow(accounts, index, tag);
            tlpOrders.Controls.Add(orderRow);
            tlpOrders.RowCount++;
            tlpOrders.SetColumnSpan(orderRow, tlpOrders.ColumnCount);

            return orderRow;
        }

        /// <summary>
        /// A null or empty tag list only resizes. Numbering continues after the highest existing
        /// number: with rows 1–3 present, tags "a","b" get numbers 4 and 5. Rows are created with
        /// null accounts, and RefreshAccounts fills them afterwards.
        /// </summary>
        protected void AddRange(params string[] tags)
        {
            if (tags == null || tags.Length == 0)
            {
                UpdateSize();
                return;
            }

            var curRows = GetOrdersRows();
            int currentOrderNumber = 1;
            if (curRows.Count > 0)
                currentOrderNumber = curRows.Max(x => x.OrderNumber) + 1;

            pnlOrders.SuspendUpdate();
            tlpOrders.SuspendLayout();
            for (int i = 0; i < tags.Length; i++)
            {
                AddOrderRow(null, currentOrderNumber + i, tags[i]);
            }
            tlpOrders.ResumeLayout(false);
            pnlOrders.ResumeUpdate(false);
            tlpOrders.PerformLayout();

            RefreshAccounts();
            UpdateSize();
        }

        /// <summary>
        /// Brings the row count to ordersCount. Rows from the end at index ≥ ordersCount are
        /// removed and disposed, then the missing numbers are added. With 3 rows and ordersCount 5,
        /// rows 4 and 5 are added; with 5 rows and 2, indices 4, 3 and 2 are removed and none are
        /// added.
        /// </summary>
        protected void AddOrderRows(int ordersCount)
        {
            var curRows = GetOrdersRows();

            tlpOrders.SuspendLayout();
            for (int i = curRows.Count - 1; i >= ordersCount; i--)
            {
                var curRow = curRows[i];
                tlpOrders.Controls.Remove(curRow);
                curRow?.Dispose();
            }
            // Set before the loop, which then adds one per new row through AddOrderRow: going from
            // 3 rows to 5 ends with RowCount 9.
            tlpOrders.RowCount = ordersCount + 2;
            for (int i = curRows.Count + 1; i <= ordersCount; i++)
            {
                AddOrderRow(null, i);
                // Pumps pending window messages every tenth row while a long batch is built.
                if (i % 10 == 0)
                    Application.DoEvents();
            }
            tlpOrders.ResumeLayout(false);
            tlpOrders.PerformLayout();
            // Collapses the first column, which holds the tag label, to zero width.
            tlpOrders.ColumnStyles[0].SizeType = SizeType.Absolute;
            tlpOrders.ColumnStyles[0].Width = 0.0F;

            RefreshAccounts();
            UpdateSize();
        }

        /// <summary>
        /// Scans backwards, so it returns the last OrderRow in Controls order, or null when there
        /// are no rows.
        /// </summary>
        protected OrderRow GetLastRow()
        {
            OrderRow curRow = null;
            var controls = tlpOrders.Controls;
            for (int i = controls.Count - 1; i >= 0; i--)
            {
                var r = controls[i];
                if (r is OrderRow)
                {
                    curRow = r as OrderRow;
                    break;
                }
            }
            return curRow;
        }

        /// <summary>
        /// Returns the last row with a matching tag, or null when none matches.
        /// </summary>
        protected OrderRow GetRow(string tag)
        {
            OrderRow curRow = null;
            var controls = tlpOrders.Controls;
            for (int i = controls.Count - 1; i >= 0; i--)
            {
                var r = controls[i] as OrderRow;
                if (r != null && r.OrderTag == tag)
                {
                    curRow = r;
                    break;
                }
            }
            return curRow;
        }

        protected List<OrderRow> GetOrdersRows()
        {
            var rows = new List<OrderRow>();
            foreach (var item in tlpOrders.Controls)
            {
                if (item is OrderRow)
                {
                    rows.Add(item as OrderRow);
                }
            }
            return rows;
        }

        /// <summary>
        /// Top-level rows take their broker and symbol from the link text boxes rather than the
        /// backing fields. An unknown tag returns the default pair, with a null key and null value.
        /// </summary>
        protected KeyValuePair<string, OrderInfo> GetOrderInfoByTag(string tag)
        {
            var res = new KeyValuePair<string, OrderInfo>();
            var symbol = txtLinkSymbol.Text;
            var account = txtLinkBroker.Text;
            foreach (var item in tlpOrders.Controls)
            {
                if (item is OrderRow)
                {
                    var curRow = item as OrderRow;
                    if (curRow.OrderTag == tag)
                    {
                        var orderRow = curRow.ToOrderInfo();
                        var brokerName = curRow.IsTopLevelSymbol ? account : curRow.Account;
                        orderRow.Symbol = curRow.IsTopLevelSymbol ? symbol : curRow.Symbol;
                        res = new KeyValuePair<string, OrderInfo>(brokerName, orderRow);
                        break;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// The key of each pair is the broker or account name; the order follows the table's
        /// Controls order.
        /// </summary>
        protected List<KeyValuePair<string, OrderInfo>> GetOrders()
        {
            var res = new List<KeyValuePair<string, OrderInfo>>();
            var symbol = txtLinkSymbol.Text;
            var account = txtLinkBroker.Text;
            foreach (var item in tlpOrders.Controls)
            {
                if (item is OrderRow)
                {
                    var curRow = item as OrderRow;
                    var orderRow = curRow.ToOrderInfo();
                    var brokerName = curRow.IsTopLevelSymbol ? account : curRow.Account;
                    orderRow.Symbol = curRow.IsTopLevelSymbol ? symbol : curRow.Symbol;
                    res.Add(new KeyValuePair<string, OrderInfo>(brokerName, orderRow));
                }
            }
            return res;
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so each lambda tests either the link value for
        /// top-level rows or the row's own value for the rest. The symbol is checked before the
        /// account, and only the first failure is reported. With no rows, both Any calls are false
        /// and the form is valid.
        /// </summary>
        protected virtual bool ValidateFields()
        {
            bool valid = false;
            var linkSymbol = txtLinkSymbol.Text;
            var linkBroker = txtLinkBroker.Text;
            var rows = GetOrdersRows();
            if (rows.Any(x => x.IsTopLevelSymbol && string.IsNullOrWhiteSpace(linkSymbol) || !x.IsTopLevelSymbol && string.IsNullOrWhiteSpace(x.Symbol)))
            {
                RadMessageBox.Show("Enter Symbol.", "Name", MessageBoxButtons.OK, RadMessageIcon.Info);
            }
            else if (rows.Any(x => x.IsTopLevelSymbol && string.IsNullOrWhiteSpace(linkBroker) || !x.IsTopLevelSymbol && string.IsNullOrWhiteSpace(x.Account)))
            {
                RadMessageBox.Show("Enter account name.", "Name", MessageBoxButtons.OK, RadMessageIcon.Info);
            }
            else
            {
                valid = true;
            }
            return valid;
        }

        /// <summary>
        /// The base version only builds the OrderInfo list and drops the broker keys; it sends
        /// nothing.
        /// </summary>
        protected virtual IList<OrderInfo> SubmitOrders()
        {
            var orders = GetOrders();
            return orders.Select(x => x.Value).ToList();
        }

        protected void AddOrdersToStore(params OrderInfo[] orders)
        {
            lock (_locker)
            {
                _orders.AddRange(orders);
            }
        }

        /// <summary>
        /// The table grows to the bottom of its last row so the scroll panel can size to it. With
        /// no rows the height stays as it is.
        /// </summary>
        protected virtual void UpdateSize()
        {
            var storeObj = GetLastRow();
            if (storeObj != null)
                tlpOrders.Height = storeObj.Bottom;
        }

        private void TradingManager_ConnectionChanged(string brokerName, string message, bool? isConnected)
        {
            RefreshAccounts();
        }

        private void TradingManager_BrokerSettingsChanged()
        {
            RefreshAccounts();
        }

        /// <summary>
        /// The stored order matching by IsEqual takes the new state. The Count &gt; 0 check matters
        /// because All is true on an empty list; without it any update arriving with nothing stored
        /// would re-enable the button. Once every stored order has Status ≥ Done, the store is
        /// cleared and the button is enabled on the UI thread, unless the control is disposed.
        /// </summary>
        private void TradingManager_OrderUpdated(string brokerName, OrderInfo orderInfo)
        {
            bool allOrderUpdated = false;
            lock (_locker)
            {
                var foundOrder = _orders.Find(o => o.IsEqual(orderInfo));
                if (foundOrder != null)
                    foundOrder.SetOrder(orderInfo);
                allOrderUpdated = _orders.Count > 0 && _orders.All(o => o.Status >= OrderStatus.Done);
                if (allOrderUpdated)
                    _orders.Clear();
            }

            if (allOrderUpdated && !IsDisposed)
                BeginInvoke((MethodInvoker)(() =>
                {
                    btnSubmitOrders.Enabled = true;
                }));
        }
        /// <summary>
        /// метод IB
        /// </summary>
        private void EnabledDropdownSync(bool Enabled, params RadDropDownList[] Lists)
        {
            foreach (var ctrl in Lists.ToList())
            {
                ctrl.Enabled = Enabled;
            }
        }

        /// <summary>
        /// Choosing "-" enables the other three lists; any other choice, or no selection, disables
        /// them. Together with the next three handlers this allows only one of account,
        /// sub-account, profile or group to be picked at a time.
        /// </summary>
        private void cmbAccount_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (cmbAccount.SelectedItem != null && cmbAccount.SelectedItem.ToString() == "-")
                EnabledDropdownSync(true, cmbSubAccount, cmbProfile, cmbGroup);
            else
                EnabledDropdownSync(false, cmbSubAccount, cmbProfile, cmbGroup);
        }

        /// <summary>
        /// Same rule, keyed on the sub-account list.
        /// </summary>
        private void cmbSubAccount_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (cmbSubAccount.SelectedItem != null && cmbSubAccount.SelectedItem.ToString() == "-")
                EnabledDropdownSync(true, cmbAccount, cmbProfile, cmbGroup);
            else
                EnabledDropdownSync(false, cmbAccount, cmbProfile, cmbGroup);
        }

        /// <summary>
        /// Same rule, keyed on the profile list.
        /// </summary>
        private void cmbProfile_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (cmbProfile.SelectedItem != null && cmbProfile.SelectedItem.ToString() == "-")
                EnabledDropdownSync(true, cmbAccount, cmbSubAccount, cmbGroup);
            else
                EnabledDropdownSync(false, cmbAccount, cmbSubAccount, cmbGroup);
        }

        /// <summary>
        /// Same rule, keyed on the group list.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (cmbGroup.SelectedItem != null && cmbGroup.SelectedItem.ToString() == "-")
                EnabledDropdownSync(true, cmbAccount, cmbSubAccount, cmbProfile);
            else
                EnabledDropdownSync(false, cmbAccount, cmbSubAccount, cmbProfile);
        }
    }
}
