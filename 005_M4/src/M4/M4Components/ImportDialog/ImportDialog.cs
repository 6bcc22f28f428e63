/*
 * Shows a portfolio manager's accounts in a virtual-mode grid, lets the user tick accounts, and
 * opens a positions dialog for any row. Load builds a portfolio panel, binds an empty list of
 * Account rows to the grid, adds the columns, picks a logo, fills the feed dropdown with connected
 * feeds, and then calls FeedConnected. FeedConnected colors the Connect button and, while the
 * manager reports connected and no accounts have loaded yet, starts AddData to fetch them
 * asynchronously. Because the grid is virtual, CellValueNeeded and CellValuePushed read and write
 * the Account list by row index, and RowFormatting paints ticked rows green.
 */
using M4.Portfolio_Managers.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using Telerik.WinControls.UI;
using M4.M4Components.Portfolio_Panel;
using M4.Portfolio_Managers.Models;
using Telerik.WinControls;
using System.Drawing;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Interfaces;

namespace M4.M4Components.ImportDialog
{
    public partial class ImportDialog : RadForm
    {
        GridViewCheckBoxColumn _clmnSelect;
        GridViewTextBoxColumn _clmnAlias;
        GridViewTextBoxColumn _clmnNumber;
        GridViewTextBoxColumn _clmnCurrency;
        GridViewCommandColumn _clmnPositions;

        BindingList<Account> _results;
        ctlPortfolioPanel _portfolioPanel;
        private PictureBox picLogoSymbol;
        List<AccountInfo> _accounts;
        RadButton btnConnect;
        RadButton btnImport;


        /// <summary>
        /// Taken from the main form's instance when the dialog is constructed; Load reads the same
        /// source again into _dataManager.
        /// </summary>
        public IDataManager DataManager { get; private set; } = frmMain.GInstance.DataManager;
        IPortfolioManager _manager;
        /// <summary>
        /// Null when the manager does not implement IDataFeed, in which case the Connect button
        /// does nothing.
        /// </summary>
        IDataFeed _dataFeed;
        /// <summary>
        /// Set only after the first account load finishes, so later FeedConnected calls do not add
        /// the accounts again.
        /// </summary>
        bool _isData;
        private RadButton btnOk;
        private RadButton btnCancel;
        ImageList imageList1;
        /// <summary>
        /// Feeds whose status was Connected when Load ran; feeds that connect later are not
        /// offered.
        /// </summary>
        List<IDataFeed> _feedsConnected;
        IDataManager _dataManager;
        PictureBox picLogoSymbolFeed;

        public ImportDialog(IPortfolioManager manager)
        {
            this._manager = manager;
            _dataFeed = manager as IDataFeed;
            InitializeComponent();

            this.Icon = IconHelper.ProgramIcon;
        }

        /// <summary>
        /// The designer turns AutoGenerateColumns off, so these five columns are the whole grid.
        /// Only the checkbox column is editable, and it is the only one CellValuePushed handles.
        /// </summary>
        private void AddColumns()
        {
            _clmnSelect = new GridViewCheckBoxColumn();
            _clmnSelect.HeaderText = "";
            _clmnSelect.Name = "clmnSelect";
            _clmnSelect.Width = 28;
            _clmnSelect.ReadOnly = false;

            _clmnAlias = new GridViewTextBoxColumn();
            _clmnAlias.HeaderText = "Account Alias";
            _clmnAlias.Name = "clmnAlias";
            _clmnAlias.Width = 70;
            _clmnAlias.ReadOnly = true;

            _clmnNumber = new GridViewTextBoxColumn();
            _clmnNumber.HeaderText = "Account Number";
            _clmnNumber.Name = "clmnNumber";
            _clmnNumber.Width = 70;
            _clmnNumber.ReadOnly = true;

            _clmnCurrency = new GridViewTextBoxColumn();
            _clmnCurrency.HeaderText = "Account Currency";
            _clmnCurrency.Name = "clmnCurrency";
            _clmnCurrency.Width = 70;
            _clmnCurrency.ReadOnly = true;

            _clmnPositions = new GridViewCommandColumn();
            _clmnPositions.HeaderText = "Account Positions";
            _clmnPositions.Name = "clmnPositions";
            _clmnPositions.Width = 70;
            _clmnPositions.ReadOnly = true;

            grdInstruments.CommandCellClick += grdInstruments_CommandCellClick;
            this.grdInstruments.MasterTemplate.Columns.AddRange(new GridViewDataColumn[]{_clmnSelect, _clmnAlias, _clmnNumber, _clmnCurrency, _clmnPositions });

        }

        /// <summary>
        /// Adds one unticked Account per AccountInfo, with "View Positions" as its position text.
        /// ResetBindings makes the grid query every row again once the list is filled.
        /// </summary>
        private async void AddData()
        {
            _accounts = await _manager.GetAccountsInfoAsync();

            foreach (var account in _accounts)
            {
                _results.Add(new Account(false, account.Alias, account.Number, account.Currency, "View Positions"));
            }

            _isData = true;
            _results.ResetBindings();
        }

