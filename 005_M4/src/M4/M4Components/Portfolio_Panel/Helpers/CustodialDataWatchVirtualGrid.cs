/*
 * Shows custodial records in a two-level Telerik virtual grid, where users filter, deduplicate,
 * translate, edit and tick them, and uploads the ticked ones to the Talnetor API as transactions
 * or asset prices. InitialStructure must run first: it stores the rows, takes the column list from
 * the first record, and loads allowed values and master accounts from the formulas service. After
 * Definitions, Constants and Formulas are set, FillValues rewrites symbol and formula cells in
 * _filedata and rebuilds every working copy from it. The grid holds no data itself: the Cell
 * handlers read and write _filedataFilter by parent row and row index, so whenever that list is
 * replaced, the child RowCount values are set again to match. Expanding a file runs Filtering and
 * Translate and starts a one-shot timer, whose handler compares the displayed rows with Talnetor
 * transactions and sets the Talnetor Status, Import and cell colours that CellFormatting paints.
 */
using Entities;
using System;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonObjects;
using M4.Data_Feed.Talnetor;
using static M4.M4Components.ImportDialog.AccountPositions;
using M4.Portfolio_Managers.Models;
using M4.Trading.Forms;
using M4.Watch;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Talnetor.Api;
using Talnetor.Api.Models;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    using SymbolData = M4.M4Components.ImportDialog.AccountPositions.SymbolData;
	/// <summary>
	/// User control around a two-level RadVirtualGrid. Master rows are files, and child rows are
	/// that file's records, each a dictionary from column name to ValueAndTalnetorProperty. Several
	/// copies of the rows are kept, so that filtering, deduplication and translation can be undone.
	/// </summary>
	public class CustodialDataWatchVirtualGrid : UserControl, IDisposable
	{
		/// <summary>
		/// Rows as passed to InitialStructure. FillValues rewrites symbol and formula cells in
		/// these records in place, and ChangeColumns and FillValues rebuild the other three lists
		/// from it by DeepCopy. Edits made on the displayed rows never reach it.
		/// </summary>
		private List<GroupFileName> _filedata;
		/// <summary>
		/// Rows the grid displays and edits. CellValueNeeded, CellFormatting and CellValuePushed
		/// index it by parent row and child row, filtering replaces one file's record list here,
		/// and Talnetor matching and upload read it. Its file count must stay equal to the master
		/// RowCount.
		/// </summary>
		private List<GroupFileName> _filedataFilter;
		/// <summary>
		/// Base for re-filtering. Filtering and grdInstruments_FilterChanged copy it and take only
		/// the file being filtered, so each filter change starts again from unfiltered records
		/// instead of narrowing the previous result. GetCheckedRows also reads it.
		/// </summary>
		private List<GroupFileName> _fileColumnFilter;
		/// <summary>
		/// Snapshot that UpdateTable, CustodialFiltering(false), CustodialDuplicate(false) and
		/// Translate with isTranslate off copy back as the displayed rows. The drop-down editors
		/// take a cell's original value from it, at the same file and row index.
		/// </summary>
		private List<GroupFileName> _filedataFilterCopy;

		private List<TalnetorPropertyValue> _propertyValues;
		/// <summary>
		/// File column names mapped to TransactionType, InstrumentType, Symbol and InvestorAccount.
		/// FillValues sets them from Definitions, and each is null when no definition maps that
		/// property. Matching stores cell colours under these names, and CellFormatting paints
		/// those columns with them.
		/// </summary>
		private string _transactionTypeFileProperty;
		private string _instrumentTypeFileProperty;
		private string _symbolFileProperty;
		private string _investorAccountFileProperty;
		private List<TemplateDefinitionResult> _definitions;
		public List<TemplateDefinitionResult> AllDatas { get; set; } = new List<TemplateDefinitionResult>();

		/// <summary>
		/// Maps Talnetor fields to file columns: talnetorProperty names the Talnetor field and
		/// typeProperty the file column. The first entry's talnetorName selects the mode,
		/// "Transaction" or "Asset Price". Only entries with VerificationCriteria take part in bulk
		/// matching.
		/// </summary>
		public List<TemplateDefinitionResult> Definitions { get; set; } = new List<TemplateDefinitionResult>();

		/// <summary>
		/// Entries whose typeProperty holds a fixed value rather than a column name. Upload methods
		/// apply them after Definitions, so a constant overrides a mapped column for the same
		/// property. Matching also requires the transaction to equal each constant flagged as a
		/// verification criterion.
		/// </summary>
		public List<TemplateDefinitionResult> Constants { get; set; } = new List<TemplateDefinitionResult>();
		/// <summary>
		/// Applied to each record by fillFormulas in list order, each one writing its
		/// DestinationColumn. A later formula can read an earlier result, because all of them work
		/// on the same record.
		/// </summary>
		public List<FormulaForTemplate> Formulas { get; set; } = new List<FormulaForTemplate>();


		/// <summary>
		/// Child column order: column i of every child view shows _properties[i]. The list must
		/// contain CheckBox, Talnetor Status and Import. RowExpanding treats index Count - 2 as the
		/// check-box column, so CheckBox is expected to be second to last.
		/// </summary>
		private List<string> _properties = new List<string>();
		/// <summary>
		/// Allowed values per Talnetor property, filled once from the service. SendTransaction and
		/// the drop-down editors read the "TransactionType" and "InstrumentType" entries and expect
		/// both to exist.
		/// </summary>
		private Dictionary<string, List<string>> _dictionaryTalnetorPropertyValues = new Dictionary<string, List<string>>();


		/// <summary>
		/// Translation lists keyed by Talnetor property. Translate finds the file column through the
		/// Definitions entry whose talnetorProperty equals the key.
		/// </summary>
		public Dictionary<string, List<Translation>> DictionaryOfTransactions = new Dictionary<string, List<Translation>>();
		/// <summary>
		/// Filters per property. CustodialFiltering turns a single entry into one descriptor and
		/// several entries into one OR composite; descriptors for different properties combine as
		/// AND.
		/// </summary>
		public Dictionary<string, List<CustodialFilter>> DictionaryOfFilters = new Dictionary<string, List<CustodialFilter>>();

		private Dictionary<int, int> _heights = new Dictionary<int, int>();
		private int _rowsWithSubTable = -1;

		/// <summary>
		/// Talnetor client taken from the main form. It fetches transactions for a date range and
		/// creates and deletes transactions and asset prices.
		/// </summary>
		private TalnetorApi _talnetor = frmMain.GInstance.TalnetorApi;

		private List<AccountInfo> _investors;
		private List<InvestorAccount> _investorAccounts;
		/// <summary>
		/// Custodian name passed to the master-account and RIC requests of the formulas service.
		/// </summary>
		private string _custodianName;
		/// <summary>
		/// Transactions for the last fetched date range. SendTransaction adds created entries and
		/// removes deleted ones under a lock on this list. CellValuePushed finds a record's
		/// transaction by the id kept in its Talnetor Status TalnetorProperty.
		/// </summary>
		private List<Transaction> _transactions = new List<Transaction>();
		private ConcurrentQueue<string> _transactionsDelete = new ConcurrentQueue<string>();
		private ConcurrentQueue<Transaction> _transactionsAdd = new ConcurrentQueue<Transaction>();
		private object _transactionsLocker = new object();
		/// <summary>
		/// Font size for child cells and headers in CellFormatting. ChangeFontHeight replaces it.
		/// </summary>
		private float _height = 10;
		private List<string> _masterAccounts = new List<string>();
		/// <summary>
		/// Removes records that were collected twice when several OR-ed filters of one composite
		/// descriptor select the same record.
		/// </summary>
		private FileDictionaryComparer _comparer = new FileDictionaryComparer();

		/// <summary>
		/// Symbol lookup table loaded by getRICs. It stays null until a load succeeds, and getRICs
		/// calls the service only while it is null.
		/// </summary>
		private List<SymbolData> _symbolsRic;
		/// <summary>
		/// _currencies is matched by Id against symbol cells in FillValues, and _currenciesWithID
		/// maps a currency name to a numeric Id for the portfolio lookup. GetCurrencies sets either
		/// one to an empty list when its response does not deserialize.
		/// </summary>
		private List<IdWithName> _currencies;
		private List<IdWithNameNumber> _currenciesWithID;
		private string _error;

		/// <summary>
		/// EditorRequired sets this when it gives a transaction-type cell its drop-down, and stores
		/// _columnRow as "column row" at the same time. CellValuePushed compares both to send that
		/// edit to rematching, then clears this flag.
		/// </summary>
		private bool _editing;
		private bool _firstTime;
		private string _columnRow;

		private NumberFormatInfo _nfi = new NumberFormatInfo();

		private SearchTextBox _txtInitialDate;
		private SearchTextBox _txtFinalDate;

		/// <summary>
		/// Rejection text gathered by SendTransaction during an upload. setInformationForTalnetor
		/// shows it once at the end and then clears it. Wrong TransactionType or InstrumentType
		/// messages assign the text, while symbol and format messages append to it.
		/// </summary>
		private string _notCorrectSymbols;

		private string _isMasterAccounts;
		/// <summary>
		/// Date range of the last fetch into _transactions. InitialStructure sets it to MinValue
		/// and the current time. getInformationFromTalnetor refetches, and resets every status to
		/// No, only when the requested range differs from it.
		/// </summary>
		private DateTime _initialDate;
		private DateTime _finalDate;

		/// <summary>
		/// Host callback, invoked with true when a file starts expanding and with false after the
		/// timer's Talnetor matching finishes.
		/// </summary>
		private Action<bool> _startLoading;

		/// <summary>
		/// Progress label for uploads. Each successful send increments _countOfSaveTransactions,
		/// and the label shows that count against _countOfTransactions, the number of rows chosen
		/// for the upload.
		/// </summary>
		private RadLabel _lblSavetransactions;
		private int _countOfTransactions;
		private int _countOfSaveTransactions;

		private bool isInvoked;

		/// <summary>
		/// Portfolio rows and the three column names that getPortfolios reads from the
		/// PortfolioRetrieve formula. fillFormulas uses them to fill the destination column.
		/// </summary>
		private List<PortfolioWithAccountAndCurrencyId> _portfolios;
		private string _accountColumnName;
		private string _currencyColumnName;
		private string _portfolioColumnName;

		/// <summary>
		/// isSymbolTranslate makes FillValues translate symbols from Translations instead of using
		/// the RIC lookup. isTranslate makes Translate apply DictionaryOfTransactions instead of
		/// restoring the snapshot.
		/// </summary>
		public bool isSymbolTranslate { get; set; }
		public bool isTranslate { get; set; }
		/// <summary>
		/// True when every Definitions typeProperty is among the shown columns, as ChangeColumns
		/// recomputes it. While false, getInformationFromTalnetor does nothing and the Talnetor
		/// Status column shows text instead of an icon.
		/// </summary>
		private bool IsAllTemplatesProperties = true;

		public List<Translation> Translations { get; set; }
		public const string NameOfConstant = "Constant";
		/// <summary>
		/// Set in InitialStructure. While true, CellFormatting colours the four mapped columns with
		/// the colours stored by matching.
		/// </summary>
		private bool _hasAllValues;

		private System.ComponentModel.IContainer components;
		internal RadVirtualGrid grdInstruments;

		/// <summary>
		/// One second after a file is expanded, the Elapsed handler refreshes the portfolio marks.
		/// Elapsed is raised once per start, on this control's UI thread.
		/// </summary>
		System.Timers.Timer _timer = new System.Timers.Timer(1000);
		/// <summary>
		/// Serializes updates of the progress label from sends that are in flight together.
		/// </summary>
		private readonly object _lblSavetransactionsLocker = new object();
		/// <summary>
		/// Grid events are wired in InitializeComponent. Here the timer becomes one-shot and is
		/// marshalled to this control. Elapsed is subscribed only in InitialStructure, so the timer
		/// has no work before that call.
		/// </summary>
		public CustodialDataWatchVirtualGrid()
		{
			InitializeComponent();
			grdInstruments.AutoScroll = false;
			_timer.AutoReset = false;
			_timer.SynchronizingObject = this;
			Disposed += CustodialDataWatchVirtualGrid_Disposed;
			Load += CustodialDataWatchVirtualGrid_Load;
		}

		private void CustodialDataWatchVirtualGrid_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// After disposal the row lists are null, so any later handler or public method that reads
		/// them throws NullReferenceException.
		/// </summary>
		private void CustodialDataWatchVirtualGrid_Disposed(object sender, EventArgs e)
		{
			_timer.Dispose();
			_filedata = null;
			_fileColumnFilter = null;
			_filedataFilter = null;
			_filedataFilterCopy = null;
			_properties = null;
			Clean();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

		}

		/// <summary>
		/// Requests one compaction of the large object heap, where the backing arrays of big record
		/// lists can be placed, then forces a full blocking collection. Callers run it right after
		/// replacing row lists with fresh DeepCopy results.
		/// </summary>
		private void Clean()
		{
			GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
			GC.Collect();
		}
		/// <summary>
		/// OverwritePrompt is off because ExportXlsx opens an existing workbook and replaces only
		/// the sheets it writes. The export runs on a thread-pool task, so this method returns at
		/// once and reports neither completion nor errors.
		/// </summary>
		public void AddExportToExcel()
		{
			SaveFileDialog dialog = new SaveFileDialog()
			{
				Filter = "Document (*.xlsx)|*.xlsx",
				OverwritePrompt = false
			};
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				Task.Run(() => { ExportXlsx(dialog.FileName); });
			}
		}
		/// <summary>
		/// Writes one worksheet per displayed file. Row 1 holds the column names, white on black,
		/// and the records follow from row 2, so a file with 3 records fills rows 2 to 4. Column
		/// names come from the first record of the first file, which must exist.
		/// </summary>
		private void ExportXlsx(string fileName)
		{
			List<string> columns = _filedataFilter[0].FileDictionary[0].Keys.ToList();
			// ExcelPackage loads the workbook when the file already exists, so sheets with other
			// names are kept and saved again.
			using (var package = new ExcelPackage(new FileInfo(string.Empty + fileName)))
			{

				foreach (var file in _filedataFilter)
				{
					// Sheet names are cut to 30 characters, and an existing sheet with that name
					// is deleted first. Two files whose names agree in their first 30 characters
					// therefore end up as one sheet holding the later file.
					string fileNmae = file.FileName.Length > 30 ? file.FileName.Substring(0, 30) : file.FileName;
					if (package.Workbook.Worksheets.Any(x => x.Name == fileNmae))
					{
						package.Workbook.Worksheets.Delete(fileNmae);
					}
					package.Workbook.Worksheets.Add(fileNmae);
					ExcelWorksheet worksheet = package.Workbook.Worksheets[fileNmae];
					int rowIndex = 1;
					int col = 1;
					Color color = Color.FromArgb(0, 0, 0);

					for (int i = 0; i < columns.Count(); i++)
					{
						worksheet.Cells[rowIndex, i + 1].Value = columns[i];
						worksheet.Cells[rowIndex, i + 1].Style.Fill.PatternType =
							OfficeOpenXml.Style.ExcelFillStyle.Solid;
						worksheet.Cells[rowIndex, i + 1].Style.Fill.BackgroundColor.SetColor(color);
						worksheet.Cells[rowIndex, i + 1].Style.Font.Color.SetColor(Color.White);
					}

					rowIndex++;
					foreach (var row in file.FileDictionary)
					{
						col = 1;
						foreach (string property in columns)
						{

							// Every record must have each column of the first record, or the
							// indexer throws KeyNotFoundException.
							worksheet.Cells[rowIndex, col].Value = row[property].Value;
							col++;
						}

						rowIndex++;
					}
				}
				package.Save();
			}
		}
		/// <summary>
		/// Async with no await, so it runs to the end synchronously on the calling UI thread.
		/// filedata needs at least one file with at least one record, because the column list is
		/// read from filedata[0].FileDictionary[0].
		/// </summary>
		public async void InitialStructure(List<GroupFileName> filedata, string custodianName, SearchTextBox txtInitialDate, SearchTextBox txtFinalDate, Action<bool> action, RadLabel lbl)
		{
			_nfi.NumberDecimalSeparator = ".";
			_startLoading = action;
			_timer.Elapsed += _timer_Elapsed;
			_filedata = filedata;
			_custodianName = custodianName;
			_txtInitialDate = txtInitialDate;
			_txtFinalDate = txtFinalDate;
			_initialDate = DateTime.MinValue;
			_finalDate = DateTime.Now;
			// Makes three independent copies: the filter base, the displayed rows, and the
			// snapshot that restore operations copy back.
			_fileColumnFilter = DeepCopy(_filedata);
			_filedataFilter = DeepCopy(_fileColumnFilter);
			_hasAllValues = true;

			_filedataFilterCopy = DeepCopy(_filedataFilter);
			_properties = filedata[0].FileDictionary[0].Keys.ToList();
			_lblSavetransactions = lbl;
			// The master view has a single column, which CellValueNeeded fills with the file name.
			grdInstruments.AllowFiltering = true;
			grdInstruments.RowCount = _filedata.Count;
			grdInstruments.ColumnCount = 1;
			// Loads the TransactionType and InstrumentType values that the drop-down editors and
			// SendTransaction read later.
			FillDictionaryTalnetorPropertyValues();
			byte[] masterAccounts;

			using (var sv = new FormulasService.Service())
			{
				// The master-account list arrives as XML for List<string>. setInformationForTalnetor
				// skips ticked rows on those accounts.
				masterAccounts = sv.GetMasterAccounts(frmMain.GInstance.UserDataBaseName, custodianName);

			}
			string xmlString = masterAccounts != null ? System.Text.Encoding.ASCII.GetString(masterAccounts) : null;

			// With no response, the master-account list stays empty and no row is excluded from
			// uploads on that ground.
			if (masterAccounts != null)
			{
				using (MemoryStream stream = new MemoryStream(masterAccounts))
				{
					stream.Position = 0;
					XmlSerializer formatter = new XmlSerializer(typeof(List<string>));
					_masterAccounts = formatter.Deserialize(stream) as List<string>;
				}
			}
			// Expanding raises RowExpanding for every file, which configures its child view, runs
			// Filtering and Translate and starts the timer. The immediate collapse leaves all
			// files closed again.
			for (int i = 0; i < _filedataFilter.Count; i++)
			{

				grdInstruments.MasterViewInfo.ExpandRow(i);
				grdInstruments.MasterViewInfo.CollapseRow(i);
			}
		}

		/// <summary>
		/// Runs the Talnetor comparison over all displayed rows, using the dates typed in the two
		/// text boxes, parsed as en-US dates. It then reports the end of loading to the host.
		/// </summary>
		private async void _timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			await getInformationfromTalnetorStart(_txtInitialDate.Text, _txtFinalDate.Text);
			_timer.Stop();
			_startLoading.Invoke(false);
		}

		/// <summary>
		/// Replaces the shown columns. All three working lists are rebuilt from _filedata, which
		/// drops filters, deduplication, translation and cell edits. IsAllTemplatesProperties
		/// becomes false as soon as one definition's file column is missing from properties, which
		/// turns Talnetor matching off.
		/// </summary>
		public async Task ChangeColumns(List<string> properties)
		{


			_fileColumnFilter = DeepCopy(_filedata);
			_filedataFilter = DeepCopy(_fileColumnFilter);
			_filedataFilterCopy = DeepCopy(_filedataFilter);

			Clean();

			_properties = properties;
			if (Definitions != null)
			{
				IsAllTemplatesProperties = true;
				foreach (var definition in Definitions)
				{
					if (_properties.Any(x => x == definition.typeProperty))
					{ }
					else
					{
						IsAllTemplatesProperties = false;
						break;
					}
				}
			}



			// Existing child views get the new column count and lose their filter descriptors, to
			// match the unfiltered rows just copied.
			for (int i = 0; i < grdInstruments.RowCount; i++)
			{
				VirtualGridViewInfo grid = grdInstruments.MasterViewInfo.GetChildViewInfo(i);
				if (grid != null)
				{
					grid.ColumnCount = _properties.Count;
					grid.FilterDescriptors.Clear();
				}
			}


			grdInstruments.TableElement.UpdateLayout();
			// UpdateTable and ChangeFontHeight use the same unregister and register pair on column
			// 0 after they change what a child view shows.
			for (int i = 0; i < _filedataFilter.Count; i++)
			{
				grdInstruments.MasterViewInfo.RowCount = _filedataFilter.Count;
				var gridColumn = grdInstruments.MasterViewInfo.GetChildViewInfo(i);
				if (gridColumn != null)
				{
					gridColumn.UnregisterCustomColumn(0);
					gridColumn.RegisterCustomColumn(0);
				}
			}
		}

		/// <summary>
		/// Copies each file's records with the record DeepCopy extension. Parallel.For writes every
		/// copy into its own preallocated slot, so record order matches the source. When properties
		/// is given, keys outside it are removed, and a record left with no keys becomes a blank
		/// record over all _properties columns with CheckBox set to False.
		/// </summary>
		private List<GroupFileName> DeepCopy(List<GroupFileName> data, List<string> properties = null)
		{
			List<GroupFileName> result = new List<GroupFileName>();
			foreach (var file in data)
			{
				GroupFileName GroupFile = new GroupFileName();
				result.Add(GroupFile);
				GroupFile.FileName = file.FileName;
				// Built from an array of nulls, so the list already has Count slots that the
				// parallel body can assign by index. Add would not keep the source order.
				GroupFile.FileDictionary = new List<Dictionary<string, ValueAndTalnetorProperty>>(new Dictionary<string, ValueAndTalnetorProperty>[file.FileDictionary.Count]);
				if (properties != null)
				{
					Parallel.For(0, file.FileDictionary.Count, (i) =>
					{
						var obj = file.FileDictionary[i].DeepCopy();

						List<string> keys = obj.Keys.ToList();
						foreach (string key in keys)
						{
							var propExist = properties
							.FirstOrDefault(x => x == key);

							if (propExist == null)
							{
								obj.Remove(key);
							}
						}

						if (obj.Count == 0)
						{
							foreach (string order in _properties)
							{
								obj.Add(order, new ValueAndTalnetorProperty(""));
							}

							// Requires CheckBox among _properties, like the other blank-record
							// builders, since grid handlers call bool.Parse on this value.
							obj["CheckBox"].Value = "False";
						}
						lock (GroupFile.FileDictionary)
						{
							GroupFile.FileDictionary[i] = obj;
						}
					});
				}
				else
				{
					Parallel.For(0, file.FileDictionary.Count, (i) =>
					{
						var obj = file.FileDictionary[i].DeepCopy();
						lock (GroupFile.FileDictionary)
						{
							GroupFile.FileDictionary[i] = obj;
						}
					});
				}
			}

			return result;
		}

		/// <summary>
		/// Header style: a bold font, colours and border style from WatchStyleHelper, and the same
		/// border width on all four sides. CellFormatting calls it with 1 and then sets the font
		/// size to _height.
		/// </summary>
		private void FormatTableHeaders(VirtualGridCellElement cellElement, int border)
		{
			BorderStyleSelection defaultBorderStyle = WatchStyleHelper.DefaultCellStyle.BorderStyle;


			cellElement.Font = new Font(grdInstruments.Font.FontFamily, 10, FontStyle.Bold);
			cellElement.ForeColor = WatchStyleHelper.DefaultHeaderForeColor;
			cellElement.DrawBorder = defaultBorderStyle.DrawBorder;
			cellElement.GradientStyle = GradientStyles.Solid;
			cellElement.BorderBoxStyle = BorderBoxStyle.FourBorders;
			cellElement.BorderDrawMode = BorderDrawModes.RightOverTop;

			cellElement.BorderLeftColor = cellElement.BorderRightColor = cellElement.BorderTopColor = cellElement.BorderBottomColor = WatchStyleHelper.DefaultBorderColor;
			cellElement.BorderWidth = 2;
			cellElement.BorderLeftWidth = cellElement.BorderBottomWidth = cellElement.BorderTopWidth = cellElement.BorderRightWidth = border;
		}


		/// <summary>
		/// Applies a child view's filter descriptors to one file. The file's records are replaced
		/// by a fresh copy from _fileColumnFilter, and each descriptor then narrows them, so
		/// several descriptors combine as AND. For example, Contains "AB" on five records, two of
		/// which hold AB, leaves RowCount 2. Operators not listed leave the records unchanged.
		/// </summary>
		private async Task Filtering(VirtualGridViewInfo ViewInfo)
		{
			if (ViewInfo != grdInstruments.MasterViewInfo)
			{
				List<GroupFileName> filter = null;
				// The copy is made on the thread pool. The rest continues on the caller's context,
				// which is the UI thread when RowExpanding calls this.
				await Task.Run(() => filter = DeepCopy(_fileColumnFilter));
				Clean();
				_filedataFilter[ViewInfo.ParentRowIndex].FileDictionary = filter[ViewInfo.ParentRowIndex].FileDictionary;

				foreach (var descriptor in ViewInfo.FilterDescriptors)
				{
					var file = _filedataFilter[ViewInfo.ParentRowIndex];
					switch (descriptor.Operator)
					{
						case FilterOperator.Contains:
							file.FileDictionary = file.FileDictionary.AsParallel().Where(x => x[descriptor.PropertyName].Value.Contains(Convert.ToString(descriptor.Value))).ToList();

							break;
						case FilterOperator.NotContains:
							file.FileDictionary = file.FileDictionary.AsParallel().Where(x => !x[descriptor.PropertyName].Value.Contains(Convert.ToString(descriptor.Value))).ToList();
							break;
						case FilterOperator.StartsWith:
							file.FileDictionary = file.FileDictionary.AsParallel().Where(x => x[descriptor.PropertyName].Value.StartsWith(Convert.ToString(descriptor.Value))).ToList();
							break;
						case FilterOperator.EndsWith:
							file.FileDictionary = file.FileDictionary.AsParallel().Where(x => x[descriptor.PropertyName].Value.EndsWith(Convert.ToString(descriptor.Value))).ToList();
							break;
						case FilterOperator.IsEqualTo:
							file.FileDictionary = file.FileDictionary.AsParallel().Where(x => x[descriptor.PropertyName].Value == Convert.ToString(descriptor.Value)).ToList();
							break;
						case FilterOperator.IsNotEqualTo:
							file.FileDictionary = file.FileDictionary.AsParallel().Where(x => x[descriptor.PropertyName].Value != Convert.ToString(descriptor.Value)).ToList();
							break;
						case FilterOperator.IsNull:
							file.FileDictionary = file.FileDictionary.AsParallel().Where(x => string.IsNullOrWhiteSpace(x[descriptor.PropertyName].Value)).ToList();
							break;
						case FilterOperator.IsNotNull:
							file.FileDictionary = file.FileDictionary.AsParallel().Where(x => !string.IsNullOrWhiteSpace(x[descriptor.PropertyName].Value)).ToList();
							break;
					}
				}

				// An empty result gets one blank record with CheckBox False. The child view then
				// keeps a row, and handlers that index row 0 and parse CheckBox still find data.
				if (_filedataFilter[ViewInfo.ParentRowIndex].FileDictionary.Count == 0)
				{
					var fileDictionary = new Dictionary<string, ValueAndTalnetorProperty>();
					_filedataFilter[ViewInfo.ParentRowIndex].FileDictionary.Add(fileDictionary);
					foreach (string order in _properties)
					{
						fileDictionary.Add(order, new ValueAndTalnetorProperty(""));
					}

					fileDictionary["CheckBox"].Value = "False";
				}
				ViewInfo.RowCount = _filedataFilter[ViewInfo.ParentRowIndex].FileDictionary.Count;
			}
		}

		/// <summary>
		/// Loads the symbol lookup table once, and only when Definitions maps a Symbol column. The
		/// request body is a serialized List&lt;string&gt; holding "1", sent with the custodian and
		/// the flag "False". The response is read as List&lt;SymbolData&gt;; one that does not
		/// deserialize leaves _symbolsRic null, so the next FillValues asks again.
		/// </summary>
		private void getRICs()
		{


			if (_symbolsRic == null && Definitions != null && Definitions.Count > 0)
			{
				var prop = Definitions.FirstOrDefault(x => x.talnetorProperty == "Symbol");
				if (prop != null)
				{
					var property = Definitions.FirstOrDefault(x => x.talnetorProperty == "Symbol");

					List<string> custodialData = new List<string>();
					custodialData.Add("1");
					if (custodialData.Count > 0)
					{

						var custodialDataStream = new MemoryStream();
						try
						{
							XmlSerializer formatter = new XmlSerializer(typeof(List<string>));
							formatter.Serialize(custodialDataStream, custodialData);
						}
						catch (Exception ex)
						{
						}

						// Rewinds the stream and copies the whole serialized list into the byte
						// array sent to the service.
						custodialDataStream.Position = 0;

						// convert stream to byte[]
						var custodialBuffer = new byte[custodialDataStream.Length];
						custodialDataStream.Read(custodialBuffer, 0, (int)custodialDataStream.Length);
						byte[] masterAccounts;

						using (var sv = new FormulasService.Service())
						{
							masterAccounts = sv.GetRICsAndSTExchages(frmMain.GInstance.UserDataBaseName, _custodianName, custodialBuffer,
							"False");

						}
						string xmlString = System.Text.Encoding.ASCII.GetString(masterAccounts);

						custodialDataStream = null;
						custodialDataStream = new MemoryStream(masterAccounts);
						custodialDataStream.Position = 0;
						try
						{
							XmlSerializer formatter = new XmlSerializer(typeof(List<SymbolData>));
							_symbolsRic = (formatter.Deserialize(custodialDataStream) as List<SymbolData>);
						}
						catch (Exception ex)
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// Fetches both currency lists from the service on every call. A response that fails to
		/// deserialize becomes an empty list, so later lookups find nothing instead of failing on
		/// null.
		/// </summary>
		public void GetCurrencies()
		{
			using (var sv = new FormulasService.Service())
			{
				MemoryStream custodialDataStream = null;
				byte[] currenciesFromDb = sv.GetCurrencies(frmMain.GInstance.UserDataBaseName);
				string xmlString = System.Text.Encoding.ASCII.GetString(currenciesFromDb);
				custodialDataStream = new MemoryStream(currenciesFromDb);
				custodialDataStream.Position = 0;
				try
				{
					XmlSerializer formatter = new XmlSerializer(typeof(List<IdWithName>));
					_currencies = (formatter.Deserialize(custodialDataStream) as List<IdWithName>);
				}
				catch (Exception ex)
				{
					_currencies = new List<IdWithName>();
				}
				custodialDataStream = null;
				byte[] currenciesWithIdFromDb = sv.GetCurrenciesWithId(frmMain.GInstance.UserDataBaseName);
				xmlString = System.Text.Encoding.ASCII.GetString(currenciesFromDb);
				custodialDataStream = new MemoryStream(currenciesWithIdFromDb);
				custodialDataStream.Position = 0;

				try
				{
					XmlSerializer formatter = new XmlSerializer(typeof(List<IdWithNameNumber>));
					_currenciesWithID = (formatter.Deserialize(custodialDataStream) as List<IdWithNameNumber>);
				}
				catch (Exception ex)
				{
					_currenciesWithID = new List<IdWithNameNumber>();
				}
			}
		}

		/// <summary>
		/// Puts the snapshot back as the displayed rows, dropping filters, deduplication and
		/// translation. The grid work goes through Invoke, so this can be called from a worker
		/// thread once the grid's handle exists. Only child views that already exist get their
		/// RowCount updated.
		/// </summary>
		public async Task UpdateTable()
		{
			_filedataFilter = DeepCopy(_filedataFilterCopy);
			Clean();
			if (Definitions != null)
			{
				grdInstruments.Invoke(new MethodInvoker(() =>
				{
					grdInstruments.MasterViewInfo.RowCount = _filedataFilter.Count;
					for (int i = 0; i < _filedataFilter.Count; i++)
					{
						var gridColumn = grdInstruments.MasterViewInfo.GetChildViewInfo(i);
						if (gridColumn != null)
						{
							gridColumn.RowCount = _filedataFilter[gridColumn.ParentRowIndex].FileDictionary.Count;
							gridColumn.UnregisterCustomColumn(0);
							gridColumn.RegisterCustomColumn(0);
						}
					}
				}));
			}
		}
		/// <summary>
		/// Ticks or clears every displayed record with "True" or "False", the same strings that
		/// setInformationForTalnetor compares and bool.Parse reads. Unlike ticking a single cell,
		/// it leaves the Import column unchanged, and it does not touch the snapshot.
		/// </summary>
		public void AllCheckboxesCheck(bool check)
		{
			_filedataFilter.SelectMany(x => x.FileDictionary).ToList().ForEach(x => x["CheckBox"].Value = check.ToString());
			grdInstruments.TableElement.SynchronizeRows(true, true);
		}

		private void fillFormulas(Dictionary<string, ValueAndTalnetorProperty> row)
		{
			var currentCulture = System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
			foreach (FormulaForTemplate formula in Formulas)
			{
				// PortfolioRetrieve formulas need getPortfolios to have run first, since it sets
				// the three column names and _portfolios.
				if (formula.Formula.Contains("PortfolioRetrieve"))
				{
					// The currency cell is matched by name. A name that is not found, or an id of
					// 0, gives "Portfolio Not Found" without looking at the account.
					var currencyId = _currenciesWithID.FirstOrDefault(x => x.Name == row[_currencyColumnName].Value)?.Id;
					if (currencyId == null || currencyId == 0)
					{
						row[_portfolioColumnName].Value = "Portfolio Not Found";
						continue;
					}
					// A portfolio matches only when both the account text and the currency id are
					// equal.
					var portfolio = _portfolios.FirstOrDefault(x => x.Account == row[_accountColumnName].Value
					&& x.CurrencyId == currencyId);

					if (portfolio != null)
					{
						row[_portfolioColumnName].Value = portfolio.Portfolio;
					}
					else
					{
						row[_portfolioColumnName].Value = "Portfolio Not Found";
					}
				}
				else
				{
					bool check = false;

					if (!string.IsNullOrWhiteSpace(formula.Condition))
					{
						// Splitting on braces, '|', '&' and spaces leaves triples of column,
						// operator and value; "{Side} = {Buy}" gives Side, =, Buy. A value that
						// contains a space splits into two tokens, which shifts every later
						// triple.
						List<string> conditions = formula.Condition.Split(new char[] { '{', '}', '|', ' ', '&' }, StringSplitOptions.RemoveEmptyEntries).ToList();
						conditions.RemoveAll(x => string.IsNullOrWhiteSpace(x));
						for (int i = 0; i < conditions.Count; i += 3)
						{
							bool checkingForDifference = conditions[i + 1].Trim() == "=";
							var a = row[conditions[i]].Value.Trim().ToLower() == conditions[i + 2].Trim().ToLower();
							string talnetorValue = "";
							// When DictionaryOfTransactions has a list under the condition's
							// column name, the "=" test also accepts the Talnetor value of the
							// translation that matches the cell.
							if (DictionaryOfTransactions.Count > 0 && DictionaryOfTransactions.ContainsKey(conditions[i]))
							{
								var trans = DictionaryOfTransactions[conditions[i]].FirstOrDefault(x => x.Filevalue.Trim() == row[conditions[i]].Value.Trim());
								if (trans != null)
								{
									talnetorValue = trans.TalnetorValue;
								}
							}

							try
							{
								// A triple that holds ends the loop with check true. In a
								// condition containing '&', it moves on instead unless its value
								// is the last token. For "{Qty} > {0} & {Side} = {Buy}" with Qty
								// 5, the first triple holds but 0 is not Buy, so the loop
								// continues and sets check only if Side equals Buy.
								if (conditions[i + 1].Trim() == "=")
								{
									// The "=" test ignores case for both the cell and the
									// translated value. The "!=" test compares the cell
									// case-sensitively.
									if (row[conditions[i]].Value.ToLower() == conditions[i + 2].ToLower() || talnetorValue.ToLower() == conditions[i + 2].Trim().ToLower())
									{
										if (formula.Condition.Contains("&") && conditions.Last() != conditions[i + 2])
											continue;
										check = true;
										break;
									}
								}

								if ((conditions[i + 1].Trim() == "!=" && row[conditions[i]].Value != conditions[i + 2].Trim()))
								{
									if (formula.Condition.Contains("&") && conditions.Last() != conditions[i + 2])
										continue;
									check = true;
									break;
								}

								// The ">" and "<" tests compare as decimals, and a blank cell
								// never satisfies them. A cell that does not parse throws into the
								// empty catch, and the loop moves on to the next triple.
								if ((conditions[i + 1] == ">" && !string.IsNullOrWhiteSpace(row[conditions[i]].Value) && Convert.ToDecimal(row[conditions[i]].Value) > Convert.ToDecimal(conditions[i + 2])))
								{
									if (formula.Condition.Contains("&") && conditions.Last() != conditions[i + 2])
										continue;
									check = true;
									break;
								}

								if ((conditions[i + 1] == "<" && !string.IsNullOrWhiteSpace(row[conditions[i]].Value) && Convert.ToDecimal(row[conditions[i]].Value) < Convert.ToDecimal(conditions[i + 2])))
								{
									if (formula.Condition.Contains("&") && conditions.Last() != conditions[i + 2])
										continue;
									check = true;
									break;
								}
								// Without '|', a triple that does not hold ends the evaluation
								// with check false. With '|', the next triple is tried, so '|'
								// acts as OR.
								if (!formula.Condition.Contains("|"))
								{
									break;
								}
							}
							catch (Exception ex)
							{
							}
						}
					}
					else
					{
						check = true;
					}
					if (check)
					{
						// A formula without braces is a literal, written as it is to the
						// destination.
						if (!formula.Formula.Contains("{"))
						{
							row[formula.DestinationColumn].Value = formula.Formula;
						}
						else
						{
							double a = 0, b = 0;
							// Tokens alternate operand and operator and are applied strictly left
							// to right, with no precedence. "{Qty}*{Price}+{Fee}" with 10, 2.5 and
							// 1 gives (10*2.5)+1 = 26. An operand that is not a number names a
							// column, and a blank one is written back as "0". Operators must
							// appear without spaces, since " * " matches no case and leaves the
							// total unchanged.
							string[] formulas = formula.Formula.Split(new char[] { '{', '}' }, StringSplitOptions.RemoveEmptyEntries);
							if (!double.TryParse(formulas[0], out a))
							{
								if (string.IsNullOrWhiteSpace(row[formulas[0]].Value))
								{
									row[formulas[0]].Value = "0";
								}
								a = Convert.ToDouble(row[formulas[0]].Value);
							}


							for (int i = 1; i < formulas.Length; i += 2)
							{
								if (!double.TryParse(formulas[i + 1], out b))
								{
									if (string.IsNullOrWhiteSpace(row[formulas[i + 1]].Value))
									{
										row[formulas[i + 1]].Value = "0";
									}
									b = Convert.ToDouble(row[formulas[i + 1]].Value);
								}

								switch (formulas[i])
								{
									case "+":
										a += b;
										break;
									case "-":
										a -= b;
										break;
									case "*":
										a *= b;
										break;
									case "/":
										// Dividing by zero sets the running total to 0, and later
										// operators continue from 0.
										if (b == 0)
										{
											a = 0;
											break;
										}

										a /= b;
										break;
								}
							}

							// Rounded to 8 decimal places and written with the en-US culture set
							// above.
							row[formula.DestinationColumn].Value = Math.Round(a, 8).ToString();
						}
					}
					else if (string.IsNullOrEmpty(row[formula.DestinationColumn].Value) && formula.Formula.Contains("{"))
					{
						// When the condition fails, an arithmetic destination that is empty gets
						// "0", while a filled one keeps its value.
						row[formula.DestinationColumn].Value = "0";
					}
				}
			}
		}

		/// <summary>
		/// Reads column names from the first PortfolioRetrieve formula: after splitting on braces,
		/// token 1 is the account column and token 3 the currency column, so
		/// PortfolioRetrieve{Acct},{Ccy} yields Acct and Ccy. It then asks the service for the
		/// portfolios of all distinct accounts and currency ids found in _filedata.
		/// </summary>
		private void getPortfolios()
		{
			// Requires a TalnetorRetrieve-free check by the caller: FillValues calls this only when
			// a PortfolioRetrieve formula exists.
			var formula = Formulas.FirstOrDefault(x => x.Formula.Contains("PortfolioRetrieve"));
			string[] splitFormula = formula.Formula.Split(new char[] { '{', '}' }, StringSplitOptions.RemoveEmptyEntries);
			 _accountColumnName = splitFormula[1];
			_currencyColumnName = splitFormula[3];
			_portfolioColumnName = formula.DestinationColumn;
			// Accounts are sent as one comma-separated list of quoted values with embedded quotes
			// doubled, so a'b is sent as 'a''b'.
			string accounts = string.Join(",",_filedata.SelectMany(x => x.FileDictionary).Select(x => "'" + x[_accountColumnName].Value?.Replace("'", "''") + "'").Distinct());
			// A blank currency becomes id 0, and an unknown name becomes an empty entry because a
			// null id joins as empty text. This needs GetCurrencies to have filled
			// _currenciesWithID.
			var currencyIds = string.Join(",", _filedata.SelectMany(x => x.FileDictionary).Select(x => string.IsNullOrWhiteSpace(x[_currencyColumnName].Value) ? (int?)0 : _currenciesWithID.FirstOrDefault(y => y.Name == x[_currencyColumnName].Value)?.Id).Distinct());


			MemoryStream custodialDataStream = null;
			byte[] Portfolios;
			using (var sv = new FormulasService.Service())
			{
				Portfolios = sv.GetPortfoliosByAccountsAndCurrencyIds(frmMain.GInstance.UserDataBaseName, accounts, currencyIds);
			}

			custodialDataStream = new MemoryStream(Portfolios);
			custodialDataStream.Position = 0;
			try
			{
				XmlSerializer formatter = new XmlSerializer(typeof(List<PortfolioWithAccountAndCurrencyId>));
				_portfolios = (formatter.Deserialize(custodialDataStream) as List<PortfolioWithAccountAndCurrencyId>);
			}
			catch (Exception ex)
			{
				// A response that does not deserialize leaves no portfolios, so every row gets
				// "Portfolio Not Found".
				_portfolios = new List<PortfolioWithAccountAndCurrencyId>();
			}
		}

		/// <summary>
		/// Prepares the rows once Definitions, Constants, Formulas and the translation settings are
		/// set. It resolves the mapped columns, loads RICs, currencies and portfolios, rewrites
		/// symbols in _filedata and runs fillFormulas on every record, then rebuilds all three
		/// working lists from _filedata. Nothing is awaited, so it runs synchronously.
		/// </summary>
		public async Task FillValues()
		{
			_transactionTypeFileProperty = Definitions.FirstOrDefault(x => x.talnetorProperty == "TransactionType")?.typeProperty;
			_instrumentTypeFileProperty = Definitions.FirstOrDefault(x => x.talnetorProperty == "InstrumentType")?.typeProperty;
			_symbolFileProperty = Definitions.FirstOrDefault(x => x.talnetorProperty == "Symbol")?.typeProperty;
			_investorAccountFileProperty = Definitions.FirstOrDefault(x => x.talnetorProperty == "InvestorAccount")?.typeProperty;
			if (Definitions != null)
			{
				getRICs();
				GetCurrencies();
				var symbolRow = Definitions.FirstOrDefault(x => x.talnetorProperty == "Symbol");


				if (Formulas.Any(x => x.Formula.Contains("PortfolioRetrieve")))
				{
					getPortfolios();
				}


				// Symbols are translated only from Translations entries for Symbol whose file
				// value is exactly equal. Any earlier " hasn't RIC" suffix is stripped first so
				// the lookup sees the raw symbol. When Symbol translations exist, an untranslated
				// symbol gets the suffix again, and SendTransaction refuses such rows.
				if (isSymbolTranslate)
				{
					var translationsSymbol = Translations.Where(x => x.TalnetorProperty == "Symbol").ToList();
					foreach (var fileColumn in _filedata)
					{
						Parallel.ForEach(fileColumn.FileDictionary, row =>
						{
							if (_symbolFileProperty != null)
								row[_symbolFileProperty].Value = row[_symbolFileProperty].Value.Replace(" hasn't RIC", "");

							if (translationsSymbol.Count > 0 && _symbolFileProperty != null)
							{
								var translation = translationsSymbol.FirstOrDefault(x => x.Filevalue == row[_symbolFileProperty].Value);
								if (translation != null)
								{
									row[_symbolFileProperty].Value = translation.TalnetorValue;
								}
								else
								{
									if (!row[_symbolFileProperty].Value.Contains(" hasn't RIC"))
										row[_symbolFileProperty].Value += " hasn't RIC";
								}
							}
							fillFormulas(row);
						});

					}
				}
				else if (symbolRow != null)
				{
					// With lookup data, records are processed one at a time. A symbol becomes the
					// RIC of the first lookup row whose CustodianSymbol, or non-blank ConId or
					// Propert2 to Propert5, equals the cell. Failing that, it stays as is when it
					// equals a currency Id ignoring case, and otherwise it gets " hasn't RIC".
					// With only currencies loaded, the symbol block is skipped and just the
					// formulas run.
					if (_symbolsRic != null && _symbolsRic.Count > 0 || _currencies != null && _currencies.Count > 0)
					{
						foreach (var fileColumn in _filedata)
						{
							foreach (var row in fileColumn.FileDictionary)
							{
								row[_symbolFileProperty].Value = row[_symbolFileProperty].Value.Replace(" hasn't RIC", "");
								if (_symbolsRic != null && _symbolsRic.Count > 0)
								{
									var symbolRic = _symbolsRic.FirstOrDefault(x =>
										x.CustodianSymbol == row[symbolRow.typeProperty].Value
										|| !string.IsNullOrWhiteSpace(x.ConId)
										&& x.ConId == row[symbolRow.typeProperty].Value
										|| !string.IsNullOrWhiteSpace(x.Propert2)
										&& x.Propert2 == row[symbolRow.typeProperty].Value
										|| !string.IsNullOrWhiteSpace(x.Propert3)
										&& x.Propert3 == row[symbolRow.typeProperty].Value
										|| !string.IsNullOrWhiteSpace(x.Propert4)
										&& x.Propert4 == row[symbolRow.typeProperty].Value
										|| !string.IsNullOrWhiteSpace(x.Propert5)
										&& x.Propert5 == row[symbolRow.typeProperty].Value);
									var currency = _currencies.FirstOrDefault(x => x.Id.ToLower() == row[symbolRow.typeProperty].Value.ToLower());

									row[symbolRow.typeProperty].Value = symbolRic != null ? symbolRic.RIC : (currency != null ? currency.Id : row[symbolRow.typeProperty].Value + " hasn't RIC");
								}

								fillFormulas(row);
							}
						}

					}
					else
					{

						// Without any lookup data every symbol is marked " hasn't RIC", so none of
						// these rows can be sent as a transaction.
						foreach (var fileColumn in _filedata)
						{
							Parallel.ForEach(fileColumn.FileDictionary, row =>
					{
						if (!row[symbolRow.typeProperty].Value.Contains(" hasn't RIC"))
							row[symbolRow.typeProperty].Value += " hasn't RIC";

						fillFormulas(row);
					});
						}
					}
				}
				else
				{
					// With no Symbol mapping, only the formulas run.
					foreach (var fileColumn in _filedata)
					{
						Parallel.ForEach(fileColumn.FileDictionary, row
						=>
						{
							fillFormulas(row);
						});

					}
				}
			}
			// The rewritten _filedata becomes the new base of every copy, so filters and edits on
			// the displayed rows are discarded here.
			_fileColumnFilter = DeepCopy(_filedata);
			_filedataFilter = DeepCopy(_fileColumnFilter);
			_filedataFilterCopy = DeepCopy(_filedataFilter);
			Clean();
		}

		/// <summary>
		/// Groups the allowed values by property, in the order the service returns them, keeping
		/// duplicates. The dictionary is not cleared here, so another call appends the same values
		/// again.
		/// </summary>
		private void FillDictionaryTalnetorPropertyValues()
		{
			byte[] propertyValues;
			using (var sv = new FormulasService.Service())
			{
				propertyValues = sv.GetTalnetorPropertyValues(frmMain.GInstance.UserDataBaseName);
			}
			string xmlString = System.Text.Encoding.ASCII.GetString(propertyValues);

			if (propertyValues != null)
			{
				using (MemoryStream stream = new MemoryStream(propertyValues))
				{
					stream.Position = 0;
					XmlSerializer formatter = new XmlSerializer(typeof(List<TalnetorPropertyValue>));

					foreach (var value in formatter.Deserialize(stream) as List<TalnetorPropertyValue>)
					{
						if (_dictionaryTalnetorPropertyValues.ContainsKey(value.Property))
						{
							_dictionaryTalnetorPropertyValues[value.Property].Add(value.Value);
						}
						else
						{
							_dictionaryTalnetorPropertyValues.Add(value.Property, new List<string> { value.Value });
						}
					}
				}
			}
		}



		/// <summary>
		/// Entry point used by the timer and by filter changes. It parses both texts as en-US
		/// dates, throwing on text that does not parse, and checks the displayed rows against
		/// Talnetor, using the first definition's talnetorName as the connect point.
		/// </summary>
		public async Task getInformationfromTalnetorStart(string minValueText, string maxvalueText)
		{
			if (Definitions != null && Definitions.Count > 0)
			{
				DateTime maxDate = DateTime.Parse(maxvalueText, new CultureInfo("en-US"));
				DateTime minDate = DateTime.Parse(minValueText, new CultureInfo("en-US"));

				await getInformationFromTalnetor(Definitions[0].talnetorName, minDate, maxDate, _filedataFilter);
			}
		}

		/// <summary>
		/// Marks which records already exist in Talnetor. It runs only for "Transaction" templates
		/// and only while all mapped columns are shown. Each transaction is compared with every
		/// record of every file, first on each definition flagged VerificationCriteria and then on
		/// the verification constants.
		/// </summary>
		public async Task getInformationFromTalnetor(string talnetorConnectPoint, DateTime initialDate, DateTime finalDate, List<GroupFileName> filedata)
		{
			if (talnetorConnectPoint == "Transaction" && IsAllTemplatesProperties)
			{

				// Transactions are fetched, and every status reset to No, only when the range has
				// changed. With the same range, the previous list is reused, and marks from
				// earlier runs stay unless a new match overwrites them.
				if (initialDate != _initialDate || finalDate != _finalDate)
				{

					_initialDate = initialDate;
					_finalDate = finalDate;
					_transactions = await _talnetor.GetTransactionInfoAsync(initialDate, finalDate);


					foreach (var fileColumn in filedata)
					{
						Parallel.ForEach(fileColumn.FileDictionary, row =>
					{
						row["Talnetor Status"].Value = "No";
					});
					}
				}


				foreach (Transaction transaction in _transactions)
				{
					foreach (var fileColumn in filedata)
					{
						foreach (var row in fileColumn.FileDictionary)
						{
							bool check = true;
							bool isException = false;
							// A mismatch on TransactionType, Symbol, InstrumentType or
							// InvestorAccount is soft: it sets isException, greys that cell and
							// keeps comparing, and a matching soft field turns its cell white
							// again. Any other mismatch clears check and, except for Description
							// and Commission, stops comparing this pair.
							foreach (TemplateDefinitionResult property in Definitions.Where(x => x.VerificationCriteria))
							{
								try
								{
									if (property.talnetorProperty == "InvestorId")
									{
										if (transaction.InvestorId != null && transaction.InvestorId.ToLower() == row[property.typeProperty].Value.ToLower())
										{
										}
										else
										{
											check = false;
											break;
										}
									}
									else if (property.talnetorProperty == "TransactionType")
									{
										if (transaction.TransactionType != null && transaction.TransactionType.ToLower() == row[property.typeProperty].Value.ToLower())
										{
											row[_transactionTypeFileProperty].Color = Color.White;
										}
										else
										{
											check = false;
											isException = true;
											row[_transactionTypeFileProperty].Color = Color.Gray;
										}
									}
									else if (property.talnetorProperty == "Symbol")
									{
										if (transaction.Symbol != null && transaction.Symbol.ToLower() == row[property.typeProperty].Value.ToLower())
										{
											row[_symbolFileProperty].Color = Color.White;
										}
										else
										{
											check = false;
											isException = true;
											row[_symbolFileProperty].Color = Color.Gray;
										}
									}
									else if (property.talnetorProperty == "Currency")
									{
										// Currency matches when the transaction currency starts
										// with the cell text, ignoring case, so a cell of US
										// matches USD.
										if (transaction.Currency != null && transaction.Currency.ToLower().StartsWith(row[property.typeProperty].Value.ToLower()))
										{
										}
										else
										{
											check = false;
											break;
										}
									}
									else if (property.talnetorProperty == "InstrumentType")
									{
										if (transaction.InstrumentType != null && transaction.InstrumentType.ToLower() == row[property.typeProperty].Value.ToLower())
										{
											row[_instrumentTypeFileProperty].Color = Color.White;
										}
										else
										{
											check = false;
											isException = true;
											row[_instrumentTypeFileProperty].Color = Color.Gray;
										}
									}
									else if (property.talnetorProperty == "Description")
									{
										if (transaction.Description != null && transaction.Description.ToLower() == row[property.typeProperty].Value.ToLower())
										{
										}
										else
										{
											check = false;
										}
									}
									else if (property.talnetorProperty == "Broker")
									{
										if (transaction.Broker != null && transaction.Broker.ToLower() == row[property.typeProperty].Value.ToLower())
										{
										}
										else
										{
											check = false;
											break;
										}
									}
									else if (property.talnetorProperty == "Exchange")
									{
										if (transaction.Exchange != null && transaction.Exchange.ToLower() == row[property.typeProperty].Value.ToLower())
										{
										}
										else
										{
											check = false;
											break;
										}
									}
									else if (property.talnetorProperty == "Note")
									{
										if (transaction.Note != null && transaction.Note.ToLower() == row[property.typeProperty].Value.ToLower())
										{
										}
										else
										{
											check = false;
											break;
										}
									}
									else if (property.talnetorProperty == "InvestorAccount")
									{
										if (transaction.InvestorAccount != null && transaction.InvestorAccount.ToLower() == row[property.typeProperty].Value.ToLower())
										{
											row[_investorAccountFileProperty].Color = Color.White;
										}
										else
										{
											check = false;
											isException = true;
											row[_investorAccountFileProperty].Color = Color.Gray;
										}
									}
									else if (property.talnetorProperty == "TransactionDate")
									{
										// Only the part of the cell before the first space or 'T'
										// is parsed, using the definition's TypeDateTemplate
										// without its "DateTime - " prefix. Dates are compared by
										// their short date text, so the time is ignored. A blank
										// cell or a missing transaction date counts as a hard
										// mismatch.
										if (transaction.TransactionDate != null && !string.IsNullOrWhiteSpace(row[property.typeProperty].Value))
										{
											if (Convert.ToDateTime(transaction.TransactionDate).ToShortDateString() == DateTime.ParseExact(row[property.typeProperty].Value.Split(new char[] { ' ', 'T' })[0], property.TypeDateTemplate.Replace("DateTime - ", ""), CultureInfo.InvariantCulture).ToShortDateString())
											{
											}
											else
											{
												check = false;
												break;
											}
										}
										else
										{
											check = false;
											break;
										}
									}
									else if (property.talnetorProperty == "SettlementDate")
									{
										if (transaction.SettlementDate != null && !string.IsNullOrWhiteSpace(row[property.typeProperty].Value))
										{
											if (Convert.ToDateTime(transaction.SettlementDate).ToShortDateString() == DateTime.ParseExact(row[property.typeProperty].Value.Split(new char[] { ' ', 'T' })[0], property.TypeDateTemplate.Replace("DateTime - ", ""), CultureInfo.InvariantCulture).ToShortDateString())
											{
											}
											else
											{
												check = false; break;
											}
										}
										else
										{
											check = false;
											break;
										}
									}
									else if (property.talnetorProperty == "OriginalTradeDate")
									{
										if (transaction.OriginalTradeDate != null && !string.IsNullOrWhiteSpace(row[property.typeProperty].Value))
										{
											if (Convert.ToDateTime(transaction.OriginalTradeDate).ToShortDateString() == DateTime.ParseExact(row[property.typeProperty].Value.Split(new char[] { ' ', 'T' })[0], property.TypeDateTemplate.Replace("DateTime - ", ""), CultureInfo.InvariantCulture).ToShortDateString())
											{
											}
											else
											{
												check = false;
												break;
											}
										}
										else
										{
											check = false;
											break;
										}
									}
									else if (property.talnetorProperty == "Amount")
									{
										// Blank numeric cells are written back into the record as
										// "0" before the comparison.
										if (string.IsNullOrWhiteSpace(row[property.typeProperty].Value))
										{
											row[property.typeProperty].Value = "0";
										}
										// A negative cell also matches when its value without the
										// sign equals the transaction amount. For example, "-100"
										// matches an Amount of 100 through the continue, and it
										// still matches -100 through the plain comparison below.
										if (row[property.typeProperty].Value.Contains("-"))
										{
											if (transaction.Amount == Convert.ToDouble(row[property.typeProperty].Value.Substring(1), _nfi))
											{
												continue;
											}
										}
										if (transaction.Amount == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
										{
										}
										else
										{
											check = false; break;
										}
									}
									else if (property.talnetorProperty == "FXRate")
									{
										if (string.IsNullOrWhiteSpace(row[property.typeProperty].Value))
										{
											row[property.typeProperty].Value = "0";
										}
										if (transaction.FXRate == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
										{
										}
										else
										{
											check = false; break;
										}
									}
									else if (property.talnetorProperty == "Commission")
									{
										if (string.IsNullOrWhiteSpace(row[property.typeProperty].Value))
										{
											row[property.typeProperty].Value = "0";
										}
										if (transaction.Commission == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
										{
										}
										else
										{
											check = false;
										}
									}
									else if (property.talnetorProperty == "Quantity")
									{
										if (string.IsNullOrWhiteSpace(row[property.typeProperty].Value))
										{
											row[property.typeProperty].Value = "0";
										}
										if (transaction.Quantity == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
										{
										}
										else
										{
											check = false; break;
										}
									}
									else if (property.talnetorProperty == "Price")
									{
										if (string.IsNullOrWhiteSpace(row[property.typeProperty].Value))
										{
											row[property.typeProperty].Value = "0";
										}
										if (transaction.Price == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
										{
										}
										else
										{
											check = false; break;
										}
									}
									else if (property.talnetorProperty == "OtherFees")
									{
										if (string.IsNullOrWhiteSpace(row[property.typeProperty].Value))
										{
											row[property.typeProperty].Value = "0";
										}
										if (transaction.OtherFees == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
										{
										}
										else
										{
											check = false; break;
										}
									}
									else if (property.talnetorProperty == "CostBasis")
									{
										if (string.IsNullOrWhiteSpace(row[property.typeProperty].Value))
										{
											row[property.typeProperty].Value = "0";
										}
										if (transaction.CostBasis == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
										{
										}
										else
										{
											check = false; break;
										}
									}
									else if (property.talnetorProperty == "NetTradePrice")
									{
										if (string.IsNullOrWhiteSpace(row[property.typeProperty].Value))
										{
											row[property.typeProperty].Value = "0";
										}
										if (transaction.NetTradePrice == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
										{
										}
										else
										{
											check = false; break;
										}
									}
									else if (property.talnetorProperty == "AccruedInterest")
									{
										if (string.IsNullOrWhiteSpace(row[property.typeProperty].Value))
										{
											row[property.typeProperty].Value = "0";
										}
										if (transaction.AccruedInterest == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
										{
										}
										else
										{
											check = false; break;
										}
									}
									else if (property.talnetorProperty == "ToInvestorAccount")
									{
										if (transaction.ToInvestorAccount != null && transaction.ToInvestorAccount.ToLower() == row[property.typeProperty].Value.ToLower())
										{
										}
										else
										{
											check = false;
											break;
										}
									}
								}
								catch (Exception ex)
								{
									// Any exception, such as a date that does not fit the
									// template, shows a message box and ends the whole run. Later
									// rows keep their old marks, and the grid is not
									// resynchronized.
									Telerik.WinControls.RadMessageBox.Show(ex.ToString(), "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
									return;
								}
							}
							// Constants must also match for a full or a soft match to count. If
							// they do not, this pair marks nothing.
							if ((check || isException) && !getInformationFromConstants(transaction))
							{
								check = false;
								isException = false;
							}
							if (check)
							{
								// Full match: the status becomes "Yes", the transaction id is
								// stored in TalnetorProperty for a later overwrite, and Import
								// becomes "Unchanged".
								row["Talnetor Status"].Value = "Yes";
								row["Talnetor Status"].TalnetorProperty = transaction.TransactionId;
								row["Import"].Value = "Unchanged";
								// break leaves this file's record loop, so a transaction fully
								// marks at most the first matching record of each file.
								break;
							}
							else if (isException)
							{
								// A soft match does not stop the scan, so one transaction can
								// yellow-tick several records. Each such record keeps the
								// transaction id, and its Import becomes Leave Out.
								row["Talnetor Status"].Value = "Yellow tick";
								row["Talnetor Status"].Color = Color.Gray;
								row["Talnetor Status"].TalnetorProperty = transaction.TransactionId;
								row["Import"].Value = "Leave Out";
							}
						}
					}
				}
				// Repaints the rows so the new statuses and colours show.
				grdInstruments.TableElement.SynchronizeRows(true, true);
			}
		}

		/// <summary>
		/// Returns false when any verification-criteria constant differs from the transaction, and
		/// true otherwise, including when there are none. The constant's typeProperty holds the
		/// expected value, and a blank numeric constant is set to "0" in the Constants entry
		/// itself. Constant dates go through Convert.ToDateTime with the current culture, unlike
		/// cell dates.
		/// </summary>
		private bool getInformationFromConstants(Transaction transaction)
		{
			foreach (TemplateDefinitionResult property in Constants.Where(x => x.VerificationCriteria))
			{
				if (property.talnetorProperty == "InvestorId")
				{
					if (transaction.InvestorId != null && transaction.InvestorId.ToLower() == property.typeProperty.ToLower())
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "TransactionType")
				{
					if (transaction.TransactionType != null && transaction.TransactionType.ToLower() == property.typeProperty.ToLower())
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "Symbol")
				{
					if (transaction.Symbol != null && transaction.Symbol.ToLower() == property.typeProperty.ToLower())
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "Currency")
				{
					// Same prefix rule as for cells: the transaction currency must start with the
					// constant, ignoring case.
					if (transaction.Currency != null && transaction.Currency.ToLower().StartsWith(property.typeProperty.ToLower()))
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "InstrumentType")
				{
					if (transaction.InstrumentType != null && transaction.InstrumentType.ToLower() == property.typeProperty.ToLower())
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "Description")
				{
					if (transaction.Description != null && transaction.Description.ToLower() == property.typeProperty.ToLower())
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "Broker")
				{
					if (transaction.Broker != null && transaction.Broker.ToLower() == property.typeProperty.ToLower())
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "Exchange")
				{
					if (transaction.Exchange != null && transaction.Exchange.ToLower() == property.typeProperty.ToLower())
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "Note")
				{
					if (transaction.Note != null && transaction.Note.ToLower() == property.typeProperty.ToLower())
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "InvestorAccount")
				{
					if (transaction.InvestorAccount != null && transaction.InvestorAccount.ToLower() == property.typeProperty.ToLower())
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "TransactionDate")
				{
					if (transaction.TransactionDate != null)
					{
						if (Convert.ToDateTime(transaction.TransactionDate).ToShortDateString() == Convert.ToDateTime(property.typeProperty).ToShortDateString())
						{
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "SettlementDate")
				{
					if (transaction.SettlementDate != null)
					{
						if (Convert.ToDateTime(transaction.SettlementDate).ToShortDateString() == Convert.ToDateTime(property.typeProperty).ToShortDateString())
						{
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "OriginalTradeDate")
				{
					if (transaction.OriginalTradeDate != null)
					{
						if (Convert.ToDateTime(transaction.OriginalTradeDate).ToShortDateString() == Convert.ToDateTime(property.typeProperty).ToShortDateString())
						{
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "Amount")
				{
					if (string.IsNullOrWhiteSpace(property.typeProperty))
					{
						property.typeProperty = "0";
					}
					if (transaction.Amount == Convert.ToDouble(property.typeProperty, _nfi))
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "FXRate")
				{
					if (string.IsNullOrWhiteSpace(property.typeProperty))
					{
						property.typeProperty = "0";
					}
					if (transaction.FXRate == Convert.ToDouble(property.typeProperty, _nfi))
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "Commission")
				{
					if (string.IsNullOrWhiteSpace(property.typeProperty))
					{
						property.typeProperty = "0";
					}
					if (transaction.Commission == Convert.ToDouble(property.typeProperty, _nfi))
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "Quantity")
				{
					if (string.IsNullOrWhiteSpace(property.typeProperty))
					{
						property.typeProperty = "0";
					}
					if (transaction.Quantity == Convert.ToDouble(property.typeProperty, _nfi))
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "Price")
				{
					if (string.IsNullOrWhiteSpace(property.typeProperty))
					{
						property.typeProperty = "0";
					}
					if (transaction.Price == Convert.ToDouble(property.typeProperty, _nfi))
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "OtherFees")
				{
					if (string.IsNullOrWhiteSpace(property.typeProperty))
					{
						property.typeProperty = "0";
					}
					if (transaction.OtherFees == Convert.ToDouble(property.typeProperty, _nfi))
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "CostBasis")
				{
					if (string.IsNullOrWhiteSpace(property.typeProperty))
					{
						property.typeProperty = "0";
					}
					if (transaction.CostBasis == Convert.ToDouble(property.typeProperty, _nfi))
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "NetTradePrice")
				{
					if (string.IsNullOrWhiteSpace(property.typeProperty))
					{
						property.typeProperty = "0";
					}
					if (transaction.NetTradePrice == Convert.ToDouble(property.typeProperty, _nfi))
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "AccruedInterest")
				{
					if (string.IsNullOrWhiteSpace(property.typeProperty))
					{
						property.typeProperty = "0";
					}
					if (transaction.AccruedInterest == Convert.ToDouble(property.typeProperty, _nfi))
					{
					}
					else
					{
						return false;
					}
				}
				else if (property.talnetorProperty == "ToInvestorAccount")
				{
					if (transaction.ToInvestorAccount != null && transaction.ToInvestorAccount.ToLower() == property.typeProperty.ToLower())
					{
					}
					else
					{
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Rechecks one edited record against the transaction whose id it holds, using every
		/// definition rather than only the verification criteria. On a full or soft match it sets
		/// status and Import, and stops trace when one is given. With no match it leaves the status
		/// as it was and only repaints.
		/// </summary>
		private void geInformationFromRow(Dictionary<string, ValueAndTalnetorProperty> row, Transaction transaction, ParallelLoopState trace = null)
		{

			bool check = true;
			bool isException = false;
			foreach (TemplateDefinitionResult property in Definitions)
			{
				if (property.talnetorProperty == "InvestorId")
				{
					if (transaction.InvestorId != null && transaction.InvestorId.ToLower() == row[property.typeProperty].Value.ToLower())
					{
					}
					else
					{
						check = false;
						break;
					}
				}
				else if (property.talnetorProperty == "TransactionType")
				{
					if (transaction.TransactionType != null && transaction.TransactionType.ToLower() == row[property.typeProperty].Value.ToLower())
					{
						row[_transactionTypeFileProperty].Color = Color.White;
					}
					else
					{
						check = false;
						isException = true;
						row[_transactionTypeFileProperty].Color = Color.Gray;
					}
				}
				else if (property.talnetorProperty == "Symbol")
				{
					if (transaction.Symbol != null && transaction.Symbol.ToLower() == row[property.typeProperty].Value.ToLower())
					{
						row[_symbolFileProperty].Color = Color.White;
					}
					else
					{
						check = false;
						isException = true;
						row[_symbolFileProperty].Color = Color.Gray;
					}
				}
				else if (property.talnetorProperty == "Currency")
				{
					if (transaction.Currency != null && transaction.Currency.ToLower().StartsWith(row[property.typeProperty].Value.ToLower()))
					{
					}
					else
					{
						check = false;
						break;
					}
				}
				else if (property.talnetorProperty == "InstrumentType")
				{
					if (transaction.InstrumentType != null && transaction.InstrumentType.ToLower() == row[property.typeProperty].Value.ToLower())
					{
						row[_instrumentTypeFileProperty].Color = Color.White;
					}
					else
					{
						check = false;
						isException = true;
						row[_instrumentTypeFileProperty].Color = Color.Gray;
					}
				}
				else if (property.talnetorProperty == "Description")
				{
					if (transaction.Description != null && transaction.Description.ToLower() == row[property.typeProperty].Value.ToLower())
					{
					}
					else
					{
						check = false;
					}
				}
				else if (property.talnetorProperty == "Broker")
				{
					if (transaction.Broker != null && transaction.Broker.ToLower() == row[property.typeProperty].Value.ToLower())
					{
					}
					else
					{
						check = false;
						break;
					}
				}
				else if (property.talnetorProperty == "Exchange")
				{
					if (transaction.Exchange != null && transaction.Exchange.ToLower() == row[property.typeProperty].Value.ToLower())
					{
					}
					else
					{
						check = false;
						break;
					}
				}
				else if (property.talnetorProperty == "Note")
				{
					if (transaction.Note != null && transaction.Note.ToLower() == row[property.typeProperty].Value.ToLower())
					{
					}
					else
					{
						check = false;
						break;
					}
				}
				else if (property.talnetorProperty == "InvestorAccount")
				{
					if (transaction.InvestorAccount != null && transaction.InvestorAccount.ToLower() == row[property.typeProperty].Value.ToLower())
					{
						row[_investorAccountFileProperty].Color = Color.White;
					}
					else
					{
						check = false;
						isException = true;
						row[_investorAccountFileProperty].Color = Color.Gray;
					}
				}
				else if (property.talnetorProperty == "TransactionDate")
				{
					// Unlike the bulk comparison, a blank date cell passes when the transaction
					// has no date either, and fails only when the transaction has one.
					if (transaction.TransactionDate != null && !string.IsNullOrWhiteSpace(row[property.typeProperty].Value))
					{
						if (Convert.ToDateTime(transaction.TransactionDate).ToShortDateString() == DateTime.ParseExact(row[property.typeProperty].Value.Split(new char[] { ' ', 'T' })[0], property.TypeDateTemplate.Replace("DateTime - ", ""), CultureInfo.InvariantCulture).ToShortDateString())
						{
						}
						else
						{
							check = false; break;
						}
					}
					else if (transaction.TransactionDate != null)
					{
						check = false; break;
					}
				}
				else if (property.talnetorProperty == "SettlementDate")
				{
					if (transaction.SettlementDate != null && !string.IsNullOrWhiteSpace(row[property.typeProperty].Value))
					{
						if (Convert.ToDateTime(transaction.SettlementDate).ToShortDateString() == DateTime.ParseExact(row[property.typeProperty].Value.Split(new char[] { ' ', 'T' })[0], property.TypeDateTemplate.Replace("DateTime - ", ""), CultureInfo.InvariantCulture).ToShortDateString())
						{
						}
						else
						{
							check = false; break;
						}
					}
					else if (transaction.SettlementDate != null)
					{
						check = false; break;
					}
				}
				else if (property.talnetorProperty == "OriginalTradeDate")
				{
					if (transaction.OriginalTradeDate != null && !string.IsNullOrWhiteSpace(row[property.typeProperty].Value))
					{
						if (Convert.ToDateTime(transaction.OriginalTradeDate).ToShortDateString() == DateTime.ParseExact(row[property.typeProperty].Value.Split(new char[] { ' ', 'T' })[0], property.TypeDateTemplate.Replace("DateTime - ", ""), CultureInfo.InvariantCulture).ToShortDateString())
						{
						}
						else
						{
							check = false; break;
						}
					}
					else if (transaction.OriginalTradeDate != null)
					{
						check = false; break;
					}
				}
				else if (property.talnetorProperty == "Amount")
				{
					// Numeric cells are not defaulted to "0" here, so a blank one throws
					// FormatException to the caller.
					if (transaction.Amount == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
					{
					}
					else
					{
						check = false; break;
					}
				}
				else if (property.talnetorProperty == "FXRate")
				{
					if (transaction.FXRate == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
					{
					}
					else
					{
						check = false; break;
					}
				}
				else if (property.talnetorProperty == "Commission")
				{
					if (transaction.Commission == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
					{
					}
					else
					{
						check = false;
					}
				}
				else if (property.talnetorProperty == "Quantity")
				{
					if (transaction.Quantity == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
					{
					}
					else
					{
						check = false; break;
					}
				}
				else if (property.talnetorProperty == "Price")
				{
					if (transaction.Price == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
					{
					}
					else
					{
						check = false; break;
					}
				}
				else if (property.talnetorProperty == "OtherFees")
				{
					if (transaction.OtherFees == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
					{
					}
					else
					{
						check = false; break;
					}
				}
				else if (property.talnetorProperty == "CostBasis")
				{
					if (transaction.CostBasis == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
					{
					}
					else
					{
						check = false; break;
					}
				}
				else if (property.talnetorProperty == "NetTradePrice")
				{
					if (transaction.NetTradePrice == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
					{
					}
					else
					{
						check = false; break;
					}
				}
				else if (property.talnetorProperty == "AccruedInterest")
				{
					if (transaction.AccruedInterest == Convert.ToDouble(row[property.typeProperty].Value, _nfi))
					{
					}
					else
					{
						check = false; break;
					}
				}
				else if (property.talnetorProperty == "ToInvestorAccount")
				{
					if (transaction.ToInvestorAccount != null && transaction.ToInvestorAccount.ToLower() == row[property.typeProperty].Value.ToLower())
					{
					}
					else
					{
						check = false;
						break;
					}
				}
			}
			if ((check || isException) && !getInformationFromConstants(transaction))
			{
				check = false;
				isException = false;
			}
			if (check)
			{
				row["Talnetor Status"].Value = "Yes";
				row["Talnetor Status"].TalnetorProperty = transaction.TransactionId;

				row["Import"].Value = "Unchanged";
				if (trace != null)
				{
					trace.Stop();
				}
				return;
			}
			else if (isException)
			{
				row["Talnetor Status"].Value = "Yellow tick";
				row["Talnetor Status"].TalnetorProperty = transaction.TransactionId;
				row["Import"].Value = "Leave Out";

				if (trace != null)
				{
					trace.Stop();
				}
				return;
			}


			grdInstruments.TableElement.SynchronizeRows(true, true);
		}
		/// <summary>
		/// Builds one AssetPrice from the record's mapped columns and then lets Constants override
		/// them. A record cell that does not parse becomes null. A constant Date, Price or
		/// AdjustedPrice that does not parse throws, and only TalnetorException is caught here.
		/// </summary>
		private async Task SendAssetPrices(Dictionary<string, ValueAndTalnetorProperty> row)
		{
			try
			{
				AssetPrice assetPrice = new AssetPrice();
				{
					foreach (TemplateDefinitionResult property in Definitions)
					{
						switch (property.talnetorProperty)
						{
							case "AssetId":
								assetPrice.AssetId = row[property.typeProperty].Value;
								break;
							case "AssetType":
								assetPrice.AssetType = row[property.typeProperty].Value;
								break;
							case "Symbol":
								assetPrice.Symbol = row[property.typeProperty].Value;
								break;
							case "Date":
								try
								{
									// Date cells are read as in matching: the text before the
									// first space or 'T', parsed with TypeDateTemplate minus its
									// "DateTime - " prefix.
									assetPrice.Date = DateTime.ParseExact(row[property.typeProperty].Value.Split(new char[] { ' ', 'T' })[0], property.TypeDateTemplate.Replace("DateTime - ", ""), CultureInfo.InvariantCulture);
								}
								catch (Exception ex)
								{
									assetPrice.Date = null;
								}
								break;
							case "Price":
								try
								{
									assetPrice.Price = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
								}
								catch (Exception ex)
								{ assetPrice.Price = null; }
								break;
							case "AdjustedPrice":
								try
								{
									assetPrice.AdjustedPrice = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
								}
								catch (Exception ex)
								{ assetPrice.AdjustedPrice = null; }
								break;
							case "CustodianId":
								try
								{
									assetPrice.CustodianId = Convert.ToInt32(row[property.typeProperty].Value, _nfi);
								}
								catch (Exception ex)
								{ assetPrice.CustodianId = null; }
								break;
						}
					}
					foreach (TemplateDefinitionResult property in Constants)
					{
						switch (property.talnetorProperty)
						{
							case "AssetId":
								assetPrice.AssetId = property.typeProperty;
								break;
							case "AssetType":
								assetPrice.AssetType = property.typeProperty;
								break;
							case "Symbol":
								assetPrice.Symbol = property.typeProperty;
								break;
							case "Date":
								assetPrice.Date = DateTime.ParseExact(property.typeProperty.Split(new char[] { ' ', 'T' })[0], property.TypeDateTemplate.Replace("DateTime - ", ""), CultureInfo.InvariantCulture);
								break;
							case "Price":
								assetPrice.Price = Convert.ToDouble(property.typeProperty, _nfi);
								break;
							case "AdjustedPrice":
								assetPrice.AdjustedPrice = Convert.ToDouble(property.typeProperty, _nfi);
								break;
							case "CustodianId":
								try
								{
									assetPrice.CustodianId = Convert.ToInt32(property.typeProperty, _nfi);
								}
								catch (Exception ex)
								{ assetPrice.CustodianId = null; }
								break;
						}
					}

					// A record already marked Yes is deleted in Talnetor first. If that delete
					// fails, the method returns without sending and the record stays as it was.
					if (row["Talnetor Status"].Value == "Yes")
					{
						// The id is the one stored by matching or by SendTransaction; deleting it
						// first turns the create below into an overwrite.
						var ress = await _talnetor.DeleteTransactionInfoAsync(row["Talnetor Status"].TalnetorProperty);
						if (ress.Success)
						{
							var deletedId = row["Talnetor Status"].TalnetorProperty;
							row["Talnetor Status"].Value = "No";
							row["Import"].Value = "Leave Out";
							row["Talnetor Status"].TalnetorProperty = null;

							lock (_transactions)
							{
								_transactions.Remove(_transactions.FirstOrDefault(x => x.TransactionId == deletedId));
							}
							grdInstruments.TableElement.SynchronizeRows(true, true);
						}
						else
						{ return; }
					}

					// After creation the row shows "Yes", but no id is stored in TalnetorProperty.
					var result = await _talnetor.CreateAssetPriceAsync(assetPrice);
					if (result != null)
					{
						row["Talnetor Status"].Value = "Yes";
						row["Import"].Value = "Unchanged";

						// Interlocked because the sends of a batch are in flight together. The
						// label itself is updated through Invoke under its own lock.
						Interlocked.Increment(ref _countOfSaveTransactions);
						lock (_lblSavetransactionsLocker)
						{
							_lblSavetransactions.Invoke(new MethodInvoker(() => { _lblSavetransactions.Text = _countOfSaveTransactions + " transactions of " + _countOfTransactions; }));
						}

						grdInstruments.TableElement.SynchronizeRows(true, true);
					}
				}
			}
			catch (TalnetorException ex)
			{
				RadMessageBox.Show(ex.ErrorMessage, "", MessageBoxButtons.OK, RadMessageIcon.Error);
			}
		}

		/// <summary>
		/// Builds a Transaction from the record's mapped columns, then from Constants, which
		/// override the same properties. The row is refused without sending when its type is not an
		/// allowed TransactionType (ignoring case), its InstrumentType is not an exact allowed
		/// value, or its symbol carries the "hasn't RIC" marker. A record already marked Yes is
		/// deleted first and then recreated.
		/// </summary>
		private async Task SendTransaction(Dictionary<string, ValueAndTalnetorProperty> row)
		{
			try
			{
				if (Definitions == null)
					return;
				Talnetor.Api.Models.Transaction transaction = new Transaction();

				foreach (TemplateDefinitionResult property in Definitions)
				{
					switch (property.talnetorProperty)
					{
						case "InvestorId":
							transaction.InvestorId = row[property.typeProperty].Value;
							break;
						case "InvestorAccount":
							transaction.InvestorAccount = row[property.typeProperty].Value;
							break;
						case "ToInvestorAccount":
							transaction.ToInvestorAccount = row[property.typeProperty].Value;
							break;
						case "TransactionDate":
							// Cell dates: the text before the first space or 'T' is parsed with
							// the template after stripping "DateTime - ", so a template of
							// "DateTime - dd.MM.yyyy" gives the format dd.MM.yyyy. A mismatch
							// throws FormatException, which is caught below and reported.
							transaction.TransactionDate = DateTime.ParseExact(row[property.typeProperty].Value.Split(new char[] { ' ', 'T' })[0], property.TypeDateTemplate.Replace("DateTime - ", ""), CultureInfo.InvariantCulture);
							break;
						case "TransactionType":
							if (_dictionaryTalnetorPropertyValues["TransactionType"].Any(x => x.ToLower() == row[property.typeProperty].Value.ToLower()))
							{
								transaction.TransactionType = row[property.typeProperty].Value;
							}
							else
							{
								_notCorrectSymbols = row[property.typeProperty].Value + " is wrong TransactionType \n";
								return;
							}
							break;
						case "Amount":
							// Blank numeric cells throw FormatException here, except FromPrincipal
							// and ToPrincipal, which take 0. Such a row is refused and reported.
							transaction.Amount = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
							break;
						case "Symbol":
							// Rows that still carry the marker set by FillValues are listed in the
							// summary and not sent.
							if (row[property.typeProperty].Value.Contains("hasn't RIC"))
							{
								_notCorrectSymbols += row[property.typeProperty].Value + "\n";
								return;
							}
							else
								transaction.Symbol = row[property.typeProperty].Value;
							break;
						case "Currency":
							transaction.Currency = row[property.typeProperty].Value;
							break;
						case "InstrumentType":
							if (_dictionaryTalnetorPropertyValues["InstrumentType"].Any(x => x == row[property.typeProperty].Value))
							{
								transaction.InstrumentType = row[property.typeProperty].Value;
							}
							else
							{
								_notCorrectSymbols = row[property.typeProperty].Value + " is wrong InstrumentType \n";
								return;
							}
							break;
						case "SettlementDate":
							transaction.SettlementDate = DateTime.ParseExact(row[property.typeProperty].Value.Split(new char[] { ' ', 'T' })[0], property.TypeDateTemplate.Replace("DateTime - ", ""), CultureInfo.InvariantCulture);
							break;
						case "OriginalTradeDate":
							transaction.OriginalTradeDate = DateTime.ParseExact(row[property.typeProperty].Value.Split(new char[] { ' ', 'T' })[0], property.TypeDateTemplate.Replace("DateTime - ", ""), CultureInfo.InvariantCulture);
							break;
						case "FXRate":
							transaction.FXRate = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
							break;
						case "Commission":
							transaction.Commission = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
							break;
						case "Quantity":
							transaction.Quantity = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
							break;
						case "Price":
							transaction.Price = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
							break;
						case "OtherFees":
							transaction.OtherFees = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
							break;
						case "CostBasis":
							transaction.CostBasis = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
							break;
						case "NetTradePrice":
							transaction.NetTradePrice = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
							break;
						case "AccruedInterest":
							transaction.AccruedInterest = Convert.ToDouble(row[property.typeProperty].Value, _nfi);
							break;
						case "Description":
							transaction.Description = row[property.typeProperty].Value;
							break;
						case "Broker":
							transaction.Broker = row[property.typeProperty].Value;
							break;
						case "Exchange":
							transaction.Exchange = row[property.typeProperty].Value;
							break;
						case "Note":
							transaction.Note = row[property.typeProperty].Value;
							break;
						case "FromPrincipal":
							transaction.FromPrincipal = string.IsNullOrWhiteSpace(row[property.typeProperty].Value) ? 0 : Convert.ToDouble(row[property.typeProperty].Value, _nfi);
							break;
						case "ToPrincipal":
							transaction.ToPrincipal = string.IsNullOrWhiteSpace(row[property.typeProperty].Value) ? 0 : Convert.ToDouble(row[property.typeProperty].Value, _nfi);
							break;
						case "GenerateFXTrade":
							transaction.GenerateFXTrade = row[property.typeProperty].Value;
							break;
					}
				}
				foreach (TemplateDefinitionResult property in Constants)
				{
					switch (property.talnetorProperty)
					{
						case "InvestorId":
							transaction.InvestorId = property.typeProperty;
							break;
						case "InvestorAccount":
							transaction.InvestorAccount = property.typeProperty;
							break;
						case "ToInvestorAccount":
							transaction.ToInvestorAccount = property.typeProperty;
							break;
						case "TransactionDate":
							// Constant dates use DateTime.Parse with the current culture, not the
							// template used for cells.
							transaction.TransactionDate = DateTime.Parse(property.typeProperty);
							break;
						case "TransactionType":
							if (_dictionaryTalnetorPropertyValues["TransactionType"].Any(x => x.ToLower() == property.typeProperty.ToLower()))
							{
								transaction.TransactionType = property.typeProperty;
							}
							else
							{
								_notCorrectSymbols = property.typeProperty + " is wrong TransactionType \n";
								return;
							}

							break;
						case "Amount":
							transaction.Amount = Convert.ToDouble(property.typeProperty, _nfi);
							break;
						case "Symbol":
							transaction.Symbol = property.typeProperty;
							break;
						case "Currency":
							transaction.Currency = property.typeProperty;
							break;
						case "InstrumentType":
							if (_dictionaryTalnetorPropertyValues["InstrumentType"].Any(x => x == property.typeProperty))
							{
								transaction.InstrumentType = property.typeProperty;
							}
							else
							{
								_notCorrectSymbols = property.typeProperty + " is wrong InstrumentType \n";
								return;
							}
							break;
						case "SettlementDate":
							transaction.SettlementDate = DateTime.Parse(property.typeProperty);
							break;
						case "OriginalTradeDate":
							transaction.OriginalTradeDate = DateTime.Parse(property.typeProperty);
							break;
						case "FXRate":
							transaction.FXRate = Convert.ToDouble(property.typeProperty, _nfi);
							break;
						case "Commission":
							transaction.Commission = Convert.ToDouble(property.typeProperty, _nfi);
							break;
						case "Quantity":
							transaction.Quantity = Convert.ToDouble(property.typeProperty, _nfi);
							break;
						case "Price":
							transaction.Price = Convert.ToDouble(property.typeProperty, _nfi);
							break;
						case "OtherFees":
							transaction.OtherFees = Convert.ToDouble(property.typeProperty, _nfi);
							break;
						case "CostBasis":
							transaction.CostBasis = Convert.ToDouble(property.typeProperty, _nfi);
							break;
						case "NetTradePrice":
							transaction.NetTradePrice = Convert.ToDouble(property.typeProperty, _nfi);
							break;
						case "AccruedInterest":
							transaction.AccruedInterest = Convert.ToDouble(property.typeProperty, _nfi);
							break;
						case "Description":
							transaction.Description = property.typeProperty;
							break;
						case "Broker":
							transaction.Broker = property.typeProperty;
							break;
						case "Exchange":
							transaction.Exchange = property.typeProperty;
							break;
						case "Note":
							transaction.Note = property.typeProperty;
							break;
						case "FromPrincipal":
							transaction.FromPrincipal = string.IsNullOrWhiteSpace(property.typeProperty) ? 0 : Convert.ToDouble(property.typeProperty, _nfi);
							break;
						case "ToPrincipal":
							transaction.ToPrincipal = string.IsNullOrWhiteSpace(property.typeProperty) ? 0 : Convert.ToDouble(property.typeProperty, _nfi);
							break;
						case "GenerateFXTrade":
							transaction.GenerateFXTrade = property.typeProperty;
							break;
					}
				}
				if (row["Talnetor Status"].Value == "Yes")
				{
					// A failed delete ends this row, so no second record is created next to the
					// existing one.
					var result = await _talnetor.DeleteTransactionInfoAsync(row["Talnetor Status"].TalnetorProperty);
					if (result.Success)
					{
						var deletedId = row["Talnetor Status"].TalnetorProperty;
						row["Talnetor Status"].Value = "No";
						row["Import"].Value = "Leave Out";
						row["Talnetor Status"].TalnetorProperty = null;

						lock (_transactions)
						{
							_transactions.Remove(_transactions.FirstOrDefault(x => x.TransactionId == deletedId));
						}
						grdInstruments.TableElement.SynchronizeRows(true, true);
					}
					else
					{ return; }
				}


				// The new id is stored in the record and the transaction is added to
				// _transactions. A later edit can then rematch against it, and a later upload of
				// the same row overwrites it.
				var a = await _talnetor.CreateTransactionInfoAsync(transaction);
				if (a != null)
				{
					row["Talnetor Status"].Value = "Yes";
					row["Talnetor Status"].TalnetorProperty = a.TransactionId;
					row["Import"].Value = "Unchanged";
					lock (_transactions)
					{
						_transactions.Add(a);
					}

					Interlocked.Increment(ref _countOfSaveTransactions);
					lock (_lblSavetransactionsLocker)
					{
						_lblSavetransactions.Invoke(new MethodInvoker(() => { _lblSavetransactions.Text = _countOfSaveTransactions + " transactions of " + _countOfTransactions; }));
					}

					grdInstruments.TableElement.SynchronizeRows(true, true);
				}
			}
			catch (TalnetorException ex)
			{
				RadMessageBox.Show(ex.ErrorMessage, "", MessageBoxButtons.OK, RadMessageIcon.Error);

			}
			catch (FormatException ex)
			{
				// Format errors, including bad dates and blank numbers, are collected for the
				// summary shown after the upload instead of stopping it.
				_notCorrectSymbols += ex.Message + "\n";
			}
		}


		/// <summary>
		/// Uploads the ticked displayed rows. When an InvestorAccount column is mapped, rows on
		/// master accounts are skipped. Rows go in batches of 50 sent concurrently, and each batch
		/// is awaited before the next starts. For example, 120 rows make ceil(120/50) = 3 batches
		/// of 50, 50 and 20. The first definition's talnetorName chooses between asset prices and
		/// transactions.
		/// </summary>
		public async void setInformationForTalnetor()
		{

			List<AssetPrice> assetPrices = new List<AssetPrice>();

			int batchSize = 50;

			DateTime time = DateTime.Now;
			List<Dictionary<string, ValueAndTalnetorProperty>> rows;
			// Only displayed records are considered, so filters and deduplication decide what is
			// sent. Rows on master accounts are dropped only when an InvestorAccount column is
			// mapped, by exact text comparison with the list loaded in InitialStructure.
			if (_investorAccountFileProperty != null)
				rows = _filedataFilter.SelectMany(x => x.FileDictionary).Where(x => x["CheckBox"].Value == "True" && !_masterAccounts.Any(account => account == x[_investorAccountFileProperty].Value)).ToList();
			else
				rows = _filedataFilter.SelectMany(x => x.FileDictionary).Where(x => x["CheckBox"].Value == "True").ToList();
			// Definitions must have at least one entry. A first talnetorName other than these two
			// sends nothing.
			if (Definitions[0].talnetorName == "Asset Price")
			{
				// Progress starts at 0 of the selected count, and each successful send updates the
				// label.
				_lblSavetransactions.Text = "0 transactions of " + rows.Count;
				_countOfTransactions = rows.Count;

				int numberOfBatches = (int)Math.Ceiling((double)rows.Count / batchSize);

				for (int i = 0; i < numberOfBatches; i++)
				{
					await Task.WhenAll(rows.Skip(i * batchSize).Take(batchSize).Select(row => SendAssetPrices(row)));
				}
				// Shows the finish time, the start time and the elapsed time of the whole upload.
				DateTime a = DateTime.Now;
				RadMessageBox.Show(a.ToString() + " - " + time.ToString() + " = " + (a - time).ToString());
			}
			else if (Definitions[0].talnetorName == "Transaction")
			{
				_lblSavetransactions.Text = "0 transactions of " + rows.Count;
				_countOfTransactions = rows.Count;

				int numberOfBatches = (int)Math.Ceiling((double)rows.Count / batchSize);

				for (int i = 0; i < numberOfBatches; i++)
				{
					await Task.WhenAll(rows.Skip(i * batchSize).Take(batchSize).Select(row => SendTransaction(row)));
				}
				DateTime a = DateTime.Now;
				RadMessageBox.Show(a.ToString() + " - " + time.ToString() + " = " + (a - time).ToString());
				// Rejections are reported only on the transaction path, after every batch has
				// finished.
				if (_notCorrectSymbols != null)
				{
					RadMessageBox.Show(_notCorrectSymbols, "", MessageBoxButtons.OK, RadMessageIcon.Error);
					_notCorrectSymbols = null;
				}
			}

		}

		/// <summary>
		/// Stores the size that CellFormatting uses, then re-registers column 0 of every existing
		/// child view, the same step UpdateTable and ChangeColumns take.
		/// </summary>
		public void ChangeFontHeight(decimal height)
		{
			_height = (float)height;
			for (int i = 0; i < grdInstruments.RowCount; i++)
			{
				VirtualGridViewInfo grid = grdInstruments.MasterViewInfo.GetChildViewInfo(i);
				if (grid != null)
				{
					grid.UnregisterCustomColumn(0);
					grid.RegisterCustomColumn(0);
				}
			}
		}

		/// <summary>
		/// With isFiltering true, adds the DictionaryOfFilters descriptors to every file's child
		/// view, keeping descriptors already present. The records themselves are narrowed in
		/// grdInstruments_FilterChanged, the handler that also handles composite descriptors. With
		/// false, filters are cleared, the snapshot is restored, translation is applied again, and
		/// each child RowCount follows the restored records.
		/// </summary>
		public void CustodialFiltering(bool isFiltering)
		{
			if (isFiltering)
			{



				for (int i = 0; i < _filedataFilter.Count; i++)
				{
					var grid = grdInstruments.MasterViewInfo.GetChildViewInfo(i);
					foreach (var Property in DictionaryOfFilters.Keys)
					{
						if (DictionaryOfFilters[Property].Count > 1)
						{
							// Several filters on one property become a composite joined with Or,
							// so a record passes when any of them holds.
							CompositeFilterDescriptor descriptor = new CompositeFilterDescriptor();
							foreach (var filter in DictionaryOfFilters[Property])
							{
								var Filter =  new FilterDescriptor(filter.Property, filter.FilterType.ToCurrencyType<FilterOperator>(), filter.FilterValue);
								Filter.IsFilterEditor = true;
								descriptor.FilterDescriptors.Add(Filter);
							}
							descriptor.LogicalOperator = FilterLogicalOperator.Or;
							grid.FilterDescriptors.Add(descriptor);
						}
						else
						{
							var Filter = new FilterDescriptor(DictionaryOfFilters[Property][0].Property, DictionaryOfFilters[Property][0].FilterType.ToCurrencyType<FilterOperator>(), DictionaryOfFilters[Property][0].FilterValue);
							Filter.IsFilterEditor = true;
							grid.FilterDescriptors.Add(Filter);
						}
					}
				}
			}
			else
			{
				for (int i = 0; i < _filedataFilter.Count; i++)
				{
					// GetChildViewInfo is used here without a null check, so every file needs a
					// child view by this point.
					grdInstruments.MasterViewInfo.GetChildViewInfo(i).FilterDescriptors.Clear();
				}
				_filedataFilter = DeepCopy(_filedataFilterCopy);
				// Translate contains no await, so it completes before the RowCount update below
				// even though its task is not awaited.
				Translate();
				for (int i = 0; i < _filedataFilter.Count; i++)
				{
					grdInstruments.MasterViewInfo.GetChildViewInfo(i).RowCount = _filedataFilter[i].FileDictionary.Count;
				}

			}
			grdInstruments.TableElement.SynchronizeRows(true, true);
		}

		/// <summary>
		/// With IsDuplicate false, restores the snapshot, which also drops filters and translation.
		/// With true, removes duplicates from the displayed rows only, so the snapshot stays
		/// complete for undoing.
		/// </summary>
		public void CustodialDuplicate(bool IsDuplicate)
		{
			if (!IsDuplicate)
			{
				_filedataFilter = DeepCopy(_filedataFilterCopy);
				for (int i = 0; i < _filedataFilter.Count; i++)
				{


					grdInstruments.MasterViewInfo.GetChildViewInfo(i).RowCount = _filedataFilter[i].FileDictionary.Count;
				}
				grdInstruments.TableElement.SynchronizeRows(true, true);
			}
			else
			{
				// The comparer's static Properties gets the shown columns. Distinct then keeps the
				// first record of every group the comparer treats as equal, in the original order.
				filedataFilterComparer.Properties = _properties;
				for (int i = 0; i < _filedataFilter.Count; i++)
				{
					var grid = grdInstruments.MasterViewInfo.GetChildViewInfo(i);
					_filedataFilter[i].FileDictionary = _filedataFilter[i].FileDictionary.Distinct(new filedataFilterComparer()).ToList();

					grid.RowCount = _filedataFilter[i].FileDictionary.Count;
				}
				grdInstruments.TableElement.SynchronizeRows(true, true);
			}

		}

		/// <summary>
		/// Replaces file values with Talnetor values on the displayed rows only; the snapshot keeps
		/// the file values. Every matching translation for a value is tried in list order, and the
		/// last one that applies wins. Keys processed later see values that are already translated.
		/// When isTranslate is off, the snapshot is restored, which also drops filters and edits.
		/// </summary>
		public async Task Translate()
		{
			if (Definitions == null)
				return;

			if (isTranslate)
			{ 


				foreach (var fileColumn in _filedataFilter)
				{
					foreach (var row in fileColumn.FileDictionary)
					{
						foreach (var key in DictionaryOfTransactions.Keys)
						{
							string fileProperty = Definitions.FirstOrDefault(x => x.talnetorProperty == key)?.typeProperty;

							if (fileProperty != null)
							{
								// Translations match only on an exact, case-sensitive file value.
								var transactions = DictionaryOfTransactions[key].Where(x => x.Filevalue == row[fileProperty].Value).ToList();
								if (transactions.Count > 0)
								{
									foreach (var trans in transactions)
									{
										// A translation without conditions always applies.
										if (trans.TranslationConditions == null)
										{
											row[fileProperty].Value = trans.TalnetorValue;
										}
										else
										{
											bool check = false;
											double a = 0, b = 0;
											// Conditions split on braces, '|' and spaces into
											// column, operator and value triples, and here every
											// triple must hold: "{Qty} > {0}" reads Qty from the
											// record and takes 0 as a number. '|' is only a
											// separator. An unknown operator, or a failing = or !=
											// test, falls to the last branch and ends the check
											// false.
											List<string> conditions = trans.TranslationConditions.Split(new char[] { '{', '}', '|', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
											conditions.RemoveAll(x => string.IsNullOrWhiteSpace(x));
											for (int i = 0; i < conditions.Count; i += 3)
											{
												if (conditions[i + 1].Trim() == "=" && row[conditions[i]].Value.Trim() == conditions[i + 2].Trim())
												{
													check = true;
												}
												else if (conditions[i + 1].Trim() == "!=" && row[conditions[i]].Value.Trim() != conditions[i + 2].Trim())
												{
													check = true;
												}
												else if (conditions[i + 1].Trim() == ">")
												{
													// A side that parses as a number is used directly.
													// Otherwise it names a column, and its value is read
													// from the record.
													if (!double.TryParse(conditions[i].Trim(), out a))
													{
														a = Convert.ToDouble(row[conditions[i]].Value.Trim());
													}
													if (!double.TryParse(conditions[i + 2].Trim(), out b))
													{
														b = Convert.ToDouble(row[conditions[i + 2]].Value.Trim());
													}
													if (a > b)
													{
														check = true;
													}
													else
													{
														check = false;
														break;
													}
												}
												else if (conditions[i + 1].Trim() == "<")
												{
													if (!double.TryParse(conditions[i].Trim(), out a))
													{
														a = Convert.ToDouble(row[conditions[i]].Value.Trim());
													}
													if (!double.TryParse(conditions[i + 2].Trim(), out b))
													{
														b = Convert.ToDouble(row[conditions[i + 2]].Value.Trim());
													}
													if (a < b)
													{
														check = true;
													}
													else
													{
														check = false;
														break;
													}
												}
												else if (conditions[i + 1].Trim() == ">=")
												{
													if (!double.TryParse(conditions[i].Trim(), out a))
													{
														a = Convert.ToDouble(row[conditions[i]].Value.Trim());
													}
													if (!double.TryParse(conditions[i + 2].Trim(), out b))
													{
														b = Convert.ToDouble(row[conditions[i + 2]].Value.Trim());
													}
													if (a >= b)
													{
														check = true;
													}
													else
													{
														check = false;
														break;
													}
												}
												else if (conditions[i + 1].Trim() == "<=")
												{
													if (!double.TryParse(conditions[i].Trim(), out a))
													{
														a = Convert.ToDouble(row[conditions[i]].Value.Trim());
													}
													if (!double.TryParse(conditions[i + 2].Trim(), out b))
													{
														b = Convert.ToDouble(row[conditions[i + 2]].Value.Trim());
													}
													if (a <= b)
													{
														check = true;
													}
													else
													{
														check = false;
														break;
													}
												}
												else
												{
													check = false;
													break;
												}
											}
											if (check)
											{
												row[fileProperty].Value = trans.TalnetorValue;
											}
										}
									}
								}
							}
						}

					}
				}
			}
			else
			{
				_filedataFilter = DeepCopy(_filedataFilterCopy);
			}
			grdInstruments.TableElement.SynchronizeRows(true, true);
		}
		/// <summary>
		/// Returns whole files from the filter base that have at least one ticked record, not just
		/// the ticked records.
		/// </summary>
		private List<GroupFileName> GetCheckedRows()
		{
			return _fileColumnFilter.Where(x => x.FileDictionary.Where(y => y["CheckBox"].Value == "True").Count() > 0).ToList();
		}

		/// <summary>
		/// Supplies cell values to the virtual grid. The master view shows one FileName column;
		/// child column i shows _properties[i] of the record at the same index in _filedataFilter.
		/// Row -1 is the header and gets the column name. Talnetor Status yields an image per
		/// status, or the text "can't do it" when some mapped column is hidden.
		/// </summary>
		private void grdInstruments_CellValueNeeded(object sender, VirtualGridCellValueNeededEventArgs e)
		{
			if (e.ViewInfo == grdInstruments.MasterViewInfo)
			{
				if (e.ColumnIndex < 0)
				{
					return;
					 
				}

				e.FieldName = "FileName";
				if (e.RowIndex == -1)
				{
					e.Value = e.FieldName;
				}
				else if (e.RowIndex >= 0)
				{
					e.Value = _filedataFilter[e.RowIndex].FileName;
				}
			}
			else
			{
				// Indexes outside the column list leave the cell without a value.
				if (e.ColumnIndex < 0 || _properties.Count <= e.ColumnIndex)
				{
					return;
				}
				
				e.FieldName = _properties[e.ColumnIndex];
				if (e.RowIndex == -1)
				{
					e.Value = e.FieldName;
				}
				else if (e.RowIndex >= 0)
				{
					if (e.FieldName == "Talnetor Status")
					{
						if (IsAllTemplatesProperties)
						{
							if (_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.RowIndex][e.FieldName].Value == "Yes")
							{
								e.Value = Properties.Resources.CHECK;
							}
							else if (_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.RowIndex][e.FieldName].Value == "Yellow tick")
							{
								e.Value = Properties.Resources.CHECK_YELLOW;
							}
							else
							{
								e.Value = Properties.Resources.NONCHECK;
							}
						}
						else
						{
							e.Value = "can't do it";
						}
					}
					else
					{
						e.Value = _filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.RowIndex][e.FieldName].Value;
					}
				}
			}
		}

		/// <summary>
		/// Writes edits back to the displayed record. An edit on the transaction-type cell opened
		/// by the drop-down, or any edit in the Symbol or InvestorAccount column, also rematches
		/// the record against the Talnetor transaction whose id it holds. Other edits just store
		/// the value, and ticking also recomputes Import.
		/// </summary>
		private void grdInstruments_CellValuePushed(object sender, VirtualGridCellValuePushedEventArgs e)
		{
			if (e.ViewInfo != grdInstruments.MasterViewInfo)
			{
				var symbolRow = Definitions?.FirstOrDefault(x => x.talnetorProperty == "Symbol");
				var investorAccountRow = Definitions?.FirstOrDefault(x => x.talnetorProperty == "InvestorAccount");
				// && binds tighter than ||, so there are three alternatives: the cell of the
				// current drop-down edit, any Symbol cell, or any InvestorAccount cell.
				if (_editing && _columnRow == e.ColumnIndex.ToString() + " " + e.RowIndex.ToString() || symbolRow != null && e.ColumnIndex == _properties.IndexOf(symbolRow.typeProperty) || investorAccountRow != null && e.ColumnIndex == _properties.IndexOf(investorAccountRow.typeProperty))
				{
					_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.RowIndex][_properties[e.ColumnIndex]].Value = e.Value?.ToString();
					var transaction = _transactions.FirstOrDefault(x => x.TransactionId == _filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.RowIndex]["Talnetor Status"].TalnetorProperty);
					if (transaction != null)
					{
						geInformationFromRow(_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.RowIndex], transaction);
						_editing = false;
						grdInstruments.TableElement.SynchronizeRows(true, true);
					}
					else
					{
						_editing = false;

					}
				}
				else
				{


					if (e.RowIndex >= 0)
					{
						// Import follows the tick and the status. Ticked and Yes gives Overwrite,
						// otherwise ticked gives Add New. Unticked and Yes gives Unchanged,
						// otherwise unticked gives Leave Out.
						if (_properties[e.ColumnIndex] == "CheckBox")
						{
							if (e.Value?.ToString() == "True")
							{
								if (_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.RowIndex]["Talnetor Status"].Value == "Yes")
								{
									_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.RowIndex]["Import"].Value = "Overwrite";
								}
								else
								{
									_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.RowIndex]["Import"].Value = "Add New";
								}
							}
							else
							{
								if (_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.RowIndex]["Talnetor Status"].Value == "Yes")
								{
									_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.RowIndex]["Import"].Value = "Unchanged";
								}
								else
								{
									_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.RowIndex]["Import"].Value = "Leave Out";
								}
							}
						}
						_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.RowIndex][_properties[e.ColumnIndex]].Value = e.Value?.ToString();
						grdInstruments.TableElement.SynchronizeRows(true, true);
					}
				}
			}
		}

		/// <summary>
		/// Paints cells from record state. The check-box cell is set from the CheckBox text. The
		/// mapped TransactionType, InstrumentType, Symbol and InvestorAccount columns take the
		/// colour stored by matching, and other cells are white. Import is coloured by value:
		/// Overwrite blue, Unchanged gray, Add New green, anything else red.
		/// </summary>
		private void grdInstruments_CellFormatting(object sender, VirtualGridCellElementEventArgs e)
		{
			var sended = (RadVirtualGridElement)sender;

			// The CheckBox text must be "True" or "False", since bool.Parse reads it.
			if (e.CellElement is MyVirtualGridCheckBoxCellElement) ((MyVirtualGridCheckBoxCellElement)e.CellElement).Checked = bool.Parse(_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.CellElement.RowIndex]["CheckBox"].Value);


			VirtualGridCellElement cellElement = e.CellElement;
			if (_hasAllValues)
			{
				if (e.ViewInfo.ParentRowIndex >= 0 && e.CellElement.RowIndex >= 0)
				{
					if (_transactionTypeFileProperty != null && e.CellElement.ColumnIndex != -1 && e.CellElement.ColumnIndex == _properties.IndexOf(_transactionTypeFileProperty))
					{
						cellElement.ForeColor = _filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.CellElement.RowIndex][_transactionTypeFileProperty].Color;
					}
					else if (_instrumentTypeFileProperty != null && e.CellElement.ColumnIndex != -1 && e.CellElement.ColumnIndex == _properties.IndexOf(_instrumentTypeFileProperty))
					{
						cellElement.ForeColor = _filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.CellElement.RowIndex][_instrumentTypeFileProperty].Color;
					}
					else if (_symbolFileProperty != null && e.CellElement.ColumnIndex != -1 && e.CellElement.ColumnIndex == _properties.IndexOf(_symbolFileProperty))
					{
						cellElement.ForeColor = _filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.CellElement.RowIndex][_symbolFileProperty].Color;
					}
					else if (_investorAccountFileProperty != null && e.CellElement.ColumnIndex != -1 && e.CellElement.ColumnIndex == _properties.IndexOf(_investorAccountFileProperty))
					{
						cellElement.ForeColor = _filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.CellElement.RowIndex][_investorAccountFileProperty].Color;
					}
					else
					{
						cellElement.ForeColor = Color.White;
					}
				}
				else
				{
					cellElement.ForeColor = Color.White;
				}
			}
			else
			{
				cellElement.ForeColor = Color.White;
			}

			if (cellElement.RowIndex == -1)
			{
				FormatTableHeaders(cellElement, 1);
				cellElement.Font = new Font(grdInstruments.Font.FontFamily, _height, FontStyle.Bold);
			}
			else
			{
				if (cellElement.ColumnIndex == _properties.IndexOf("Talnetor Status"))
				{
					// CellValueNeeded supplies a Bitmap for status cells, whose text is then the
					// type name. The bitmap is moved to Image and the text cleared.
					if (cellElement.Text == "System.Drawing.Bitmap")
					{
						cellElement.Image = (Image)cellElement.Value;
						cellElement.ImageLayout = ImageLayout.Zoom;
						cellElement.Text = "";
					}
				}
				else if (cellElement.ColumnIndex == _properties.IndexOf("Import") && e.CellElement.RowIndex > -1)
				{
					cellElement.Font = new Font(grdInstruments.Font.FontFamily, _height, FontStyle.Bold); ;
					e.CellElement.Image = null;
					if (_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.CellElement.RowIndex]["Import"].Value == "Overwrite")
					{
						cellElement.ForeColor = Color.DeepSkyBlue;
					}
					else if (_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.CellElement.RowIndex]["Import"].Value == "Unchanged")
					{
						cellElement.ForeColor = Color.Gray;
					}
					else if (_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.CellElement.RowIndex]["Import"].Value == "Add New")
					{
						cellElement.ForeColor = Color.Green;
					}
					else
					{
						cellElement.ForeColor = Color.Red;
					}
				}
				else
				{
					cellElement.Font = new Font(grdInstruments.Font.FontFamily, _height, FontStyle.Bold); ;
					e.CellElement.Image = null;
				}
			}
		}

		/// <summary>
		/// Only master rows report child rows, which keeps the grid at two levels.
		/// </summary>
		private void grdInstruments_QueryHasChildRows(object sender, VirtualGridQueryHasChildRowsEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				e.HasChildRows = e.ViewInfo == grdInstruments.MasterViewInfo;
			}
		}

		/// <summary>
		/// Configures a file's child view each time it expands: columns from _properties, editing
		/// enabled, the column at Count - 2 typed as bool for the check box, and custom cells for
		/// every column. It then runs Filtering for this file and Translate over all displayed
		/// rows, and starts the one-shot timer that rechecks Talnetor.
		/// </summary>
		private async void grdInstruments_RowExpanding(object sender, VirtualGridRowExpandingEventArgs e)
		{
			_startLoading.Invoke(true);
			if (e.ChildViewInfo.ParentRowIndex < 0) return;

			e.ChildViewInfo.ColumnCount = _properties.Count;
			e.ChildViewInfo.RowCount = _filedataFilter[e.ChildViewInfo.ParentRowIndex].FileDictionary.Count;
			e.ChildViewInfo.AllowCellContextMenu = false;
			e.ChildViewInfo.AllowColumnHeaderContextMenu = false;
			e.ChildViewInfo.AllowCut = false;
			e.ChildViewInfo.AllowDelete = false;
			e.ChildViewInfo.AllowEdit = true;
			e.ChildViewInfo.AllowMultiColumnSorting = false;
			e.ChildViewInfo.AllowPaste = false;

			e.ChildViewInfo.AllowRowResize = true;
			e.ChildViewInfo.AutoSizeColumnsMode = VirtualGridAutoSizeColumnsMode.Fill;
			e.ChildViewInfo.ShowNewRow = false;
			e.ChildViewInfo.MinColumnWidth = 100;


			e.ChildViewInfo.SetColumnDataType(_properties.Count - 2, typeof(bool));

			e.ChildViewInfo.ExpandedHeight = e.ChildViewInfo.ExpandedHeight * 3;
			for (int i = 0; i < _properties.Count; i++)
			{
				e.ChildViewInfo.RegisterCustomColumn(i);
			}
			if (Definitions != null && Definitions.Count > 0)
			{
				var transaction = Definitions.FirstOrDefault(x => x.talnetorProperty == "TransactionType");
				if (transaction != null)
					e.ChildViewInfo.RegisterCustomColumn(_properties.IndexOf(transaction.typeProperty));
			}


			await Filtering(e.ChildViewInfo);
			await Translate();
			_timer.Start();
		}

		/// <summary>
		/// Data cells of the CheckBox column use the custom check-box element, created with column
		/// index Count - 2 and the record's parsed CheckBox value. Other cells keep the default
		/// element.
		/// </summary>
		private void grdInstruments_CreateCellElement(object sender, VirtualGridCreateCellEventArgs e)
		{
			if (e.ViewInfo.ParentRowIndex >= 0)
			{
				if (e.ColumnIndex == _properties.IndexOf("CheckBox") && e.RowIndex >= 0)
				{
					e.CellElement = new MyVirtualGridCheckBoxCellElement(_properties.Count - 2, bool.Parse(_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary[e.RowIndex]["CheckBox"].Value));
				}
			}
		}



		/// <summary>
		/// Re-filters one file from the unfiltered base whenever a child view's descriptors change.
		/// A composite descriptor collects the records matching any of its children and removes
		/// duplicates with _comparer; Symbol contains A or B over A1, B1 and AB collects AB twice
		/// and keeps three records. Plain descriptors narrow the result, so separate descriptors
		/// combine as AND.
		/// </summary>
		private async void grdInstruments_FilterChanged(object sender, VirtualGridEventArgs e)
		{

			if (e.ViewInfo != grdInstruments.MasterViewInfo)
			{
				bool isNewFilter = false;
				// Unlike Filtering, this copy runs on the UI thread.
				var filter = DeepCopy(_fileColumnFilter);
				Clean();
				_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary = filter[e.ViewInfo.ParentRowIndex].FileDictionary;
				var dict = _filedataFilter[0].FileDictionary;
				foreach (var descriptor in e.ViewInfo.FilterDescriptors)
				{
					var file = _filedataFilter[e.ViewInfo.ParentRowIndex];
					if (descriptor is CompositeFilterDescriptor)
					{
						List<Dictionary<string, ValueAndTalnetorProperty>> dictionaries = new List<Dictionary<string, ValueAndTalnetorProperty>>();
						foreach (var childdescriptor in ((CompositeFilterDescriptor)descriptor).FilterDescriptors)
						{

							switch (childdescriptor.Operator)
							{
								case FilterOperator.Contains:
									dictionaries.AddRange(file.FileDictionary.AsParallel().Where(x => x[childdescriptor.PropertyName].Value.Contains(Convert.ToString(childdescriptor.Value))).ToList());


									break;
								case FilterOperator.NotContains:
									dictionaries.AddRange(file.FileDictionary.AsParallel().Where(x => !x[childdescriptor.PropertyName].Value.Contains(Convert.ToString(childdescriptor.Value))).ToList());
									break;
								case FilterOperator.StartsWith:
									dictionaries.AddRange(file.FileDictionary.AsParallel().Where(x => x[childdescriptor.PropertyName].Value.StartsWith(Convert.ToString(childdescriptor.Value))).ToList());
									break;
								case FilterOperator.EndsWith:
									dictionaries.AddRange(file.FileDictionary.AsParallel().Where(x =>x[childdescriptor.PropertyName].Value.EndsWith(Convert.ToString(childdescriptor.Value))).ToList());
									break;
								case FilterOperator.IsEqualTo:
									dictionaries.AddRange(file.FileDictionary.AsParallel().Where(x => x[childdescriptor.PropertyName].Value == Convert.ToString(childdescriptor.Value)).ToList());
									break;
								case FilterOperator.IsNotEqualTo:
									dictionaries.AddRange(file.FileDictionary.AsParallel().Where(x => x[childdescriptor.PropertyName].Value != Convert.ToString(childdescriptor.Value)).ToList());
									break;
								case FilterOperator.IsNull:
									dictionaries.AddRange(file.FileDictionary.AsParallel().Where(x => string.IsNullOrWhiteSpace(x[childdescriptor.PropertyName].Value)).ToList());
									break;
								case FilterOperator.IsNotNull:
									dictionaries.AddRange(file.FileDictionary.AsParallel().Where(x => !string.IsNullOrWhiteSpace(x[childdescriptor.PropertyName].Value)).ToList());
									break;
							}
						}
						file.FileDictionary = dictionaries.Distinct(_comparer).ToList();

					}
					else
					{
						switch (descriptor.Operator)
						{
							case FilterOperator.Contains:
								file.FileDictionary = file.FileDictionary.AsParallel().Where(x => x[descriptor.PropertyName].Value.Contains(Convert.ToString(descriptor.Value))).ToList();

								break;
							case FilterOperator.NotContains:
								file.FileDictionary = file.FileDictionary.AsParallel().Where(x => !x[descriptor.PropertyName].Value.Contains(Convert.ToString(descriptor.Value))).ToList();
								break;
							case FilterOperator.StartsWith:
								file.FileDictionary = file.FileDictionary.AsParallel().Where(x => x[descriptor.PropertyName].Value.StartsWith(Convert.ToString(descriptor.Value))).ToList();
								break;
							case FilterOperator.EndsWith:
								file.FileDictionary = file.FileDictionary.AsParallel().Where(x => x[descriptor.PropertyName].Value.EndsWith(Convert.ToString(descriptor.Value))).ToList();
								break;
							case FilterOperator.IsEqualTo:
								file.FileDictionary = file.FileDictionary.AsParallel().Where(x => x[descriptor.PropertyName].Value == Convert.ToString(descriptor.Value)).ToList();
								break;
							case FilterOperator.IsNotEqualTo:
								file.FileDictionary = file.FileDictionary.AsParallel().Where(x => x[descriptor.PropertyName].Value != Convert.ToString(descriptor.Value)).ToList();
								break;
							case FilterOperator.IsNull:
								file.FileDictionary = file.FileDictionary.AsParallel().Where(x => string.IsNullOrWhiteSpace(x[descriptor.PropertyName].Value)).ToList();
								break;
							case FilterOperator.IsNotNull:
								file.FileDictionary = file.FileDictionary.AsParallel().Where(x => !string.IsNullOrWhiteSpace(x[descriptor.PropertyName].Value)).ToList();
								break;
						}
					}
				}

				// An empty result gets a blank placeholder record and skips the Talnetor recheck.
				// Any other filtered result is rechecked against Talnetor for the date range in
				// the text boxes.
				if (_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary.Count == 0)
				{
					isNewFilter = true;
					var fileDictionary = new Dictionary<string, ValueAndTalnetorProperty>();
					_filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary.Add(fileDictionary);
					foreach (string order in _properties)
					{
						fileDictionary.Add(order, new ValueAndTalnetorProperty(""));
					}

					fileDictionary["CheckBox"].Value = "False";
				}
				e.ViewInfo.RowCount = _filedataFilter[e.ViewInfo.ParentRowIndex].FileDictionary.Count;
				if (e.ViewInfo.FilterDescriptors.Count > 0 && !isNewFilter)
				{
					await getInformationfromTalnetorStart(_txtInitialDate.Text, _txtFinalDate.Text);
				}
			}

		}

		/// <summary>
		/// Supplies drop-down editors for the mapped TransactionType and InstrumentType columns.
		/// The first item is the value at the same file and row index in the snapshot, followed by
		/// the allowed values from the service. Only the transaction-type editor sets _editing, so
		/// instrument-type edits take the plain store path in CellValuePushed.
		/// </summary>
		private void grdInstruments_EditorRequired(object sender, VirtualGridEditorRequiredEventArgs e)
		{
			if (Definitions != null && Definitions.Count > 0)
			{

				if (e.RowIndex >= 0)
				{
					if (_transactionTypeFileProperty != null && e.ColumnIndex == _properties.IndexOf(_transactionTypeFileProperty))
					{
						_columnRow = e.ColumnIndex.ToString() + " " + e.RowIndex.ToString();
						_editing = true;
						var Transactions = new List<string>();
						Transactions.Add(_filedataFilterCopy[e.ViewInfo.ParentRowIndex].FileDictionary[e.RowIndex][_properties[e.ColumnIndex]].Value);
						Transactions.AddRange(_dictionaryTalnetorPropertyValues["TransactionType"]);

						VirtualGridDropDownListEditor gridDropDownList = new VirtualGridDropDownListEditor();
						var element = gridDropDownList.EditorElement as RadDropDownListEditorElement;
						var c = element.Font;


						element.Font = new Font(c.FontFamily, 10, FontStyle.Bold); ;

						element.DataSource = Transactions;
						e.Editor = gridDropDownList;
					}
					else if (_instrumentTypeFileProperty != null && e.ColumnIndex == _properties.IndexOf(_instrumentTypeFileProperty))
					{
						var Instruments = new List<string>();
						Instruments.Add(_filedataFilterCopy[e.ViewInfo.ParentRowIndex].FileDictionary[e.RowIndex][_properties[e.ColumnIndex]].Value);
						Instruments.AddRange(_dictionaryTalnetorPropertyValues["InstrumentType"]);

						VirtualGridDropDownListEditor gridDropDownList = new VirtualGridDropDownListEditor();
						var element = gridDropDownList.EditorElement as RadDropDownListEditorElement;
						var c = element.Font;


						element.Font = new Font(c.FontFamily, 10, FontStyle.Bold); ;

						element.DataSource = Instruments;
						e.Editor = gridDropDownList;
					}
				}
			}

		}


		private void grdInstruments_ViewInfoPropertyChanged(object sender, VirtualGridViewInfoPropertyChangedEventArgs e)
		{
		}

		private void Definitions_ListChanged(object sender, ListChangedEventArgs e)
		{
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be 
		/// disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup: the grid fills the control, the master view is read-only with no filter
		/// row, and every grid handler of this class is subscribed here.
		/// </summary>
		private void InitializeComponent()
		{
			this.grdInstruments = new Telerik.WinControls.UI.RadVirtualGrid();
			((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
			this.SuspendLayout();
			// 
			// grdInstruments
			// 
			this.grdInstruments.AutoScroll = true;
			this.grdInstruments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdInstruments.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.grdInstruments.Location = new System.Drawing.Point(0, 0);
			this.grdInstruments.Margin = new System.Windows.Forms.Padding(0);
			this.grdInstruments.MasterViewInfo.AllowCellContextMenu = false;
			this.grdInstruments.MasterViewInfo.AllowColumnHeaderContextMenu = false;
			this.grdInstruments.MasterViewInfo.AllowCut = false;
			this.grdInstruments.MasterViewInfo.AllowDelete = false;
			this.grdInstruments.MasterViewInfo.AllowEdit = false;
			this.grdInstruments.MasterViewInfo.AllowMultiColumnSorting = true;
			this.grdInstruments.MasterViewInfo.AllowPaste = false;
			this.grdInstruments.MasterViewInfo.AllowRowResize = true;
			this.grdInstruments.MasterViewInfo.AutoSizeColumnsMode = Telerik.WinControls.UI.VirtualGridAutoSizeColumnsMode.Fill;
			this.grdInstruments.MasterViewInfo.ShowFilterRow = false;
			this.grdInstruments.MasterViewInfo.ShowNewRow = false;
			this.grdInstruments.Name = "grdInstruments";
			this.grdInstruments.SelectionMode = Telerik.WinControls.UI.VirtualGridSelectionMode.FullRowSelect;
			this.grdInstruments.Size = new System.Drawing.Size(747, 331);
			this.grdInstruments.TabIndex = 34;
			this.grdInstruments.ThemeName = "VisualStudio2012Dark";
			this.grdInstruments.UseScrollbarsInHierarchy = true;
			this.grdInstruments.CellValueNeeded += new Telerik.WinControls.UI.VirtualGridCellValueNeededEventHandler(this.grdInstruments_CellValueNeeded);
			this.grdInstruments.CellFormatting += new Telerik.WinControls.UI.VirtualGridCellElementEventHandler(this.grdInstruments_CellFormatting);
			this.grdInstruments.RowExpanding += new Telerik.WinControls.UI.VirtualGridRowExpandingEventHandler(this.grdInstruments_RowExpanding);
			this.grdInstruments.FilterChanged += new Telerik.WinControls.UI.VirtualGridEventHandler(this.grdInstruments_FilterChanged);
			this.grdInstruments.CreateCellElement += new Telerik.WinControls.UI.VirtualGridCreateCellEventHandler(this.grdInstruments_CreateCellElement);
			this.grdInstruments.EditorRequired += new Telerik.WinControls.UI.VirtualGridEditorRequiredEventHandler(this.grdInstruments_EditorRequired);
			this.grdInstruments.CellValuePushed += new Telerik.WinControls.UI.VirtualGridCellValuePushedEventHandler(this.grdInstruments_CellValuePushed);
			this.grdInstruments.ViewInfoPropertyChanged += new Telerik.WinControls.UI.VirtualGridViewInfoPropertyChangedEventHandler(this.grdInstruments_ViewInfoPropertyChanged);
			this.grdInstruments.QueryHasChildRows += new Telerik.WinControls.UI.VirtualGridQueryHasChildRowsEventHandler(this.grdInstruments_QueryHasChildRows);
			// 
			// CustodialDataWatchVirtualGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grdInstruments);
			this.Name = "CustodialDataWatchVirtualGrid";
			this.Size = new System.Drawing.Size(747, 331);
			((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
			this.ResumeLayout(false);
		}

	}



}
