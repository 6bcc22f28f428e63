/*
 * Declares the dialog's grid columns, data lists and controls, and builds the dialog in its
 * constructor. The constructor configures grdInstruments as a virtual, grouped grid, picks the
 * Interactive Brokers feed, lists the connected feeds and fills the search drop-down from the
 * grid's columns. grdInstruments_CreateCell swaps the header cells of five columns for custom
 * header elements. Those elements raise static events, and the handlers here copy the one header
 * value into every account in _results whose matching select flag is set. Each handler first moves
 * itself onto the UI thread with BeginInvoke, and any exception it raises is caught and ignored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using M4.Common;
using CommonObjects;
using Telerik.WinControls.UI;
using System.Collections.Generic;
using Telerik.WinControls.Primitives;
using static M4.Trading.Forms.ExecutionGroupsAndProfilesDialog;
using Telerik.WinControls.Themes;
using Telerik.WinControls.Data;

namespace M4.Trading.Forms
{
    public partial class ExecutionGroupsAndProfilesDialog : RadForm
    {
        /// <summary>
        /// Columns of grdInstruments; the constructor matches their Name values against the grid's
        /// columns to give some search choices friendlier labels.
        /// </summary>
        private GridViewCheckBoxColumn _clmnSelect;
        private GridViewTextBoxColumn _clmnAlias;
        private GridViewTextBoxColumn _clmnNumber;
        private GridViewTextBoxColumn _clmnCurrency;
        private GridViewDecimalColumn _clmnValue;
        private GridViewDecimalColumn _clmnCash;
        private GridViewCheckBoxColumn _clmnOperatorSelect;
        private GridViewTextBoxColumn _clmnOperator;
        private GridViewDecimalColumn _clmnOperatorPrice;
        private GridViewDecimalColumn _clmnTranslatedValue;
        private GridViewDecimalColumn _clmnTranslatedCash;
        private GridViewCommandColumn _clmnPositions;
        private GridViewDecimalColumn _clmnProcent;
        private GridViewDecimalColumn _clmnRatio;
        private GridViewDecimalColumn _clmnAmount;
        private GridViewDecimalColumn _clmnUnits;
        private GridViewCheckBoxColumn _clmnCheckbox1;
        private GridViewDecimalColumn _clmnDecimal1;
        private GridViewDecimalColumn _clmnAmount1;
        private GridViewDecimalColumn _clmnUnits1;
        private GridViewComboBoxColumn _clmnSize;
        private GridViewCheckBoxColumn _clmnSizeSelect;
        private GridViewComboBoxColumn _clmnTest;
        private GridViewComboBoxColumn _clmnBoardLot;
        private GridViewCheckBoxColumn _clmnBoardLotSelect;

        /// <summary>
        /// Column set for the search grid; its numeric fields use text box columns where the main
        /// set uses decimal columns.
        /// </summary>
        private GridViewCheckBoxColumn _SearchclmnSelect;
        private GridViewTextBoxColumn _SearchclmnAlias;
        private GridViewTextBoxColumn _SearchclmnNumber;
        private GridViewTextBoxColumn _SearchclmnCurrency;
        private GridViewTextBoxColumn _SearchclmnValue;
        private GridViewTextBoxColumn _SearchclmnCash;
        private GridViewCheckBoxColumn _SearchclmnOperatorSelect;
        private GridViewTextBoxColumn _SearchclmnOperator;
        private GridViewTextBoxColumn _SearchclmnOperatorPrice;
        private GridViewTextBoxColumn _SearchclmnTranslatedValue;
        private GridViewTextBoxColumn _SearchclmnTranslatedCash;
        private GridViewTextBoxColumn _SearchclmnPositions;
        private GridViewTextBoxColumn _SearchclmnProcent;
        private GridViewTextBoxColumn _SearchclmnRatio;
        private GridViewTextBoxColumn _SearchclmnAmount;
        private GridViewTextBoxColumn _SearchclmnUnits;
        private GridViewCheckBoxColumn _SearchclmnCheckbox1;
        private GridViewTextBoxColumn _SearchclmnDecimal1;
        private GridViewTextBoxColumn _SearchclmnAmount1;
        private GridViewTextBoxColumn _SearchclmnUnits1;
        private GridViewComboBoxColumn _SearchclmnSize;
        private GridViewCheckBoxColumn _SearchclmnSizeSelect;
        private GridViewComboBoxColumn _SearchclmnBoardLot;
        private GridViewCheckBoxColumn _SearchclmnBoardLotSelect;

        private SelectProfile _selectProfile = new SelectProfile(true);
        private string _pathProfiles = PathConstants.Profiles;

        /// <summary>
        /// Account rows that the header handlers bulk-edit, selecting rows by their CheckBox1,
        /// SizeSelect, BoardLotSelect or OperatorSelect flag.
        /// </summary>
        private List<Account> _results;
        private List<Account> _resultsTest;
        private List<IGrouping<string, Account>> _resultsGroup;
        /// <summary>
        /// Bound to grdSearch in the constructor, so the BindingList reports each add or remove to
        /// that grid.
        /// </summary>
        private BindingList<AccountSearch> _resultsSearch;
        private List<M4.Trading.Base.Entries.AccountInfo> _AccountsCurrencyAndValue = new List<M4.Trading.Base.Entries.AccountInfo>();

        private ListOfAccountAliases _accounts;
        private ListOfGroups _groups;
        private ListOfAllocationProfiles _profiles;
        private ListOfGroups _groupssArchived;
        private ListOfAllocationProfiles _profilessArchived;
        private Dictionary<string, decimal> _coef = new Dictionary<string, decimal>();
        private Data_Feed.InteractiveBroker.InteractiveBrokerDataFeed _instance;
        private M4.Portfolio_Managers.Interfaces.IPortfolioManager _manager;
        private double _multiplier = 1;
        private List<int> _indexes = new List<int>();

        /// <summary>
        /// Symbol names already passed to _dataManager.Subscribe, so pressing Enter again on the
        /// same operator symbol does not subscribe it twice.
        /// </summary>
        private List<string> _SymbolsSubscribed = new List<string>();
        private List<IDataFeed> _feedsConnected;
        private IDataFeed _dataFeed;
        private IDataManager _dataManager;
        private ManagerSymbol _symbol;
        private double _previousPrice;
        /// <summary>
        /// Filled by the constructor with one entry per grdInstruments column, keyed by column
        /// name, each with a null value.
        /// </summary>
        private Dictionary<string,string> _dictionarySearch = new Dictionary<string, string>();
        private List<string> _numbersOnly = new List<string>() { "clmnValue", "clmnCash", "clmnOperatorPrice", "clmnTranslatedValue", "clmnTranslatedCash", "clmnProcent", "clmnRatio", "clmnAmount", "clmnUntits", "clmnDecimal1", "clmnUntits1" };
        private List<CsvFile> _recordsFile = new List<CsvFile>();

        private System.ComponentModel.IContainer components;
        private VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private RadGridView grdInstruments;
        private RadTextBox txtName;
        private RadDropDownList cmbMethod;
        private RadButton btnImport;
        private PictureBox picLogo;
        private RadButton btnConnect;
        private RadPageView rpwTabs;
        private RadPageViewPage Groups;
        private RadPageViewPage Profiles;
        private RadPageViewPage Accounts;
        private M4.User_Controls.GroupsProfilesAccountsManager gpaManagerGroups;
        private M4.User_Controls.GroupsProfilesAccountsManager gpaManagerProfiles;
        private RadCheckBox procentCheckbox;
        private RadCheckBox radioCheckbox;
        private RadCheckBox amountCheckbox;
        private RadCheckBox unitsCheckbox;
        private RadCheckBox syncCheckbox;
        private RadDropDownList cmbFeeds;
        private RadTextBox txtSymbol;
        private PictureBox picLogoSymbol;
        private RadLabel lblSymbol;
        private SearchTextBox txtSearch;
        private RadDropDownList cmbSearch;
        private RadGridView grdSearch;
        private RadButton btnExportExcel;
        private RadButton btnRefresh;
        private RadTextBox txtpath;
        private RadButton btnSelectPath;
        private RadLabel label1;
        private RadCheckBox radCheckBox1;
        private RadLabel radLabel1;
        private RadDropDownList ddlSeparator;
        private RadDropDownList radDropDownList1;
        private RadDropDownList radDropDownList2;
        private RadDropDownList ddlInformation;
        private RadCheckBox chkbxMerge;
        private RadLabel radLabel2;
        private RadButton btnSave;
        private RadButton btnDeletePath;
        private RadButton btnSaveProfiles;
        private RadDropDownList cmbGroupOrProfile;

        /// <summary>
        /// Order matters: the columns are added before the grid is configured and before the search
        /// list is built from them, and the header element events are subscribed only after the
        /// feeds and columns exist.
        /// </summary>
        public ExecutionGroupsAndProfilesDialog()
        {
            InitializeComponent();
            // The index is set before the handler is attached on the next line, so this first
            // selection does not run ddlInformation_SelectedIndexChanged.
            ddlInformation.SelectedIndex = 0;
            ddlInformation.SelectedIndexChanged += ddlInformation_SelectedIndexChanged;
            grdInstruments.CellEditorInitialized += GrdInstruments_CellEditorInitialized;
            radDropDownList1.DropDownListElement.SelectionMode = SelectionMode.MultiExtended;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            // Virtual mode stays off while the behaviors and options below are set, and is
            // switched on again at the end of this block.
            grdInstruments.VirtualMode = false;
            radCheckBox1.Checked = true;
            ddlSeparator.SelectedIndex = 0;
            // Keeps the current maximum width but removes the limit on height.
            MaximumSize = new Size(MaximumSize.Width, Int32.MaxValue);
            Icon = IconHelper.ProgramIcon;
            gpaManagerGroups.TitleText("<html><strong>Active Execution Groups</strong></html>","<html><strong>Archived Execution Groups</strong></html>");
            gpaManagerProfiles.TitleText("<html><strong>Active Execution Profiles</strong></html>", "<html><strong>Archived Execution Profiles</strong></html>");
            this._instance = Data_Feed.InteractiveBroker.InteractiveBrokerDataFeed.Instance;
            AddColumns();
            AddColumnsSearch();
            grdInstruments.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            // BeginUpdate and EndUpdate batch the grouping and behavior changes into one layout
            // pass.
            grdInstruments.TableElement.BeginUpdate();
            grdInstruments.MasterTemplate.AutoExpandGroups = true;
            grdInstruments.EnableGrouping = true;
            var gridBehavior = (grdInstruments.GridBehavior as BaseGridBehavior);
            // The default behaviors for data rows and group rows are replaced with
            // WatchRowSelectionGridBehavior and WatchGridGroupRowBehavior.
            gridBehavior.UnregisterBehavior(typeof(GridViewDataRowInfo));
            gridBehavior.RegisterBehavior(typeof(GridViewDataRowInfo), new WatchRowSelectionGridBehavior());
            gridBehavior.UnregisterBehavior(typeof(GridViewGroupRowInfo));
            gridBehavior.RegisterBehavior(typeof(GridViewGroupRowInfo), new WatchGridGroupRowBehavior());
            grdInstruments.TableElement.EndUpdate();
            grdInstruments.EnableHotTracking = true;
            grdInstruments.EnablePaging = false;
            grdInstruments.PageSize = 100;
            grdInstruments.EnableSorting = false;
            grdInstruments.EnableFiltering = false;
            grdInstruments.VirtualMode = true;

            // Subscribe to the events.
            grdInstruments.CellValueNeeded +=
                this.GrdInstruments_CellValueNeeded;
            // In virtual mode the grid pulls its cell values through CellValueNeeded and hands
            // edits back through CellValuePushed.
            grdInstruments.CellValuePushed +=
                this.GrdInstruments_CellValuePushed;
            grdInstruments.ColumnCount++;
            grdInstruments.ColumnCount--;
            // Lets grdInstruments_CreateCell swap the header cell types of the custom columns.
            grdInstruments.CreateCell += grdInstruments_CreateCell;



            // _results starts empty; the header handlers below work on whatever it holds when they
            // run.
            _results = new List<Account>();
            _resultsSearch = new BindingList<AccountSearch>();
            grdSearch.DataSource = _resultsSearch;

            // Takes the first registered feed of type InteractiveBrokerDataFeed; if none is
            // registered, indexing the empty array throws and the dialog cannot be built.
            _dataFeed = _dataFeed = frmMain.GInstance.DataManager.GetFeeds().Where(n => n is Data_Feed.InteractiveBroker.InteractiveBrokerDataFeed).ToArray()[0];
            // The as-cast leaves _manager null if that feed does not implement IPortfolioManager.
            _manager = _dataFeed as M4.Portfolio_Managers.Interfaces.IPortfolioManager;
            _dataManager = frmMain.GInstance.DataManager;
            // Quotes from every feed of the data manager are routed to OnNewQuote.
            _dataManager.NewQuote += OnNewQuote;

            // Only feeds that are connected at the time the dialog is built appear in cmbFeeds.
            _feedsConnected = _dataManager.GetFeeds().Where((feed => feed.Status == FeedStatus.Connected)).ToList();
            foreach (IDataFeed feed in _feedsConnected)
            {
                // Each item shows FeedKey as its text; the operator handler later passes
                // SelectedItem.Text to _dataManager.Subscribe as the feed key.
                cmbFeeds.Items.Add(new RadListDataItem(feed.FeedKey, feed));
            }

            // Each grid column becomes one search choice whose value is the column name; eight
            // columns get fixed labels and the rest use their header text.
            foreach(GridViewDataColumn column in grdInstruments.Columns)
            {
                if (column.Name == _clmnSelect.Name)
                {
                    cmbSearch.Items.Add(new RadListDataItem("Select Account", column.Name));
                }
                else if(column.Name == _clmnOperatorSelect.Name)
                {
                    cmbSearch.Items.Add(new RadListDataItem("Select Math Operator", column.Name));
                }
                else if (column.Name == _clmnOperator.Name)
                {
                    cmbSearch.Items.Add(new RadListDataItem("Math Operator", column.Name));
                }
                else if (column.Name == _clmnOperatorPrice.Name)
                {
                    cmbSearch.Items.Add(new RadListDataItem("Math Operator Price", column.Name));
                }
                else if (column.Name == _clmnCheckbox1.Name)
                {
                    cmbSearch.Items.Add(new RadListDataItem("Select Procent", column.Name));
                }
                else if (column.Name == _clmnDecimal1.Name)
                {
                    cmbSearch.Items.Add(new RadListDataItem("Procent", column.Name));
                }
                else if (column.Name == _clmnSize.Name)
                {
                    cmbSearch.Items.Add(new RadListDataItem("Rounding numbers", column.Name));
                }
                else if (column.Name == _clmnSizeSelect.Name)
                {
                    cmbSearch.Items.Add(new RadListDataItem("Select rounding numbers", column.Name));
                }
                else
                {
                    cmbSearch.Items.Add(new RadListDataItem(column.HeaderText, column.Name));
                }
                // Dictionary.Add throws on a repeated key, so this relies on the grid's column
                // names being unique.
                _dictionarySearch.Add(column.Name, null);
            }
            FeedConnected();
            cmbMethod.SelectedIndex = 0;
            // These events are reached through the header element types themselves, so each
            // handler reacts to value changes from the custom header cells that
            // grdInstruments_CreateCell produces.
            NumericUpDownElement.NumericValueChanged += this.NumericResult;
            ComboBoxHeaderElement.RadDropDownListValueChanged += this.RadDropDownlistResult;
            BoardLotComboBoxHeaderElement.RadDropDownListValueChanged += this.BoardLotHeaderResult;
            OperatorHeaderElement.OperatorValueChanged += OperatorHeaderElement_OperatorValueChanged;
            this.Load += (s, e) =>
            {
                GridViewDataColumn s1 = grdInstruments.Columns["_clmnDecimal1"];
            };
            procentCheckbox.Checked = true;
            // A width of zero leaves cmbMethod in the layout but not visible.
            cmbMethod.Width = 0;
            (rpwTabs.ViewElement as Telerik.WinControls.UI.RadPageViewStripElement).ShowItemCloseButton = false;
            (rpwTabs.ViewElement as Telerik.WinControls.UI.RadPageViewStripElement).StripButtons = StripViewButtons.Scroll;
            // The tab strip hides its close buttons and scrolls its tabs instead.
            cmbGroupOrProfile.SelectedIndex = 0;
            Test();
        }


        private void Test()
        {
            // Array of cash flow amounts
            double[] values = new double[] { -0.3, -0.3, 0.3, 0.3 };

            // Array of dates for each cash flow
            DateTime basis = new DateTime(2023, 1, 1);
            // The dates run from latest to earliest, each paired by index with the amount at the
            // same position in values.
            DateTime[] tmpDates = { new DateTime(2023, 9, 1), new DateTime(2023, 7, 1), new DateTime(2023, 4, 1), new DateTime(2023, 2, 1) };
            double[] dates = new double[tmpDates.Length];
            // Loop through tmpDates and convert to dates array
            for(int i = 0; i < tmpDates.Length; ++i)
            {
                // Converts each date to its day offset from the basis date: 2023-02-01 gives 31,
                // 2023-04-01 gives 90, 2023-07-01 gives 181 and 2023-09-01 gives 243.
                dates[i] = (tmpDates[i] - basis).TotalDays;
            }
            // The arrays go in with their lengths, followed by the three numeric arguments as
            // written.
            FinancialFunctions.xirr(values, values.Length, dates, dates.Length, 0.1, 1, 0.000001);
        }



        /// <summary>
        /// Runs when the numeric header cell of the clmnDecimal1 column changes, and writes its
        /// value into Decimal1 of every account whose CheckBox1 is true.
        /// </summary>
        private void NumericResult(object sender, EventArgs e)
        {
            // The event may be raised off the UI thread; in that case the call is queued onto the
            // UI thread with the same arguments and this invocation returns.
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate()
                {
                    NumericResult(sender, e);

                });
                return;
            }
            if (grdInstruments == null) return;
            try
            {
                foreach (Account row in _results.Where(row => row.CheckBox1 == true))
                {
                    row.Decimal1 = Convert.ToDouble(NumericUpDownElement.numeric.Value);
                }
                if(syncCheckbox.Checked)
                {
                    // When syncCheckbox is ticked, syncCheckboxChecked runs after the new Decimal1
                    // values are written, so it sees the updated rows.
                    syncCheckboxChecked();
                }
                // In virtual mode the grid does not observe _results, so it has to be told the
                // data changed before it asks CellValueNeeded for fresh values.
                grdInstruments.TableElement.Update(GridUINotifyAction.DataChanged);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Copies the Size header combo's selected value into Size of every account with SizeSelect
        /// set.
        /// </summary>
        private void RadDropDownlistResult(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate ()
                {
                    RadDropDownlistResult(sender, e);

                });
                return;
            }
            if (grdInstruments == null) return;
            try
            {
                foreach (Account row in _results.Where(row => row.SizeSelect == true))
                {
                    // If SelectedValue is null, ToString throws on the first matching row; the
                    // catch below ignores the exception, so no row is updated.
                    row.Size = ComboBoxHeaderElement.comboBox.SelectedValue.ToString();

                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Same pattern as RadDropDownlistResult, but it copies the board-lot header combo's value
        /// into BoardLot of accounts with BoardLotSelect set.
        /// </summary>
        private void BoardLotHeaderResult(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate ()
                {
                    BoardLotHeaderResult(sender, e);

                });
                return;
            }
            if (grdInstruments == null) return;
            try
            {
                foreach (Account row in _results.Where(row => row.BoardLotSelect == true))
                {
                    row.BoardLot = BoardLotComboBoxHeaderElement.comboBox.SelectedValue.ToString();

                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Acts only when Enter is pressed in the operator header text box. It subscribes the named
        /// symbol on the selected feed or shows its known price, then writes the operator text to
        /// the selected rows.
        /// </summary>
        private void OperatorHeaderElement_OperatorValueChanged(object sender, KeyEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate ()
                {
                    OperatorHeaderElement_OperatorValueChanged(sender, e);

                });
                return;
            }
            if (grdInstruments == null) return;
            if (e.KeyCode != Keys.Return) return;
            try
            {
                if (cmbFeeds.SelectedItem != null)
                {
                    // The text must begin with * or /, followed by a symbol name that may be
                    // wrapped in square brackets.
                    if (OperatorHeaderElement.txtOperator.Text.StartsWith("*") || OperatorHeaderElement.txtOperator.Text.StartsWith("/"))
                    {
                        // Removes all square brackets, then drops the leading operator character;
                        // for example, "*[XYZ]" becomes "*XYZ" and then "XYZ".
                        string symbolName = OperatorHeaderElement.txtOperator.Text.Replace("[", "").Replace("]", "").Substring(1);
                        if (!_SymbolsSubscribed.Contains(symbolName))
                        {
                            _dataManager.Subscribe(cmbFeeds.SelectedItem.Text, new ManagerSymbol(symbolName));
                            _SymbolsSubscribed.Add(symbolName);
                        }
                        else
                        {
                            // For a symbol that is already subscribed, the price header is filled
                            // from the first account whose Operator equals the bare symbol name;
                            // failing that, it uses lblSymbol if _symbol has the same name.
                            Account account = _results.FirstOrDefault(x => x.Operator == symbolName);
                            if (account != null)
                            {
                                OperatorPriceHeaderElement.txtOperatorPrice.Text = account.OperatorPrice.ToString();
                            }
                            else if (_symbol != null && _symbol.Name == symbolName)
                            {
                                OperatorPriceHeaderElement.txtOperatorPrice.Text = lblSymbol.Text;
                            }
                        }

                    }
                    else
                    {
                        // Clearing the text here means the loop below writes null into Operator of
                        // every row with OperatorSelect set.
                        OperatorHeaderElement.txtOperator.Text = null;
                        Telerik.WinControls.RadMessageBox.Show("You should add * or / to name of Symbol");
                    }
                }
                else
                {
                    Telerik.WinControls.RadMessageBox.Show("You doesn't choose dataFeed on DropDownList");
                }
                
                // Runs whichever branch was taken above, including the branches that only showed a
                // message.
                foreach (Account row in _results.Where(row => row.OperatorSelect == true))
                {
                    row.Operator = OperatorHeaderElement.txtOperator.Text;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Collects each distinct cell type the grid asks to create; entries are only ever added.
        /// </summary>
        private List<Type> types = new List<Type>();
        /// <summary>
        /// Only header cells are replaced: a GridHeaderCellElement request for clmnDecimal1,
        /// clmnSize, clmnBoardLot, clmnOperator or clmnOperatorPrice becomes the matching custom
        /// header element. Every other cell keeps its default type.
        /// </summary>
        private void grdInstruments_CreateCell(object sender, GridViewCreateCellEventArgs e)
        {
            if (!types.Contains(e.CellType))
            {
                types.Add(e.CellType);
            }

            // Cells with no column are recorded above but otherwise left alone.
            if (e.Column == null)
            {
                return;
            }
            if(e.Column.Name == "clmnDecimal1" && e.CellType == typeof(GridHeaderCellElement))
            {
                e.CellType = typeof(NumericUpDownElement);
            }
            else if(e.Column.Name == "clmnSize" && e.CellType == typeof(GridHeaderCellElement))
            {
                e.CellType = typeof(ComboBoxHeaderElement);
            }
            else if(e.Column.Name == "clmnBoardLot" && e.CellType == typeof(GridHeaderCellElement))
            {
                e.CellType = typeof(BoardLotComboBoxHeaderElement);
            }
            else if(e.Column.Name == "clmnOperator" && e.CellType == typeof(GridHeaderCellElement))
            {
                e.CellType = typeof(OperatorHeaderElement);
            }
            else if (e.Column.Name == "clmnOperatorPrice" && e.CellType == typeof(GridHeaderCellElement))
            {
                e.CellType = typeof(OperatorPriceHeaderElement);

            }
        }
    }
}