        void grdInstruments_CommandCellClick(object sender, EventArgs e)
        {
            // Takes the account number from the clicked row's Number cell and opens that account's
            // positions modally.
            AccountPositions accountPositions = new AccountPositions((e as GridViewCellEventArgs).Row.Cells["clmnNumber"].Value.ToString(), _manager, _manager.CustodianName);
            accountPositions.ShowDialog();
        }

        void grdInstruments_CellValueNeeded(object sender, GridViewCellValueEventArgs e)
        {
            // A grid row's position is used directly as an index into _results, so the grid's row
            // order must match the list's order.
            var rowIndex = grdInstruments.Rows.IndexOf(e.RowInfo);

            // Row indexes below zero or above _results.Count, and negative column indexes, return
            // with e.Value unset.
            if (rowIndex < 0 || rowIndex > this._results.Count)
            {
                return;
            }

            var columnIndex = e.ColumnIndex;

            if (columnIndex < 0)
            {
                return;
            }

            var account = _results[rowIndex];

            // Columns are matched by their Index, which follows the order set in AddColumns: the
            // checkbox is 0, Alias 1, Number 2, Currency 3 and Positions 4.
            if (columnIndex == this._clmnSelect.Index)
            {
                e.Value = account.IsSelected;
            }
            else if (columnIndex == this._clmnAlias.Index)
            {
                e.Value = account.Alias;
            }
            else if (columnIndex == this._clmnNumber.Index)
            {
                e.Value = account.Number;
            }
            else if (columnIndex == this._clmnCurrency.Index)
            {
                e.Value = account.Currency;
            }
            else if (columnIndex == this._clmnPositions.Index)
            {
                e.Value = account.Position;
            }
        }

        void grdInstruments_CellValuePushed(object sender, GridViewCellValueEventArgs e)
        {
            var rowIndex = grdInstruments.Rows.IndexOf(e.RowInfo);

            if (rowIndex < 0 || rowIndex > this._results.Count)
            {
                return;
            }

            var columnIndex = e.ColumnIndex;

            if (columnIndex < 0)
            {
                return;
            }

            var item = _results[rowIndex];

            // Edits are written back only for the checkbox column; the other columns are
            // read-only.
            if (columnIndex == this._clmnSelect.Index)
            {
                // Anything other than a boxed true counts as unticked; for example, null gives
                // false.
                var isSelected = object.Equals(e.Value, true);

                if (item.IsSelected != isSelected)
                {
                    // IsSelected is what RowFormatting and CellValueNeeded read, and Select raises
                    // PropertyChanged. InvalidateRow repaints the row so its color follows the
                    // tick.
                    item.IsSelected = isSelected;
                    item.Select = isSelected;
                    e.RowInfo.InvalidateRow();
                }
            }
        }

        void grdInstruments_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            var row = e.RowElement;
            var data = row.Data;
            // Green is applied only when the account is ticked and the grid row is not the current
            // selection. Every other case clears the local ForeColor, because row elements are
            // reused for other rows as the grid scrolls.
            var index = this.grdInstruments.Rows.IndexOf(data);
            if (index >= 0 && index < _results.Count)
            {
                if (_results[index].IsSelected && !data.IsSelected)
                {
                    row.ForeColor = Color.Green;
                    return;
                }
            }
            row.ResetValue(VisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // After the login dialog closes, FeedConnected checks the connection again and may
            // start loading the accounts.
            if (_dataFeed != null)
            {
                frmDataFeedLogin frmDataFeedLogin = new frmDataFeedLogin(_dataFeed);
                frmDataFeedLogin.ShowDialog(this);
                FeedConnected();
            }
        }

        private void FeedConnected()
        {
            // Lime green means connected and red means not connected; accounts load on the first
            // check that finds the manager connected.
            if (this._manager.IsConnected)
            {
                (btnConnect as RadButton).BackColor = Color.LimeGreen;
                if (!_isData)
                {
                    AddData();
                }
            }
            else
            {
                (btnConnect as RadButton).BackColor = Color.Red;
            }
        }
        private void ctlPortfolioPanel_btnWatchSymbolsClick(ctlPortfoliosTreePanel panel)
        {
        }

        private void label1_PressAndTapGesture(object sender, Telerik.WinControls.PressAndTapGestureEventArgs e)
        {
            Telerik.WinControls.RadMessageBox.Show("touched");
        }

        private void grdInstruments_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // The command cell's first child is its button. It is restyled to blend into the dark
            // theme and shown as underlined blue HTML text, so it looks like a link.
            // ClickMode.Release fires the click when the mouse button is released.
            if (e.CellElement.ColumnInfo is GridViewCommandColumn)
            {
                RadButtonElement button = (RadButtonElement)e.CellElement.Children[0];
                button.BorderElement.ForeColor = Color.FromArgb(40, 40, 43);
                button.ButtonFillElement.BackColor = Color.FromArgb(40, 40, 43);

                button.ForeColor = Color.FromArgb(11, 122, 197);
                button.Text = "<html><u>View Positions</u></html>";
                button.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
                button.ClickMode = ClickMode.Release;
            }
        }

