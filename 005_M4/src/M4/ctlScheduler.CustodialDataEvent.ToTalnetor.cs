/*
 * Turns parsed custodial file rows into either a list of Talnetor transactions or an Excel import
 * workbook, then sends the list in _files to a web service. setInformationForTalnetor reads the
 * shared _filedata rows and drops master-account rows. On the performance-fee path it fills
 * _transactions and stops. Otherwise IgnoreDuplicates first rewrites _filedata in place, keeping
 * one row per group of rows that match on the template-mapped columns, and the rows are read again
 * from it. The workbook gets a Data sheet laid out by _templateDefinitionsFull, a fixed Dictionary
 * reference sheet and a Files sheet, with error and success logs written beside it, after which
 * _files goes to SaveFileStatusByName as XML.
 */
namespace M4
{
    using M4;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Linq;
    using CommonObjects;
    using Telerik.WinControls;
    using M4.M4Components.Portfolio_Panel;
    using MessageBox = System.Windows.Forms.MessageBox;
    using System.Threading.Tasks;
    using System.Data;
    using System;
    using System.IO;
    using System.Net.Http;
    using System.Text;
    using System.Xml.Serialization;

    using CefSharp;
    using CefSharp.WinForms;
    using FormulasService;
    using M4.M4Components.Portfolio_Panel.Helpers;
    using NLog;
    using NLog.Fluent;
    using OfficeOpenXml;
    using Talnetor.Api;
    using Talnetor.Api.Models;

    public partial class ctlScheduler
    {
        public partial class CustodialDataEvent : SchedulerEvent
        {
            /// <summary>
            /// Removes duplicate rows inside each file in _filedata, judging rows only on the
            /// columns named by the typeProperty values of _templateDefinitions. Duplicates are
            /// found within one file, not across files, and Distinct keeps the first row of each
            /// group in its original order.
            /// </summary>
            private void IgnoreDuplicates()
            {
                // Column names come from the keys of the first row of the first file that has any
                // rows, so that one row's key set decides which columns exist; if no file has
                // rows, First throws.
                var allColumnsProperties = _filedata.First(x => x.FileDictionary.Any()).FileDictionary[0].Keys
                    .ToList().ConvertAll(stringToCustodialColumn);

                // Every column starts hidden so that only the template-mapped columns end up
                // visible.
                foreach (var col in allColumnsProperties)
                {
                    col.IsVisible = false;
                }

                foreach (var definition in _templateDefinitions)
                {
                    // Each typeProperty must be one of those key names, otherwise FirstOrDefault
                    // returns null and setting IsVisible throws; two definitions naming the same
                    // property just set it visible twice.
                    allColumnsProperties.FirstOrDefault(x => x.Name == definition.typeProperty).IsVisible = true;
                }

                // Properties is set on the comparer type rather than on an instance, so it has to
                // be assigned before the Distinct calls below create their comparers.
                filedataFilterComparer.Properties = allColumnsProperties.Where(x => x.IsVisible).Select(x => x.Name).ToList();


                for (var index = 0; index < _filedata.Count; index++)
                {
                    // The deduplicated list replaces each file's FileDictionary, so every later
                    // read of _filedata sees only the kept rows.
                    _filedata[index].FileDictionary = _filedata[index].FileDictionary.Distinct(new filedataFilterComparer()).ToList();
                }
            }

