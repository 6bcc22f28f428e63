/*
 * Lets the user choose a CSV of custodial account numbers and portfolio values, optionally keep
 * only rows above a threshold, and save them on the formulas service as values for the picked
 * date. The upload handler reads the CSV and builds a filter clause from the date and the
 * accounts. It asks the service which of those accounts already hold values, and the reply comes
 * back as serialized XML. The user confirms overwrites either all at once or one by one: confirmed
 * rows get a prefix and declined rows are dropped. The remaining list is serialized to XML and
 * sent back, and then the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using M4.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;

using CommonObjects;


using CsvHelper;
using CsvHelper.Configuration;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public partial class UploadDataDialog : RadForm
    {

        public UploadDataDialog()
        {
            InitializeComponent();
            ((Telerik.WinControls.UI.RadSpinEditor)this.numAmounts).Maximum = Decimal.MaxValue;
            // These three lines make the threshold label, spinner and checkbox visible after the
            // designer layout.
            this.numAmounts.Visible = true;
            this.chkbxAmount.Visible = true;
            this.radLabel4.Visible = true;
        }



        private void picLogoSymbol_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "CSV file |*.csv";
            // Only a confirmed choice replaces the path, so cancelling keeps the previously
            // entered one.
            if (dialog.ShowDialog().IsOk())
            {
                txtSource.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// The same row shape is used for reading the CSV, for the service reply and for the
        /// upload. CsvHelper maps header names to these property names.
        /// </summary>
        public class  CsvFilePortfolioEomValues
{
            public string CustodialAccountNumber { get; set; }
            public decimal  PortfolioValue { get; set; }
        }

        private void btnUpload_Click(object sender, System.EventArgs e)
        {
            // A blank path makes the button do nothing.
            if (string.IsNullOrWhiteSpace(txtSource.Text) == false)
            {
                var records = new List<CsvFilePortfolioEomValues> { };
                using (var reader = new StreamReader(txtSource.Text))
                using (var csv = new CsvReader(reader, new CsvConfiguration(CultureInfo.InvariantCulture) { HasHeaderRecord = true, Delimiter = "," }))
                {
                    // GetRecords yields rows lazily, so it must be drained while the reader and
                    // file are still open.
                    records.AddRange(csv.GetRecords<CsvFilePortfolioEomValues>());
                }

                // For the date 2023-03-13 and accounts A1 and O'B, the clause ends up as Date =
                // '2023-03-13' AND CustodialAccountNumber IN ('A1', 'O''B').
                StringBuilder CustodialAccounts = new StringBuilder("Date = '" + pickerEntryDate.Value.ToString("yyyy-MM-dd") + "' AND CustodialAccountNumber IN (");

                // The filter is strict greater-than, and it runs before the clause is built, so
                // excluded rows are neither queried nor uploaded.
                if (chkbxAmount.Checked) { records = records.Where<CsvFilePortfolioEomValues>(x => x.PortfolioValue > this.numAmounts.Value).ToList() ; }
                foreach (var row in records)
                {
                    CustodialAccounts.Append("'" + (row.CustodialAccountNumber ?? string.Empty).Replace("'", "''") + "', ");
                }
                // With no rows, NULL keeps the IN list non-empty, and its trailing separator is
                // trimmed like the others.
                if (records.Count == 0) { CustodialAccounts.Append("NULL, "); }
                // Cuts the final ", " and closes the parenthesis.
                string searchString = CustodialAccounts.ToString().Substring(0, CustodialAccounts.Length - 2) + ")";

                using (FormulasService.Service sendGetPortfolio = new FormulasService.Service())
                {
                    byte[] result = sendGetPortfolio.GetPortfolioEomValues(M4.frmMain.GInstance.UserDataBaseName, searchString);

                    using (var stream = new MemoryStream(result))
                    {
                        stream.Position = 0; // Set the position back to the beginning of the stream
                        XmlSerializer serializer = new XmlSerializer(typeof(List<CsvFilePortfolioEomValues>));

                        // Deserialize the data returned by the server
                        List<CsvFilePortfolioEomValues> recordsDataBase;
                        // DTDs are prohibited and no resolver is set, so the reply cannot pull in
                        // external entities.
                        using (var xmlReader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                        {
                            recordsDataBase = (List<CsvFilePortfolioEomValues>)serializer.Deserialize(xmlReader);
                        }

                        // Prompts appear only when CSV rows remain. Server rows with no matching
                        // CSV account are skipped.
                        if (records.Count > 0)
                        {
                            if (RadMessageBox.Show("Do you want to change all values of portfolios with date which are on the server?", "Question dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes)
                            {
                                foreach (var row in recordsDataBase)
                                {
                                    var record = records.FirstOrDefault(x => x.CustodialAccountNumber == row.CustodialAccountNumber);

                                    if (record == null) continue;
                                    // The "Update!" prefix marks a row that overwrites an existing
                                    // server value. Unmarked rows are accounts the server did not
                                    // report. Only the first CSV row with a matching account is
                                    // marked.
                                    record.CustodialAccountNumber= record.CustodialAccountNumber.Insert(0, "Update!");
                               }
                             }
                            else
                            {
                                foreach (var row in recordsDataBase)
                                {
                                    var record = records.FirstOrDefault(x => x.CustodialAccountNumber == row.CustodialAccountNumber);
                                    if (record == null) continue;
                                    // The message shows the server value first and the CSV value
                                    // second.
                                    if (RadMessageBox.Show("Do you want to change value of " + row.CustodialAccountNumber + " from " + row.PortfolioValue.ToString() + " to " + record.PortfolioValue.ToString()+"?", "Question dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.Yes) {
                                        record.CustodialAccountNumber = record.CustodialAccountNumber.Insert(0, "Update!");
                                    }
                                    else {
                                        // A declined row is removed, so it is not uploaded at all.
                                        records.Remove(record);
                                    }
                                }

                            }
                        }

                       
                    }
                    using (var stream = new MemoryStream())
                    {
                        try
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(List<CsvFilePortfolioEomValues>));
                            // If serialization throws, the stream stays empty and an empty buffer
                            // is still sent.
                            serializer.Serialize(stream, records);
                        }
                        catch (Exception er)
                        {

                        }
                        stream.Position = 0; // Set the position back to the beginning of the stream
                        byte[] buffer = new byte[stream.Length];
                        stream.Read(buffer, 0, (int)stream.Length);

                         string strResult = sendGetPortfolio.SavePortfolioEomValues(frmMain.GInstance.UserDataBaseName, buffer, pickerEntryDate.Value.ToString("yyyy-MM-dd"));

                        // A reply of digits only counts as success, and any other text is shown as
                        // the error. The dialog closes in both cases.
                        if (CommonObjects.CommonUtils.IsDigitsOnly(strResult) == false)
                        {
                            RadMessageBox.Show(strResult, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        }
                        this.Close();
                    }
                }
            }
        }
        
    }
}
