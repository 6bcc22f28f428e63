/*
 * Edits a market scanner and hands it back serialized and wrapped for storage. The constructor
 * lays out the name, feed, periodicity, interval, password and a grid of indicator columns beside
 * a symbols panel. When an item is passed, it fills these from the scanner unwrapped from that
 * item. Accept reads the fields and rejects an empty name, no symbols, no columns, or a name
 * already used by another stored item. It then builds a new MarketScanner, encrypts its serialized
 * form into Result, and gives every column the default cell style in STemplates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonObjects;
using M4.Watch;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Sets up a market scanner: its name, feed and timeframe, the symbols it scans, and its
    /// indicator columns (a column name and the alert script that fires for it). After OK,
    /// Result holds the scanner wrapped for storage (with the password typed, if any) and
    /// STemplates the cell style of each column (the default cell style).
    /// </summary>
    public class frmScannerMainSettings : RadForm
    {
        /// <summary>
        /// These are the stored items the name is checked against; a null list becomes an empty
        /// one.
        /// </summary>
        private readonly List<ItemWrapper> _existing;
        /// <summary>
        /// This is the item being edited, or null for a new scanner. It is left out of the name
        /// check, and its serialized data is used when no password is typed.
        /// </summary>
        private readonly ItemWrapper _item;
        private readonly MarketScanner _scanner;
        private readonly TextBox txtName = new TextBox();
        private readonly ComboBox cmbFeed = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbPeriodicity = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown numInterval = new NumericUpDown { Minimum = 1, Maximum = 1000, Value = 1 };
        private readonly TextBox txtPassword = new TextBox { PasswordChar = '*' };
        /// <summary>
        /// Users add columns on the grid's trailing new row, which Accept skips.
        /// </summary>
        private readonly DataGridView grdColumns = new DataGridView { AllowUserToAddRows = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly ctlSymbolsPanel symbolsPanel;

        public frmScannerMainSettings(List<ItemWrapper> existing, IDataManager dataManager, ItemWrapper item = null)
        {
            _existing = existing ?? new List<ItemWrapper>();
            _item = item;
            _scanner = item?.GetWrappedObject<MarketScanner>();
            Text = item == null ? "New Scanner" : "Edit Scanner";
            Icon = IconHelper.ProgramIcon;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(930, 480);

            symbolsPanel = new ctlSymbolsPanel(true, true, true, true, null) { Dock = DockStyle.Fill };
            symbolsPanel.LoadPortfolios(false, false);
            grdColumns.Columns.Add("Name", "Column");
            grdColumns.Columns.Add("Script", "Alert script");
            var left = new TableLayoutPanel { Dock = DockStyle.Left, Width = 380, ColumnCount = 2 };
            AddField(left, "Name", txtName);
            AddField(left, "Data feed", cmbFeed);
            AddField(left, "Periodicity", cmbPeriodicity);
            AddField(left, "Interval", numInterval);
            AddField(left, "Password", txtPassword);
            left.Controls.Add(new Label { Text = "Indicator columns", AutoSize = true });
            // The empty label fills the second cell of the caption's row. That way the grid,
            // spanning both columns, starts on a row of its own.
            left.SetColumnSpan(grdColumns, 2);
            grdColumns.Dock = DockStyle.Fill;
            left.Controls.Add(new Label());
            left.Controls.Add(grdColumns);
            left.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new RadButton { Text = "Cancel", Size = new Size(75, 24) };
            var btnOk = new RadButton { Text = "OK", Size = new Size(75, 24) };
            btnOk.Click += (s, e) => Accept();
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            Controls.Add(symbolsPanel);
            Controls.Add(left);
            Controls.Add(buttons);
            CancelButton = btnCancel;

            foreach (var feed in dataManager?.GetFeedsKeys() ?? new List<Tuple<string, FeedStatus>>())
                cmbFeed.Items.Add(feed.Item1);
            // The items are enum values rather than names, so Accept casts SelectedItem straight
            // back to ManagerPeriodicity.
            cmbPeriodicity.Items.AddRange(new object[] { ManagerPeriodicity.Minutely, ManagerPeriodicity.Hourly, ManagerPeriodicity.Daily, ManagerPeriodicity.Weekly, ManagerPeriodicity.Monthly });
            cmbPeriodicity.SelectedItem = ManagerPeriodicity.Daily;
            if (cmbFeed.Items.Count > 0) cmbFeed.SelectedIndex = 0;

            if (_scanner != null)
            {
                txtName.Text = _scanner.Name;
                if (_scanner.SelectedFeed != null && cmbFeed.Items.Contains(_scanner.SelectedFeed))
                    cmbFeed.SelectedItem = _scanner.SelectedFeed;
                if (_scanner.TimeFrame != null)
                {
                    cmbPeriodicity.SelectedItem = _scanner.TimeFrame.Periodicity;
                    // A stored interval below 1 is raised to 1, the control's minimum.
                    numInterval.Value = Math.Max(1, _scanner.TimeFrame.Interval);
                }
                foreach (var column in _scanner.IndicatorColumns)
                    grdColumns.Rows.Add(column.Key, column.Value);
                symbolsPanel.LoadSymbols(_scanner.Symbols);
            }
        }

        /// <summary>
        /// The scanner set up, wrapped for storage; null until OK.
        /// </summary>
        public ItemWrapper Result { get; private set; }

        /// <summary>
        /// The cell style of each indicator column, by column name.
        /// </summary>
        public Dictionary<string, GridElementStyle> STemplates { get; private set; }

        private void Accept()
        {
            var name = txtName.Text.Trim();
            var symbols = symbolsPanel.GetCheckedStructuredSymbolsSymbols() ?? new List<StructuredSymbol>();
            // When editing with nothing checked, the stored symbols are kept.
            if (_scanner != null && symbols.Count == 0)
                symbols = _scanner.Symbols;
            // Rows with a blank column name are skipped. Names are trimmed and used as keys, and a
            // blank script becomes an empty string. Two rows with the same trimmed name make
            // ToDictionary throw.
            var columns = grdColumns.Rows.Cast<DataGridViewRow>()
                .Where(r => !r.IsNewRow && !string.IsNullOrWhiteSpace(Convert.ToString(r.Cells[0].Value)))
                .ToDictionary(r => Convert.ToString(r.Cells[0].Value).Trim(), r => Convert.ToString(r.Cells[1].Value));
            if (string.IsNullOrWhiteSpace(name) || symbols.Count == 0 || columns.Count == 0)
            {
                RadMessageBox.Show(this, "A scanner needs a name, symbols and at least one indicator column.", Text, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }
            // Names are compared exactly, so case matters. The edited item is skipped by
            // reference, so a scanner may keep its own name.
            if (_existing.Any(i => i.Name == name && i != _item))
            {
                RadMessageBox.Show(this, "A scanner named " + name + " already exists.", Text, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }
            var scanner = new MarketScanner
            {
                Name = name,
                SelectedFeed = cmbFeed.SelectedItem as string,
                TimeFrame = new TimeFrame { Periodicity = (ManagerPeriodicity)cmbPeriodicity.SelectedItem, Interval = (int)numInterval.Value },
                Symbols = symbols,
                IndicatorColumns = columns,
                DataFilesByTimeFrame = _scanner?.DataFilesByTimeFrame ?? new Dictionary<DownloadedTimeFrame, string>()
            };
            Result = new ItemWrapper(name, StoreItemType.Scanner, scanner)
            {
                SerializedData = _item != null && string.IsNullOrEmpty(txtPassword.Text)
                    ? StoreSecurity.EncryptStoreData(scanner.ProtoSerialize(), _item.SerializedData)
                    : StoreSecurity.EncryptStoreData(scanner.ProtoSerialize(), txtPassword.Text)
            };
            // Every column, new or kept, gets the default cell style, keyed by the same trimmed
            // name.
            STemplates = columns.Keys.ToDictionary(k => k, k => WatchStyleHelper.GetDefaultCellStyle());
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The panel has two columns, so each call fills one row: the caption on the left and the
        /// field stretched on the right.
        /// </summary>
        private static void AddField(TableLayoutPanel panel, string caption, Control field)
        {
            field.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            panel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(field);
        }
    }
}