            /// <summary>
            /// On the performance-fee path the method returns right after filling _transactions, so
            /// no deduplication, workbook, logs or upload happen there; only the other path reaches
            /// the service call.
            /// </summary>
            public async Task setInformationForTalnetor()
            {
                //this method - creates Excel file from custodial file

                // Specify the directory you want to manipulate. 
                if (!System.IO.Directory.Exists(PathConstants.Scheduler))
                {
                    var di = System.IO.Directory.CreateDirectory(PathConstants.Scheduler);
                }

                ProgressBar.SetText("Create file");
                List<Dictionary<string, ValueAndTalnetorProperty>> allinvestorwithoutMaster = null;

                // Rows whose investor account value exactly equals any entry in _masterAccounts
                // are excluded; when no investor account column is configured, every row is kept.
                if (_investorAccountFileProperty == null)
                    allinvestorwithoutMaster =
                        _filedata.SelectMany(x => x.FileDictionary).ToList();
                else
                    allinvestorwithoutMaster =
                        _filedata.SelectMany(x => x.FileDictionary).Where(x => !_masterAccounts.Any(account => account == x[_investorAccountFileProperty].Value)).ToList();

                // One progress step per collected row; only the performance-fee loop advances it.
                ProgressBar.SetStepsCount(allinvestorwithoutMaster.Count);

                if (IsPerformanceFee)
                {
                    // A new list on each run, so results from an earlier run are replaced rather
                    // than extended.
                    _transactions = new List<Transaction>();
                    foreach (var dic in allinvestorwithoutMaster)
                    {
                        var transaction = new Transaction();

                        GetTransaction(dic, transaction);

                        // A transaction whose TransactionId equals "_notCorrectSymbols" is left
                        // out of _transactions but still counts as a progress step.
                        if (transaction.TransactionId != "_notCorrectSymbols")
                            _transactions.Add(transaction);

                        ProgressBar.GoToNextStep();
                    }

                    return;
                }


                // Duplicates are removed from _filedata after allinvestorwithoutMaster was
                // copied from it, so the kept rows are taken again for the export below.
                IgnoreDuplicates();

                if (_investorAccountFileProperty == null)
                    allinvestorwithoutMaster =
                        _filedata.SelectMany(x => x.FileDictionary).ToList();
                else
                    allinvestorwithoutMaster =
                        _filedata.SelectMany(x => x.FileDictionary).Where(x => !_masterAccounts.Any(account => account == x[_investorAccountFileProperty].Value)).ToList();


                //get names of properties
                var customprops = _templateDefinitionsFull.Select(x => x.talnetorProperty).ToList();

                // The name gains the template id, an eight-digit MMddyyyy part and a 24-hour HHmm
                // part, so at 2:05 PM it ends in "_1405". The result is stored back in the
                // _fileName field.
                _fileName = _fileName + '_' + TemplateId + '_' + DateTime.Now.ToString("MMddyyyy") + '_' +
                            DateTime.Now.ToString("HHmm");

                FileInfo newFile = new FileInfo(Path.Combine(PathConstants.Scheduler, _fileName + ".xlsx"));
                string listName = "Data";
                // fileLog collects one line per row skipped during the portfolio check;
                // fileLogSuccess collects the constant values of each written row.
                string fileLog = "";
                StringBuilder fileLogSuccess = new StringBuilder("");
        
                // EPPlus opens the file if one already exists at this path, which is why each
                // sheet is deleted and added again before it is filled.
                using (ExcelPackage package = new ExcelPackage(newFile))
                {
                    if (package.Workbook.Worksheets.Any(x => x.Name == listName))
                    {
                        package.Workbook.Worksheets.Delete(listName);
                    }

                    package.Workbook.Worksheets.Add(listName);
                    var worksheet = package.Workbook.Worksheets[listName];
                    // EPPlus cells are 1-based, so the header goes in row 1 and data starts in row
                    // 2.
                    int row = 1; //start row
                    int col = 1; //start col
                    // The header row lists the talnetorProperty names in template order. Each
                    // column's number format comes from the definition at the same index, so data
                    // columns have to follow _templateDefinitionsFull order.
                    for (int c = 0; c < customprops.Count(); c++)
                    {
                        worksheet.Cells[row, c + 1].Value = customprops[c];
                        worksheet.Column(c + 1).Style.Numberformat.Format = _templateDefinitionsFull[c].Format;
                    }

                    row++;
                    foreach (var dic in allinvestorwithoutMaster)
                    {
                        // With portfolio lookup on, a row is left out of the Data sheet when its
                        // portfolio was not found or its symbol carries the "hasn't RIC" marker,
                        // and it is written to the error log instead.
                        if (_isGetPortfolios)
                        {
                            if (dic[_portfolioColumnName].Value == "Portfolio Not Found" ||
                                dic[_symbolColumnName].Value.Contains("hasn't RIC"))
                            {
                                if (dic[_portfolioColumnName].Value == "Portfolio Not Found")
                                {
                                    // Logged as account, a space, currency and " Not Portfolio",
                                    // one line per row.
                                    var account = dic[_accountColumnName].Value + ' ' + dic[_currencyColumnName].Value +
                                                  " Not Portfolio" + Environment.NewLine;
                                    fileLog += account;
                                }

                                // A row that only lacks a portfolio is skipped after its one log
                                // line; a row that also lacks a RIC adds a second line below.
                                if (!dic[_symbolColumnName].Value.Contains("hasn't RIC"))
                                    continue;
                                // The marker is cut from the symbol text, so "XYZhasn't RIC" is
                                // logged as "XYZ Not RIC".
                                var symbol = dic[_symbolColumnName].Value.Replace("hasn't RIC", "") + " Not RIC" +
                                             Environment.NewLine;
                                fileLog += symbol;

                                continue;
                            }
                        }


                        // col restarts at 1 for each row, so column n always holds the definition
                        // at index n-1, matching the header and number format set above.
                        col = 1;
                      
                        // Cells are written in _templateDefinitionsFull order. A definition whose
                        // TypeDateTemplate contains "DateTime" reads its value as yyyyMMdd digits
                        // (characters 0-3 year, 4-5 month, 6-7 day) and stores the OLE Automation
                        // date number, which the column format then shows as a date. Text that is
                        // shorter or not digits throws.
                        foreach (var templateDefinition in _templateDefinitionsFull)
                        {
                            // A Constant definition writes its talnetorProperty text as the cell
                            // value on every row. Only constants are recorded in the success log,
                            // separated by spaces with one line per row.
                            if (templateDefinition.typeName == "Constant")
                            {
                                worksheet.Cells[row, col].Value = templateDefinition.talnetorProperty;
                                fileLogSuccess.Append(" " + templateDefinition.talnetorProperty);
                            }
                            else if(templateDefinition.TypeDateTemplate != null && templateDefinition.TypeDateTemplate.Contains("DateTime")) 
                            {
                                //date
                                worksheet.Cells[row, col].Value = new DateTime(int.Parse(dic[templateDefinition.typeProperty].Value.Substring(0, 4)), 
                                    int.Parse(dic[templateDefinition.typeProperty].Value.Substring(4, 2)),
                                    int.Parse(dic[templateDefinition.typeProperty].Value.Substring(6, 2))
                                    ).ToOADate();
                            }
                            else if (templateDefinition.Format != "General")
                            {
                                // Any format other than "General" makes a numeric cell:
                                // decimal.Parse reads the text with the current culture, so an
                                // empty or non-numeric value throws and ends the export.
                                worksheet.Cells[row, col].Value =
                                    decimal.Parse(dic[templateDefinition.typeProperty].Value);
                            }
                            else
                            {
                                // General columns keep the raw text as it came from the file.
                                worksheet.Cells[row, col].Value = dic[templateDefinition.typeProperty].Value;
                            }
                   
                            col++;
                        }

                        // row only advances for rows that were written, so skipped rows leave no
                        // gaps. The success log gets one line break per written row, even when
                        // that row has no constants.
                        row++;
                        fileLogSuccess.Append(Environment.NewLine);
                    }

                    // A fixed reference sheet that describes the Talnetor transaction fields; its
                    // content does not depend on the data.
                    listName = "Dictionary";
                    if (package.Workbook.Worksheets.Any(x => x.Name == listName))
                    {
                        package.Workbook.Worksheets.Delete(listName);
                    }

                    package.Workbook.Worksheets.Add(listName);
                    worksheet = package.Workbook.Worksheets[listName];
                    worksheet.Cells[1, 1].Value = "Transactions";

                    // Field names go in column A from row 3, leaving row 2 blank under the title.
                    worksheet.Cells[3, 1].Value = "InvestorKey";
                    worksheet.Cells[4, 1].Value = "TradeDate";
                    worksheet.Cells[5, 1].Value = "Symbol";
                    worksheet.Cells[6, 1].Value = "TransactionType";
                    worksheet.Cells[7, 1].Value = "InvestorAccountKey";
                    worksheet.Cells[8, 1].Value = "Quantity";
                    worksheet.Cells[9, 1].Value = "Price";
                    worksheet.Cells[10, 1].Value = "Amount";
                    worksheet.Cells[11, 1].Value = "InstrumentType";
                    worksheet.Cells[12, 1].Value = "Description";
                    worksheet.Cells[13, 1].Value = "SettlementDate";
                    worksheet.Cells[14, 1].Value = "OriginalTradeDate";
                    worksheet.Cells[15, 1].Value = "Commission";
                    worksheet.Cells[16, 1].Value = "OtherFees";
                    worksheet.Cells[17, 1].Value = "FXRate";
                    worksheet.Cells[18, 1].Value = "CostBasis";
                    worksheet.Cells[19, 1].Value = "NetTradePrice";
                    worksheet.Cells[20, 1].Value = "InternalSource";
                    worksheet.Cells[21, 1].Value = "AssetClassKey";
                    worksheet.Cells[22, 1].Value = "IndexKey";
                    worksheet.Cells[23, 1].Value = "FuturePrice";
                    worksheet.Cells[24, 1].Value = "ExpiryDate";
                    worksheet.Cells[25, 1].Value = "Tax1";
                    worksheet.Cells[26, 1].Value = "Tax2";
                    worksheet.Cells[27, 1].Value = "FromPrincipal";
                    worksheet.Cells[28, 1].Value = "FromCosts";
                    worksheet.Cells[29, 1].Value = "ToPrincipal";
                    worksheet.Cells[30, 1].Value = "ToCosts";
                    worksheet.Cells[31, 1].Value = "ToInvestorAccountKey";

                    // Each description in column B sits on the same row as its field name in
                    // column A, so the two ranges must stay aligned when fields are added or
                    // moved.
                    worksheet.Cells[3, 2].Value = "The Investor's Interface Code in Talnetor.";
                    worksheet.Cells[4, 2].Value = "Date when the trade was executed.";
                    worksheet.Cells[5, 2].Value =
                        "The security symbol. In the special case of AccountTransfer it contains the source Investor Account Code.";
                    worksheet.Cells[6, 2].Value =
                        "Type of transaction. Consult the boxes on the right hand side for further information.";
                    worksheet.Cells[7, 2].Value =
                        "Target account code. Check the possible values in the InvestorAccount table.";
                    worksheet.Cells[8, 2].Value =
                        "Trade quantity, positive when buying or adding a new long position, negative otherwise.";
                    worksheet.Cells[9, 2].Value = "Trade price, gross of any fee, commission and taxes.";
                    worksheet.Cells[10, 2].Value =
                        "Gross amount, positive when buying or adding a new long position, negative otherwise.";
                    worksheet.Cells[11, 2].Value =
                        "Instrument type. Useful when asset symbols are not unique. Consult the boxes on the right hand side for further information.";
                    worksheet.Cells[12, 2].Value = "Description of the security being traded.";
                    worksheet.Cells[13, 2].Value =
                        "Date when the trade is to be settled. If not informed, then it will be computed based on the asset`s settlement days.";
                    worksheet.Cells[14, 2].Value =
                        "This information will usually be the same as the TradeDate. Only informed in case of past trades being included.";
                    worksheet.Cells[15, 2].Value =
                        "Commission value related to the trade, if not informed 0 is assumed.";
                    worksheet.Cells[16, 2].Value =
                        "Any other fees values related to the trade, if not informed 0 is assumed.";
                    worksheet.Cells[17, 2].Value =
                        "Only used in case of an asset being traded in a different currency than that of the investor`s, may be left blank otherwise.";
                    worksheet.Cells[18, 2].Value =
                        "This information will usually be computed. Only informed in case of past trades being included.";
                    worksheet.Cells[19, 2].Value =
                        "This information will usually be computed. Only informed in case of past trades being included.";
                    worksheet.Cells[20, 2].Value = "Used for specific security events such as Merger";
                    worksheet.Cells[21, 2].Value = "Asset Class (applies to Forward contracts only)";
                    worksheet.Cells[22, 2].Value = "The index description (applies to Forward contracts only)";
                    worksheet.Cells[23, 2].Value = "Forward price (applies to Forward contracts only)";
                    worksheet.Cells[24, 2].Value = "Forward expiration date (applies to Forward contracts only)";
                    worksheet.Cells[25, 2].Value = "May be an income tax or any other tax";
                    worksheet.Cells[26, 2].Value = "May be an income tax or any other tax";
                    worksheet.Cells[27, 2].Value =
                        "Principal amount of a transfer transaction (on the outgoing side)";
                    worksheet.Cells[28, 2].Value = "Costs related to a transfer transaction (on the outgoing side)";
                    worksheet.Cells[29, 2].Value =
                        "Principal amount of a transfer transaction (on the incoming side)";
                    worksheet.Cells[30, 2].Value = "Costs related to a transfer transaction (on the incoming side)";
                    worksheet.Cells[31, 2].Value =
                        "Target account code in a transfer operation. Check the possible values in the InvestorAccount table.";


                    // Column C holds lookup tables for the coded fields, each with a header row
                    // and separated by blank rows: TransactionType from row 3, InstrumentType from
                    // 18, InternalSource from 28 and FundConversionType from 31.
                    worksheet.Cells[3, 3].Value = "TransactionType";
                    worksheet.Cells[4, 3].Value = "Name";
                    worksheet.Cells[5, 3].Value = "Buy";
                    worksheet.Cells[6, 3].Value = "Sell";
                    worksheet.Cells[7, 3].Value = "Deposit";
                    worksheet.Cells[8, 3].Value = "Withdrawal";
                    worksheet.Cells[9, 3].Value = "Dividend";
                    worksheet.Cells[10, 3].Value = "Interest";
                    worksheet.Cells[11, 3].Value = "PerformanceFee";
                    worksheet.Cells[12, 3].Value = "OtherFees";
                    worksheet.Cells[13, 3].Value = "Tax";
                    worksheet.Cells[14, 3].Value = "Transfer";
                    worksheet.Cells[15, 3].Value = "FundConversion";

                    worksheet.Cells[18, 3].Value = "InstrumentType";
                    worksheet.Cells[19, 3].Value = "Stock";
                    worksheet.Cells[20, 3].Value = "Fund";
                    worksheet.Cells[21, 3].Value = "FixedIncome";
                    worksheet.Cells[22, 3].Value = "Option";
                    worksheet.Cells[23, 3].Value = "Future";
                    worksheet.Cells[24, 3].Value = "Other";
                    worksheet.Cells[25, 3].Value = "Cash";
                    worksheet.Cells[26, 3].Value = "Forward";

                    worksheet.Cells[28, 3].Value = "InternalSource";
                    worksheet.Cells[29, 3].Value = "Merger";

                    worksheet.Cells[31, 3].Value = "FundConversionType";
                    worksheet.Cells[32, 3].Value = "Quantity";
                    worksheet.Cells[33, 3].Value = "Amount";
                    worksheet.Cells[34, 3].Value = "Total";

                    // Column D describes the value on the same row in column C; the
                    // FundConversionType values have no description.
                    worksheet.Cells[4, 4].Value = "Description";
                    worksheet.Cells[5, 4].Value = "Buy operation";
                    worksheet.Cells[6, 4].Value = "Sell operation";
                    worksheet.Cells[7, 4].Value = "Deposit of a security or cash";
                    worksheet.Cells[8, 4].Value = "Withdrawal of a security or cash";
                    worksheet.Cells[9, 4].Value = "Dividends from assets";
                    worksheet.Cells[10, 4].Value = "Interest related to assets";
                    worksheet.Cells[11, 4].Value = "Performance fee";
                    worksheet.Cells[12, 4].Value = "Other type of fees";
                    worksheet.Cells[13, 4].Value = "Income tax";
                    worksheet.Cells[14, 4].Value = "Transfer operation";
                    worksheet.Cells[15, 4].Value = "Fund conversion operation";

                    worksheet.Cells[19, 4].Value = "Stocks, ETFs";
                    worksheet.Cells[20, 4].Value = "Open and closed end funds";
                    worksheet.Cells[21, 4].Value = "Fixed income instruments, e.g. Bonds";
                    worksheet.Cells[22, 4].Value = "Stock options and other types of options";
                    worksheet.Cells[23, 4].Value = "Futures";
                    worksheet.Cells[24, 4].Value = "Non publicly traded instruments or non financial assets";
                    worksheet.Cells[25, 4].Value = "Cash only";
                    worksheet.Cells[26, 4].Value = "Forwards";

                    worksheet.Cells[29, 4].Value = "Security merge event";


                    // Lists the source file names, one per entry of Symbols, starting at row 1
                    // with no header.
                    listName = "Files";
                    if (package.Workbook.Worksheets.Any(x => x.Name == listName))
                    {
                        package.Workbook.Worksheets.Delete(listName);
                    }

                    package.Workbook.Worksheets.Add(listName);

                    worksheet = package.Workbook.Worksheets[listName];

                    for (var index = 0; index < Symbols.Count; index++)
                    {
                        // The file name without its extension, for example "name" for
                        // "C:\a\b\c\d\name.csv".
                        worksheet.Cells[index + 1, 1].Value = Path.GetFileNameWithoutExtension(Symbols[index].FullPath);
                    }
                    
                    package.Save();

                    //Log file
                    File.WriteAllText(Path.Combine(PathConstants.Scheduler,
                            "executionlog_error_" + DateTime.Now.ToString("MMddyyyyhhmmss") + ".log"),
                        fileLog);
                    //Log file success
                    File.WriteAllText(Path.Combine(PathConstants.Scheduler,
                            "executionlog_success_" + DateTime.Now.ToString("MMddyyyyhhmmss") + ".log"),
                        fileLogSuccess.ToString());
                
                }

                // The stream holds the XML form of _files, which is read back into a byte array
                // for the service call.
                using (MemoryStream stream = new MemoryStream())
                {
                    using (var serviceClient = new Service())
                    {

                        try
                        {
                            // _files is written as an XML list of strings. A serialization
                            // exception is caught and ignored, and whatever bytes the stream holds
                            // at that point are still sent.
                            XmlSerializer x = new XmlSerializer(typeof(List<string>));
                            x.Serialize(stream, _files);
                        }
                        catch (Exception)
                        {

                        }

                        var byteArray = new byte[stream.Length];
                        // Serialize leaves the position at the end, so it is reset to 0; without
                        // this, Read would copy nothing and the array would stay all zeros.
                        stream.Position = 0;
                        stream.Read(byteArray, 0, (int)stream.Length);
                        // The bytes are sent under the current user's database name taken from the
                        // main form instance.
                        var responce = serviceClient.SaveFileStatusByName(frmMain.GInstance.UserDataBaseName, byteArray);
                        // A reply made only of digits counts as success; any other reply is shown
                        // to the user as error text.
                        if (!CommonUtils.IsDigitsOnly(responce))
                            Telerik.WinControls.RadMessageBox.Show(responce, "Error dialog", MessageBoxButtons.OK,
                                RadMessageIcon.Error);
                    }
                }
            }
        }
    }
}
