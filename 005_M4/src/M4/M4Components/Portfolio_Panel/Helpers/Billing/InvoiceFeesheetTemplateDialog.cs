/*
 * Manages feesheet and invoice templates held by a remote service. The constructor loads the saved
 * templates into a binding list and shows them in the grid. Save reads a two-column CSV of
 * name/path rows, XML-serializes them, and uploads them under the entered name. A delete cell in
 * each grid row removes that template on the service and then from the list. The service replies
 * with a string, and a reply of only digits counts as success.
 */
using CommonObjects;

using CsvHelper;
using CsvHelper.Configuration;

using M4.FormulasService;
using M4.Properties;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public partial class InvoiceFeesheetTemplateDialog : RadForm
    {
        GridViewTextBoxColumn _clmnType;
        GridViewTextBoxColumn _clmnName;
        GridViewCommandColumn _clmnDeleteRow;

        /// <summary>
        /// Backs the grid and the Templates property. AddData swaps in a new list, so callers of
        /// Templates only see the live list after construction.
        /// </summary>
        BindingList<FeeSheetOrInvoiceTemplate> _results = new BindingList<FeeSheetOrInvoiceTemplate>();
        public BindingList<FeeSheetOrInvoiceTemplate> Templates { get { return _results; } }

        public InvoiceFeesheetTemplateDialog()
        {
            // AddColumns runs before AddData, and the DataSource is set last. Binding before
            // AddData would leave the grid on the empty list that AddData replaces.
            InitializeComponent();
            AddColumns();
            AddData();
            cmbTemplate.SelectedIndex = 0;
            grdInstruments.DataSource = _results;
        }

        /// <summary>
        /// Fetches the saved templates as an XML-serialized BindingList and deserializes them into
        /// _results. If the service returns null or anything throws, _results stays the empty list
        /// it started as. On an error the exception text is shown.
        /// </summary>
        private void AddData()
        {
            try
            {
                byte[] serializedBindingList;

                using (Service service = new Service())
                {
                    serializedBindingList = service.GetFeeSheetOrInvoiceTemplate(frmMain.GInstance.UserDataBaseName, true, true);
                }

                if (serializedBindingList != null)
                {
                    using (MemoryStream stream = new MemoryStream(serializedBindingList))
                    {
                        stream.Position = 0;
                        XmlSerializer _serializer = new XmlSerializer(typeof(BindingList<FeeSheetOrInvoiceTemplate>));
                        _results = (BindingList<FeeSheetOrInvoiceTemplate>)_serializer.Deserialize(stream);
                    }
                }
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.ToString(), "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Lets the user pick a CSV file. Its path goes into txtSource only when the dialog returns
        /// OK, so a cancel keeps the previous text.
        /// </summary>
        private void picLogoSymbol_Click(object sender, EventArgs e)
        {
            var open = new OpenFileDialog();
            open.Filter = "CSV file |*.csv";
            if (open.ShowDialog().IsOk())
            {
                txtSource.Text = open.FileName;
            }

        }

        /// <summary>
        /// Needs an existing file at txtSource and a non-blank name, otherwise only an error box
        /// appears.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (File.Exists(txtSource.Text) && !string.IsNullOrWhiteSpace(txtName.Text))
            {
                List<CsvFeeSheetOrInvoiceTemplate> results = new List<CsvFeeSheetOrInvoiceTemplate>();

                // The CSV has no header row, so every line, including the first, is read as a
                // record.
                var configuration = new CsvConfiguration(CultureInfo.InvariantCulture)
                {
                    HasHeaderRecord = false,
                    Delimiter = ","
                };

                using (var reader = new StreamReader(txtSource.Text))
                using (var csv = new CsvReader(reader, configuration))
                {
                    results.AddRange(csv.GetRecords<CsvFeeSheetOrInvoiceTemplate>());
                }

                foreach (var result in results)
                {
                    // Doubles each backslash, so C:\a\b becomes C:\\a\\b before serialization.
                    result.Path = result.Path.Replace("\\", "\\\\");
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    using (Service service = new Service())
                    {
                        try
                        {
                            XmlSerializer _serializer = new XmlSerializer(typeof(List<CsvFeeSheetOrInvoiceTemplate>));
                            _serializer.Serialize(stream, results);
                        }
                        catch (Exception)
                        {
                            ;
                        }

                        // The stream is rewound after writing so the whole serialized XML is
                        // copied into the buffer.
                        stream.Position = 0;
                        var buffer = new byte[stream.Length];
                        stream.Read(buffer, 0, (int)stream.Length);
                        bool isFeesheet = true;

                        // These Type strings match the display text used for new rows. The delete
                        // handler tells invoices from feesheets by whether Type contains
                        // "Invoice". "Feesheet Templates" does not contain it, so it maps back to
                        // isFeesheet = true.
                        string type = "Feesheet Templates";
                        // Index 1 is "Invoice Template" in the combo's item order, and index 0 is
                        // "Feesheet Template".
                        if (cmbTemplate.SelectedIndex == 1)
                        {
                            isFeesheet = false;
                            type = "Invoice Template";
                        }
                        string result = service.SaveFeeSheetOrInvoiceTemplates(frmMain.GInstance.UserDataBaseName, buffer, txtName.Text, isFeesheet);

                        // A digits-only reply is taken as the new template's id and added to the
                        // bound list, which shows it in the grid. Any other reply is shown as an
                        // error message.
                        if (CommonUtils.IsDigitsOnly(result))
                        {
                            _results.Add(new FeeSheetOrInvoiceTemplate { Id = Convert.ToInt32(result), Name = txtName.Text, Type = type });
                        }
                        else
                        {
                            RadMessageBox.Show(result, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                        }
                    }
                }
            }
            else
            {
                RadMessageBox.Show("File doesn't exist or template name is empty", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Builds the grid's only columns, since the designer turns off AutoGenerateColumns. The
        /// "Type" and "Name" field names bind to the template properties of the same name. The
        /// command column is the row's delete button.
        /// </summary>
        private void AddColumns()
        {
            _clmnType = new GridViewTextBoxColumn("Type");
            _clmnType.HeaderText = "Type";
            _clmnType.Name = "clmnType";
            _clmnType.Width = 70;
            _clmnType.ReadOnly = true;

            _clmnName = new GridViewTextBoxColumn("Name");
            _clmnName.HeaderText = "Name";
            _clmnName.Name = "clmnName";
            _clmnName.Width = 70;
            _clmnName.ReadOnly = true;

            _clmnDeleteRow = new GridViewCommandColumn();
            _clmnDeleteRow.HeaderText = "DeleteRow";
            _clmnDeleteRow.Name = "clmnDeleteRow";
            _clmnDeleteRow.Image = Resources._5_Delete_Group;
            _clmnDeleteRow.ImageLayout = ImageLayout.Zoom;
            _clmnDeleteRow.ImageAlignment = ContentAlignment.MiddleCenter;
            _clmnDeleteRow.Width = 30;
            _clmnDeleteRow.MaxWidth = 30;
            _clmnDeleteRow.ReadOnly = true;

            // Subscribed here once, because AddColumns runs only from the constructor.
            grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;

            //Place column in correct order:
            grdInstruments.MasterTemplate.Columns.AddRange(_clmnType, _clmnName, _clmnDeleteRow);
        }

        /// <summary>
        /// Uses e.RowIndex as an index into _results. This holds because the designer disables
        /// sorting, grouping and filtering, so grid rows stay in list order. Any answer but No goes
        /// on to delete.
        /// </summary>
        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            FeeSheetOrInvoiceTemplate result = _results[e.RowIndex];
            if (RadMessageBox.Show("Do you want to delete the template " + result.Name, "QuestionDialog", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.No)
            {
                return;
            }

            using (Service service = new Service())
            {
                bool isFeesheet = true;
                if(result.Type.Contains("Invoice"))
                {
                    isFeesheet = false;
                }

                string feedback = service.DeleteFeeSheetOrInvoiceTemplate(
                    frmMain.GInstance.UserDataBaseName,
                    result.Id.ToString(),
                    isFeesheet);

                // On a non-digit reply the row is kept, so the grid still matches the service.
                if (!CommonUtils.IsDigitsOnly(feedback))
                {
                    RadMessageBox.Show(feedback, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }
                // Removing from the BindingList also removes the grid row.
                _results.Remove(result);
            }
        }

        private void InvoiceFeesheetTemplateDialog_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Element type of the list the service returns and of the grid rows. It must stay
        /// XML-serializable.
        /// </summary>
        public class FeeSheetOrInvoiceTemplate
        {
            public int Id { get; set; }
            public string Type { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// One CSV record. A list of these is the XML payload sent on save.
        /// </summary>
        public class CsvFeeSheetOrInvoiceTemplate
        {
            public string Name { get; set; }
            public string Path { get; set; }
        }
    }
}
