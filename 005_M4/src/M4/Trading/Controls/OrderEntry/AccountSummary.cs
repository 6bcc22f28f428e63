/*
 * Shows every trading account from the manager in a read-only grid and keeps it current as account
 * updates arrive. OnLoad fills the bound list from GetAllAccounts and only then subscribes to
 * AccountUpdated. Each update is marshalled onto the UI thread and merged into the matching row by
 * Id, or added as a new row. Both dispose paths unsubscribe from the manager.
 */
using M4.Trading.Base.Entries;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace M4.Trading.Controls.OrderEntry
{
	public class AccountSummary : UserControl, IDisposable
	{
		#region Serialized Fields

		#region Private and internal Fields

		/// <summary>
		/// Bound to the grid, so adding an item or changing the list shows up as a grid change
		/// without a manual refresh.
		/// </summary>
		private readonly BindingList<AccountInfo> _accounts = new BindingList<AccountInfo>();
		private TradingManager _manager;

		private IContainer components;
		private VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
		private RadGridView grdAccounts;

		#endregion //Private and internal Fields

		#endregion //Serialized Fields

		#region Constructors

		public AccountSummary(TradingManager manager)
		{
			InitializeComponent();

			_manager = manager;

			// Runs after InitializeComponent because it needs the grid instance to exist.
			InitializeGrid();
		}

		#endregion //Constructors

		#region Overriden methods

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			RefreshAccounts();

			// Subscribing after the snapshot load means later updates are merged into rows that
			// are already there.
			_manager.AccountUpdated += Manager_AccountUpdated;
		}

		/// <summary>
		/// Clears _manager before base.Dispose, so the Dispose(bool) call it triggers skips a
		/// second unsubscribe.
		/// </summary>
		void IDisposable.Dispose()
		{
			grdAccounts.Dispose();
			_accounts.Clear();
			if (_manager != null)
			{
				_manager.AccountUpdated -= Manager_AccountUpdated;
				_manager = null;
			}
			base.Dispose();
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if (disposing && _manager != null)
			{
				_manager.AccountUpdated -= Manager_AccountUpdated;
			}
			base.Dispose(disposing);
		}

		#endregion //Overriden methods

		#region Event Handlers for Incoming Events

		private void Manager_AccountUpdated(string brokerName, AccountInfo account)
		{
			if (IsDisposed)
			{
				Dispose();
				return;
			}
			try
			{
				// Invoke blocks until UpdateAccount has run on the UI thread; any exception it
				// throws is swallowed here.
				Invoke((MethodInvoker)(() => UpdateAccount(account)));
			}
			catch (Exception)
			{
			}
		}

		#endregion //Event Handlers for Incoming Events

		#region Private Methods

		private void InitializeGrid()
		{
			_accounts.RaiseListChangedEvents = true;
			grdAccounts.ReadOnly = true;
			grdAccounts.DataSource = _accounts;

			// These lookups need the columns generated from AccountInfo by binding _accounts,
			// which happens on the line above.
			grdAccounts.MasterTemplate.Columns["OpenPL"].FormatString = "{0:N2}";
			grdAccounts.MasterTemplate.Columns["RealizedPL"].FormatString = "{0:N2}";
			grdAccounts.MasterTemplate.Columns["UnRealizedPL"].FormatString = "{0:N2}";
			grdAccounts.MasterTemplate.Columns["TotalPL"].FormatString = "{0:N2}";

			grdAccounts.MasterTemplate.Columns["BuyingPower"].FormatString = "{0:N2}";
			grdAccounts.MasterTemplate.Columns["CashValue"].FormatString = "{0:N2}";
			grdAccounts.MasterTemplate.Columns["NetLiq"].FormatString = "{0:N2}";
		}

		private void RefreshAccounts()
		{
			var accounts = _manager.GetAllAccounts();

			foreach (var account in accounts)
			{
				this._accounts.Add(account);
			}
		}

		private void UpdateAccount(AccountInfo account)
		{
			// Matches on Id only. A found row is updated in place; an unknown Id becomes a new
			// row.
			var index = _accounts.FindIndex(a => a.Id == account.Id);
			if (index >= 0)
			{
				var curAccount = this._accounts[index];
				curAccount.Name = account.Name;
				curAccount.BuyingPower = account.BuyingPower;
				curAccount.CashValue = account.CashValue;
				curAccount.RealizedPL = account.RealizedPL;
				curAccount.UnRealizedPL = account.UnRealizedPL;
				curAccount.Currency = account.Currency;
				curAccount.AccountType = account.AccountType;
				curAccount.Comment = account.Comment;
				curAccount.OpenPL = account.OpenPL;
				// TotalPL is derived, not copied: OpenPL 120.50 and RealizedPL -20.25 give 100.25.
				// New accounts on the else branch are added with their TotalPL as received.
				curAccount.TotalPL = curAccount.OpenPL + curAccount.RealizedPL;
				curAccount.NetLiq = account.NetLiq;
			}
			else
			{
				_accounts.Add(account);
			}
		}

		private void InitializeComponent()
		{
			var tableViewDefinition1 = new TableViewDefinition();
			this.visualStudio2012DarkTheme1 = new VisualStudio2012DarkTheme();
			this.grdAccounts = new RadGridView();
			((ISupportInitialize)(this.grdAccounts)).BeginInit();
			((ISupportInitialize)(this.grdAccounts.MasterTemplate)).BeginInit();
			this.SuspendLayout();
			// 
			// grdAccounts
			// 
			this.grdAccounts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.grdAccounts.AutoScroll = true;
			this.grdAccounts.Location = new Point(3, 3);
			this.grdAccounts.MasterTemplate.AllowAddNewRow = false;
			this.grdAccounts.MasterTemplate.AllowDeleteRow = false;
			this.grdAccounts.MasterTemplate.AllowEditRow = false;
			this.grdAccounts.MasterTemplate.AllowRowResize = false;
			this.grdAccounts.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
			this.grdAccounts.MasterTemplate.EnableGrouping = false;
			this.grdAccounts.MasterTemplate.EnableSorting = false;
			this.grdAccounts.MasterTemplate.ViewDefinition = tableViewDefinition1;
			this.grdAccounts.Name = "grdAccounts";
			this.grdAccounts.Size = new Size(1100, 411);
			this.grdAccounts.TabIndex = 3;
			this.grdAccounts.Text = " ";
			this.grdAccounts.ThemeName = "VisualStudio2012Dark";
			// 
			// AccountSummary
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.grdAccounts);
			this.Name = "AccountSummary";
			this.Size = new Size(1106, 417);
			((ISupportInitialize)(this.grdAccounts.MasterTemplate)).EndInit();
			((ISupportInitialize)(this.grdAccounts)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion //Private Methods
	}
}
