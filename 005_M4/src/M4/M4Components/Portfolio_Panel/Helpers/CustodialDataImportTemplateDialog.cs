/*
 * Edits custodial data-import templates in a Telerik form. Each template links Talnetor
 * type/property pairs either to a file-type field or to a typed constant, and carries a per-link
 * verification flag and an optional filter group. The constructor pulls custodians, Talnetor
 * definitions and custodian-specific file definitions from Service as XML-serialized byte arrays,
 * then lists the templates of the selected custodian. Selecting a template reloads its links into
 * _results, the list behind the grid, and then its filter groups. Every update or delete call
 * rebuilds the backend ids by splitting a row's "Type - Property" text on '-' and looking the
 * parts up in _talnetorDictionary or _fileDictionary. Those calls rely on TemplateId, which needs
 * a selected template.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using M4.FormulasService;
using Telerik.WinControls.UI;
using CheckState = Telerik.WinControls.Enumerations.ToggleState;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using Telerik.WinControls;
namespace M4.M4Components.Portfolio_Panel.Helpers
{
    /// <summary>
    /// The state is shared through the fields below. The list selection decides TemplateId, the
    /// custodian combo decides _fileDictionary and _templates, and _results mirrors the selected
    /// template's links.
    /// </summary>
    public class CustodialDataImportTemplateDialog : RadForm
    {

        /// <summary>
        /// Holds the last template list returned by GetTemplates. TemplateId and the filter-group
        /// code find the selected template here by name. FilterGroup_ID is updated in place after a
        /// filter save, so a later addGroupFilters reselects the right group without another server
        /// call.
        /// </summary>
        private List<Template> _templates;
        /// <summary>
        /// Maps each Talnetor type name to its CustomType, which has the type id and its property
        /// list. It is filled once in the constructor and never cleared.
        /// </summary>
        private Dictionary<string, CustomType> _talnetorDictionary = new Dictionary<string, CustomType>();
        /// <summary>
        /// Holds the same shape of map for the file import definitions of the selected custodian.
        /// It is rebuilt on every custodian change, so row text must be parsed against the current
        /// custodian.
        /// </summary>
        private Dictionary<string, CustomType> _fileDictionary = new Dictionary<string, CustomType>();
        /// <summary>
        /// These are the grid rows. Talnetor and File hold "Type - Property" text that is parsed back
        /// on every backend call.
        /// </summary>
        private BindingList<Properties> _results = new BindingList<Properties>();
        string _pathProfiles = PathConstants.Templates;
        private GridViewTextBoxColumn _clmnTalnetorProperty;
        private GridViewTextBoxColumn _clmnFileProperty;
        private GridViewCheckBoxColumn _clmnCheckBox;
        private GridViewCommandColumn _clmnDeleteRow;
        /// <summary>
        /// Used as the type part of a row's File text when the link is a constant, for example
        /// "Constant - USD". The update and delete calls detect it to send the raw value and a true
        /// flag instead of a property id.
        /// </summary>
        private const string NameOfValue = "Constant";
        private BindingList<string> _custodians = new BindingList<string>();
        /// <summary>
        /// Holds the last GetFilterGroups result. Ids are strings here, while templates store
        /// FilterGroup_ID as a number.
        /// </summary>
        private List<IdWithName> _groupFilters;

        private IContainer components;
        private RadListView lvTemplates;
        private RadDropDownList cmbCustodians;
        private DDLWithFields ctrlTalnetor;
        private DDLWithFields ctrlTemplate;
        private RadGridView grdInstruments;
        private RadButton btnAddLink;
        private RadButton btnDelete;
        private RadButton btnSave;
        private RadTextBox txtName;
        private RadLabel label1;
        private RadLabel radLabel1;
        private RadTextBox txtValue;
        private RadLabel radLabel2;
        private RadButton btnFilters;
        private RadDropDownList cmbGroupFilters;
        private RadLabel radLabel3;

        public CustodialDataImportTemplateDialog()
        {
            InitializeComponent();
            // Add Link stays off until a Talnetor property is picked together with either a file
            // property or a non-blank constant value. The two change handlers below re-evaluate
            // it.
            btnAddLink.Enabled = false;
            _fileDictionary.Clear();

            // The order matters. Custodians are loaded and bound before SetFileDictionary and
            // AddTemplates read cmbCustodians.SelectedItem.
            AddData();
            // Binding the custodian list gives the combo its selection, which SetFileDictionary
            // and AddTemplates then read as the custodian name.
            cmbCustodians.DataSource = _custodians;
            SetTalnetorDictionary();
            SetFileDictionary();
            ctrlTalnetor.SetDefault(_talnetorDictionary, "Talnetor API ConnectPoint", true, _results);
            ctrlTemplate.SetDefault(_fileDictionary, "File Type");

            // Both pickers share one handler, so a change in either one re-checks whether Add Link
            // may be enabled.
            ctrlTalnetor.PropertiesChanged += CtrlTalnetor_PropertiesChanged;
            ctrlTemplate.PropertiesChanged += CtrlTalnetor_PropertiesChanged;
            AddColumns();
            // The designer turns off AutoGenerateColumns, so only the four columns from AddColumns
            // appear for the bound rows.
            grdInstruments.DataSource = _results;
            AddTemplates();
            // This is subscribed only after the grid is bound and templates are listed. From then
            // on, only user edits to the checkbox column reach the backend.
            grdInstruments.CellValidated += GrdInstruments_CellValidated;
        }

        /// <summary>
        /// Persists a row's verification checkbox. The Talnetor id is found by type name, then by
        /// property name with the remaining split parts trimmed and rejoined with '-'. Example:
        /// "Price - Close-Adj" splits into "Price ", " Close", "Adj", which gives type "Price" and
        /// property "Close-Adj".
        /// </summary>
        private void GrdInstruments_CellValidated(object sender, CellValidatedEventArgs e)
        {
            string[] fileMas = _results[e.RowIndex].File.Split('-');
            string[] talnetorMas = _results[e.RowIndex].Talnetor.Split('-');
            var talnetorId = _talnetorDictionary[talnetorMas[0].Trim()].Properties
             .FirstOrDefault(x => x.Name == string.Join("-", talnetorMas.Skip(1).Select(p => p.Trim()))).Id.ToString();
            // Only a checkbox edit is saved. The text columns are read-only, and this event also
            // fires for other validations.
            if (grdInstruments.ActiveEditor is RadCheckBoxEditor)
            {

                using (var service = new Service())
                {
                    // For a constant row, everything after the first '-' is sent as the file value
                    // with the constant flag set to true. "Constant - USD" sends "USD".
                    if (fileMas[0].Trim() == NameOfValue)
                    {
                        service.UpdateTemplateDefinitionVerification(frmMain.GInstance.UserDataBaseName, TemplateId, _results[e.RowIndex].File.Substring(_results[e.RowIndex].File.IndexOf('-') + 1).Trim(), talnetorId, _results[e.RowIndex].CheckBox, true);
                    }
                    else
                    {
                        // Rebuilds the file property name from the parts after the type, joined
                        // with '-' as for the Talnetor side. "Trades - Trade-Date" gives
                        // "Trade-Date".
                        var fileName = fileMas[1].Trim();
                        if (fileMas.Length > 2)
                        {
                            for (int i = 2; i < fileMas.Length; i++)
                            {
                                fileName += "-" + fileMas[i].Trim();
                            }
                        }
                        // The value sent as typeid is the matched file property's Id, looked up
                        // within the type named by the first part.
                        var typeid = _fileDictionary[fileMas[0].Trim()].Properties
                .FirstOrDefault(x => x.Name == fileName).Id.ToString();
                        service.UpdateTemplateDefinitionVerification(frmMain.GInstance.UserDataBaseName,
                                TemplateId, typeid, talnetorId, _results[e.RowIndex].CheckBox, false);

                    }
                }
            }
        }

        /// <summary>
        /// Fills _custodians with the custodian names only; the other deserialized fields are not
        /// kept. A null reply leaves the list empty, and the combo then has no selection.
        /// </summary>
        private void AddData()
        {
            byte[] custodians;
            using (var service = new Service())
            {
                custodians = service.GetCustodiansWithAllProperties(frmMain.GInstance.UserDataBaseName);
            }
            if (custodians != null)
            {
                using (var stream = new MemoryStream(custodians))
                {
                    stream.Position = 0;
                    var xmlSerializer = new XmlSerializer(typeof(List<Custodians>));
                    var resultList = (List<Custodians>)xmlSerializer.Deserialize(stream);
                    foreach (var result in resultList)
                    {
                        _custodians.Add(result.Name);
                    }

                }
            }
        }

        /// <summary>
        /// Resolves the selected list item to its template id by name within _templates. Callers
        /// need a non-null selected item whose text matches a cached template. btnSave_Click
        /// refuses duplicate names when nothing is selected, which keeps this lookup unambiguous.
        /// </summary>
        private string TemplateId => _templates.FirstOrDefault(x => x.Name == lvTemplates.SelectedItem.Text).Id.ToString();

        private void AddColumns()
        {
            // The constructor argument is the data member name, so this column shows
            // Properties.Talnetor.
            _clmnTalnetorProperty = new GridViewTextBoxColumn("Talnetor");
            _clmnTalnetorProperty.HeaderText = "clmnTalnetor";
            _clmnTalnetorProperty.Name = "clmnTalnetor";
            _clmnTalnetorProperty.Name = "clmnTalnetor";
            _clmnTalnetorProperty.Width = 70;
            // The text columns are read-only because their text is parsed back into ids. Free
            // editing would break the lookups in CellValidated and RemoveTemplatedefinition.
            _clmnTalnetorProperty.ReadOnly = true;

            _clmnFileProperty = new GridViewTextBoxColumn("File");
            _clmnFileProperty.HeaderText = "clmnTalnetor";
            _clmnFileProperty.Name = "clmnFileType";
            _clmnFileProperty.Width = 70;
            _clmnFileProperty.ReadOnly = true;

            _clmnCheckBox = new GridViewCheckBoxColumn("CheckBox");
            _clmnCheckBox.DataType = typeof(Boolean);
            _clmnCheckBox.ShouldCheckDataRows = true;
            // OnValueChange commits a click at once, so CellValidated can save the new flag
            // without the user leaving the cell.
            _clmnCheckBox.EditMode = EditMode.OnValueChange;
            _clmnCheckBox.HeaderText = "";
            _clmnCheckBox.Name = "clmnCheckBox";
            _clmnCheckBox.Width = 30;
            _clmnCheckBox.ReadOnly = false;

            // This command column is unbound; a click on it is routed to
            // GrdInstruments_CommandCellClick, which deletes that row's link.
            _clmnDeleteRow = new GridViewCommandColumn();
            _clmnDeleteRow.HeaderText = "clmnDeleteRow";
            _clmnDeleteRow.Name = "clmnDeleteRow";
            _clmnDeleteRow.Image = M4.Properties.Resources._5_Delete_Group;
            _clmnDeleteRow.ImageLayout = ImageLayout.Zoom;
            _clmnDeleteRow.ImageAlignment = ContentAlignment.MiddleCenter;
            _clmnDeleteRow.Width = 30;
            _clmnDeleteRow.MaxWidth = 30;
            _clmnDeleteRow.ReadOnly = true;
            grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;
            // The data member names "File", "Talnetor" and "CheckBox" bind to the Properties members
            // of the same names.
            grdInstruments.MasterTemplate.Columns.AddRange(_clmnFileProperty, _clmnTalnetorProperty, _clmnCheckBox, _clmnDeleteRow);
        }

        /// <summary>
        /// Reloads the list for the selected custodian, or for an empty name if none is selected,
        /// and replaces _templates. The selection handler is detached while items are added, so
        /// filling the list does not load template definitions one item at a time.
        /// </summary>
        private void AddTemplates()
        {
            lvTemplates.Items.Clear();
            byte[] results;
            using (var service = new Service())
            {
                results = service.GetTemplates(frmMain.GInstance.UserDataBaseName, cmbCustodians.SelectedItem?.Text ?? "");
            }
            if (results != null)
            {
                using (var stream = new MemoryStream(results))
                {
                    stream.Position = 0;
                    var xmlSerializer = new XmlSerializer(typeof(List<Template>));
                    var resultList = (List<Template>)xmlSerializer.Deserialize(stream);
                    _templates = resultList;
                    lvTemplates.SelectedItemChanged -= lvTemplates_SelectedItemChanged;
                    foreach (var result in resultList)
                    {
                        lvTemplates.Items.Add(result.Name);
                    }
                    lvTemplates.SelectedItemChanged += lvTemplates_SelectedItemChanged;

                }
            }
            // Selects a fresh blank item. lvTemplates_SelectedItemChanged treats blank text as "no
            // template": it disables the pickers and clears the grid and name.
            lvTemplates.SelectedItem = new ListViewDataItem();
        }


        /// <summary>
        /// Deletes one link on the server. It rebuilds the Talnetor and file ids from the row text
        /// in the same way as GrdInstruments_CellValidated. It does not touch _results, so callers
        /// remove the row themselves.
        /// </summary>
        private void RemoveTemplatedefinition(Properties property, Service service)
        {
            string[] fileMas = property.File.Split('-');
            string[] talnetorMas = property.Talnetor.Split('-');
            

            var talnetorId = _talnetorDictionary[talnetorMas[0].Trim()].Properties
             .FirstOrDefault(x => x.Name == string.Join("-", talnetorMas.Skip(1).Select(p => p.Trim()))).Id.ToString();
            if (fileMas[0].Trim() == NameOfValue)
            {
                // For a constant link, the constant text after the first '-' identifies the
                // definition, and true marks it as a constant.
                service.DeleteTemplateDefinition(frmMain.GInstance.UserDataBaseName, TemplateId, property.File.Substring(property.File.IndexOf('-') + 1).Trim(), talnetorId, true);
            }
            else
            {
                var fileName = fileMas[1].Trim();
                if (fileMas.Length > 2)
                {
                    for (int i = 2; i < fileMas.Length; i++)
                    {
                        fileName += "-" + fileMas[i].Trim();
                    }
                }
                var typeid = _fileDictionary[fileMas[0].Trim()].Properties
        .FirstOrDefault(x => x.Name == fileName).Id.ToString();
                service.DeleteTemplateDefinition(frmMain.GInstance.UserDataBaseName,
                                TemplateId, typeid, talnetorId, false);
            }

        }

        /// <summary>
        /// Saves the link described by the current picker state, not by a grid row. A non-blank
        /// value wins over the file picker: it sends "Constant" as the type and the raw text as the
        /// property.
        /// </summary>
        private void SavetemplateDefinition(Service service)
        {
            if (!string.IsNullOrWhiteSpace(txtValue.Text))
            {
                service.SaveTemplateDefinition(frmMain.GInstance.UserDataBaseName, TemplateId, NameOfValue,
                    txtValue.Text, ctrlTalnetor.TypeId.ToString(), ctrlTalnetor.PropertyId.ToString());
            }
            else
            {
                service.SaveTemplateDefinition(frmMain.GInstance.UserDataBaseName, TemplateId, ctrlTemplate.TypeId.ToString(),
                    ctrlTemplate.PropertyId.ToString(), ctrlTalnetor.TypeId.ToString(), ctrlTalnetor.PropertyId.ToString());
            }

        }

        /// <summary>
        /// The server delete runs only when a real template is selected. The grid row is removed in
        /// every case.
        /// </summary>
        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            using (var service = new Service())
            {
                if (lvTemplates.SelectedItem != null && !string.IsNullOrWhiteSpace(lvTemplates.SelectedItem.Text))
                    RemoveTemplatedefinition(_results[e.RowIndex], service);
            }
            _results.RemoveAt(e.RowIndex);
        }

        /// <summary>
        /// The id argument is ignored. The checkbox here defaults to false, while the Properties
        /// constructor defaults to true.
        /// </summary>
        void AddDataToTable(string talnetorProperty, string fileProperty, bool checkbox = false, int id = 0)
        {
            _results.Add(new Properties(talnetorProperty, fileProperty, checkbox));
        }

        /// <summary>
        /// Groups the flat FileTypeDefinition records by Type. The first record of a type creates
        /// its CustomType with that record's TypeId, and later records only add properties.
        /// Example: (Trades, 5, TradeDate, 11) and (Trades, 5, Qty, 12) give one "Trades" entry
        /// with Id 5 and two properties.
        /// </summary>
        private void SetFileDictionary()
        {
            _fileDictionary.Clear();
            byte[] dictionarypivolt;
            var cmbSelectedItem = "";
            // With no custodian selected, an empty name is sent.
            if (cmbCustodians.SelectedItem != null)
            {
                cmbSelectedItem = cmbCustodians.SelectedItem.Text;
            }

            using (var service = new Service())
            {
                dictionarypivolt = service.GetFileImportDefinitions(frmMain.GInstance.UserDataBaseName, cmbSelectedItem);
            }
            if (dictionarypivolt != null)
            {
                using (var stream = new MemoryStream(dictionarypivolt))
                {
                    stream.Position = 0;
                    var xmlSerializer = new XmlSerializer(typeof(List<FileTypeDefinition>));
                    var resultList = (List<FileTypeDefinition>)xmlSerializer.Deserialize(stream);

                    foreach (var result in resultList)
                    {
                        if (_fileDictionary.ContainsKey(result.Type))
                        {
                            _fileDictionary[result.Type].Properties.Add(new CustomDefinition
                            {
                                Id = result.PropertyId,
                                Name = result.Property
                            });
                        }
                        else
                        {
                            _fileDictionary.Add(result.Type, new CustomType
                            {
                                Id = result.TypeId,
                                Properties = new List<CustomDefinition>
                                {
                                    new CustomDefinition
                                    {
                                        Id = result.PropertyId,
                                        Name = result.Property
                                    }
                                }
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the Talnetor map with the same grouping as SetFileDictionary. It has no Clear
        /// because it runs once, from the constructor.
        /// </summary>
        private void SetTalnetorDictionary()
        {
            byte[] dictionarypivolt;
            using (var service = new Service())
            {
                dictionarypivolt = service.GetTalnetorTypeWithDefinitions(frmMain.GInstance.UserDataBaseName);
            }
            if (dictionarypivolt != null)
            {
                using (var stream = new MemoryStream(dictionarypivolt))
                {
                    stream.Position = 0;
                    var xmlSerializer = new XmlSerializer(typeof(List<FileTypeDefinition>));
                    var resultList = (List<FileTypeDefinition>)xmlSerializer.Deserialize(stream);

                    foreach (var result in resultList)
                    {
                        if (_talnetorDictionary.ContainsKey(result.Type))
                        {
                            _talnetorDictionary[result.Type].Properties.Add(new CustomDefinition
                            {
                                Id = result.PropertyId,
                                Name = result.Property
                            });
                        }
                        else
                        {
                            _talnetorDictionary.Add(result.Type, new CustomType
                            {
                                Id = result.TypeId,
                                Properties = new List<CustomDefinition>
                                {
                                    new CustomDefinition
                                    {
                                        Id = result.PropertyId,
                                        Name = result.Property
                                    }
                                }
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Blanks the name and selects an empty item, which the selection handler treats as no
        /// template.
        /// </summary>
        private void ClearSelectedTemplate()
        {
            txtName.Text = "";
            lvTemplates.SelectedItem = new ListViewDataItem();
        }

        #region Events
        private void grdInstruments_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Header cells are hidden, so the grid shows rows without column captions.
            if (e.CellElement is GridHeaderCellElement)
            {
                e.CellElement.Visibility = ElementVisibility.Hidden;
            }
            else if (e.CellElement.ColumnInfo is GridViewCommandColumn)
            {
                var button = (RadButtonElement)e.CellElement.Children[0];
                button.BorderElement.ForeColor = Color.FromArgb(40, 40, 43);
                button.ButtonFillElement.BackColor = Color.FromArgb(40, 40, 43);
                // Release mode fires the delete command on mouse-up rather than on press.
                button.ClickMode = ClickMode.Release;
            }

        }

        private void CtrlTalnetor_PropertiesChanged()
        {
            // Add Link needs a Talnetor property plus either a file property or a non-blank
            // constant value.
            if ((ctrlTalnetor.Property != null && ctrlTemplate.Property != null) ||
                (ctrlTalnetor.Property != null && !string.IsNullOrWhiteSpace(txtValue.Text)))
            {
                btnAddLink.Enabled = true;
            }
            else
            {
                btnAddLink.Enabled = false;
            }
        }

        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            // This repeats the rule in CtrlTalnetor_PropertiesChanged for typing in the value box;
            // the two must stay in sync.
            if ((ctrlTalnetor.Property != null && ctrlTemplate.Property != null) ||
                (ctrlTalnetor.Property != null && !string.IsNullOrWhiteSpace(txtValue.Text)))
            {
                btnAddLink.Enabled = true;
            }
            else
            {
                btnAddLink.Enabled = false;
            }
        }

        private void btnAddLink_Click(object sender, EventArgs e)
        {
            using (var service = new Service())
            {
                // A clash is any row whose Talnetor text equals the chosen Talnetor pick or whose
                // File text equals the chosen file pick. Each Talnetor property and each file
                // field can appear in at most one row. ToList copies the matches, so they can be
                // removed from _results later.
                var existsProperties = _results.Where(x =>
                        x.Talnetor == $"{ctrlTalnetor.Type} - {ctrlTalnetor.Property}" ||
                        x.File == $"{ctrlTemplate.Type} - {ctrlTemplate.Property}")
                    .ToList();

                if (existsProperties.Count == 0)
                {
                    if (!string.IsNullOrWhiteSpace(txtValue.Text))
                    {
                        AddDataToTable($"{ctrlTalnetor.Type} - {ctrlTalnetor.Property}",
                            $"{NameOfValue} - {txtValue.Text}");
                    }
                    else
                    {
                        AddDataToTable($"{ctrlTalnetor.Type} - {ctrlTalnetor.Property}",
                            $"{ctrlTemplate.Type} - {ctrlTemplate.Property}");
                    }
                    // The row is added in the "Type - Property" format that
                    // RemoveTemplatedefinition and GrdInstruments_CellValidated parse, then the
                    // same link is saved from the picker state.
                    SavetemplateDefinition(service);
                    // Resetting both pickers and the value box returns Add Link to disabled
                    // through the change handlers.
                    ctrlTalnetor.ClearStatusRadibuttons();
                    ctrlTemplate.ClearStatusRadibuttons();
                    txtValue.Text = "";
                }
                else
                {
                    string message = null;
                    if (!string.IsNullOrWhiteSpace(txtValue.Text))
                    {
                        message =
                        $"The template already has a talnetor property {ctrlTalnetor.Property} or file Type field {ctrlTemplate.Property}. Do you want to rewrite the template? ";

                    }
                    else
                    {
                        message =
                        $"The template already has a constant value with this talnetor property {ctrlTalnetor.Property}. Do you want to rewrite the template? ";
                    }
                    if (RadMessageBox.Show(message, "", MessageBoxButtons.YesNo, RadMessageIcon.Exclamation) ==
                        DialogResult.Yes)
                    {
                        // On Yes, every clashing link is deleted on the server and from the grid.
                        // Then the new link is saved and added, so the one-row-per-property rule
                        // is kept.
                        foreach (var result in existsProperties)
                        {
                            RemoveTemplatedefinition(result, service);
                            _results.Remove(result);
                        }
                        SavetemplateDefinition(service);
                        if (!string.IsNullOrWhiteSpace(txtValue.Text))
                        {
                            AddDataToTable($"{ctrlTalnetor.Type} - {ctrlTalnetor.Property}",
                                $"{NameOfValue} - {txtValue.Text}");
                        }
                        else
                        {
                            AddDataToTable($"{ctrlTalnetor.Type} - {ctrlTalnetor.Property}",
                                $"{ctrlTemplate.Type} - {ctrlTemplate.Property}");
                        }
                        ctrlTalnetor.ClearStatusRadibuttons();
                        ctrlTemplate.ClearStatusRadibuttons();
                        txtValue.Text = "";
                    }
                }
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Save and Delete are usable only while the name box has non-blank text. Selecting a
            // template fills it, and clearing the selection blanks it.
            if (!string.IsNullOrWhiteSpace(txtName.Text))
            {
                btnSave.Enabled = true;
                btnDelete.Enabled = true;
            }
            else
            {
                btnSave.Enabled = false;
                btnDelete.Enabled = false;
            }

        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Without a selection, Save creates a new template, so an existing cached name is
            // refused here.
            if (lvTemplates.SelectedItem == null && _templates.Any(x => x.Name == txtName.Text))
            {
                RadMessageBox.Show("You have template with name " + txtName.Text, "Custodial data import Template Dialog", MessageBoxButtons.OK,
                    RadMessageIcon.Error);
                return;
            }

            using (var service = new Service())
            {
                // A null or blank selected item means create. Otherwise the selected name is
                // passed so the server can update that template to txtName.
                var isNew = lvTemplates.SelectedItem == null || string.IsNullOrWhiteSpace(lvTemplates.SelectedItem.Text);
                var operationResult = service.CreateTemplate(frmMain.GInstance.UserDataBaseName, txtName.Text,
                    cmbCustodians.SelectedItem.Text, isNew, lvTemplates.SelectedItem?.Text);
                // A non-blank reply is treated as an error message.
                if (!string.IsNullOrWhiteSpace(operationResult))
                {
                    RadMessageBox.Show(operationResult, "Custodial Data Import Template Dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
            // The list is always reloaded, which also resets the selection to a blank item.
            AddTemplates();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Delete needs a real selected template, since TemplateId is used below.
            if (lvTemplates.SelectedItem == null || string.IsNullOrWhiteSpace(lvTemplates.SelectedItem.Text))
                return;
            if (RadMessageBox.Show($"Do you want to delete template {lvTemplates.SelectedItem.Text}?",
                "Custodial Data Import Template Dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question) ==
                DialogResult.Yes)
            {
                using (var service = new Service())
                {
                    // Every link is deleted before the template itself, and TemplateId is resolved
                    // while the list item still exists.
                    foreach (var x in _results)
                    {
                        RemoveTemplatedefinition(x, service);
                    }
                    service.DeleteTemplate(frmMain.GInstance.UserDataBaseName, TemplateId);
                }
                _results.Clear();
                lvTemplates.Items.Remove(lvTemplates.SelectedItem);
                // Removing the item leaves no valid selection, so a blank item is selected to
                // reach the "no template" state.
                lvTemplates.SelectedItem = new ListViewDataItem();
            }
        }

        private void cmbCustodians_SelectedValueChanged(object sender, EventArgs e)
        {
            // The order matters. AddTemplates resets the selection and clears the grid before the
            // file map is rebuilt for the new custodian, so no row holds file text from the old
            // custodian's map.
            AddTemplates();
            SetFileDictionary();
            ctrlTemplate.SetDefault(_fileDictionary, "File Type");
        }

        /// <summary>
        /// Covers three cases. A null selection clears the grid and name. A blank item disables the
        /// pickers and clears the grid, name and group filters. A real template enables the pickers
        /// and loads its links from the server.
        /// </summary>
        private void lvTemplates_SelectedItemChanged(object sender, EventArgs e)
        {
            if (lvTemplates.SelectedItem != null)
            {
                if (!string.IsNullOrWhiteSpace(lvTemplates.SelectedItem.Text))
                {
                    ctrlTalnetor.Enabled = true;
                    ctrlTemplate.Enabled = true;
                    // Setting the name also runs txtName_TextChanged, which enables Save and
                    // Delete.
                    txtName.Text = lvTemplates.SelectedItem.Text;
                    byte[] results;
                    using (var service = new Service())
                    {
                        results = service.GetTemplateDefinitions(frmMain.GInstance.UserDataBaseName, TemplateId);
                    }
                    if (results != null)
                    {
                        using (var stream = new MemoryStream(results))
                        {
                            stream.Position = 0;
                            var xmlSerializer = new XmlSerializer(typeof(List<TemplateDefinitionResult>));
                            var resultList = (List<TemplateDefinitionResult>)xmlSerializer.Deserialize(stream);
                            _results.Clear();
                            if (resultList.Count > 0)
                            {
                                // The Talnetor picker is preset to the type of the first loaded
                                // link.
                                ctrlTalnetor.SelectedType = resultList[0].talnetorName;
                            }
                            foreach (var result in resultList)
                            {
                                // Rows are rebuilt in the "Type - Property" text form that the
                                // update and delete paths parse, with VerificationCriteria as the
                                // checkbox.
                                AddDataToTable($"{result.talnetorName} - {result.talnetorProperty}",
                                    $"{result.typeName} - {result.typeProperty}", result.VerificationCriteria);
                            }
                        }
                    }
                    // Group filters depend on the first row's file type, so they load only after
                    // the rows.
                    addGroupFilters();
                    
                }
                else
                {
                    ctrlTalnetor.Enabled = false;
                    ctrlTemplate.Enabled = false;
                    _results.Clear();
                    txtName.Text = "";
                    cmbGroupFilters.Items.Clear();
                }

            }
            else
            {
                _results.Clear();
                txtName.Text = "";
            }
        }
        #endregion
        #region BindingProperties
        /// <summary>
        /// Row model for the grid. PropertyChanged lets the BindingList and grid see changes. Each
        /// setter returns early when the value is unchanged, so no event fires for a no-op
        /// assignment.
        /// </summary>
        public class Properties : INotifyPropertyChanged
        {
            private string _talnetorProperty;
            public event PropertyChangedEventHandler PropertyChanged;
            private string _fileProperty;
            private bool _checkBox;

            /// <summary>
            /// Nothing in this class sets Id to anything but 0.
            /// </summary>
            public int Id { get; set; }
            public string Talnetor
            {
                get => _talnetorProperty;
                set
                {
                    if (Equals(Talnetor, value))
                    {
                        return;
                    }

                    _talnetorProperty = value;

                    OnPropertyChanged(nameof(Talnetor), true);
                }
            }
            public string File
            {
                get => _fileProperty;
                set
                {
                    if (Equals(File, value))
                    {
                        return;
                    }

                    _fileProperty = value;

                    OnPropertyChanged(nameof(File), true);
                }
            }

            public bool CheckBox
            {
                get => _checkBox;
                set
                {
                    if (Equals(CheckBox, value))
                    {
                        return;
                    }

                    _checkBox = value;

                    OnPropertyChanged(nameof(CheckBox), true);
                }
            }

            public Properties(string talnetorProperty, string fileProperty, bool checkbox = true, int id = 0)
            {
                Talnetor = talnetorProperty;
                File = fileProperty;
                CheckBox = checkbox;
                Id = id;
            }


            /// <summary>
            /// Raises PropertyChanged only when a handler is attached.
            /// </summary>
            protected virtual void OnPropertyChanged(string name, bool force = false) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        #endregion


        private void btnFilters_Click(object sender, EventArgs e)
        {
            using (var dialog = new CustodialDataFilterGroupDialog())
            {
                dialog.ShowDialog();
                // The group list is reloaded after the filter dialog closes, whatever its result,
                // so the combo matches the server's current groups.
                addGroupFilters(); 
            }
        }

        private void addGroupFilters()
        {
            // Needs at least one row, because the file type is taken from the first row. With no
            // rows, the combo keeps its old items.
            if (_results.Count == 0) return;
            byte[] results;
            using (var service = new Service())
            {
                // Sends the text before the first '-' of the first row's File, untrimmed. "Trades
                // - Qty" sends "Trades " with the trailing space.
                results = service.GetFilterGroups(frmMain.GInstance.UserDataBaseName, _results[0].File.Split('-')[0]);
            }
            if (results != null)
            {
                using (var stream = new MemoryStream(results))
                {
                    stream.Position = 0;
                    var xmlSerializer = new XmlSerializer(typeof(List<IdWithName>));
                    _groupFilters = (List<IdWithName>)xmlSerializer.Deserialize(stream);
                    cmbGroupFilters.Items.Clear();
                    // The blank first item, index 0, stands for "no filter group";
                    // cmbGroupFilters_SelectedIndexChanged relies on that index.
                    cmbGroupFilters.Items.Add("");

                    // The handler stays detached while items are added and the template's group is
                    // reselected. Otherwise this programmatic selection would be written back to
                    // the server.
                    cmbGroupFilters.SelectedIndexChanged -= cmbGroupFilters_SelectedIndexChanged;
                    foreach (var result in _groupFilters)
                    {
                        cmbGroupFilters.Items.Add(new RadListDataItem(result.Name, result.Id));
                    }
                    var template = _templates.FirstOrDefault(x => x.Name == lvTemplates.SelectedItem.Text);
                    // A FilterGroup_ID of 0 means the template has no group, so the blank entry is
                    // selected.
                    if (template.FilterGroup_ID == 0)
                    {
                        cmbGroupFilters.SelectedIndex = 0;
                        cmbGroupFilters.SelectedIndexChanged += cmbGroupFilters_SelectedIndexChanged;
                        return;
                    }
                    var filterGroup = template.FilterGroup_ID.ToString();
                    // Matches the numeric FilterGroup_ID to a group's string Id, then selects that
                    // group's entry by name.
                    var filtergr = _groupFilters.FirstOrDefault(x => x.Id == filterGroup);
                    cmbGroupFilters.SelectedIndex = cmbGroupFilters.Items.IndexOf(filtergr.Name);
                    
                    cmbGroupFilters.SelectedIndexChanged += cmbGroupFilters_SelectedIndexChanged;

                }
            }
        }

        /// <summary>
        /// Writes the user's group choice to the selected template. Index 0 sends null to detach
        /// any group, and any other entry sends its item value as the group id.
        /// </summary>
        private void cmbGroupFilters_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (cmbGroupFilters.SelectedItem == null) return;
            using (var service = new Service())
            {
                if (cmbGroupFilters.SelectedIndex == 0)
                {
                        
                    var result = service.SaveFilterGroupToTemplate(frmMain.GInstance.UserDataBaseName, null,
                        TemplateId);
                        // For a detach, any non-empty reply is shown as an error.
                        if (!string.IsNullOrEmpty(result))
                        {
                            RadMessageBox.Show(result, "Error Dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        }
                    var template = _templates.FirstOrDefault(x => x.Name == lvTemplates.SelectedItem.Text);
                    // The cached template is updated so the next addGroupFilters reselects the
                    // blank entry.
                    template.FilterGroup_ID = 0;
                    return;
                }
                    

                var saveResult = service.SaveFilterGroupToTemplate(frmMain.GInstance.UserDataBaseName, cmbGroupFilters.SelectedItem.Value.ToString(),
                    TemplateId);
                // For an assign, any reply other than "1" is shown as an error.
                if (saveResult != "1")
                {
                    RadMessageBox.Show(saveResult, "Error Dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
                var cachedTemplate = _templates.FirstOrDefault(x => x.Name == lvTemplates.SelectedItem.Text);
                // Stores the chosen id on the cached template so addGroupFilters reselects it
                // later.
                cachedTemplate.FilterGroup_ID = Convert.ToInt32(cmbGroupFilters.SelectedItem.Value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and wiring. It hooks the list, custodian combo, grid formatting,
        /// buttons, text boxes and group-filter combo to the handlers above. Both pickers, Save and
        /// Delete start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.lvTemplates = new Telerik.WinControls.UI.RadListView();
            this.cmbCustodians = new Telerik.WinControls.UI.RadDropDownList();
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            this.btnAddLink = new Telerik.WinControls.UI.RadButton();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.txtName = new Telerik.WinControls.UI.RadTextBox();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.txtValue = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.btnFilters = new Telerik.WinControls.UI.RadButton();
            this.cmbGroupFilters = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.ctrlTemplate = new DDLWithFields();
            this.ctrlTalnetor = new DDLWithFields();
            ((System.ComponentModel.ISupportInitialize)(this.lvTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCustodians)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroupFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lvTemplates
            // 
            this.lvTemplates.AllowEdit = false;
            this.lvTemplates.AllowRemove = false;
            this.lvTemplates.Location = new System.Drawing.Point(12, 12);
            this.lvTemplates.Name = "lvTemplates";
            this.lvTemplates.Size = new System.Drawing.Size(223, 397);
            this.lvTemplates.TabIndex = 30;
            this.lvTemplates.ThemeName = "VisualStudio2012Dark";
            this.lvTemplates.SelectedItemChanged += new System.EventHandler(this.lvTemplates_SelectedItemChanged);
            // 
            // cmbCustodians
            // 
            this.cmbCustodians.AutoSize = false;
            this.cmbCustodians.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbCustodians.Location = new System.Drawing.Point(263, 85);
            this.cmbCustodians.Name = "cmbCustodians";
            this.cmbCustodians.NullText = "All Currencies";
            this.cmbCustodians.Size = new System.Drawing.Size(124, 24);
            this.cmbCustodians.TabIndex = 31;
            this.cmbCustodians.ThemeName = "VisualStudio2012Dark";
            this.cmbCustodians.SelectedValueChanged += new System.EventHandler(this.cmbCustodians_SelectedValueChanged);
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInstruments.Location = new System.Drawing.Point(654, 12);
            // 
            // 
            // 
            this.grdInstruments.MasterTemplate.AllowAddNewRow = false;
            this.grdInstruments.MasterTemplate.AllowCellContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowColumnChooser = false;
            this.grdInstruments.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowDeleteRow = false;
            this.grdInstruments.MasterTemplate.AllowDragToGroup = false;
            this.grdInstruments.MasterTemplate.AutoGenerateColumns = false;
            this.grdInstruments.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdInstruments.MasterTemplate.EnableGrouping = false;
            this.grdInstruments.MasterTemplate.EnableSorting = false;
            this.grdInstruments.MasterTemplate.ShowFilteringRow = false;
            this.grdInstruments.MasterTemplate.ShowRowHeaderColumn = false;
            this.grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdInstruments.Name = "grdInstruments";
            this.grdInstruments.ShowCellErrors = false;
            this.grdInstruments.ShowGroupPanel = false;
            this.grdInstruments.ShowGroupPanelScrollbars = false;
            this.grdInstruments.ShowRowErrors = false;
            this.grdInstruments.Size = new System.Drawing.Size(432, 397);
            this.grdInstruments.TabIndex = 34;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            this.grdInstruments.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.grdInstruments_ViewCellFormatting);
            // 
            // btnAddLink
            // 
            this.btnAddLink.Location = new System.Drawing.Point(549, 85);
            this.btnAddLink.Name = "btnAddLink";
            this.btnAddLink.Size = new System.Drawing.Size(75, 23);
            this.btnAddLink.TabIndex = 35;
            this.btnAddLink.Text = "Add Link";
            this.btnAddLink.ThemeName = "VisualStudio2012Dark";
            this.btnAddLink.Click += new System.EventHandler(this.btnAddLink_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnDelete.Enabled = false;
            this.btnDelete.Image = M4.Properties.Resources.Delete;
            this.btnDelete.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelete.Location = new System.Drawing.Point(592, 56);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(32, 23);
            this.btnDelete.TabIndex = 38;
            this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDelete.ThemeName = "VisualStudio2012Dark";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnSave.Enabled = false;
            this.btnSave.Image = M4.Properties.Resources.saveTemplate;
            this.btnSave.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Location = new System.Drawing.Point(554, 56);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(32, 23);
            this.btnSave.TabIndex = 37;
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.ThemeName = "VisualStudio2012Dark";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(263, 27);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(150, 24);
            this.txtName.TabIndex = 36;
            this.txtName.ThemeName = "VisualStudio2012Dark";
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(263, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 18);
            this.label1.TabIndex = 39;
            this.label1.Text = "Custodian";
            this.label1.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(263, 3);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(36, 18);
            this.radLabel1.TabIndex = 40;
            this.radLabel1.Text = "Name";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(393, 84);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(150, 24);
            this.txtValue.TabIndex = 41;
            this.txtValue.ThemeName = "VisualStudio2012Dark";
            this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(432, 61);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(34, 18);
            this.radLabel2.TabIndex = 42;
            this.radLabel2.Text = "Value";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // btnFilters
            // 
            this.btnFilters.Location = new System.Drawing.Point(419, 27);
            this.btnFilters.Name = "btnFilters";
            this.btnFilters.Size = new System.Drawing.Size(75, 24);
            this.btnFilters.TabIndex = 43;
            this.btnFilters.Text = "Filters";
            this.btnFilters.ThemeName = "VisualStudio2012Dark";
            this.btnFilters.Click += new System.EventHandler(this.btnFilters_Click);
            // 
            // cmbGroupFilters
            // 
            this.cmbGroupFilters.AutoSize = false;
            this.cmbGroupFilters.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbGroupFilters.Location = new System.Drawing.Point(500, 27);
            this.cmbGroupFilters.Name = "cmbGroupFilters";
            this.cmbGroupFilters.NullText = "All Currencies";
            this.cmbGroupFilters.Size = new System.Drawing.Size(124, 24);
            this.cmbGroupFilters.TabIndex = 44;
            this.cmbGroupFilters.ThemeName = "VisualStudio2012Dark";
            this.cmbGroupFilters.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbGroupFilters_SelectedIndexChanged);
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(500, 3);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(65, 18);
            this.radLabel3.TabIndex = 45;
            this.radLabel3.Text = "Group Filter";
            this.radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // ctrlTemplate
            // 
            this.ctrlTemplate.Enabled = false;
            this.ctrlTemplate.FileTypes = null;
            this.ctrlTemplate.Location = new System.Drawing.Point(263, 109);
            this.ctrlTemplate.Name = "ctrlTemplate";
            this.ctrlTemplate.Size = new System.Drawing.Size(181, 329);
            this.ctrlTemplate.TabIndex = 33;
            // 
            // ctrlTalnetor
            // 
            this.ctrlTalnetor.Enabled = false;
            this.ctrlTalnetor.FileTypes = null;
            this.ctrlTalnetor.Location = new System.Drawing.Point(450, 109);
            this.ctrlTalnetor.Name = "ctrlTalnetor";
            this.ctrlTalnetor.Size = new System.Drawing.Size(181, 329);
            this.ctrlTalnetor.TabIndex = 32;
            // 
            // CustodialDataImportTemplateDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1098, 450);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.cmbGroupFilters);
            this.Controls.Add(this.btnFilters);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnAddLink);
            this.Controls.Add(this.grdInstruments);
            this.Controls.Add(this.ctrlTemplate);
            this.Controls.Add(this.ctrlTalnetor);
            this.Controls.Add(this.cmbCustodians);
            this.Controls.Add(this.lvTemplates);
            this.Name = "CustodialDataImportTemplateDialog";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "CustodialDataImportTemplateDialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.lvTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCustodians)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFilters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroupFilters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
