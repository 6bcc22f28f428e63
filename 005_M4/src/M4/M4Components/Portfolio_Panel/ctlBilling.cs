/*
 * Loads account fee calculations, performance fee calculations and CRM2 statements from the web
 * service and shows them as three tree roots, each grouped by year and then month. LoadStructure
 * must run first: it fills the shared lists (_accountFeeCalculation, _dates, _nodesFile and the
 * performance and CRM2 counterparts), and the edit dialogs receive these same list objects to
 * update. Right-click menus are chosen by each node's Tag string. The handlers then edit or delete
 * entries, build a CRM2 statement from the checked fee nodes, or export Excel workbooks on a
 * worker thread. Check changes cascade down to children and up to parents, and the whole cascade
 * runs inside one tree update batch.
 */
using M4.Trading.Forms;
using CommonObjects;
using CsvHelper;
using CsvHelper.Configuration;
using CutomUI;
using M4.FormulasService;
using M4.M4Components.Portfolio_Panel.Helpers;
using M4.M4Components.Portfolio_Panel.Helpers.Billing;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using M4.Properties;
using NLog;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Web.Services.Description;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Localization;
using M4.Common;
using System.Threading;

namespace M4.M4Components.Portfolio_Panel
{
    public partial class ctlBilling : UserControl
    {
		#region Temp Class
		/// <summary>
		/// One row of account fee statement data, read by XmlSerializer from the web service reply.
		/// ExportXlsx splits Portfolio on '-' and uses the fourth part as the workbook key, so
		/// Portfolio needs at least four dash-separated parts. The management fields fill section 3
		/// of the worksheet and the custody fields fill section 4.
		/// </summary>
		public class AccountFeeCalculationStatementRow
		{
			public string Portfolio;
			public string Account;
			public string FeeSheet;
			public int Invoice;
			public DateTime StatementDate;
			public decimal ManagementFeeValue;
			public decimal MgmtFeeGST;
			public decimal MgmtFeeHST;
			public decimal MgmtFeeQST;
			public decimal MgmtFeeTotal;
			public decimal CustodyFeeValue;
			public decimal CustFeeGST;
			public decimal CustFeeHST;
			public decimal CustFeeQST;
			public decimal CustFeeTotal;
        }

		/// <summary>
		/// One performance fee row per portfolio, read by XmlSerializer. ExportXlsx groups these by
		/// the same fourth dash-separated part of Portfolio. Each group becomes a dictionary keyed
		/// by the full Portfolio, so a portfolio may appear only once per reply. The values fill
		/// the topline and the performance fee sections.
		/// </summary>
		public class PerformanceFeeStatementRow
		{
			public string Portfolio;
			public string Account;
			public DateTime StatementFrom;
			public DateTime StatementTo;
			public decimal StartValue;
			public decimal EndValue;
			public decimal MWR;
			public decimal TWR;
			public string FeeSheet;
			public int Invoice;
			public decimal GST;
			public decimal HST;
			public decimal QST;
			public decimal Total;
		}

		/// <summary>
		/// Header record of a CRM2 statement. It is serialized whole for SaveCRM2Statements and
		/// EditCRM2Statements. CRM2StatementID is zero until the save reply supplies the new id.
		/// </summary>
		public class CRM2Statement
		{
			public int CRM2StatementID { get; set; }
			public string Name { get; set; }
			public DateTime Date { get; set; }
			public string Note { get; set; }
        }

		/// <summary>
		/// Links one fee calculation to a statement. With Type 1, FeeID matches
		/// AccountFeeCalculation.FeeCalculationID; otherwise it matches
		/// PerformanceFeeCalculationID. Name is the fee date as dd/MM/yyyy and becomes the leaf
		/// text under the statement node.
		/// </summary>
		public class CRM2StatementRow
		{
			public int CRM2StatementDefinitionID { get; set; }
			public int CRM2StatementID { get; set; }
			public int FeeID { get; set; }
			public int Type { get; set; } // 1 - accountFeeCalculation 2 - performanceFeeCalculation
			public string Name { get; set; }
		}
		#endregion

		#region Property
		private const string TEMP_DIRECTORY = "CustodianFiles";

		public bool AllowCheckFolders = false;
		private readonly Action _btnShowPdfClick;
		/// <summary>
		/// Nodes currently expanded, kept by trvStructure_NodeExpandedChanged and cleared when the
		/// tree is rebuilt.
		/// </summary>
		private readonly List<RadTreeNode> _expandedNodes = new List<RadTreeNode>();
		/// <summary>
		/// Nodes currently checked, in the order they were checked. mnuCreateCRM2Report_Click reads
		/// it to find the selected fee calculations. While ancestors are being unchecked the check
		/// handler is detached, so those removals are made by hand.
		/// </summary>
		private readonly List<RadTreeNode> _checkedNodes = new List<RadTreeNode>();

		/// <summary>
		/// Nodes that carry DirectoryFont, so a font size change can be reapplied to each of them.
		/// </summary>
		private readonly List<ExxNode> directoryNodes = new List<ExxNode>();
		private List<TicketAndNode> _ticketAndNodes = new List<TicketAndNode>();

		/// <summary>
		/// Date formats tried in list order when a date is read from a file name. The first format
		/// that parses wins.
		/// </summary>
		private List<string> _dateFormats = new List<string>();
		/// <summary>
		/// Bold form of the tree font. It is used for the three library roots and for directory
		/// nodes, and it is rebuilt when the font size changes.
		/// </summary>
		private Font DirectoryFont;
		/// <summary>
		/// Path last handled by btnShowPdf_Click. A second click on the same checked file does not
		/// download it again.
		/// </summary>
		private string _currentDocument;

		private Dictionary<string, string> _nameOFDirectory = new Dictionary<string, string>();
		private Dictionary<string, string> _nameOFDirectoryReverse = new Dictionary<string, string>();

		/// <summary>
		/// Stays null until LoadStructure assigns it, and LoadStructure returns early once it is
		/// non-null, so it doubles as the loaded flag. The same list object is passed to the
		/// account fee dialogs, which add to it and edit it.
		/// </summary>
		private List<AccountFeeCalculation> _accountFeeCalculation;
		/// <summary>
		/// Same role for performance fee calculations. The list is shared by reference with every
		/// PerformanceFeeDialog opened here.
		/// </summary>
		private List<PerformanceFeeDialog.PerformanceFeeCalculation> _performanceFeeCalculationList;

		/// <summary>
		/// Raised when a childless node tagged "ticket" is checked or unchecked.
		/// </summary>
		public event Action CheckedFilesUpdated;
		/// <summary>
		/// Raised by LoadStructure when the server returns no CRM2 statements.
		/// </summary>
		public event Action DeletePage;

		private List<RadTreeNode> _loadingNodes = new List<RadTreeNode>();
		/// <summary>
		/// File type definitions whose Name is matched as a prefix of file names in
		/// DirectoryToNodes. It must be assigned before that method runs.
		/// </summary>
		private List<FileType> _fileTypes;

		/// <summary>
		/// Passed through to PerformanceFeeDialog.
		/// </summary>
		public List<CustodialDataPath> CustodialDataPathes { get; set; }

		public int? MaxCheckedFileNodes = 1;

		private string _typeName;

		private RICToDataFeedDialog ricToDataFeedDialog;
		private RICToCustodianDialog ricToCustodianDialog;

		private List<Trade> _trades;
		private List<TradeAllocation> _allocations;

		private Regex _regex = new Regex(@"^\d$", RegexOptions.Compiled);
		/// <summary>
		/// Date of each account fee calculation, added in tree order. It is handed to the dialogs,
		/// and deletion removes one matching entry. Duplicate dates are allowed, and List.Remove
		/// drops the first equal value.
		/// </summary>
		private List<DateTime> _dates = new List<DateTime>();
		/// <summary>
		/// Leaf nodes of the account fee library. mnuEditFee_Click finds a fee's node here by its
		/// generated name.
		/// </summary>
		private List<ExxNode> _nodesFile = new List<ExxNode>();

		/// <summary>
		/// Dates of the performance fee calculations, shared with PerformanceFeeDialog in the same
		/// way as _dates.
		/// </summary>
		private List<DateTime> _datesPerf = new List<DateTime>();
		/// <summary>
		/// Leaf nodes of the performance fee library. mnuEditFee_Click matches them by the
		/// calculation's Name.
		/// </summary>
		private List<ExxNode> _nodesFilePerf = new List<ExxNode>();

		/// <summary>
		/// Root node of the CRM2 statements, which ends up as the third root. CreateCRM2Statement
		/// attaches year and month nodes under it, including for statements created after the first
		/// load.
		/// </summary>
		private ExxNode _tempNodeCRM2Statements;

		/// <summary>
		/// Row leaf nodes of all CRM2 statements. They are passed to the fee dialogs, and the rows
		/// of a statement are removed here when that statement is deleted.
		/// </summary>
		private List<ExxNode> _nodesCRM2Statements = new List<ExxNode>();
		/// <summary>
		/// Cached statement headers. Creating or deleting a statement keeps this list in step with
		/// the server.
		/// </summary>
		private List<CRM2Statement> _CRM2Statements = new List<CRM2Statement>();
		/// <summary>
		/// Cached statement rows. Edit and delete handlers search them to see whether a fee
		/// calculation is used by a statement.
		/// </summary>
		private List<CRM2StatementRow> _CRM2StatementRows = new List<CRM2StatementRow>();

		/// <summary>
		/// Passed into each PerformanceFeeDialog when it is constructed.
		/// </summary>
		private bool _isPerformanceFeeDataEnabled = false;

		/// <summary>
		/// Node whose check change started the current cascade. Only that outermost handler call
		/// opens and closes the tree update batch; the nested calls it triggers leave the batch
		/// alone.
		/// </summary>
		private ExxNode _firstCheckedNode = null;
		#endregion

		#region Main
		/// <summary>
		/// Creates the designer controls and then prepares the bold font. It gives the tree a
		/// 32-bit image list whose index 0 is a closed folder icon, which DirectoryToNodes uses for
		/// directory nodes. It fills the search mode list from the SearchMode enum and replaces the
		/// designer tooltips with real ones.
		/// </summary>
		public ctlBilling()
        {
            InitializeComponent();
            // The field has no initializer, so this branch runs on every construction.
            if (DirectoryFont == null)
            {
                DirectoryFont = new Font(trvStructure.Font, FontStyle.Bold);
            }
            trvStructure.ImageList = new ImageList
            {
                ColorDepth = ColorDepth.Depth32Bit
            };
            trvStructure.ImageList.Images.Add(IconHelper.GetFolderIcon(IconHelper.IconSize.Small, IconHelper.FolderType.Closed, @"C:\Windows"));

            // btnSearch_Click casts SelectedIndex straight to SearchMode, so the item order here
            // must match the enum's numeric values.
            List<string> enumSources = EnumHelper.GetEnumSources(typeof(SearchMode));
            cmbSearchMode.Items.Clear();
            cmbSearchMode.Items.AddRange(enumSources);
            // Selecting the first item keeps the cast in btnSearch_Click away from -1.
            cmbSearchMode.SelectedIndex = 0;

            // These texts overwrite the tooltip text set in InitializeComponent.
            btnStakeHoldersSetup.ButtonElement.ToolTipText = "Stakeholders setup";
            btnSettlersSetup.ButtonElement.ToolTipText = "Settlers setup";
            btnFeeSplitsSetup.ButtonElement.ToolTipText = "Fee Splits setup";
            btnSalesTaxDialog.ButtonElement.ToolTipText = "Sales Tax Dialog";
            btnUploadData.ButtonElement.ToolTipText = "Upload Data";
			btnAccountFeeCalculation.ButtonElement.ToolTipText = "Account Fee Calculation Dialog";
			btnFeeSplitsReportDialog.ButtonElement.ToolTipText = "Fee Splits Report Dialog";
            btnPerformanceFeeDialog.ButtonElement.ToolTipText = "Performance Fee Dialog";
		}
        #endregion

