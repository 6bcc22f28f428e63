/*
 * Builds and drives a custodial-data import window around a virtual grid, fetching every
 * template-related setting from FormulasService as XML bytes that XmlSerializer turns into lists.
 * The constructor shows the waiting state, and InitialStructure hands the parsed file data and the
 * two date boxes to the grid, builds the column list, loads templates and translations for the
 * custodian, then clears the waiting state. Choosing a template loads its filters, definitions and
 * formulas into the grid, applies column visibility, then fills, redraws and queries the grid for
 * the date range. Checkboxes and buttons mostly set a flag on the grid or forward to one grid
 * method. StartLoading(true) and StartLoading(false) bracket each longer step and can be called
 * from any thread.
 */
using Telerik.WinControls;
using CommonObjects;
using M4.Forms.Data_input_forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    /// <summary>
    /// The dialog for importing the data output from the custodial parsing
    /// </summary>
    public partial class CustodialDataFileImportDialog : RadForm
    {
        /// <summary>
        /// Column list whose IsVisible flags decide which names go to the grid's ChangeColumns; it
        /// starts from the first file's keys and is replaced wholesale when the columns manager
        /// returns OK.
        /// </summary>
        private List<CustodialColumn> _columns;
        private List<Template> _templates;
        private List<Translation> _translations;
        /// <summary>
        /// Type name that template definitions must match in CmbTemplates_SelectedIndexChanged to
        /// become the grid's Definitions.
        /// </summary>
        private string _typeName;
        

        /// <summary>
        /// Leaves the dialog in the loading state, so the grid, template list, columns button and
        /// date boxes stay disabled until InitialStructure calls StartLoading(false).
        /// </summary>
        public CustodialDataFileImportDialog()
        {
            InitializeComponent();
            custodialDataWatchVirtualGrid1.AutoScroll = false;
            txtInitialDate.searchButton.Image = Properties.Resources._4_Calendar;
            txtFinalDate.searchButton.Image = Properties.Resources._4_Calendar;

            // A placeholder range from 1900-01-01 to today; InitialStructure replaces both with
            // the real minimum and maximum dates. The calendar handlers treat 1900-01-01 as no day
            // picked.
            this.txtInitialDate.Text = new DateTime(1900, 01, 01).ToShortDateString();
            this.txtFinalDate.Text = DateTime.Now.ToShortDateString();

            this.txtInitialDate.LostFocus += TxtInitialDate_LostFocus;
            cmbTemplates.SelectedIndexChanged += CmbTemplates_SelectedIndexChanged;
            // The designer wired ValueChanged and set the value to 4, so this change to 10 goes
            // through numFontSize_ValueChanged and sets the grid's font height.
            numFontSize.Value = 10;


            this.StartLoading(true);
        }


        /// <summary>
        /// Precondition: filedata needs at least one group whose FileDictionary has at least one
        /// entry, or the column step throws. The date boxes are filled first because the grid
        /// receives the boxes themselves, and StartLoading is passed so the grid can show or clear
        /// the waiting state.
        /// </summary>
        public void InitialStructure(List<GroupFileName> filedata, string custodianName, string typeName, DateTime minDate, DateTime maxdate)
        {
            txtInitialDate.Text = minDate.ToShortDateString();
            txtFinalDate.Text = maxdate.ToShortDateString();

            this.custodialDataWatchVirtualGrid1.InitialStructure(
                filedata,
                custodianName,
                txtInitialDate,
                txtFinalDate,
                StartLoading, 
                lblSaveTransactions);

            // Each key of the first dictionary becomes a visible column; for keys Date and Amount,
            // _columns holds two columns, both with IsVisible true.
            _columns = filedata[0].FileDictionary[0].Keys.ToList().ConvertAll(stringToCustodialColumn);
            _typeName = typeName;

            // Both loads call the service synchronously, so this method returns only after
            // templates and translations are in place.
            this.AddTemplates(custodianName);
            this.AddTranslations(custodianName);
            this.StartLoading(false);
        }

        private void TxtInitialDate_LostFocus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows or clears the waiting spinner and toggles the grid, template list, columns button
        /// and both date boxes together.
        /// </summary>
        private void StartLoading(bool startEnd)
        {
            // Off the UI thread the method re-runs itself through Invoke, which waits for the UI
            // thread; any exception from Invoke is swallowed and nothing more is done.
            if (this.InvokeRequired)
            {
                try { this.Invoke(new Action<bool>(this.StartLoading), startEnd); }
                catch (Exception) {}
                return;
            }

            radLabel1.Visible = startEnd;
            if (startEnd)
            {
                radWaitingBar1.StartWaiting();
                radWaitingBar1.Visible = true;
                custodialDataWatchVirtualGrid1.Enabled = false;
                cmbTemplates.Enabled = false;
                btnColumns.Enabled = false;
                txtInitialDate.Enabled = false;
                txtFinalDate.Enabled = false;
                radWaitingBar1.BringToFront();
            }
            else
            {
                radWaitingBar1.StopWaiting();
                radWaitingBar1.Visible = false;
                custodialDataWatchVirtualGrid1.Enabled = true;
                cmbTemplates.Enabled = true;
                btnColumns.Enabled = true;
                txtInitialDate.Enabled = true;
                txtFinalDate.Enabled = true;
            }
        }

        /// <summary>
        /// Fetches the custodian's templates for the user's database; a null response leaves the
        /// template list empty and _templates unset.
        /// </summary>
        private void AddTemplates(string custodianName)
        {
            List<Template> TemplateData;
            byte[] res;
            using (var serv = new FormulasService.Service())
            {
                res = serv.GetTemplates( frmMain.GInstance.UserDataBaseName, custodianName ,false);
            }
            String XmlString = res != null ? System.Text.Encoding.ASCII.GetString(res) : null;
            if (res != null)
            {
                using (var memStream = new MemoryStream(res))
                {
                    memStream.Position = 0;

                    var deserializer = new XmlSerializer(typeof(List<Template>));
                    TemplateData = (List<Template>)deserializer.Deserialize(memStream);
                    _templates = TemplateData;

                    // The items are added inside cmbTemplates.Invoke so the list is changed on the
                    // thread that owns the control.
                    cmbTemplates.Invoke(new MethodInvoker(delegate
                    {
                        foreach (var templateSample in TemplateData)
                        {
                            // Each item shows the template Name and carries its Id as Value;
                            // GetFormulas later casts that Value to int, and the other lookups use
                            // its string form.
                            cmbTemplates.Items.Add(new RadListDataItem(templateSample.Name, templateSample.Id));
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// Fetches the custodian's translations, gives the full list to the grid and indexes it by
        /// TalnetorProperty; a null response leaves both untouched.
        /// </summary>
        private void AddTranslations(string custodianName)
        {
            byte[] res;
            using (var serv = new FormulasService.Service())
            {
                res = serv.GetTranslations( frmMain.GInstance.UserDataBaseName, custodianName);
            }
            String XmlString = res != null ? System.Text.Encoding.ASCII.GetString(res) : null;
            if (res != null)
            {
                using (var memStream = new MemoryStream(res))
                {
                    memStream.Position = 0;

                    var deserializer = new XmlSerializer(typeof(List<Translation>));
                    var myObject = (List<Translation>)deserializer.Deserialize(memStream);
                    custodialDataWatchVirtualGrid1.Translations = myObject;
                    // Translations are grouped by TalnetorProperty, and Distinct gives one entry per
                    // property. The dictionary is not cleared here, unlike the filters.
                    foreach (var item in myObject.Select(x => x.TalnetorProperty).Distinct())
                    {
                        custodialDataWatchVirtualGrid1.DictionaryOfTransactions.Add(item,myObject.Where(x => x.TalnetorProperty == item).ToList());
                    }
                }
            }
        }

        /// <summary>
        /// Requires a selected template, since SelectedItem is read directly. The old filters are
        /// cleared only after a response arrives and is deserialized, so a null response keeps the
        /// previous filters.
        /// </summary>
        private void AddCustodialFilters()
        {
            byte[] res;
            using (var serv = new FormulasService.Service())
            {
                res = serv.GetCustodialFiltersByTemplateId( frmMain.GInstance.UserDataBaseName, this.cmbTemplates.SelectedItem.Value.ToString());
            }
            var XmlString = res != null ? System.Text.Encoding.ASCII.GetString(res) : null;
            if (res != null)
            {
                using (var memStream = new MemoryStream(res))
                {
                    memStream.Position = 0;

                    var deserializer = new XmlSerializer(typeof(List<CustodialFilter>));
                    var myObject = (List<CustodialFilter>)deserializer.Deserialize(memStream);
                    var properties = myObject.Select(x => x.Property).Distinct();
                    custodialDataWatchVirtualGrid1.DictionaryOfFilters.Clear();
                    foreach (var item in properties)
                    {
                        // Groups filters by Property; for filters with properties A, A and B the
                        // dictionary ends as A with two filters and B with one.
                        custodialDataWatchVirtualGrid1.DictionaryOfFilters.Add(item, myObject.Where(x => x.Property == item).ToList());
                    }
                }
            }
        }

        /// <summary>
        /// Every column starts visible; visibility changes only through ShowOnlyTemplatesproperties
        /// or the columns manager.
        /// </summary>
        private CustodialColumn stringToCustodialColumn(string item)
        {
            return new CustodialColumn(item, true);
        }

        /// <summary>
        /// When chbxProperties is checked, only columns named by a definition's typeProperty stay
        /// visible, plus the fixed "Talnetor Status", "CheckBox" and "Import" columns. Otherwise
        /// every column is shown. For example, with columns Date, Amount, CheckBox, Import and
        /// Talnetor Status, and one definition for "Amount", the grid shows Amount and the three
        /// fixed columns.
        /// </summary>
        private async Task ShowOnlyTemplatesproperties()
        {
            if (this.chbxProperties.Checked)
            {
                foreach (var column in _columns)
                {
                    column.IsVisible = false;
                }

                // chbxProperties starts disabled and is enabled only at the end of a template
                // selection, which is where Definitions is assigned.
                foreach (var definition in custodialDataWatchVirtualGrid1.Definitions)
                {
                    // A definition whose typeProperty names no column is ignored, and only the
                    // first column with that name is made visible.
                    var existCOlumn = _columns.FirstOrDefault(x => x.Name == definition.typeProperty);
                    if (existCOlumn != null)
                        existCOlumn.IsVisible = true;
                }

                foreach (var column in _columns.Where(x => x.Name == "Talnetor Status" 
                                                           || x.Name == "CheckBox"
                                                           || x.Name == "Import"))
                {
                    column.IsVisible = true;
                }
                await this.custodialDataWatchVirtualGrid1.ChangeColumns(_columns.Where(x => x.IsVisible).Select(x => x.Name).ToList());
            }
            else
            {
                foreach (var column in _columns)
                {
                    column.IsVisible = true;
                }
                await this.custodialDataWatchVirtualGrid1.ChangeColumns(_columns.Select(x => x.Name).ToList());
            }

            // Import stays usable only while some column other than the three fixed ones is
            // visible; if no definition matches any column while checked, only the fixed columns
            // remain and Import is disabled.
            if (_columns.Where(x => x.IsVisible).Where(x => x.Name != "Talnetor Status"
                                                       && x.Name != "CheckBox"
                                                       && x.Name != "Import").Count() == 0)
            {
                btnImport.Enabled = false;
            }
            else
                btnImport.Enabled = true;
        }

        private void IfDateAndTemplateChooses()
        {
        }

        /// <summary>
        /// Loads the selected template's formulas into the grid. Entries lacking a formula or
        /// destination column raise one warning, but the whole list, incomplete entries included,
        /// is still assigned.
        /// </summary>
        private void GetFormulas()
        {
            byte[] res;
            using (var serv = new FormulasService.Service())
            {
                res = serv.GetFormulasByTemplateId( frmMain.GInstance.UserDataBaseName, (int)this.cmbTemplates.SelectedItem.Value);
            }
            var XmlString = res != null ? System.Text.Encoding.ASCII.GetString(res) : null;
            if (res != null)
            {
                using (var memStream = new MemoryStream(res))
                {
                    memStream.Position = 0;

                    var deserializer = new XmlSerializer(typeof(List<FormulaForTemplate>));
                    var myObject = (List<FormulaForTemplate>)deserializer.Deserialize(memStream);
                    if (myObject.Any(x => string.IsNullOrWhiteSpace(x.Formula) || string.IsNullOrWhiteSpace(x.DestinationColumn)))
                    {
                        RadMessageBox.Show("You have translationformula without formula or destination column");
                    }
                    custodialDataWatchVirtualGrid1.Formulas = myObject;
                }
            }
        }

        /// <summary>
        /// Order matters: filters, definitions and formulas reach the grid before columns are
        /// filtered, values filled, the table redrawn and data fetched for the date range; loading
        /// brackets the whole sequence.
        /// </summary>
        private async void CmbTemplates_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            this.StartLoading(true);
            this.AddCustodialFilters();
            byte[] res;
            using (var serv = new FormulasService.Service())
            {

                res = serv.GetTemplateDefinitions(frmMain.GInstance.UserDataBaseName, this.cmbTemplates.SelectedItem.Value.ToString());
            }
            var XmlString = res != null ? System.Text.Encoding.ASCII.GetString(res) : null;
            if (res != null)
            {
                using (var memStream = new MemoryStream(res))
                {
                    memStream.Position = 0;

                    var deserializer = new XmlSerializer(typeof(List<TemplateDefinitionResult>));
                    var myObject = (List<TemplateDefinitionResult>)deserializer.Deserialize(memStream);
                    // Keeps only definitions for this dialog's type name; the unfiltered list is
                    // still used below for Constants and AllDatas.
                    List<TemplateDefinitionResult> listOfFilteredElements = new List<TemplateDefinitionResult>(myObject.ToList().Where(x => x.typeName == _typeName).ToList());
                    var transactionTypeProperty = listOfFilteredElements.FirstOrDefault(x => x.talnetorProperty == "TransactionType");
                    var instrumentTypeProperty = listOfFilteredElements.FirstOrDefault(x => x.talnetorProperty == "InstrumentType");
                    var symbolProperty = listOfFilteredElements.FirstOrDefault(x => x.talnetorProperty == "Symbol");
                    var investorAccountProperty = listOfFilteredElements.FirstOrDefault(x => x.talnetorProperty == "InvestorAccount");

                    // The next four blocks move the first definition for InvestorAccount, Symbol,
                    // TransactionType and InstrumentType to the end, in that order. For Symbol,
                    // Date, TransactionType, Amount the list becomes Date, Amount, Symbol,
                    // TransactionType.
                    if (investorAccountProperty != null)
                    {
                        listOfFilteredElements.Remove(investorAccountProperty);
                        listOfFilteredElements.Add(investorAccountProperty);
                    }

                    if (symbolProperty != null)
                    {
                        listOfFilteredElements.Remove(symbolProperty);
                        listOfFilteredElements.Add(symbolProperty);
                    }

                    if (transactionTypeProperty != null)
                    {
                        listOfFilteredElements.Remove(transactionTypeProperty);
                        listOfFilteredElements.Add(transactionTypeProperty);
                    }

                    if (instrumentTypeProperty != null)
                    {
                        listOfFilteredElements.Remove(instrumentTypeProperty);
                        listOfFilteredElements.Add(instrumentTypeProperty);
                    }

                    this.custodialDataWatchVirtualGrid1.Definitions = listOfFilteredElements;
                    // Constants are taken from the full response, not the type-filtered list, so
                    // they apply whatever the dialog's type name is.
                    this.custodialDataWatchVirtualGrid1.Constants = myObject.Where(x => x.typeName == "Constant").ToList();
                    this.custodialDataWatchVirtualGrid1.AllDatas = myObject;
                    // Formulas are fetched before FillValues, so the fill sees the new template's
                    // formulas.
                    GetFormulas();
                    await this.ShowOnlyTemplatesproperties();
                    await this.custodialDataWatchVirtualGrid1.FillValues();
                    await this.custodialDataWatchVirtualGrid1.UpdateTable();
                    IfDateAndTemplateChooses();

                    // The date range goes to the grid as the text in the two boxes, written with
                    // ToShortDateString.
                    await this.custodialDataWatchVirtualGrid1.getInformationfromTalnetorStart(this.txtInitialDate.Text, this.txtFinalDate.Text);
                }
            }
            // Runs even when the definitions response was null, so the checkbox becomes available
            // after any selection attempt.
            chbxProperties.Enabled = true;
            this.StartLoading(false);
        }

        /// <summary>
        /// Opens the columns manager on the current list; only on OK does its NewColumns replace
        /// _columns and the grid get rebuilt and requeried, while cancel changes nothing.
        /// </summary>
        private async void btnColumns_Click(object sender, EventArgs e)
        {
            using (var window = new frmCustodialDataMColumnsManager(_columns))
            {
                if (window.ShowDialog().IsOk())
                {
                    StartLoading(true);
                    _columns = window.NewColumns;
                    // Visibility here comes straight from the IsVisible flags returned by the
                    // manager, without reapplying the template-columns-only rule.
                    await this.custodialDataWatchVirtualGrid1.ChangeColumns(_columns.Where(x => x.IsVisible).Select(x => x.Name).ToList());
                    await this.custodialDataWatchVirtualGrid1.UpdateTable();
                    await this.custodialDataWatchVirtualGrid1.getInformationfromTalnetorStart(this.txtInitialDate.Text, this.txtFinalDate.Text);
                    StartLoading(false);
                }
            }
        }

        /// <summary>
        /// Reapplies the template-columns-only rule for the new check state, then redraws and
        /// requeries the grid with the current dates.
        /// </summary>
        private async void chbxProperties_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            StartLoading(true);
            await this.ShowOnlyTemplatesproperties();
            await this.custodialDataWatchVirtualGrid1.UpdateTable();
            await this.custodialDataWatchVirtualGrid1.getInformationfromTalnetorStart(this.txtInitialDate.Text, this.txtFinalDate.Text);
            StartLoading(false);
        }

        private void getInformationfromTalnetor()
        {
            var listOfDefinitionKeys = custodialDataWatchVirtualGrid1.Definitions.Count;
        }

        /// <summary>
        /// Opens the calendar on the current initial date when the box parses as one; a picked day
        /// of 1900-01-01, the constructor's placeholder, is refused with a message.
        /// </summary>
        private async void txtInitialDate_Search(object sender, M4.Trading.Forms.SearchTextBox.SearchBoxEventArgs e)
        {
            using (var window = new frmCalendar())
            {
                // The text was written with ToShortDateString, so parsing with the same current
                // culture reads it back. Typed text that is not a date is left out.
                if (DateTime.TryParse(txtInitialDate.Text, out DateTime selectDay))
                    window.SelectDay = selectDay;

                if (window.ShowDialog().IsOk())
                {
                    if (window.SelectDay != new DateTime(1900, 1, 1))
                    {
                        this.txtInitialDate.Text = window.SelectDay.Date.ToShortDateString();
                        // Only the query for the new range runs here; the columns and filled
                        // values are not rebuilt.
                        await this.custodialDataWatchVirtualGrid1.getInformationfromTalnetorStart(this.txtInitialDate.Text, this.txtFinalDate.Text);
                        IfDateAndTemplateChooses();

                    }
                    else
                        RadMessageBox.Show("You should choose day of the calendar", "Account", MessageBoxButtons.OK, RadMessageIcon.Info);
                }
            }
        }

        /// <summary>
        /// Same flow as the initial date, writing the picked day into the final date box and
        /// requerying the grid with both boxes.
        /// </summary>
        private async void txtFinalDate_Search(object sender, M4.Trading.Forms.SearchTextBox.SearchBoxEventArgs e)
        {
            using (var window = new frmCalendar())
            {
                // The text was written with ToShortDateString, so parsing with the same current
                // culture reads it back. Typed text that is not a date is left out.
                if (DateTime.TryParse(txtFinalDate.Text, out DateTime selectDay))
                    window.SelectDay = selectDay;
                if (window.ShowDialog().IsOk())
                {
                    if (window.SelectDay != new DateTime(1900, 1, 1))
                    {
                        this.txtFinalDate.Text = window.SelectDay.Date.ToShortDateString();
                        await this.custodialDataWatchVirtualGrid1.getInformationfromTalnetorStart(this.txtInitialDate.Text, this.txtFinalDate.Text);
                        IfDateAndTemplateChooses();

                    }
                    else
                        RadMessageBox.Show("You should choose day of the calendar", "Account", MessageBoxButtons.OK, RadMessageIcon.Info);
                }
            }
        }

        /// <summary>
        /// Import is handled wholly by the grid, using whatever rows and check states it holds.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            this.custodialDataWatchVirtualGrid1.setInformationForTalnetor();
        }

        /// <summary>
        /// The spin editor's value goes to the grid as a decimal, with a designer minimum of 4.
        /// </summary>
        private void numFontSize_ValueChanged(object sender, EventArgs e)
        {
            custodialDataWatchVirtualGrid1.ChangeFontHeight(numFontSize.Value);
        }

        /// <summary>
        /// The flag is set before Translate runs so the grid translates according to the new check
        /// state.
        /// </summary>
        private async void chbxTranslation_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            this.custodialDataWatchVirtualGrid1.isTranslate = this.chbxTranslation.Checked;
            await this.custodialDataWatchVirtualGrid1.Translate();
        }

        private void chkbxAllCheck_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            this.custodialDataWatchVirtualGrid1.AllCheckboxesCheck(chkbxAllCheck.Checked);
        }

        /// <summary>
        /// The flag is always stored, but values are refilled only when the option is turned on and
        /// a template is selected (SelectedIndex is -1 when none is); turning it off does not
        /// refill.
        /// </summary>
        private async void chkbxSymbolTranslation_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            this.custodialDataWatchVirtualGrid1.isSymbolTranslate = chkbxSymbolTranslation.Checked;
            if (this.chkbxSymbolTranslation.Checked && this.cmbTemplates.SelectedIndex >= 0)
            {
                this.StartLoading(true);
                await this.custodialDataWatchVirtualGrid1.FillValues();
                await this.custodialDataWatchVirtualGrid1.UpdateTable();
                this.StartLoading(false);
            }
        }

        /// <summary>
        /// Passes the check state to the grid, which applies the filters loaded by
        /// AddCustodialFilters.
        /// </summary>
        private void chkbxFiltering_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            this.custodialDataWatchVirtualGrid1.CustodialFiltering(chkbxFiltering.Checked);
        }

        /// <summary>
        /// Passes the check state to the grid's duplicate handling without reloading data.
        /// </summary>
        private void chkbxDuplicate_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            this.custodialDataWatchVirtualGrid1.CustodialDuplicate(chkbxDuplicate.Checked);
        }

        /// <summary>
        /// Export is handled wholly by the grid.
        /// </summary>
        private void btnExportExcel_Click(object sender, EventArgs e)
        {
            this.custodialDataWatchVirtualGrid1.AddExportToExcel();
        }
    }
}