        private void ImportDialog_Load(object sender, EventArgs e)
        {
            // The panel receives the grid, the manager and the feed dropdown. It is docked left at
            // 500 pixels wide, and the grid starts at x = 512 in the designer, so the two sit side
            // by side.
            this._portfolioPanel = new ctlPortfolioPanel(true, true, true, true, null, null, null, true, this.grdInstruments, this._manager, this.cmbFeeds, "", null);
            this._portfolioPanel.AllowCheckFolders = true;
            this._portfolioPanel.DataProviderName = "";
            this._portfolioPanel.Dock = DockStyle.Left;
            this._portfolioPanel.Location = new Point(0, 0);
            this._portfolioPanel.MaxCheckedSymbols = null;
            this._portfolioPanel.Name = "symbolsPanel";
            this._portfolioPanel.Size = new Size(500, 398);
            this._portfolioPanel.TabIndex = 11;
            this.Controls.Add(this._portfolioPanel);

            _portfolioPanel.SetShowDefaultPortfolios(true);
            _portfolioPanel.LoadPortfolios(true, true);

            // The list must exist before AddColumns and FeedConnected, since the grid's value and
            // formatting handlers index into it.
            _results = new BindingList<Account>();
            grdInstruments.DataSource = _results;


            AddColumns();

            // The indices follow the key order set in the designer: 1 is IB.png and 2 is
            // Talnetor.png. Any other manager gets no logo.
            picLogoSymbol.Image = _manager.Name == enumPortfolioManager.IB.ToString() ? imageList1.Images[1]
                 : _manager.Name == enumPortfolioManager.Talnetor.ToString() ? imageList1.Images[2] : null;

            // Talnetor has no Connect button here, so its accounts load only if it is already
            // connected when FeedConnected runs at the end of Load.
            if (this._manager.Name == enumPortfolioManager.Talnetor.ToString())
            {
                btnConnect.Visible = false;
            }
            else
            {
                btnConnect.Visible = true;
            }

            _dataManager = frmMain.GInstance.DataManager;
            // Only feeds that report Connected at this moment are listed.
            _feedsConnected = _dataManager.GetFeeds().Where(feed => feed.Status == FeedStatus.Connected).ToList();

            foreach (var f in this._feedsConnected)
            {
                // Each item shows the feed's key and carries the feed itself, which
                // SelectedValueChanged casts back.
                cmbFeeds.Items.Add(new RadListDataItem(f.FeedKey, f));
            }
            // Runs last, so a manager that is already connected loads its accounts as the dialog
            // opens.
            FeedConnected();
        }

        private void cmbFeeds_SelectedValueChanged(object sender, EventArgs e)
        {
            // The mini logo changes only when the selected item holds a feed; otherwise the
            // previous logo stays.
            var feed = (IDataFeed)this.cmbFeeds.SelectedItem.Value;
            if (feed != null)
            {
                this.picLogoSymbolFeed.Image = feed.MiniLogo;
            }
        }

        /// <summary>
        /// A row model for one account. Alias, Number, Currency and Select raise PropertyChanged
        /// when their value changes, while Position and IsSelected are plain auto-properties.
        /// </summary>
        [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
        private class Account : INotifyPropertyChanged
        {
            bool? _select;
            string _alias;
            string _number;
            string _currency;

            public string Position { get; set; }

            /// <summary>
            /// Read by the virtual-mode handlers and by RowFormatting; Select mirrors it but raises
            /// change notifications.
            /// </summary>
            public bool IsSelected { get; set; }

            public bool? Select
            {
                get { return _select; }
                set
                {
                    // The setters compare with object.Equals and return early, so setting Alias to
                    // "A" twice raises only one notification.
                    if (object.Equals(Select, value))
                    {
                        return;
                    }
                    _select = value;
                    OnPropertyChanged("Select", true);
                }
            }

            public string Alias
            {
                get { return _alias; }
                set
                {
                    if (object.Equals(Alias, value))
                    {
                        return;
                    }
                    _alias = value;
                    OnPropertyChanged("Alias", true);
                }
            }

            public string Number
            {
                get { return _number; }
                set
                {
                    if (object.Equals(Number, value))
                    {
                        return;
                    }
                    _number = value;
                    OnPropertyChanged("Number", true);
                }
            }

            public string Currency
            {
                get { return _currency; }
                set
                {
                    if (object.Equals(Currency, value))
                    {
                        return;
                    }
                    _currency = value;
                    OnPropertyChanged("Currency", true);
                }
            }

            private bool DeferRefresh { get; set; } = true;

            /// <summary>
            /// The parameters share the property names, so "this." is needed to tell them apart.
            /// The constructor goes through the setters, so the equality checks and notifications
            /// run here too, before anything has subscribed.
            /// </summary>
            public Account(bool? Select = false, string Alias = "", string Number = "", string Currency = "", string Position = "")
            {
                this.Select = Select;
                this.Alias = Alias;
                this.Number = Number;
                this.Currency = Currency;
                this.Position = Position;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void OnPropertyChanged(string name, bool force = false)
            {
                // The null-conditional call skips raising the event when nothing is subscribed.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