		#region Events
		/// <summary>
		/// Folder CustodianFiles under MyDocuments. The folder is created when missing on every
		/// read, so callers can write into it without checking.
		/// </summary>
		public string NewsLetterStoreTempPath
		{
			get
			{
				string text = Path.Combine(PathConstants.MyDocuments, "CustodianFiles");
				Utils.CreateDirectoryIfNotExist(text);
				return text;
			}
		}

		/// <summary>
		/// Enable all settings for PerformanceFeeDialog
		/// </summary>
		public void btnPerformanceFeeDialogEnabled(bool Enabled)
		{
			// Only dialogs opened after this call see the new value, because the flag is copied
			// into each PerformanceFeeDialog when it is constructed.
			_isPerformanceFeeDataEnabled = true;
		}

		/// <summary>
		/// Builds the whole tree once. It moves itself onto the UI thread, downloads four XML lists
		/// and deserializes them. It then builds the account fee, performance fee and CRM2 roots,
		/// each grouped by year and month.
		/// </summary>
		public void LoadStructure()
		{
			if (InvokeRequired)
			{
				try
				{
					// Invoke runs the method synchronously on the UI thread, and the return stops
					// this thread from running the body a second time. If Invoke throws, the load
					// is silently skipped.
					Invoke(new Action(LoadStructure));
					return;
				}
				catch (Exception) { return; }

			}

			// Repeated calls do nothing once the fee list exists. If the download throws before
			// the list is assigned, it stays null, so a later call tries again.
			if (_accountFeeCalculation != null) return;

			// Repainting is suspended while the tree is rebuilt; the matching EndUpdate is in its
			// own try block at the end.
			trvStructure.BeginUpdate();
			trvStructure.Nodes.Clear();

			trvStructure.ShowNodeToolTips = true;

			// The old nodes are discarded, so every list that tracks them is cleared first.
			directoryNodes.Clear();
			_expandedNodes.Clear();
			_checkedNodes.Clear();

			try
			{
				try
				{
					byte[] dataFeeCalculation, dataPerfFeeCalculation, dataCRM2StatementsCalculation, dataCRM2StatementDefinitionsCalculation;
					// One service instance serves all four calls, and each call is keyed by the
					// current user's database name.
					using (var webService = new FormulasService.Service())
					{
						dataFeeCalculation = webService.GetPortfolioFeeCalculations(frmMain.GInstance.UserDataBaseName);
						dataPerfFeeCalculation = webService.GetPerfFeeCalculations(frmMain.GInstance.UserDataBaseName);
						dataCRM2StatementsCalculation = webService.GetCRM2Statements(frmMain.GInstance.UserDataBaseName);
						dataCRM2StatementDefinitionsCalculation = webService.GetCRM2StatementDefinitions(frmMain.GInstance.UserDataBaseName);
					}

					// A null reply becomes an empty list. That still marks the data as loaded, so
					// the next call returns at once.
					if (dataFeeCalculation != null)
					{
						using (MemoryStream stream = new MemoryStream(dataFeeCalculation))
						{
							stream.Position = 0;
							XmlSerializer serializer = new XmlSerializer(typeof(List<AccountFeeCalculation>));
							_accountFeeCalculation = (List<AccountFeeCalculation>)serializer.Deserialize(stream);
						}
					}
					else
					{
						_accountFeeCalculation = new List<AccountFeeCalculation>();
					}

					if (dataPerfFeeCalculation != null)
					{
						using (MemoryStream stream = new MemoryStream(dataPerfFeeCalculation))
						{
							stream.Position = 0;
							XmlSerializer serializer = new XmlSerializer(typeof(List<PerformanceFeeDialog.PerformanceFeeCalculation>));
							_performanceFeeCalculationList = (List<PerformanceFeeDialog.PerformanceFeeCalculation>)serializer.Deserialize(stream);
						}
					}
					else
					{
						_performanceFeeCalculationList = new List<PerformanceFeeDialog.PerformanceFeeCalculation>();
					}

					// For statements and their rows a null reply keeps the previous lists, which
					// start empty.
					if (dataCRM2StatementsCalculation != null)
					{
						using (MemoryStream stream = new MemoryStream(dataCRM2StatementsCalculation))
						{
							stream.Position = 0;
							XmlSerializer serializer = new XmlSerializer(typeof(List<CRM2Statement>));
							_CRM2Statements = (List<CRM2Statement>)serializer.Deserialize(stream);
						}
					}

					if (dataCRM2StatementDefinitionsCalculation != null)
					{
						using (MemoryStream stream = new MemoryStream(dataCRM2StatementDefinitionsCalculation))
						{
							stream.Position = 0;
							XmlSerializer serializer = new XmlSerializer(typeof(List<CRM2StatementRow>));
							_CRM2StatementRows = (List<CRM2StatementRow>)serializer.Deserialize(stream);
						}
					}
				}
				catch (Exception e)
				{
					frmMain.GInstance.WriteOutput(e);
				}

				// Account fee root, which becomes the first root. btnAccountFeeCalculation_Click
				// passes it to the dialog as the place for new entries.
				ExxNode nodeP = new ExxNode("AccountFeeCalculation Library", InstrumentPanelEntityType.Custom)
				{
					Font = DirectoryFont,
					CheckType = CheckType.CheckBox,
					Image = Resources.LiveData_DefaultLists,
					Tag = "custom"
				};
				// Row height is the icon height plus 6 pixels so the image is not clipped.
				nodeP.ItemHeight = nodeP.Image.Height + 6;

				// Performance fee root, which becomes the second root and is used by
				// btnPerformanceFeeDialog_Click.
				ExxNode nodePerf = new ExxNode("PerformanceFee Library", InstrumentPanelEntityType.Custom)
				{
					Font = DirectoryFont,
					CheckType = CheckType.CheckBox,
					Image = Resources.LiveData_DefaultLists,
					Tag = "custom"
				};
				nodePerf.ItemHeight = nodePerf.Image.Height + 6;
				nodePerf.Visible = true;

				// Its Tag "CRM2 Statements" makes a right-click show the create-statement menu. It
				// is kept in a field so statements created later can be attached under it.
				_tempNodeCRM2Statements = new ExxNode("CRM2 Statements", InstrumentPanelEntityType.Custom)
				{
					Font = DirectoryFont,
					CheckType = CheckType.CheckBox,
					Image = Resources.LiveData_DefaultLists,
					Tag = "CRM2 Statements"
				};
				_tempNodeCRM2Statements.ItemHeight = _tempNodeCRM2Statements.Image.Height + 6;
				_tempNodeCRM2Statements.Visible = true;

				if (_accountFeeCalculation != null && _accountFeeCalculation.Count > 0)
				{
					// The list is sorted by ascending Date. Year nodes, month nodes and leaves are
					// therefore added in date order, e.g. a January fee comes before a March fee
					// of the same year.
					_accountFeeCalculation.Sort((x, y) => x.Date > y.Date ? 1 : -1);
					foreach(var fl in _accountFeeCalculation)
					{
						// Leaf text is the invariant date plus a suffix, e.g. 15 Mar 2023 gives
						// "2023/03/15 Management Fees". mnuEditFee_Click rebuilds this exact
						// string to find the node by Name, so both formats must stay identical.
						ExxNode node = new ExxNode(fl.Date.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + " Management Fees", InstrumentPanelEntityType.Symbol)
						{			
							ImageIndex = trvStructure.ImageList.Images.Count + 2,
							Tag = "accountFeeCalculation",
							CheckType = CheckType.RadioButton,
							data = fl
						};
						// Each leaf is recorded so dialogs and mnuEditFee_Click can reach it
						// without walking the tree.
						_nodesFile.Add(node);

						DateTime date = fl.Date;
						_dates.Add(date);

						// The month node is built in advance but attached only when the year has
						// no node for that month yet. Its name comes from casting the month number
						// to the Month enum.
						ExxNode nodeM = new ExxNode("" + ((Month)date.Month), InstrumentPanelEntityType.ConstNode)
						{
							CheckType = CheckType.CheckBox,
							Tag = "month"
						};

						// Every node is added twice: to Childs, the ExxNode list that lookups and
						// check cascades read, and to Nodes, which the tree displays. Year nodes
						// are found by comparing Name with the year string.
						ExxNode nodeY = nodeP.Childs.FirstOrDefault(x => x.Name == date.Year.ToString());
						if (nodeY != null)
						{
							ExxNode existingMonthNode = nodeY.Childs.FirstOrDefault(x => x.Name == "" + ((Month)date.Month));
							if (existingMonthNode != null)
							{
								existingMonthNode.Childs.Add(node);
								existingMonthNode.Nodes.Add(node);
							}
	                        else
	                        {
								nodeY.Childs.Add(nodeM);
								nodeM.Childs.Add(node);

								nodeY.Nodes.Add(nodeM);
								nodeM.Nodes.Add(node);
							}
						}
						else
						{
							// First fee of a year: a new year node, month node and leaf are linked
							// in one chain.
							ExxNode newYearNode = new ExxNode(date.Year.ToString(), InstrumentPanelEntityType.ConstNode)
							{
								CheckType = CheckType.CheckBox,
								Tag = "year"
							};

							nodeP.Childs.Add(newYearNode);
							newYearNode.Childs.Add(nodeM);
							nodeM.Childs.Add(node);

							nodeP.Nodes.Add(newYearNode);
							newYearNode.Nodes.Add(nodeM);
							nodeM.Nodes.Add(node);
	                    }
	                }
	            }

				// Performance entries are not sorted, so they appear in the order the server
				// returned them. The leaf text is the calculation's Name.
				if (_performanceFeeCalculationList != null && _performanceFeeCalculationList.Count > 0)
	            {
					foreach(PerformanceFeeDialog.PerformanceFeeCalculation fl in _performanceFeeCalculationList)
	                {
						ExxNode node = new ExxNode(fl.Name, InstrumentPanelEntityType.Symbol)
						{	
							ImageIndex = trvStructure.ImageList.Images.Count + 2,
							Tag = "performanceFeeCalculation",
							CheckType = CheckType.RadioButton,
							data = fl
						};
						_nodesFilePerf.Add(node);

						DateTime date = fl.Date;
						_datesPerf.Add(date);

						ExxNode nodeM = new ExxNode("" + ((Month)date.Month), InstrumentPanelEntityType.ConstNode)
						{
							CheckType = CheckType.CheckBox,
							Tag = "month"
						};

						ExxNode nodeY = nodePerf.Childs.FirstOrDefault(x => x.Name == date.Year.ToString());
						if (nodeY != null)
						{
							ExxNode existingMonthNode = nodeY.Childs.FirstOrDefault(x => x.Name == "" + ((Month)date.Month));
							if (existingMonthNode != null)
							{
								existingMonthNode.Childs.Add(node);
								existingMonthNode.Nodes.Add(node);
							}
							else
							{
								nodeY.Childs.Add(nodeM);
								nodeM.Childs.Add(node);

								nodeY.Nodes.Add(nodeM);
								nodeM.Nodes.Add(node);
							}
						}
						else
						{
							ExxNode newYearNode = new ExxNode(date.Year.ToString(), InstrumentPanelEntityType.ConstNode)
							{
								CheckType = CheckType.CheckBox,
								Tag = "year"
							};

							nodePerf.Childs.Add(newYearNode);
							newYearNode.Childs.Add(nodeM);
							nodeM.Childs.Add(node);

							nodePerf.Nodes.Add(newYearNode);
							newYearNode.Nodes.Add(nodeM);
							nodeM.Nodes.Add(node);
						}
					}
	            }

				// Each statement is placed under its own year and month. It receives only the rows
				// whose statement id matches, taken from the full row list.
				if (_CRM2Statements != null && _CRM2Statements.Count > 0)
				{
					foreach (var fl in _CRM2Statements)
					{
						CreateCRM2Statement(fl, _CRM2StatementRows);
					}
				}
	            else
	            {
					DeletePage?.Invoke();
				}

				// This order fixes root index 0 for account fees, 1 for performance fees and 2 for
				// CRM2 statements. The add buttons and mnuEditCRM2Report_Click index the roots by
				// these numbers.
				trvStructure.Nodes.Add(nodeP);
				trvStructure.Nodes.Add(nodePerf);
				trvStructure.Nodes.Add(_tempNodeCRM2Statements);
			}
			catch (Exception ex)
			{
				// Errors while building the tree are logged. The roots may then be missing from
				// the tree.
				frmMain.GInstance.WriteOutput(ex);
			}

			try
			{
				// Closes the update batch opened above. If EndUpdate throws here, it is queued
				// again on the tree's own thread.
				trvStructure.EndUpdate();
			}
			catch (Exception)
			{
				trvStructure.BeginInvoke(new MethodInvoker(() => trvStructure.EndUpdate()));
			}
		}

		/// <summary>
		/// Adds a statement node to the CRM2 root under the year and month of its Date. Under the
		/// statement it places two fixed nodes, "Management Fee Report" and "Performance Fee
		/// Report". Each row of this statement becomes a leaf under one of them. The row list is
		/// filtered by statement id, so callers may pass either all rows or only the new ones.
		/// </summary>
		private void CreateCRM2Statement(CRM2Statement CRM2Statement, List<CRM2StatementRow> CRM2StatementRows)
		{
			ExxNode node = new ExxNode(CRM2Statement.Name, InstrumentPanelEntityType.Custom)
			{
				CheckType = CheckType.CheckBox,
				Tag = "CRM2Statement",
				data = CRM2Statement
			};

			DateTime date = CRM2Statement.Date;

			ExxNode nodeM = new ExxNode("" + ((Month)date.Month), InstrumentPanelEntityType.ConstNode)
			{
				CheckType = CheckType.CheckBox,
				Tag = "month"
			};

			// Year and month grouping works exactly as in LoadStructure, matched by Name in
			// Childs.
			ExxNode nodeY = _tempNodeCRM2Statements.Childs.FirstOrDefault(x => x.Name == date.Year.ToString());
			if (nodeY != null)
			{
				ExxNode existingMonthNode = nodeY.Childs.FirstOrDefault(x => x.Name == "" + ((Month)date.Month));
				if (existingMonthNode != null)
				{
					existingMonthNode.Childs.Add(node);
					existingMonthNode.Nodes.Add(node);
				}
				else
				{
					nodeY.Childs.Add(nodeM);
					nodeM.Childs.Add(node);

					nodeY.Nodes.Add(nodeM);
					nodeM.Nodes.Add(node);
				}
			}
			else
			{
				ExxNode newYearNode = new ExxNode(date.Year.ToString(), InstrumentPanelEntityType.ConstNode)
				{
					CheckType = CheckType.CheckBox,
					Tag = "year"
				};

				_tempNodeCRM2Statements.Childs.Add(newYearNode);
				newYearNode.Childs.Add(nodeM);
				nodeM.Childs.Add(node);

				_tempNodeCRM2Statements.Nodes.Add(newYearNode);
				newYearNode.Nodes.Add(nodeM);
				nodeM.Nodes.Add(node);
			}

			// The Tags of these two grouping nodes match no case in the right-click handler, so
			// they show no menu.
			ExxNode nodeReport = new ExxNode("Management Fee Report", InstrumentPanelEntityType.Custom)
			{
				CheckType = CheckType.CheckBox,
				Tag = "Management Fee Report"
			};
			ExxNode nodePerf = new ExxNode("Performance Fee Report", InstrumentPanelEntityType.Custom)
			{
				CheckType = CheckType.CheckBox,
				Tag = "Performance Fee Report"
			};

			node.Childs.Add(nodeReport);
			node.Childs.Add(nodePerf);

			node.Nodes.Add(nodeReport);
			node.Nodes.Add(nodePerf);

			foreach (CRM2StatementRow CRM2StatementRow in CRM2StatementRows.Where(x => x.CRM2StatementID == CRM2Statement.CRM2StatementID))
			{
				ExxNode rowNode = new ExxNode(CRM2StatementRow.Name, InstrumentPanelEntityType.Symbol)
				{
					Tag = "CRM2StatementRow",
					data = CRM2StatementRow
				};

				// Type 1 rows go under the management report. Any other type, including Type 2
				// from mnuCreateCRM2Report_Click, goes under the performance report.
				if (CRM2StatementRow.Type == 1)
				{
					nodeReport.Childs.Add(rowNode);
					nodeReport.Nodes.Add(rowNode);
				}	
				else
                {
					nodePerf.Childs.Add(rowNode);
					nodePerf.Nodes.Add(rowNode);
                }

				// Only row leaves are tracked here, not the statement node or the two report
				// nodes.
				_nodesCRM2Statements.Add(rowNode);
			}
		}

		/// <summary>
		/// Turns a DirectoryData tree into ExxNodes, filling only the Childs lists. A directory
		/// that has subdirectories recurses into them. A leaf directory lists its files under year
		/// and month nodes when a date can be read from the file name, and directly otherwise.
		/// </summary>
		private void DirectoryToNodes(DirectoryData directory, ExxNodeList nodes)
        {
			if (directory == null || nodes == null) return;

			// Because of the else-if, a directory with both subdirectories and files yields only
			// the subdirectories.
			if (directory.ChildDirectories != null && directory.ChildDirectories.Count > 0)
			{
				foreach (var dir in directory.ChildDirectories)
				{
					// ImageIndex 0 is the folder icon added in the constructor.
					ExxNode node = new ExxNode(dir.Name, InstrumentPanelEntityType.Directory)
					{
						Font = DirectoryFont,
						ImageIndex = 0,	
						Tag = "d",
						CheckType = CheckType.CheckBox
					};
					// Registered so numFontSize_ValueChanged can update its font later.
					directoryNodes.Add(node);
					// The children are built before the node is added to its parent list.
					DirectoryToNodes(dir, node.Childs);
					nodes.Add(node);
				}
			}
			else if (directory.Files != null && directory.Files.Count > 0)
			{
				// Sorts the caller's Files list in place, so file leaves appear in name order.
				directory.Files.Sort();
				foreach (var file in directory.Files)
				{
					// The icon is chosen by substring, so "txt" anywhere in the name wins over
					// "csv". Names containing neither get the third image.
					ExxNode node = new ExxNode(file, InstrumentPanelEntityType.Symbol)
					{
						
						ImageIndex = trvStructure.ImageList.Images.Count + 2,
						Tag = "file",
						Image = file.Contains("txt") ? Resources._5_Compliance_Files_TXT : file.Contains("csv") ? Resources._7_Compliance_Files_CSV : Resources._8_Compliance_Files_FLT
					};

					DateTime fileDate = DateTime.MinValue; bool isCorrectDate = false;
					// Candidate types are those whose Name is a prefix of the file name.
					var filesTypes = _fileTypes.Where(x => file.StartsWith(x.Name)).ToArray();
					string s = null;
					// With one candidate, the type name is removed and the first run of digits is
					// taken, e.g. type "POS" and file "POS20230115.csv" give "20230115".
					if (filesTypes != null && filesTypes.Length == 1)
					{
						s = Regex.Match(file.Replace(filesTypes[0].Name, ""), @"\d+").Value;
					}
					else if (filesTypes != null && filesTypes.Length > 1)
					{
						foreach (var fType in filesTypes)
						{
							string dateFormat = _dateFormats.FirstOrDefault(x => fType.FileNameStructure.Contains(x));
							string fileDateString = Regex.Match(file, @"\d+").Value;
							fileDateString = fileDateString.Substring(fileDateString.Length - dateFormat.Length);
							if (file.Replace(fileDateString, "").Split(new char[] { '.', '_', ' ' })[0] == fType.Name)
							{
								s = Regex.Match(file.Replace(fType.Name, ""), @"\d+").Value;
								break;
							}
						}
					}
					else
						s = Regex.Match(file, @"\d+").Value;
					
					foreach (var @dateFormat in _dateFormats)
					{
						// Parsing is exact with the en-US culture, and the first format that
						// succeeds wins.
						if (DateTime.TryParseExact(s, @dateFormat, new CultureInfo("en-US"), DateTimeStyles.None, out fileDate))
						{
							isCorrectDate = true;
							break;
						}
					}

					// Fallback: each '_' or '.' separated part is tried against every format, e.g.
					// "report_15012023.csv" with "ddMMyyyy" parses the part "15012023".
					if (isCorrectDate == false)
					{
						var parts = file.Split(new char[] { '_', '.' });
						foreach (var part in parts)
						{
							foreach (var @dateFormat in _dateFormats)
							{
								if (DateTime.TryParseExact(part, @dateFormat, new CultureInfo("en-US"), DateTimeStyles.None, out fileDate))
								{
									isCorrectDate = true;
									break;
								}
							}

							if (isCorrectDate)
								break;
						}
					}
					
					if (isCorrectDate)
                    {
						ExxNode nodeM = new ExxNode($"" + ((Month)fileDate.Month), InstrumentPanelEntityType.ConstNode)
						{
							CheckType = CheckType.CheckBox,
							Tag = "month"
						};

						// Year nodes are looked up by NotFormattedText in the same list that
						// receives the files, so they sit beside any undated files.
						ExxNode nodeY = nodes.FirstOrDefault(x => x.NotFormattedText == fileDate.Year.ToString());
						if (nodeY != null)
                        {
							ExxNode existingMonthNode = nodeY.Childs.FirstOrDefault(x => x.NotFormattedText == "" + ((Month)fileDate.Month));
							if (existingMonthNode != null)
							{
								existingMonthNode.Childs.Add(node);
							}
							else
							{
								nodeY.Childs.Add(nodeM);
								nodeM.Childs.Add(node);
							}
						}
						else
                        {					
							ExxNode newYearNode = new ExxNode($"{fileDate.Year}", InstrumentPanelEntityType.ConstNode)
							{
								CheckType = CheckType.CheckBox,
								Tag = "year"
							};

							nodes.Add(newYearNode);
							newYearNode.Childs.Add(nodeM);
							nodeM.Childs.Add(node);
						}
					}	
					else
                    {
						// Files without a readable date are listed directly in the directory.
						nodes.Add(node);
                    }
				}
			}
		}
		#endregion

		#region TreeNodes

		/// <summary>
		/// Before a collapsed node opens, its ExxNode is asked to show its nodes. The child removal
		/// below runs on both expanding and collapsing.
		/// </summary>
		private void trvStructure_NodeExpandedChanging(object sender, RadTreeViewCancelEventArgs e)
		{
			if (!e.Node.Expanded)
			{
				if (e.Node is ExxNode exxNode)
				{
					exxNode.TryShowNodes(true);
				}
			}
			e.Node.Nodes.Remove("...");
		}

		/// <summary>
		/// Keeps _checkedNodes in step with the tree and cascades each check. Checking a node
		/// checks all of its children, and a parent becomes checked once every sibling is checked.
		/// Unchecking a node unchecks its children and every checked ancestor. Setting Checked on
		/// another node raises this handler again, and that is how the cascade reaches
		/// grandchildren.
		/// </summary>
		private void trvPortfolios_CheckedChanged(object sender, TreeNodeCheckedEventArgs e)
		{
			if (!(e.Node is ExxNode exxNode)) return;

			if (e.Node.Checked)
			{
				_checkedNodes.Add(e.Node);
			}
			else
			{
				_checkedNodes.Remove(e.Node);
			}
			
			// A ticket node is a leaf tagged "ticket". The Tag must not be null, because ToString
			// is called on it.
			bool isTicketNode = exxNode.Childs.Count == 0 && exxNode.Tag.ToString() == "ticket";

			if (isTicketNode && CheckedFilesUpdated != null)
				CheckedFilesUpdated();

			// The first call of a cascade opens one update batch, so nested calls do not repaint
			// the tree at each step.
			if(_firstCheckedNode == null)
            {
				_firstCheckedNode = exxNode;
				trvStructure.BeginUpdate();
			}

			ExxNode parent = exxNode.Parent as ExxNode;

			// A checked branch is expanded so the children being checked become visible.
			if (exxNode.Checked && exxNode.Childs.Count > 0 && !exxNode.Expanded)
				exxNode.Expand();

			if (exxNode.Checked)
			{
				// Each child set here re-enters the handler and checks its own children, so the
				// whole subtree ends up checked.
				if (!isTicketNode)
					for (int i = 0; i < exxNode.Childs.Count; i++)
						if (!exxNode.Childs[i].Checked)
							exxNode.Childs[i].Checked = true;

				// Upward rule: the parent is checked only once all of its children are checked,
				// and that may check the grandparent in turn. E.g. checking the last unchecked fee
				// of March checks March, and if March was the last unchecked month of its year,
				// the year follows.
				if (parent != null && !parent.Checked)
				{
					bool allChildrenChecked = true;
					for (int i = 0; i < parent.Childs.Count; i++)
					{
						if (!parent.Childs[i].Checked)
							allChildrenChecked = false;
					}
					if (allChildrenChecked)
						parent.Checked = true;
				}
			}
			else
			{
				if (!isTicketNode)
					for (int i = 0; i < exxNode.Childs.Count; i++)
						if (exxNode.Childs[i].Checked)
							exxNode.Childs[i].Checked = false;

				// The handler is detached so that unchecking an ancestor does not cascade downward
				// and uncheck siblings the user still has checked. For the same reason
				// _checkedNodes is updated by hand inside the loop.
				trvStructure.NodeCheckedChanged-= trvPortfolios_CheckedChanged; //to make sure below code doesnt break

				// Walks up to the top, clearing each checked ancestor, e.g. unchecking a fee leaf
				// clears its month, year and library root.
				for (ExxNode node = exxNode; node != null && node.Parent != null; node = node.Parent as ExxNode)
					if (node.Parent.Checked)
					{
						node.Parent.Checked = false;
						_checkedNodes.Remove(node.Parent);
					}

				trvStructure.NodeCheckedChanged += trvPortfolios_CheckedChanged;
			}

			// With nothing checked, every node collected by GetFileNodes returns to a radio
			// button.
			if (_checkedNodes.Count == 0)
			{
				foreach (ExxNode node in GetFileNodes(trvStructure.Nodes))
				{
					node.CheckType = CheckType.RadioButton;
				}
			}

			// Only the call that opened the batch closes it, after all nested changes are done.
			if(exxNode == _firstCheckedNode)
            {
				_firstCheckedNode = null;
				trvStructure.EndUpdate();
			}
		}
				
		private void trvStructure_NodeCheckedChanging(object sender, RadTreeViewCancelEventArgs e) {}

		/// <summary>
		/// Records expanded nodes. Opening a node also opens its parent, which raises this event
		/// again, so every ancestor of an expanded node ends up open.
		/// </summary>
		private void trvStructure_NodeExpandedChanged(object sender, RadTreeViewEventArgs e)
		{
			if (e.Node.Expanded)
			{
				if (!_expandedNodes.Contains(e.Node))
					_expandedNodes.Add(e.Node);

				if (e.Node.Parent != null)
					if (!e.Node.Parent.Expanded)
						e.Node.Parent.Expand();
			}
			else
			{
				if (_expandedNodes.Contains(e.Node))
					_expandedNodes.Remove(e.Node);
			}
		}

		/// <summary>
		/// Returns the FullPath of the first checked ticket node in depth-first order, or null if
		/// none is checked.
		/// </summary>
		public string GetCheckedFilePath()
		{
			string result = null;
			var tempFileNodes = GetFileNodes(trvStructure.Nodes, false, true);
			if (tempFileNodes != null && tempFileNodes.Count > 0)
				result = tempFileNodes[0].FullPath;

			return result;
		}

		/// <summary>
		/// Returns the second segment of the checked node's path, e.g. "Root\CustA\file.csv" gives
		/// "CustA". It returns an empty string when nothing is checked, and the path needs at least
		/// two segments.
		/// </summary>
		public string getCustodianName()
        {
			var tempFileNodes = GetFileNodes(trvStructure.Nodes, false, true);
			if (tempFileNodes != null && tempFileNodes.Count > 0)
				return tempFileNodes[0].FullPath.Split(new char[] { '\\' })[1];
			else return "";
		}

		private List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes, bool onlyVisble, bool onlyChecked)
        {
			return GetFileNodes(new ExxNodeList(nodes),onlyVisble,onlyChecked);
		}
		/// <summary>
		/// Depth-first, with each parent listed before its children. The visible and checked
		/// filters decide only whether a node itself is collected; the children of a hidden or
		/// unchecked node are still searched. Only nodes tagged "ticket" are collected.
		/// </summary>
		private List<ExxNode> GetFileNodes(ExxNodeList nodes, bool onlyVisble, bool onlyChecked)
		{
			var result = new List<ExxNode>();
			if (nodes != null)
			{
				foreach (ExxNode node in nodes)
				{
					bool useNode = true;
					if (onlyVisble && node.Visible == false) useNode = false;
					if (onlyChecked && node.Checked == false) useNode = false;

					if (useNode && node.Tag != null && node.Tag.ToString() == "ticket")
						result.Add(node);
					result.AddRange(GetFileNodes(node.Childs, onlyVisble, onlyChecked));
				}
			}

			return result;
		}


	
		/// <summary>
		/// Returns a local copy of a server PDF. The cache name replaces each '\' with '_', e.g.
		/// "A\B\c.pdf" becomes "A_B_c.pdf" in the CustodianFiles folder. A reply of 10000 bytes or
		/// less is read as an error message and logged, and null is returned. A larger reply is
		/// decompressed and written to disk.
		/// </summary>
		private string GetPdfFile(string filePath)
		{
			string result = null;

			string LOCAL_DIRECTORY = NewsLetterStoreTempPath;
			string filePathToAdd = Path.Combine(LOCAL_DIRECTORY, filePath.Replace("\\", "_"));
			// GetFiles returns full paths, so they are compared with the full combined path. Only
			// *.pdf files are listed, so a cache name that does not end in .pdf is never found and
			// is downloaded again.
			if (!Directory.GetFiles(LOCAL_DIRECTORY, "*.pdf").ToList().Contains(filePathToAdd))
			{
				using (FormulasService.Service webService = new FormulasService.Service())
				{
					byte[] file = webService.DownloadHelpContentsFile(filePath);
					if (file != null)
					{
						if (file.Length <= 10000)
						{
							string errorText;
							using (StreamReader relStreamReader = new StreamReader(new MemoryStream(file)))
								errorText = relStreamReader.ReadToEnd();

							frmMain.GInstance.WriteWarningOutput("Filed to load pdf file: " + errorText, OutputIcon.Warning, OutputType.Alerts);
							return result;
						}

						// The service sends the file compressed, so it is decompressed before it
						// is written.
						file = Utils.Decompress(file);
						File.WriteAllBytes(filePathToAdd, file);
						result = filePathToAdd;
					}
                }
			}
			else
				result = filePathToAdd;

			return result;
		}

		private List<ExxNode> GetFileNodes(RadTreeNodeCollection nodes)
		{
			return GetFileNodes(nodes, false, false);
		}

		/// <summary>
		/// Collects every node whose Tag is not "file", together with their descendants. A "file"
		/// node and everything beneath it are skipped. Every visited node needs a non-null Tag.
		/// </summary>
		private List<ExxNode> GetAllNonFileNodes(ExxNodeList nodes)
		{
			var result = new List<ExxNode>();

			if (nodes != null)
				foreach (ExxNode node in nodes)
					if (node != null)
						if (node.Tag.ToString() != "file")
						{
							result.Add(node);
							result.AddRange(GetAllNonFileNodes(node.Childs));
						}

			return result;
		}
		#endregion

		#region Events
		private void btnShowPdf_Click(object sender, EventArgs e)
		{
			// The path lookup and download run through AsyncHelper so the UI is not blocked while
			// the file is fetched. Errors are logged.
			AsyncHelper.RunAsync((asyncOp) =>
			{
				try
				{
					string filePath = GetCheckedFilePath();
					// The leading "My Custodial Feeds\" segment is removed before the path is sent
					// to the server.
					filePath = filePath?.Replace(@"My Custodial Feeds\", "");
					if (filePath != null && _currentDocument != filePath)
					{
						GetPdfFile(filePath);
						_currentDocument = filePath;
					}
				}
				catch (Exception ex)
				{
					frmMain.GInstance.WriteOutput(ex);
				}
			});
		}

		private void trvStructure_NodeMouseDown(object sender, RadTreeViewMouseEventArgs e) { }

		private void btnTemplates_Click(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Filters the tree. Every node not tagged "file" is hidden first. Each ticket node whose
		/// text matches is then shown, together with its ExtendedParent chain. Contains mode
		/// compares lowercase substrings; the other mode needs the whole text to be equal ignoring
		/// case. An empty box makes every node visible again.
		/// </summary>
		private void btnSearch_Click(object sender, EventArgs e)
		{
			trvStructure.BeginUpdate();

			SearchMode mode = (SearchMode)cmbSearchMode.SelectedIndex;
			if (!string.IsNullOrWhiteSpace(txtSearch.Text))
			{
				List<ExxNode> allNonFileNodes = GetAllNonFileNodes(new ExxNodeList(trvStructure.Nodes));
				foreach (ExxNode node in allNonFileNodes)
				{
					node.Visible = false;
				}

				List<ExxNode> fileNodes = GetFileNodes(trvStructure.Nodes);

				if (mode == SearchMode.ContainsIgnoreCase)
                {
					foreach (ExxNode node in fileNodes)
					{
						if (!node.Text.ToLower().Contains(txtSearch.Text.ToLower()))
						{
							node.Visible = false;
							continue;				
						}

                        node.Visible = true;

						List<ExxNode> parentNodes = new List<ExxNode>();
						// The parent chain is gathered bottom-up and then walked from the top, so
						// each ancestor is visible and expanded before its child.
						ExxNode parentNode = node.ExtendedParent;

						while (parentNode != null)
						{
							parentNodes.Add(parentNode);
							parentNode = parentNode.ExtendedParent;
						}

						if (parentNodes.Count > 0)
						{
							for (int i = parentNodes.Count - 1; i >= 0; i--)
							{
								parentNodes[i].Visible = true;
								parentNodes[i].Expand();
							}							
						}
					}
                }
                else 
                {
					foreach (ExxNode node in fileNodes)
					{
						if (node.Text.ToLower() != txtSearch.Text.ToLower())
						{
							node.Visible = false;
							continue;
						}

						node.Visible = true;

						List<ExxNode> parentNodes = new List<ExxNode>();
						ExxNode parentNode = node.ExtendedParent;
						while (parentNode != null)
						{
							parentNodes.Add(parentNode);
							parentNode = parentNode.ExtendedParent;
						}

						if (parentNodes.Count > 0)
                        {
							for (int i = parentNodes.Count - 1; i >= 0; i--)
							{
								parentNodes[i].Visible = true;
								parentNodes[i].Expand();
							}
							
						}
					}
				}
			}
			else
			{
				List<ExxNode> allNonFileNodes = GetAllNonFileNodes(new ExxNodeList(trvStructure.Nodes));
				foreach (ExxNode node in allNonFileNodes)
					node.Visible = true;

				List<ExxNode> fileNodes = GetFileNodes(trvStructure.Nodes);
				foreach (ExxNode node in fileNodes)
					node.Visible = true;
			}

			trvStructure.EndUpdate();
		}

		/// <summary>
		/// Rebuilds the tree font and DirectoryFont at the new size, keeping their family and
		/// style, and reapplies the bold font to each registered directory node.
		/// </summary>
		private void numFontSize_ValueChanged(object sender, EventArgs e)
		{
			trvStructure.Font = new Font(trvStructure.Font.FontFamily, (float)numFontSize.Value, trvStructure.Font.Style);
			DirectoryFont = new Font(DirectoryFont.FontFamily, (float)numFontSize.Value, DirectoryFont.Style);

			foreach (ExxNode node in directoryNodes)
			{
				node.Font = DirectoryFont;
			}
		}
		private void btnOpenDialog_Click(object sender, EventArgs e)
		{
		}

		private FileData FileInformationToFileData(FileInformation info)
        {
			return new FileData()
			{
				Name = info.Name,
				Custodian = info.Custodian,
				Data = info.Data
			};
		}

		/// <summary>
		/// On a right-click the node is selected first, because the menu handlers read
		/// SelectedNode. The menu is chosen by Tag: fee leaves, performance leaves, the CRM2 root,
		/// a statement node and a statement row each have their own menu. Year, month and report
		/// nodes show nothing.
		/// </summary>
		private void trvStructure_NodeMouseDown_1(object sender, RadTreeViewMouseEventArgs e)
		{
			if (e.OriginalEventArgs.Button != MouseButtons.Right) return;

			e.Node.Selected = true;

			// Cursor.Position is in screen coordinates, and the control's Left and Top are added
			// to it.
			Point pos = new Point(Cursor.Position.X + Left, Cursor.Position.Y + Top);

			if (e.Node.Tag.ToString() == "accountFeeCalculation")
			{
				ctxChartFile.Show(pos);
			}
			else if(e.Node.Tag.ToString() == "performanceFeeCalculation")
			{
				ctxPerformanceFee.Show(pos);
			}
			else if (e.Node.Tag.ToString() == "CRM2 Statements")
			{
				ctxCreateCRM2Report.Show(pos);
			}
			else if(e.Node.Tag.ToString() == "CRM2Statement")
			{
				ctxFullReport.Show(pos);
			}
			else if(e.Node.Tag.ToString() == "CRM2StatementRow")
			{
				ctxEditFee.Show(pos);
			}
		}

		/// <summary>
		/// Reached only from the menu for nodes tagged "accountFeeCalculation", so data holds an
		/// AccountFeeCalculation. editFlag tells the dialog whether a CRM2 row (Type 1) already
		/// uses this fee. The dialog receives the shared lists and nodes to update.
		/// </summary>
		private void mnuEditChartName_Click(object sender, EventArgs e)
		{
			ExxNode node = trvStructure.SelectedNode as ExxNode;

			if (node == null) return;
			AccountFeeCalculation fl = node.data as AccountFeeCalculation;
			bool editFlag = false;
			if (_CRM2StatementRows.Any(x => x.FeeID == fl.FeeCalculationID && x.Type == 1))
			{
				editFlag = true;
			}
			using (AccountFeeCalculationDialog dlg = new AccountFeeCalculationDialog(trvStructure, node, _dates, _accountFeeCalculation, _nodesFile, _nodesCRM2Statements, true, fl, editFlag))
				dlg.ShowDialog();
		}

		/// <summary>
		/// Deletion is refused while any CRM2 row of Type 1 uses the fee, and the message names the
		/// first such statement. Otherwise the user confirms and the server deletes the fee. A
		/// reply containing "Error" is shown and stops the deletion.
		/// </summary>
		private void mnuDeleteChart_Click(object sender, EventArgs e)
		{
			RadTreeNode treeNodeSelected = trvStructure.SelectedNode;
			ExxNode node = treeNodeSelected as ExxNode;

			if (node == null) return;

			var feeCalculation = node.data as AccountFeeCalculation;

			var cRM2StatementRow = _CRM2StatementRows.FirstOrDefault(x => x.FeeID == feeCalculation.FeeCalculationID && x.Type == 1);
			if (cRM2StatementRow != null)
			{
				RadMessageBox.Show($"You can't delete this Account Fee Calculation because it is used on the CRM2Statement {_CRM2Statements.FirstOrDefault(x=> x.CRM2StatementID == cRM2StatementRow.CRM2StatementID).Name}", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
				return;
			}

			if (RadMessageBox.Show("Will you really want to delete Account Fee Calculation " + treeNodeSelected.Text, "Question dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
			{
				using (var webService = new FormulasService.Service())
				{
					string result = webService.DeletePortfolioFeeCalculations(frmMain.GInstance.UserDataBaseName, feeCalculation.FeeCalculationID.ToString());
					if (result.Contains("Error"))
					{
						RadMessageBox.Show(result, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
						return;
					}

					trvStructure.BeginUpdate();

					(node.Parent as ExxNode).Childs.Remove(node);
					node.Parent.Nodes.Remove(treeNodeSelected);

					trvStructure.EndUpdate();

					// The cached date and calculation are dropped only after the server confirmed
					// the deletion.
					_dates.Remove(feeCalculation.Date);
					_accountFeeCalculation.Remove(feeCalculation);
				}
			}
		}

		/// <summary>
		/// Same as editing an account fee, but editFlag checks Type 2 rows against
		/// PerformanceFeeCalculationID.
		/// </summary>
		private void mnuEditPerformanceFee_Click(object sender, EventArgs e)
		{
			ExxNode node = trvStructure.SelectedNode as ExxNode;

			if (node == null) return;
			PerformanceFeeDialog.PerformanceFeeCalculation fee = node.data as PerformanceFeeDialog.PerformanceFeeCalculation;

			bool editFlag = false;
			if (_CRM2StatementRows.Any(x => x.FeeID == fee.PerformanceFeeCalculationID && x.Type ==2))
			{
				editFlag = true;
			}

			using (PerformanceFeeDialog dlg = new PerformanceFeeDialog(trvStructure, node, _datesPerf, _performanceFeeCalculationList, _nodesFilePerf, CustodialDataPathes, _nodesCRM2Statements, _isPerformanceFeeDataEnabled, fee, true, editFlag))
				dlg.ShowDialog();
		}

		/// <summary>
		/// Same flow as account fee deletion for performance calculations, except that the leaf is
		/// also removed from _nodesFilePerf.
		/// </summary>
		private void mnuDeletePerformanceFee_Click(object sender, EventArgs e)
		{
			RadTreeNode treeNodeSelected = trvStructure.SelectedNode;
			ExxNode node = treeNodeSelected as ExxNode;

			if (node == null) return;

			var feeCalculation = node.data as PerformanceFeeDialog.PerformanceFeeCalculation;

			var cRM2StatementRow = _CRM2StatementRows.FirstOrDefault(x => x.FeeID == feeCalculation.PerformanceFeeCalculationID && x.Type == 2);
			if(cRM2StatementRow != null)
            {
				RadMessageBox.Show($"You can't delete this Account Fee Calculation because it is used on the CRM2Statement {_CRM2Statements.FirstOrDefault(x => x.CRM2StatementID == cRM2StatementRow.CRM2StatementID).Name}", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
				return;
			}

			if (RadMessageBox.Show("Will you really want to delete Performance Fee Calculation " + treeNodeSelected.Text, "Question dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
			{
				using (var webService = new FormulasService.Service())
				{
					string result = webService.DeletePerfFeeCalculation(frmMain.GInstance.UserDataBaseName, feeCalculation.PerformanceFeeCalculationID.ToString());
					if (result.Contains("Error"))
					{
						RadMessageBox.Show(result, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
						return;
					}

					trvStructure.BeginUpdate();

					(node.Parent as ExxNode).Childs.Remove(node);
					node.Parent.Nodes.Remove(treeNodeSelected);

					trvStructure.EndUpdate();

					_datesPerf.Remove(feeCalculation.Date);
					_performanceFeeCalculationList.Remove(feeCalculation);
					_nodesFilePerf.Remove(node);
				}
			}
		}

		private void tlpSearch_Paint(object sender, PaintEventArgs e)
		{

		}

		private void btnCreateTicket_Click(object sender, EventArgs e)
        {
        }

		/// <summary>
		/// This and the following setup buttons each open a modal dialog with no arguments and
		/// dispose it when it closes. None of them touch this control's tree or caches.
		/// </summary>
		private void btnStakeHoldersSetup_Click(object sender, EventArgs e)
		{
			using (StakeholdersSetupDialog dlg = new StakeholdersSetupDialog())
				dlg.ShowDialog();
		}

		private void btnSettlersSetup_Click(object sender, EventArgs e)
		{
			using (SettlersSetupDialog dlg = new SettlersSetupDialog())
				dlg.ShowDialog();
		}

		private void btnFeeSplitsSetup_Click(object sender, EventArgs e)
		{
			using (FeeSplitsSetupDialog dlg = new FeeSplitsSetupDialog())
				dlg.ShowDialog();
		}

		private void btnSalesTaxDialog_Click(object sender, EventArgs e)
		{
			using (SalesTaxSetupDialog dlg = new SalesTaxSetupDialog())
				dlg.ShowDialog();
		}

		private void btnUploadData_Click(object sender, EventArgs e)
		{
			using (UploadDataDialog dlg = new UploadDataDialog())
				dlg.ShowDialog();
		}

		/// <summary>
		/// A new calculation is added under the first root, so it depends on the root order set in
		/// LoadStructure. No calculation is passed and edit mode is off.
		/// </summary>
		private void btnAccountFeeCalculation_Click(object sender, EventArgs e)
		{
			using (AccountFeeCalculationDialog dlg = new AccountFeeCalculationDialog(trvStructure, trvStructure.Nodes[0] as ExxNode, _dates, _accountFeeCalculation, _nodesFile, _nodesCRM2Statements, false, null, false))
				dlg.ShowDialog();
		}

		/// <summary>
		/// The report dialog receives the shared date and calculation lists.
		/// </summary>
		private void btnFeeSplitsReportDialog_Click(object sender, EventArgs e)
		{
			using (FeeSplitsReportsDialog dlg = new FeeSplitsReportsDialog(_dates, _accountFeeCalculation))
				dlg.ShowDialog();
		}

		/// <summary>
		/// Uses the second root, the performance fee library, for new entries.
		/// </summary>
		private void btnPerformanceFeeDialog_Click(object sender, EventArgs e)
		{
			using (PerformanceFeeDialog dlg = new PerformanceFeeDialog(trvStructure, trvStructure.Nodes[1] as ExxNode, _datesPerf, _performanceFeeCalculationList, _nodesFilePerf, CustodialDataPathes, _nodesCRM2Statements, _isPerformanceFeeDataEnabled, null, false, false))
				dlg.ShowDialog();
		}

		/// <summary>
		/// Asks for an output folder and then runs ExportXlsx on the thread pool. The menu item is
		/// disabled until the export finishes, so it cannot be started twice at once. Exceptions
		/// from the export are caught here and logged.
		/// </summary>
		private async void mnuCreateStatement_Click(object sender, EventArgs e)
		{
			ExxNode node = trvStructure.SelectedNode as ExxNode;
			if (node == null) return;
			var CRM2Statement = node.data as CRM2Statement;

			FolderBrowserDialog dialog = new FolderBrowserDialog();
			string path;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				path = dialog.SelectedPath;
			}
			else
				return;

			mnuCreateStatement.Enabled = false;
			try
			{
				await Task.Run(() => ExportXlsx(CRM2Statement, path));
			}
			catch (Exception ex)
			{
				frmMain.GInstance.WriteOutput(ex);
			}
			finally
			{
				mnuCreateStatement.Enabled = true;
			}
		}

		/// <summary>
		/// Writes one workbook per portfolio group for a statement. The account fee rows (Type 1)
		/// supply the fee ids. The first performance row (Type 2) picks the performance
		/// calculation, so the statement needs at least one of each, which
		/// mnuCreateCRM2Report_Click requires. It downloads fee rows, performance rows and deposits
		/// and withdrawals for the statement period, then writes five sections per worksheet.
		/// </summary>
		private void ExportXlsx(CRM2Statement CRM2Statement, string pathFolder)
        {
			// The worker thread uses invariant culture so month names and number formats in the
			// output do not depend on the user's locale.
			Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

			List<AccountFeeCalculation> accountFeeCalculation = new List<AccountFeeCalculation>();
            IEnumerable<CRM2StatementRow> allCRM2StatementRows = _CRM2StatementRows.Where(x => x.CRM2StatementID == CRM2Statement.CRM2StatementID);
			PerformanceFeeDialog.PerformanceFeeCalculation performanceFeeCalculation = _performanceFeeCalculationList.FirstOrDefault(x => x.PerformanceFeeCalculationID == allCRM2StatementRows.FirstOrDefault(y => y.Type == 2).FeeID);
			StringBuilder feeIds = new StringBuilder();
			foreach(var CRM2StatementRow in allCRM2StatementRows.Where(x => x.Type == 1))
            {
				accountFeeCalculation.Add(_accountFeeCalculation.FirstOrDefault(x => x.FeeCalculationID == CRM2StatementRow.FeeID));
				feeIds.Append($"{CRM2StatementRow.FeeID}, ");
            }
			// The trailing ", " is cut off and ")" is appended, e.g. fee ids 12 and 15 build "12,
			// 15, " and send "12, 15)". At least one Type 1 row must exist for the Substring
			// length to be valid.
			string feeIdList = feeIds.ToString().Substring(0, feeIds.Length - 2) + ")";

			byte[] data = null;
			using (var webService = new FormulasService.Service())
			{
                data = webService.GetPortfolioFeeCalculationDefinitionsStatementData(frmMain.GInstance.UserDataBaseName, feeIdList);

				Dictionary<string, Dictionary<string, List<AccountFeeCalculationStatementRow>>> deserializeAccountFeeCalculationStatementRows;

				using (MemoryStream stream = new MemoryStream(data))
				{
					stream.Position = 0;
					XmlSerializer serializer = new XmlSerializer(typeof(List<AccountFeeCalculationStatementRow>));
					var tmpAccountFeeCalculationStatementRows = (List<AccountFeeCalculationStatementRow>)serializer.Deserialize(stream);
					// The outer key is the fourth '-' part of Portfolio, the inner key the full
					// Portfolio, and the value all rows of that portfolio. E.g. "A-B-C-D-E" is
					// filed under "D".
					deserializeAccountFeeCalculationStatementRows = tmpAccountFeeCalculationStatementRows.GroupBy(x => x.Portfolio.Split('-')[3]).ToDictionary(x => x.Key, x => x.GroupBy(y => y.Portfolio).ToDictionary(y => y.Key, y => y.ToList()));
				}

				data = webService.GetPerfFeeCalculationsDefinitionsStatementData(frmMain.GInstance.UserDataBaseName, performanceFeeCalculation.PerformanceFeeCalculationID);

				Dictionary<string, Dictionary<string, PerformanceFeeStatementRow>> deserializePerformanceFeeStatementRows;

				using (MemoryStream stream = new MemoryStream(data))
				{
					stream.Position = 0;
					XmlSerializer serializer = new XmlSerializer(typeof(List<PerformanceFeeStatementRow>));
					var tmpPerformanceFeeStatementRows = (List<PerformanceFeeStatementRow>)serializer.Deserialize(stream);
                    // Same grouping, but each inner dictionary holds one row per Portfolio. A
                    // duplicate portfolio in one group makes ToDictionary throw.
                    deserializePerformanceFeeStatementRows = tmpPerformanceFeeStatementRows.GroupBy(x => x.Portfolio.Split('-')[3]).ToDictionary(x => x.Key, x => x.ToDictionary(y => y.Portfolio, y => y));
				}

				// Deposits and withdrawals are requested for the statement's From to To range,
				// formatted yyyy-MM-dd.
				data = webService.GetPortfolioPerffeeViewActivitiesOnlyDepositsAndWithdrawals(frmMain.GInstance.UserDataBaseName, performanceFeeCalculation.StatementFrom.ToString("yyyy-MM-dd"), performanceFeeCalculation.StatementTo.ToString("yyyy-MM-dd"));
				List<PerformanceFeeDialog.ViewActivity> deserializeViewActivity;
				using (MemoryStream stream = new MemoryStream(data))
				{
					XmlSerializer serializer = new XmlSerializer(typeof(List<PerformanceFeeDialog.ViewActivity>));
					deserializeViewActivity = (List<PerformanceFeeDialog.ViewActivity>)serializer.Deserialize(stream);
				}

				// Groups found only in the performance data come first, followed by the account
				// fee groups. E.g. account keys {D1, D2} and performance keys {D2, D3} give [D3,
				// D1, D2].
				var addItems = deserializePerformanceFeeStatementRows.Keys.Except(deserializeAccountFeeCalculationStatementRows.Keys).ToList();
				List<string> Listnames = deserializeAccountFeeCalculationStatementRows.Keys.ToList();
				Listnames.InsertRange(0, addItems);

				List<string> nameRows = new List<string>();
				Color black = Color.FromArgb(0, 0, 0);
				Color gray = Color.FromArgb(217, 217, 217);

				List<string> TopLine = new List<string>()
				{
					"Period From:",
					"Period To:",
					"Statement From:",
					"Statement To:",
					"Starting Value",
					"End Value",
					"MWR",
					"TWR"
				};
				List<string> DepositsAndWithdrawals = new List<string>()
				{
					"TransactionType",
					"TransDate",
					"SettleDate",
					"Amount",
					"FX"
				};
				List<string> ManagementandCustodyFees = new List<string>()
				{
					"FeeSheet",
					"Invoice",
					"Date",
					"Amount",
					"GST",
					"HST",
					"QST",
					"Total"
				};

				foreach (var Listname in Listnames)
				{
					// A portfolio present in both data sets is listed twice, so its sheet is
					// written twice. The second pass deletes the sheet and writes the same content
					// again.
					nameRows.Clear();
					if (deserializeAccountFeeCalculationStatementRows.ContainsKey(Listname))
					{
						nameRows.AddRange(deserializeAccountFeeCalculationStatementRows[Listname].Keys);
					}
					if (deserializePerformanceFeeStatementRows.ContainsKey(Listname))
					{
						nameRows.AddRange(deserializePerformanceFeeStatementRows[Listname].Keys);
					}

					// The path is the folder, the group key and the PeriodFrom and PeriodTo dates
					// as ddMMMyyyy, e.g. "D_CRM_Statement_01Jan2023_31Mar2023.xlsx". An existing
					// file is opened and its sheets are added to or replaced.
					FileInfo fileInfo = new FileInfo(pathFolder + "\\" + Listname + "_CRM_Statement_" + performanceFeeCalculation.PeriodFrom.ToString("ddMMMyyyy") + "_" + performanceFeeCalculation.PeriodTo.ToString("ddMMMyyyy") + ".xlsx");

					foreach (var nameRow in nameRows)
					{
						List<AccountFeeCalculationStatementRow> accountFeeCalculationStatementRow = null;
						PerformanceFeeStatementRow performanceFeeStatementRow = null;

						if (deserializeAccountFeeCalculationStatementRows.ContainsKey(Listname) && deserializeAccountFeeCalculationStatementRows[Listname].ContainsKey(nameRow))
							accountFeeCalculationStatementRow = deserializeAccountFeeCalculationStatementRows[Listname][nameRow];

						if (deserializePerformanceFeeStatementRows.ContainsKey(Listname) && deserializePerformanceFeeStatementRows[Listname].ContainsKey(nameRow))
							performanceFeeStatementRow = deserializePerformanceFeeStatementRows[Listname][nameRow];

						if (!(accountFeeCalculationStatementRow is null) || !(performanceFeeStatementRow is null))
						{
							// The account number comes from the first fee row, or from the
							// performance row when the portfolio has no fee rows.
							string Account = accountFeeCalculationStatementRow is null ? performanceFeeStatementRow.Account : accountFeeCalculationStatementRow[0].Account;
							// The sheet name is the first two dash parts plus the account, e.g.
							// "A-B-C-D" with account "123" gives "A-B | 123".
							string Name = $"{nameRow.Split('-')[0]}-{nameRow.Split('-')[1]} | {Account}";

							// The package is opened and saved once per sheet, so each sheet is a
							// full load and save of the workbook.
							using (var excelPackage = new ExcelPackage(fileInfo))
							{
								// An existing sheet of that name is deleted so a rerun replaces it
								// instead of failing on a duplicate name.
								if (excelPackage.Workbook.Worksheets.Any(x => x.Name == Name))
									excelPackage.Workbook.Worksheets.Delete(Name);
								excelPackage.Workbook.Worksheets.Add(Name);

								var worksheet = excelPackage.Workbook.Worksheets[Name];

								// count is the next free 1-based row. AddHeaders writes a title
								// row and a label row and returns the row after them.
								int count = 1;
								count = AddHeaders(worksheet, black, gray, TopLine, count, "1. TOPLINE INFORMATION");

								worksheet.Cells[count, 1].Value = performanceFeeCalculation.PeriodFrom.ToString("dd/MM/yyyy");
								worksheet.Cells[count, 2].Value = performanceFeeCalculation.PeriodTo.ToString("dd/MM/yyyy");
								worksheet.Cells[count, 3].Value = performanceFeeCalculation.StatementFrom.ToString("dd/MM/yyyy");
								worksheet.Cells[count, 4].Value = performanceFeeCalculation.StatementTo.ToString("dd/MM/yyyy");
								if (performanceFeeStatementRow != null)
								{
									worksheet.Cells[count, 5].Value = performanceFeeStatementRow.StartValue;
									worksheet.Cells[count, 6].Value = performanceFeeStatementRow.EndValue;
									worksheet.Cells[count, 7].Value = performanceFeeStatementRow.MWR;
									worksheet.Cells[count, 8].Value = performanceFeeStatementRow.TWR;
									// Zero values are greyed out so they stand apart from real
									// amounts.
									worksheet.Cells[count, 5].Style.Font.Color.SetColor(performanceFeeStatementRow.StartValue == 0 ? Color.LightGray : Color.Black);
									worksheet.Cells[count, 6].Style.Font.Color.SetColor(performanceFeeStatementRow.EndValue == 0 ? Color.LightGray : Color.Black);
									worksheet.Cells[count, 7].Style.Font.Color.SetColor(performanceFeeStatementRow.MWR == 0 ? Color.LightGray : Color.Black);
									worksheet.Cells[count, 8].Style.Font.Color.SetColor(performanceFeeStatementRow.TWR == 0 ? Color.LightGray : Color.Black);
								}
								for (int i = 5; i < 9; i++)
								{
									// The currency format is applied to columns 5 to 8 even when
									// there is no performance row.
									worksheet.Cells[count, i].Style.Numberformat.Format = "\"$\"# ##0.00";
								}

								// The topline data row is count itself, so adding 2 leaves one
								// blank row, e.g. data on row 3 and the next title on row 5. After
								// the row loops below, count is already past the last row, so the
								// same step leaves two blank rows.
								count += 2;
								count = AddHeaders(worksheet, black, gray, DepositsAndWithdrawals, count, "2. DEPOSITS AND WITHDRAWALS");

								// Activities are matched to the sheet by InvestorAccount, and both
								// dates must have values.
								foreach(var ViewActivity in deserializeViewActivity.Where(x => x.InvestorAccount == Account))
                                {
									worksheet.Cells[count, 1].Value = ViewActivity.TransactionType;
									worksheet.Cells[count, 2].Value = ViewActivity.TransactionDate.Value.ToString("dd/MMM/yyyy");
									worksheet.Cells[count, 3].Value = ViewActivity.SettlementDate.Value.ToString("dd/MMM/yyyy");
									worksheet.Cells[count, 4].Value = ViewActivity.Amount;
									worksheet.Cells[count, 5].Value = ViewActivity.FXRate;
									worksheet.Cells[count, 4].Style.Font.Color.SetColor(ViewActivity.Amount == 0 ? Color.LightGray : Color.Black);
									worksheet.Cells[count, 5].Style.Font.Color.SetColor(ViewActivity.FXRate == 0 ? Color.LightGray : Color.Black);
									for (int i = 4; i < 6; i++)
									{
										worksheet.Cells[count, i].Style.Numberformat.Format = "\"$\"# ##0.00";
									}
									count += 1;
								}

								count += 2;
								count = AddHeaders(worksheet, black, gray, ManagementandCustodyFees, count, "3. MANAGEMENT FEES");

								if (!(accountFeeCalculationStatementRow is null))
								{
									foreach (var item in accountFeeCalculationStatementRow)
									{
										worksheet.Cells[count, 1].Value = item.FeeSheet;
										worksheet.Cells[count, 2].Value = item.Invoice;
										worksheet.Cells[count, 3].Value = item.StatementDate.ToString("dd/MM/yyyy");
										worksheet.Cells[count, 4].Value = item.ManagementFeeValue;
										worksheet.Cells[count, 5].Value = item.MgmtFeeGST;
										worksheet.Cells[count, 6].Value = item.MgmtFeeHST;
										worksheet.Cells[count, 7].Value = item.MgmtFeeQST;
										worksheet.Cells[count, 8].Value = item.MgmtFeeTotal;
										worksheet.Cells[count, 4].Style.Font.Color.SetColor(item.ManagementFeeValue == 0 ? Color.LightGray : Color.Black);
										worksheet.Cells[count, 5].Style.Font.Color.SetColor(item.MgmtFeeGST == 0 ? Color.LightGray : Color.Black);
										worksheet.Cells[count, 6].Style.Font.Color.SetColor(item.MgmtFeeHST == 0 ? Color.LightGray : Color.Black);
										worksheet.Cells[count, 7].Style.Font.Color.SetColor(item.MgmtFeeQST == 0 ? Color.LightGray : Color.Black);
										worksheet.Cells[count, 8].Style.Font.Color.SetColor(item.MgmtFeeTotal == 0 ? Color.LightGray : Color.Black);
										for (int i = 4; i < 9; i++)
										{
											worksheet.Cells[count, i].Style.Numberformat.Format = "\"$\"# ##0.00";
										}
										count += 1;
									}
								}

								count += 2;
								// Uses the same fee rows as section 3 but the custody columns.
								count = AddHeaders(worksheet, black, gray, ManagementandCustodyFees, count, "4. CUSTODIAL FEES");

								if (!(accountFeeCalculationStatementRow is null))
								{
									foreach (var item in accountFeeCalculationStatementRow)
									{
										worksheet.Cells[count, 1].Value = item.FeeSheet;
										worksheet.Cells[count, 2].Value = item.Invoice;
										worksheet.Cells[count, 3].Value = item.StatementDate.ToString("dd/MM/yyyy");
										worksheet.Cells[count, 4].Value = item.CustodyFeeValue;
										worksheet.Cells[count, 5].Value = item.CustFeeGST;
										worksheet.Cells[count, 6].Value = item.CustFeeHST;
										worksheet.Cells[count, 7].Value = item.CustFeeQST;
										worksheet.Cells[count, 8].Value = item.CustFeeTotal;
										worksheet.Cells[count, 4].Style.Font.Color.SetColor(item.CustodyFeeValue == 0 ? Color.LightGray : Color.Black);
										worksheet.Cells[count, 5].Style.Font.Color.SetColor(item.CustFeeGST == 0 ? Color.LightGray : Color.Black);
										worksheet.Cells[count, 6].Style.Font.Color.SetColor(item.CustFeeHST == 0 ? Color.LightGray : Color.Black);
										worksheet.Cells[count, 7].Style.Font.Color.SetColor(item.CustFeeQST == 0 ? Color.LightGray : Color.Black);
										worksheet.Cells[count, 8].Style.Font.Color.SetColor(item.CustFeeTotal == 0 ? Color.LightGray : Color.Black);
										for (int i = 4; i < 9; i++)
										{
											worksheet.Cells[count, i].Style.Numberformat.Format = "\"$\"# ##0.00";
										}
										count += 1;
									}
								}

								count += 2;
								count = AddHeaders(worksheet, black, gray, ManagementandCustodyFees, count, "5. PERFORMANCE FEES");

								if (!(performanceFeeStatementRow is null))
								{
									worksheet.Cells[count, 1].Value = performanceFeeStatementRow.FeeSheet;
									worksheet.Cells[count, 2].Value = performanceFeeStatementRow.Invoice;
									// The date column shows PeriodTo and the amount column shows
									// EndValue.
									worksheet.Cells[count, 3].Value = performanceFeeCalculation.PeriodTo.ToString("dd/MM/yyyy");
									worksheet.Cells[count, 4].Value = performanceFeeStatementRow.EndValue;
									worksheet.Cells[count, 5].Value = performanceFeeStatementRow.GST;
									worksheet.Cells[count, 6].Value = performanceFeeStatementRow.HST;
									worksheet.Cells[count, 7].Value = performanceFeeStatementRow.QST;
									worksheet.Cells[count, 8].Value = performanceFeeStatementRow.Total;
									worksheet.Cells[count, 4].Style.Font.Color.SetColor(performanceFeeStatementRow.EndValue == 0 ? Color.LightGray : Color.Black);
									worksheet.Cells[count, 5].Style.Font.Color.SetColor(performanceFeeStatementRow.GST == 0 ? Color.LightGray : Color.Black);
									worksheet.Cells[count, 6].Style.Font.Color.SetColor(performanceFeeStatementRow.HST == 0 ? Color.LightGray : Color.Black);
									worksheet.Cells[count, 7].Style.Font.Color.SetColor(performanceFeeStatementRow.QST == 0 ? Color.LightGray : Color.Black);
									worksheet.Cells[count, 8].Style.Font.Color.SetColor(performanceFeeStatementRow.Total == 0 ? Color.LightGray : Color.Black);
									for (int i = 4; i < 9; i++)
									{
										worksheet.Cells[count, i].Style.Numberformat.Format = "\"$\"# ##0.00";
									}
									count += 1;
								}

								for (int i = 1; i < 9; i++)
								{
									worksheet.Column(i).AutoFit();
								}

								excelPackage.Save();
							}
						}

					}
				}
			}
			// Shown from the worker thread once every workbook is saved. If any step throws, this
			// message is not reached and the caller logs the exception.
			RadMessageBox.Show($"Files finish save", "Dialog", MessageBoxButtons.OK, RadMessageIcon.Info);
		}

		/// <summary>
		/// Fills row i grey across the whole row and writes the section title in column A. Row i+1
		/// gets the labels, white on black, in columns 1 to n. It returns i+2, e.g. i=1 puts the
		/// title on row 1 and the labels on row 2 and returns 3.
		/// </summary>
		private int AddHeaders(ExcelWorksheet worksheet, Color black, Color gray, List<string> headers, int i, string name)
        {
			worksheet.Row(i).Style.Fill.PatternType = ExcelFillStyle.Solid;
			worksheet.Row(i).Style.Fill.BackgroundColor.SetColor(gray);
			worksheet.Cells[i, 1].Value = name;
			i++;

			for (int l = 0; l < headers.Count(); l++)
			{
				worksheet.Cells[i, l + 1].Value = headers[l];
				worksheet.Cells[i, l + 1].Style.Fill.PatternType = ExcelFillStyle.Solid;
				worksheet.Cells[i, l + 1].Style.Fill.BackgroundColor.SetColor(black);
				worksheet.Cells[i, l + 1].Style.Font.Color.SetColor(Color.White);
			}

			i++;

			return i;
		}

		/// <summary>
		/// Opens the statement dialog filled with the current values. On OK it copies the new
		/// values into the cached statement and sends it to EditCRM2Statements, where the reply "1"
		/// means success. It then renames the node and, if the date changed, moves it under the
		/// right year and month.
		/// </summary>
		private void mnuEditCRM2Report_Click(object sender, EventArgs e)
		{
			ExxNode node = trvStructure.SelectedNode as ExxNode;

			if (node == null) return;
			CRM2Statement CRM2Statement = node.data as CRM2Statement;
			// The old date is kept so a change of date can be detected after the dialog overwrites
			// it.
			DateTime date = CRM2Statement.Date;

			using (CRM2StatementDialog dlg = new CRM2StatementDialog(CRM2Statement.Date, CRM2Statement.Name, CRM2Statement.Note))
			{
				dlg.ShowDialog();
				if (dlg.DialogResult == DialogResult.OK)
				{
					CRM2Statement.Date = dlg.Date;
					CRM2Statement.Name = dlg.NameCRM2;
					CRM2Statement.Note = dlg.Note;
				}
				else
					return;
			}			

			using (MemoryStream stream = new MemoryStream())
			{
				using (var webService = new FormulasService.Service())
				{
					try
					{
						XmlSerializer serializer = new XmlSerializer(typeof(CRM2Statement));
						serializer.Serialize(stream, CRM2Statement);
					}
					catch (Exception)
					{
					}

					stream.Position = 0;
					byte[] serialized_form = new byte[stream.Length];
					// The serialized XML is copied from the stream into a byte array for the
					// service call.
					stream.Read(serialized_form, 0, (int)(stream.Length));
					string result = webService.EditCRM2Statements(frmMain.GInstance.UserDataBaseName, serialized_form);
					if (result != "1")
					{
						RadMessageBox.Show(result, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
						return;
					}
				}
			}

			trvStructure.BeginUpdate();

			node.Name = CRM2Statement.Name;
			node.Text = CRM2Statement.Name;

			// Only the date part of the old value is compared, so a change of time alone keeps the
			// node where it is.
			if (date.Date == CRM2Statement.Date)
			{
				trvStructure.EndUpdate();
				return;
			}
			// The CRM2 root is the third root, as added in LoadStructure.
			ExxNode nodePF = trvStructure.Nodes[2] as ExxNode;
			ExxNode monthNode = node.Parent as ExxNode;
			ExxNode yearNode = node.Parent.Parent as ExxNode;
			monthNode.Nodes.Remove(node);
			monthNode.Childs.Remove(node);
			// A month left with no children is removed, and then an empty year, so the tree shows
			// no empty groups.
			if(monthNode.Nodes.Count == 0)
            {
				yearNode.Nodes.Remove(monthNode);
				yearNode.Childs.Remove(monthNode);
			}
			if(yearNode.Nodes.Count == 0)
            {
				nodePF.Nodes.Remove(yearNode);
				nodePF.Childs.Remove(yearNode);
			}

			date = CRM2Statement.Date;

			ExxNode nodeM = new ExxNode("" + ((Month)date.Month), InstrumentPanelEntityType.ConstNode)
			{
				CheckType = CheckType.CheckBox,
				Tag = "month"
			};

			ExxNode nodeY = nodePF.Childs.FirstOrDefault(x => x.Name == date.Year.ToString());
			if (nodeY != null)
			{
				ExxNode existingMonthNode = nodeY.Childs.FirstOrDefault(x => x.Name == "" + ((Month)date.Month));
				if (existingMonthNode != null)
				{
					existingMonthNode.Childs.Add(node);
					existingMonthNode.Nodes.Add(node);
				}
				else
				{
					nodeY.Childs.Add(nodeM);
					nodeM.Childs.Add(node);

					nodeY.Nodes.Add(nodeM);
					nodeM.Nodes.Add(node);
				}
			}
			else
			{
				ExxNode newYearNode = new ExxNode(date.Year.ToString(), InstrumentPanelEntityType.ConstNode)
				{
					CheckType = CheckType.CheckBox,
					Tag = "year"
				};

				nodePF.Childs.Add(newYearNode);
				newYearNode.Childs.Add(nodeM);
				nodeM.Childs.Add(node);

				nodePF.Nodes.Add(newYearNode);
				newYearNode.Nodes.Add(nodeM);
				nodeM.Nodes.Add(node);
			}
			trvStructure.EndUpdate();
		}

		/// <summary>
		/// Builds a statement from the checked fee nodes. They must include at least one account
		/// fee and exactly one performance fee. The header is saved first to get its id, then one
		/// row per checked fee is saved, and only then are the caches and the tree updated.
		/// </summary>
		private void mnuCreateCRM2Report_Click(object sender, EventArgs e)
		{
			var nodeWithPF = _checkedNodes.Where(x => x.Tag.ToString() == "accountFeeCalculation" || x.Tag.ToString() == "performanceFeeCalculation");
			if(nodeWithPF.Where(x => x.Tag.ToString() == "performanceFeeCalculation").Count() > 1)
            {
				RadMessageBox.Show($"performanceFeeCalculation is more than 1", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
				return;
			}
			if(!nodeWithPF.Any(x=> x.Tag.ToString() == "accountFeeCalculation") || !nodeWithPF.Any(x => x.Tag.ToString() == "performanceFeeCalculation"))
			{
				RadMessageBox.Show($"Didn't check any accountFeeCalculation and performanceFeeCalculation", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
				return;
			}

            List<CRM2StatementRow> CRM2StatementRows = new List<CRM2StatementRow>();
			CRM2Statement CRM2Statement = new CRM2Statement();

			using (CRM2StatementDialog dlg = new CRM2StatementDialog())
			{
				dlg.ShowDialog();
				if (dlg.DialogResult == DialogResult.OK)
				{
					CRM2Statement.Date = dlg.Date;
					CRM2Statement.Name = dlg.NameCRM2;
					CRM2Statement.Note = dlg.Note;
				}
				else
					return;
			}

			using (MemoryStream stream = new MemoryStream())
			{
				using (var webService = new FormulasService.Service())
				{
					try
					{
						XmlSerializer serializer = new XmlSerializer(typeof(CRM2Statement));
						serializer.Serialize(stream, CRM2Statement);
					}
					catch (Exception)
					{
					}

					stream.Position = 0;
					byte[] serialized_form = new byte[stream.Length];
					stream.Read(serialized_form, 0, (int)(stream.Length));
					string outputString = webService.SaveCRM2Statements(frmMain.GInstance.UserDataBaseName, serialized_form);
					// A successful save replies with nothing but the digits of the new statement
					// id.
					if (!CommonUtils.IsDigitsOnly(outputString))
					{
						RadMessageBox.Show(outputString, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
						return;
					}

					CRM2Statement.CRM2StatementID = Convert.ToInt32(outputString);

					foreach (ExxNode node in nodeWithPF)
					{
						if (node.Tag.ToString() == "accountFeeCalculation")
						{
							AccountFeeCalculation fl = node.data as AccountFeeCalculation;
							var CRM2StatementRow = new CRM2StatementRow()
							{
								CRM2StatementID = CRM2Statement.CRM2StatementID,
								FeeID = fl.FeeCalculationID,
								Type = 1,
								Name = fl.Date.ToString("dd/MM/yyyy")
							};
							CRM2StatementRows.Add(CRM2StatementRow);
						}
						else
						{
							PerformanceFeeDialog.PerformanceFeeCalculation fl = node.data as PerformanceFeeDialog.PerformanceFeeCalculation;
							var CRM2StatementRow = new CRM2StatementRow()
							{
								CRM2StatementID = CRM2Statement.CRM2StatementID,
								FeeID = fl.PerformanceFeeCalculationID,
								Type = 2,
								Name = fl.Date.ToString("dd/MM/yyyy")
							};
							CRM2StatementRows.Add(CRM2StatementRow);
						}
					}

					try
					{
						// The stream is emptied before the row list is serialized, so the header
						// XML is not sent again.
						stream.SetLength(0);
						XmlSerializer serializer = new XmlSerializer(typeof(List<CRM2StatementRow>));
						serializer.Serialize(stream, CRM2StatementRows);
					}
					catch(Exception)
                    {
					}
					
					stream.Position = 0;
					serialized_form = new byte[stream.Length];
					stream.Read(serialized_form, 0, (int)(stream.Length));
					outputString = webService.SaveCRM2StatementDefinitions(frmMain.GInstance.UserDataBaseName, serialized_form);
					if (!CommonUtils.IsDigitsOnly(outputString))
					{
						RadMessageBox.Show(outputString, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
						return;
					}

					// The caches change only after both saves succeed. An error reply returns
					// earlier and leaves them untouched.
					_CRM2Statements.Add(CRM2Statement);
					_CRM2StatementRows.AddRange(CRM2StatementRows);
				}
				// Only the new rows are passed. CreateCRM2Statement filters by statement id in any
				// case.
				CreateCRM2Statement(CRM2Statement, CRM2StatementRows);
			}
		}

		/// <summary>
		/// After confirmation, the statement is deleted on the server. A reply containing "Error"
		/// is shown and stops the deletion. On success the node, the cached header, its rows and
		/// its row nodes are removed. The fee calculations themselves stay, and they can be deleted
		/// again once no other statement uses them.
		/// </summary>
		private void mnuDeleteCRM2Report_Click(object sender, EventArgs e)
		{
			RadTreeNode treeNodeSelected = trvStructure.SelectedNode;
			ExxNode node = treeNodeSelected as ExxNode;

			if (node == null) return;

			if (RadMessageBox.Show("Will you really want to delete CRM2 Report " + treeNodeSelected.Text, "Question dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
			{
				using (var webService = new FormulasService.Service())
				{
					var feeCalculation = node.data as CRM2Statement;
					string result = webService.DeleteCRM2Statements(frmMain.GInstance.UserDataBaseName, feeCalculation.CRM2StatementID.ToString());
					if (result.Contains("Error"))
					{
						RadMessageBox.Show(result, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
						return;
					}

					trvStructure.BeginUpdate();

					(node.Parent as ExxNode).Childs.Remove(node);
					node.Parent.Nodes.Remove(treeNodeSelected);

					trvStructure.EndUpdate();

					_CRM2Statements.Remove(feeCalculation);
					_CRM2StatementRows.RemoveAll(x => x.CRM2StatementID == feeCalculation.CRM2StatementID);
					_nodesCRM2Statements.RemoveAll(x => (x.data as CRM2StatementRow)?.CRM2StatementID == feeCalculation.CRM2StatementID);
				}

				_nodesCRM2Statements.Remove(node);
			}
		}

		/// <summary>
		/// Opens the fee behind a statement row in edit mode. The calculation is found by FeeID and
		/// its tree node by the generated name, and editFlag is true because the fee is used by
		/// this statement.
		/// </summary>
		private void mnuEditFee_Click(object sender, EventArgs e)
		{
			ExxNode node = trvStructure.SelectedNode as ExxNode;
			if (node == null) return;

			var rec = node.data as CRM2StatementRow;

			if(rec.Type == 1)
            {
				AccountFeeCalculation fl = _accountFeeCalculation.FirstOrDefault(x => x.FeeCalculationID == rec.FeeID);
				// Rebuilds the leaf text format from LoadStructure to find the account fee node in
				// _nodesFile.
				string name = fl.Date.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + " Management Fees";
				ExxNode nodeTmp = _nodesFile.FirstOrDefault(x => x.Name == name);
				using (AccountFeeCalculationDialog dlg = new AccountFeeCalculationDialog(trvStructure, nodeTmp, _dates, _accountFeeCalculation, _nodesFile, _nodesCRM2Statements, true, fl, true))
					dlg.ShowDialog();
			}
            else
            {
				var fee = _performanceFeeCalculationList.FirstOrDefault(x => x.PerformanceFeeCalculationID == rec.FeeID);
				// Performance leaves carry the calculation's Name, so the node is matched on it.
				var feeNode = _nodesFilePerf.FirstOrDefault(x => x.Name == fee.Name);
				using (PerformanceFeeDialog dlg = new PerformanceFeeDialog(trvStructure, feeNode, _datesPerf, _performanceFeeCalculationList, _nodesFilePerf, CustodialDataPathes, _nodesCRM2Statements, _isPerformanceFeeDataEnabled, fee, true, true))
					dlg.ShowDialog();
			}
		}
        #endregion
    }
}
