/*
 * Maintains Excel import templates for each custodian through M4.FormulasService.Service. A
 * template is a list of links, and each link maps a file property, or a typed constant, to a
 * talnetor property. The constructor loads the custodians, the two property dictionaries and the
 * template list. Selecting a template fills _results, which is bound to the grid, from its stored
 * definitions. Adding a link, removing a row and ticking a check box each call the service at
 * once. The row texts, in the form "Type - Property", are turned back into ids through the two
 * dictionaries. Every payload from the service is XML and is read with XmlSerializer.
 */
using M4.FormulasService;
using M4.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using static M4.M4Components.Portfolio_Panel.Helpers.CustodialDataImportTemplateDialog;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    /// <summary>
    /// Its working state is the template list for the selected custodian (_templates), the selected
    /// list item (resolved to an id through TemplateId) and the grid rows in _results. Most
    /// handlers read all three, so they have to stay in step.
    /// </summary>
    public class CustodialExcelDataImportTemplateDialog : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Maps a talnetor type name to its CustomType, which holds the type Id and the property
        /// list. It is filled once in the constructor and used to turn a row's talnetor text back
        /// into a property Id.
        /// </summary>
        private Dictionary<String, CustomType> _talnetorDictionary = new Dictionary<string, CustomType>();
        /// <summary>
        /// Has the same shape as _talnetorDictionary but holds the file side of the selected
        /// custodian. SetFileDictionary rebuilds it whenever the custodian changes.
        /// </summary>
        private Dictionary<String, CustomType> _fileDictionary = new Dictionary<string, CustomType>();
        /// <summary>
        /// Holds the grid rows. Talnetor and File hold "Type - Property" texts that the service
        /// handlers split on '-'. The same list is also given to ctrlTalnetor.SetDefault.
        /// </summary>
        private BindingList<CustodialDataImportTemplateDialog.Properties> _results = new BindingList<CustodialDataImportTemplateDialog.Properties>();
        private string _pathProfiles = PathConstants.Templates;
        private BindingList<String> _custodians = new BindingList<String>();
        /// <summary>
        /// Holds the last list that AddTemplates deserialized. Template ids and FilterGroup_ID are
        /// looked up here by name. It stays null until a payload arrives, and a null payload keeps
        /// the previous list.
        /// </summary>
        private List<Template> _templates;
        private GridViewTextBoxColumn _clmnTalnetorProperty;
        private GridViewTextBoxColumn _clmnFileProperty;
        private GridViewCheckBoxColumn _clmnCheckBox;
        private GridViewCommandColumn _clmnDeleteRow;
        /// <summary>
        /// Marks a constant link. It is the type part of the row text ("Constant - 12.5") and the
        /// type argument sent by SavetemplateDefinition.
        /// </summary>
        private const string NameOfValue = "Constant";
        /// <summary>
        /// Holds the filter groups for the file type of the selected template, as loaded by
        /// addGroupFilters.
        /// </summary>
        private List<RICSymbols.IdWithName> _groupFilters;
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
        public CustodialExcelDataImportTemplateDialog()
        {
            InitializeComponent();
            // Add Link stays off until CtrlTalnetor_PropertiesChanged or txtValue_TextChanged
            // finds a complete link.
            btnAddLink.Enabled = false;
            _fileDictionary.Clear();
            // Custodians are loaded before the combo is bound, so it has a selection.
            // SetFileDictionary and AddTemplates both read the selected custodian.
            AddData();
            cmbCustodians.DataSource = _custodians;
            // The talnetor dictionary must be filled before ctrlTalnetor.SetDefault below receives
            // it.
            SetTalnetorDictionary();
            SetFileDictionary();
            ctrlTalnetor.SetDefault(_talnetorDictionary, "Excel ConnectPoint", true, _results);
            ctrlTemplate.SetDefault(_fileDictionary, "File Type", false, null);
            // Both pickers share one handler, so a change on either side checks the Add Link rule
            // again.
            ctrlTalnetor.PropertiesChanged += CtrlTalnetor_PropertiesChanged;
            ctrlTemplate.PropertiesChanged += CtrlTalnetor_PropertiesChanged;
            AddColumns();
            grdInstruments.DataSource = _results;
            // AddTemplates ends by selecting an empty item, so no stored template is chosen when
            // the dialog opens.
            AddTemplates();
            grdInstruments.CellValidated += GrdInstruments_CellValidated;
        }

        /// <summary>
        /// Acts only when the active editor is a check box, and then stores the row's CheckBox
        /// value as the verification flag of that link. The first '-' piece of each text is the
        /// type, and the remaining trimmed pieces joined with '-' give the property. For example,
        /// "Price - Close-Adj" gives the type "Price" and the property "Close-Adj".
        /// </summary>
        private void GrdInstruments_CellValidated(object sender, CellValidatedEventArgs e)
        {
            var file = _results[e.RowIndex].File.Split('-');
            var talnetor = _results[e.RowIndex].Talnetor.Split('-');
            var talnetorId = _talnetorDictionary[talnetor[0].Trim()].Properties.FirstOrDefault(x => x.Name == string.Join("-", talnetor.Skip(1).Select(p => p.Trim()))).Id.ToString();
            if (grdInstruments.ActiveEditor is RadCheckBoxEditor)
            {
                using (var service = new M4.FormulasService.Service())
                {
                    // For a constant row the value itself is sent in place of a file id. It is the
                    // text after the first hyphen, trimmed, so "Constant - 12.5" sends "12.5". The
                    // final true marks the value as a constant.
                    if (file[0].Trim() == NameOfValue)
                    {
                        service.UpdateTemplateDefinitionVerificationExcel(frmMain.GInstance.UserDataBaseName, TemplateId, _results[e.RowIndex].File.Substring(_results[e.RowIndex].File.IndexOf('-') + 1).Trim(),
                                                                talnetorId, _results[e.RowIndex].CheckBox, true);
                    }
                    else
                    {
                        // Rebuilds the file property name the same way as the talnetor side. For
                        // example, "Trades - Settle - Date" gives "Settle-Date".
                        var fileName = file[1].Trim();
                        if (file.Length > 2)
                        {
                            for (int i = 2; i < file.Length; i++)
                            {
                                fileName += "-" + file[i].Trim();
                            }
                        }
                        var fileId = _fileDictionary[file[0].Trim()].Properties.FirstOrDefault(x => x.Name == fileName).Id.ToString();
                        service.UpdateTemplateDefinitionVerificationExcel(frmMain.GInstance.UserDataBaseName, TemplateId, fileId,
                                                                talnetorId, _results[e.RowIndex].CheckBox, false);
                    }
                }
            }
        }
        /// <summary>
        /// Fills _custodians with the Name of each deserialized List&lt;Custodians&gt; entry. A
        /// null payload leaves the list empty, and the combo then has nothing to select.
        /// </summary>
        private void AddData()
        {
            byte[] custodiansBytes = null;
            using (var service = new M4.FormulasService.Service())
            {
                custodiansBytes = service.GetCustodiansWithAllProperties(frmMain.GInstance.UserDataBaseName);
            }

            if (custodiansBytes != null)
            {
                using (var stream = new MemoryStream(custodiansBytes))
                { 
                    stream.Position = 0;
                    XmlSerializer serializer = new XmlSerializer(typeof(List<Custodians>));
                    var result = (List<Custodians>)serializer.Deserialize(stream);
                    foreach (var custodian in result)
                    {
                        _custodians.Add(custodian.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the Id of the first template in _templates whose Name equals the selected item's
        /// text, so when two templates share a name the first one wins.
        /// </summary>
        private string TemplateId
        {
            get { return _templates.FirstOrDefault(x => x.Name == lvTemplates.SelectedItem.Text).Id.ToString(); }
        }
        /// <summary>
        /// Builds the four grid columns. The check-box column uses EditMode.OnValueChange, so a
        /// click commits the value straight away instead of waiting until the cell is left.
        /// </summary>
        private void AddColumns()
        {
            _clmnTalnetorProperty = new GridViewTextBoxColumn("Talnetor")
            {
                HeaderText = "clmnTalnetor",
                Name = "clmnTalnetor",
                Width = 70,
                ReadOnly = true
            };
            _clmnFileProperty = new GridViewTextBoxColumn("File")
            {
                HeaderText = "clmnTalnetor",
                Name = "clmnFileType",
                Width = 70,
                ReadOnly = true
            };
            _clmnCheckBox = new GridViewCheckBoxColumn("CheckBox")
            {
                DataType = typeof(bool),
                ShouldCheckDataRows = true,
                EditMode = Telerik.WinControls.UI.EditMode.OnValueChange,
                HeaderText = "",
                Name = "clmnCheckBox",
                Width = 30,
                ReadOnly = false
            };
            // The delete column routes its clicks to GrdInstruments_CommandCellClick. Its button
            // colours are set in grdInstruments_ViewCellFormatting.
            _clmnDeleteRow = new GridViewCommandColumn
            {
                HeaderText = "clmnDeleteRow",
                Name = "clmnDeleteRow",
                Image = Resources._5_Delete_Group,
                ImageLayout = ImageLayout.Zoom,
                ImageAlignment = ContentAlignment.MiddleCenter,
                Width = 30,
                MaxWidth = 30,
                ReadOnly = true
            };
            grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;
            // AutoGenerateColumns is off, so only these columns show. They bind by the names
            // "File", "Talnetor" and "CheckBox", and the file side comes first.
            grdInstruments.MasterTemplate.Columns.AddRange(_clmnFileProperty, _clmnTalnetorProperty, _clmnCheckBox, _clmnDeleteRow);
        }
        /// <summary>
        /// Reloads the template list for the selected custodian, sending "" when none is selected.
        /// </summary>
        private void AddTemplates()
        {
            lvTemplates.Items.Clear();
            byte[] result = null;
            using (var service = new M4.FormulasService.Service())
            {
                result = service.GetTemplatesExcel(frmMain.GInstance.UserDataBaseName, cmbCustodians.SelectedItem?.Text ?? "",false);
            }
            if (result != null)
            {
                using (var stream = new MemoryStream(result))
                {
                    stream.Position = 0;
                    XmlSerializer x = new XmlSerializer(typeof(List<Template>));
                    var templates = (List<Template>)x.Deserialize(stream);
                    _templates = templates;
                    // The handler is detached while the list is filled, so adding items does not
                    // load any template's definitions.
                    lvTemplates.SelectedItemChanged -= lvTemplates_SelectedItemChanged;
                    foreach (var template in templates)
                    {
                        lvTemplates.Items.Add(template.Name);
                    }
                    lvTemplates.SelectedItemChanged += lvTemplates_SelectedItemChanged;
                }
            }
            // An empty item counts as "no template" in lvTemplates_SelectedItemChanged and in
            // btnSave_Click.
            lvTemplates.SelectedItem = new ListViewDataItem();
        }
        /// <summary>
        /// Deletes the stored definition behind one row, parsing it the same way as
        /// GrdInstruments_CellValidated. It leaves _results alone, so callers remove the row
        /// themselves. It uses the service instance the caller passes in.
        /// </summary>
        private void RemoveTemplatedefinition(CustodialDataImportTemplateDialog.Properties property,M4.FormulasService.Service service)
        {
            var file = property.File.Split('-');
            var talnetor = property.Talnetor.Split('-');
            var talnetorId = _talnetorDictionary[talnetor[0].Trim()].Properties.FirstOrDefault(x => x.Name == string.Join("-", talnetor.Skip(1).Select(p => p.Trim()))).Id.ToString();
            // For a constant, the value text after the first hyphen is sent in place of a file id,
            // and true marks it as a constant.
            if (file[0].Trim() == NameOfValue)
            {
                service.DeleteTemplateDefinitionExcel(frmMain.GInstance.UserDataBaseName, TemplateId, property.File.Substring(property.File.IndexOf('-') + 1).Trim(),
                                                        talnetorId, true);
            }
            else
            {
                var fileName = file[1].Trim();
                if (file.Length > 2)
                {
                    for (int i = 2; i < file.Length; i++)
                    {
                        fileName += "-" + file[i].Trim();
                    }
                }
                var fileId = _fileDictionary[file[0].Trim()].Properties.FirstOrDefault(x => x.Name == fileName).Id.ToString();
                service.DeleteTemplateDefinitionExcel(frmMain.GInstance.UserDataBaseName, TemplateId, fileId,
                                                        talnetorId, false);
            }
        }
        /// <summary>
        /// When the value box is blank, the mapping links a file property to a talnetor property.
        /// Otherwise NameOfValue goes as the type and the typed text as the property. Row text
        /// "Constant - value" mirrors this so that RemoveTemplatedefinition can tell the two apart.
        /// </summary>
        private void SavetemplateDefinition(M4.FormulasService.Service service)
        {
            // Every id comes from the pickers' current state, so this call has to run before
            // ClearStatusRadibuttons resets them. btnAddLink_Click keeps that order.
            if (string.IsNullOrWhiteSpace(txtValue.Text))
            {
                service.SaveTemplateDefinitionExcel(frmMain.GInstance.UserDataBaseName, TemplateId, ctrlTemplate.TypeId.ToString(),
                                                        ctrlTemplate.PropertyId.ToString(), ctrlTalnetor.TypeId.ToString(), ctrlTalnetor.PropertyId.ToString());
            }
            else
            {
                service.SaveTemplateDefinitionExcel(frmMain.GInstance.UserDataBaseName, TemplateId, NameOfValue,
                                                      txtValue.Text, ctrlTalnetor.TypeId.ToString(), ctrlTalnetor.PropertyId.ToString());
            }
        }
        /// <summary>
        /// Deletes the stored definition only when a named template is selected, but always removes
        /// the row. e.RowIndex indexes _results directly. That holds because sorting, grouping and
        /// filtering are off in InitializeComponent, which keeps grid order equal to list order.
        /// </summary>
        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            using (var service = new M4.FormulasService.Service())
            {
                if (!string.IsNullOrWhiteSpace(lvTemplates.SelectedItem?.Text))
                    RemoveTemplatedefinition(_results[e.RowIndex], service);
            }
            _results.RemoveAt(e.RowIndex);
        }
        /// <summary>
        /// The talnetor text comes first and the file text second. checkbox becomes the row's
        /// verification flag.
        /// </summary>
        private void AddDataToTable(string talnetorProperty, string fileProperty, bool checkbox = false, int id = 0)
        {
            _results.Add(new CustodialDataImportTemplateDialog.Properties(talnetorProperty, fileProperty, checkbox, 0));
        }
        /// <summary>
        /// Rebuilds the file dictionary for the selected custodian, or for "" when none is
        /// selected. The payload is a flat list with one entry per type and property. For example,
        /// (Trades, Qty) and (Trades, Price) become the key "Trades" with two properties. The first
        /// entry of a type supplies its TypeId.
        /// </summary>
        private void SetFileDictionary()
        {
            _fileDictionary.Clear();
            byte[] result = null;
            var custodian = "";
            if (cmbCustodians.SelectedItem != null)
            {
                custodian = cmbCustodians.SelectedItem.Text;
            }
            using (var service = new M4.FormulasService.Service())
            {
                result = service.GetFileImportDefinitions(frmMain.GInstance.UserDataBaseName, custodian);
            }
            if (result != null)
            {
                using (var stream = new MemoryStream(result))
                {
                    stream.Position = 0;
                    XmlSerializer x = new XmlSerializer(typeof(List<FileTypeDefinition>));
                    var types = (List<FileTypeDefinition>)x.Deserialize(stream);
                    foreach (var type in types)
                    {
                        if (_fileDictionary.ContainsKey(type.Type))
                        {
                            _fileDictionary[type.Type].Properties.Add(
                                new CustomDefinition
                                {
                                    Id = type.PropertyId,
                                    Name = type.Property
                                }
                                );
                        }
                        else
                        {
                            _fileDictionary.Add(type.Type, new CustomType
                            {
                                Id = type.TypeId,
                                Properties = new List<CustomDefinition>
                                {
                                    new CustomDefinition{ Id = type.PropertyId, Name=type.Property }
                                }

                            });
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Groups the talnetor definitions the same way as SetFileDictionary. It does not clear the
        /// dictionary first, so it is meant to run once. A second call would append each property
        /// again.
        /// </summary>
        private void SetTalnetorDictionary()
        {
            byte[] result = null;
            using (var service = new M4.FormulasService.Service())
            {
                result = service.GetExcelTypeWithDefinitions(frmMain.GInstance.UserDataBaseName);
            }
            if (result != null)
            {
                using (var stream = new MemoryStream(result))
                {
                    stream.Position = 0;
                    XmlSerializer x = new XmlSerializer(typeof(List<FileTypeDefinition>));
                    var types = (List<FileTypeDefinition>)x.Deserialize(stream);
                    foreach (var type in types)
                    {
                        if (_talnetorDictionary.ContainsKey(type.Type))
                        {
                            _talnetorDictionary[type.Type].Properties.Add(
                                new CustomDefinition
                                {
                                    Id = type.PropertyId,
                                    Name = type.Property
                                }
                                );
                        }
                        else
                        {
                            _talnetorDictionary.Add(type.Type, new CustomType
                            {
                                Id = type.TypeId,
                                Properties = new List<CustomDefinition>
                                {
                                    new CustomDefinition{ Id = type.PropertyId, Name=type.Property }
                                }

                            });
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Clears the name, which disables Save and Delete through txtName_TextChanged, and selects
        /// an empty item.
        /// </summary>
        private void ClearSelectedTemplate()
        {
            txtName.Text = "";
            lvTemplates.SelectedItem = new ListViewDataItem();
        }
        /// <summary>
        /// Hides the header cells, so the grid shows no column titles. It also paints the delete
        /// button to match the dark theme and makes it act on mouse release.
        /// </summary>
        private void grdInstruments_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridHeaderCellElement)
            {
                e.CellElement.Visibility = ElementVisibility.Hidden;
            }
            else if (e.CellElement.ColumnInfo is GridViewCommandColumn)
            {
                var button = (RadButtonElement)e.CellElement.Children[0];
                button.BorderElement.ForeColor = Color.FromArgb(40, 40, 43);
                button.ButtonFillElement.BackColor = Color.FromArgb(40, 40, 43);
                button.ClickMode = ClickMode.Release;
            }
        }
        private void CtrlTalnetor_PropertiesChanged()
        {
            // Add Link is enabled only when a talnetor property is chosen together with either a
            // file property or a non-blank constant value. txtValue_TextChanged repeats this rule,
            // and the two must change together.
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
        /// <summary>
        /// Applies the same rule as CtrlTalnetor_PropertiesChanged, so typing a value can enable
        /// Add Link without a file property.
        /// </summary>
        private void txtValue_TextChanged(object sender, EventArgs e)
        {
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
            using (var service = new M4.FormulasService.Service())
            {
                // A new link conflicts with any row that already uses the same talnetor property or
                // the same file property. The texts are built with the same " - " separator as the
                // stored rows.
                var sameTexts = _results.Where(x => x.Talnetor == ctrlTalnetor.Type + " - " + ctrlTalnetor.Property
                                                || x.File == ctrlTemplate.Type + " - " + ctrlTemplate.Property
                                                ).ToList();
                // When there is no conflict, the row is added first, then saved, and then the
                // pickers and value box are reset for the next link.
                if (sameTexts.Count == 0)
                {
                    if (string.IsNullOrWhiteSpace(txtValue.Text))
                    {
                        AddDataToTable(ctrlTalnetor.Type + " - " + ctrlTalnetor.Property,
                                      ctrlTemplate.Type + " - " + ctrlTemplate.Property);

                    }
                    else
                    {
                        AddDataToTable(ctrlTalnetor.Type + " - " + ctrlTalnetor.Property, "Constant - " + txtValue.Text);
                    }
                    SavetemplateDefinition(service);
                    ctrlTalnetor.ClearStatusRadibuttons();
                    ctrlTemplate.ClearStatusRadibuttons();
                    txtValue.Text = "";
                }
                else
                {
                    // The message depends only on whether a value was typed, and the same rewrite
                    // path follows either message.
                    string message = null;
                    if (!string.IsNullOrWhiteSpace(txtValue.Text))
                    {
                        message = "The template already has a talnetor property " + ctrlTalnetor.Property + " or file Type field " + ctrlTemplate.Property + ". Do you want to rewrite the template? ";
                    }
                    else
                    {
                        message = "The template already has a constant value with this talnetor property " + ctrlTalnetor.Property + ". Do you want to rewrite the template? ";
                    }
                    if (RadMessageBox.Show(message, "",
                       MessageBoxButtons.YesNo, RadMessageIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // On Yes, every conflicting row is deleted from the service and from
                        // _results before the new link is saved and shown. For example, an old row
                        // "Price - Close" linked to "Trades - Px" conflicts with a new "Price -
                        // Close" link on the talnetor side and is removed.
                        foreach (var item in sameTexts)
                        {
                            RemoveTemplatedefinition(item,service);
                            _results.Remove(item);
                        }
                        SavetemplateDefinition(service);
                        if (string.IsNullOrWhiteSpace(txtValue.Text))
                        {
                            AddDataToTable(ctrlTalnetor.Type + " - " + ctrlTalnetor.Property,
                                          ctrlTemplate.Type + " - " + ctrlTemplate.Property);

                        }
                        else
                        {
                            AddDataToTable(ctrlTalnetor.Type + " - " + ctrlTalnetor.Property, "Constant - " + txtValue.Text);
                        }
                        ctrlTalnetor.ClearStatusRadibuttons();
                        ctrlTemplate.ClearStatusRadibuttons();
                        txtValue.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Save and Delete share one rule: both are on only while the name box holds non-blank
        /// text.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Creates a new template or renames the selected one, under the selected custodian. Any
        /// non-blank string the service returns is shown as an error. The list is reloaded
        /// afterwards, and that clears the selection.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The duplicate-name check runs only when SelectedItem is null.
            if (lvTemplates.SelectedItem == null && _templates.Any(x => x.Name == txtName.Text))
            {
                RadMessageBox.Show("You have template with name " + txtName.Text, "Custodial data import Template Dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            using (var service = new M4.FormulasService.Service())
            {
                // The empty item that AddTemplates selects counts as no selection here. After a
                // reload, Save therefore creates a new template, and a rename needs a stored
                // template selected.
                bool isNewTemplate = lvTemplates.SelectedItem == null || string.IsNullOrWhiteSpace(lvTemplates.SelectedItem.Text);
                var result = service.CreateTemplateExcel(frmMain.GInstance.UserDataBaseName, txtName.Text, cmbCustodians.SelectedItem.Text,
                   isNewTemplate, lvTemplates.SelectedItem?.Text,false);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    RadMessageBox.Show(result, "Custodial Data Import Template Dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
            AddTemplates();
        }

        /// <summary>
        /// Asks for confirmation before deleting. It then deletes the definition behind every row
        /// and after that the template itself, all through one service instance. Finally it clears
        /// the rows and drops the list item.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(lvTemplates.SelectedItem?.Text))
            {
                return;
            }
            if ( RadMessageBox.Show("Do you want to delete template " + lvTemplates.SelectedItem.Text + "?", "Custodial Data Import Template Dialog",
                MessageBoxButtons.YesNo, RadMessageIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                using (var service = new M4.FormulasService.Service())
                {
                    foreach (var x in _results)
                    {
                        RemoveTemplatedefinition(x,service); 
                    }
                    service.DeleteTemplateExcdel(frmMain.GInstance.UserDataBaseName, TemplateId);
                }
                _results.Clear();
                lvTemplates.Items.Remove(lvTemplates.SelectedItem);
                lvTemplates.SelectedItem = new ListViewDataItem();
            }
        }

        private void cmbCustodians_SelectedValueChanged(object sender, EventArgs e)
        {
            // The template list is reloaded first for the new custodian, and then the file side is
            // rebuilt and the file picker reset.
            AddTemplates();
            // Only the file side depends on the custodian. The talnetor dictionary is loaded once
            // and kept.
            SetFileDictionary();
            ctrlTemplate.SetDefault(_fileDictionary, "File Type", false, null);
        }

        /// <summary>
        /// Handles three cases. A named item enables the pickers and loads its definitions and
        /// group filters. An empty item disables the pickers and clears the rows, the name and the
        /// filters. A null item clears only the rows and the name.
        /// </summary>
        private void lvTemplates_SelectedItemChanged(object sender, EventArgs e)
        {
            if (lvTemplates.SelectedItem != null)
            {
                if (!string.IsNullOrWhiteSpace(lvTemplates.SelectedItem.Text))
                {
                    ctrlTalnetor.Enabled = true;
                    ctrlTemplate.Enabled = true;
                    txtName.Text = lvTemplates.SelectedItem.Text;
                    byte[] result = null;
                    using (var service = new M4.FormulasService.Service())
                    {
                        result = service.GetTemplateDefinitionsExcel(frmMain.GInstance.UserDataBaseName, TemplateId);
                    }
                    if (result != null)
                    {
                        using (var stream = new MemoryStream(result))
                        {
                            stream.Position = 0;
                            XmlSerializer x = new XmlSerializer(typeof(List<TemplateDefinitionResult>));
                            var templates = (List<TemplateDefinitionResult>)x.Deserialize(stream);
                            // Rows are cleared only once a payload has arrived, so a null payload
                            // leaves the previous template's rows showing.
                            _results.Clear();
                            if (templates.Count > 0)
                            {
                                // The talnetor picker opens on the type of the first stored
                                // definition.
                                ctrlTalnetor.SelectedType = templates[0].talnetorName;
                            }
                            foreach (var template in templates)
                            {
                                // Builds the row texts in the "Type - Property" form that the
                                // service handlers parse, and VerificationCriteria becomes the
                                // check box.
                                AddDataToTable(template.talnetorName + " - " + template.talnetorProperty,
                                                template.typeName + " - " + template.typeProperty, template.VerificationCriteria);
                            }
                        }
                    }
                    // Must run after the rows are loaded, because addGroupFilters reads the file
                    // type of the first row.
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

        /// <summary>
        /// Reloads the groups after the filter dialog closes, so groups edited there show up in the
        /// combo.
        /// </summary>
        private void btnFilters_Click(object sender, EventArgs e)
        {
            using (CustodialDataFilterGroupDialog dialog = new CustodialDataFilterGroupDialog())
            {
                dialog.ShowDialog();
                addGroupFilters();
            }
        }
        /// <summary>
        /// Fills the group combo for the selected template. Nothing happens when there are no rows.
        /// The file type is the first row's File text up to the first '-', untrimmed, so "Trades -
        /// Qty" sends "Trades ". Entry 0 is a blank item that means no group.
        /// </summary>
        private void addGroupFilters()
        {
            if (_results.Count == 0)
            {
                return;
            }
            byte[] result = null;
            using (var service = new M4.FormulasService.Service())
            {
                result = service.GetFilterGroups(frmMain.GInstance.UserDataBaseName, _results[0].File.Split('-')[0]);
            }
            if (result != null)
            {
                using (var stream = new MemoryStream(result))
                {
                    stream.Position = 0;
                    XmlSerializer x = new XmlSerializer(typeof(List<RICSymbols.IdWithName>));
                    _groupFilters = (List<RICSymbols.IdWithName>)x.Deserialize(stream);
                    cmbGroupFilters.Items.Clear();
                    cmbGroupFilters.Items.Add("");
                    // Detaching the handler keeps the selection made below from being written back
                    // to the service.
                    cmbGroupFilters.SelectedIndexChanged -= cmbGroupFilters_SelectedIndexChanged;
                    foreach (var group in _groupFilters)
                    {
                        cmbGroupFilters.Items.Add(new RadListDataItem(group.Name, group.Id));
                    }
                    var template = _templates.FirstOrDefault(x => x.Name == lvTemplates.SelectedItem.Text);
                    // A FilterGroup_ID of 0 selects the blank entry. Any other id is matched to a
                    // group by its string Id, and the entry with that group's name is selected.
                    if (template.FilterGroup_ID == 0)
                    {
                        cmbGroupFilters.SelectedIndex = 0;
                        cmbGroupFilters.SelectedIndexChanged += cmbGroupFilters_SelectedIndexChanged;
                        return;
                    }
                    var filterGroup = template.FilterGroup_ID.ToString();
                    var finalGroup = _groupFilters.FirstOrDefault(x => x.Id == filterGroup);
                    cmbGroupFilters.SelectedIndex = cmbGroupFilters.Items.IndexOf(finalGroup.Name);
                    cmbGroupFilters.SelectedIndexChanged += cmbGroupFilters_SelectedIndexChanged;
                }
            }
        }

        /// <summary>
        /// Index 0 clears the template's filter group by sending a null id, and any other index
        /// sends the chosen group's id. Either way, the cached FilterGroup_ID in _templates is
        /// updated whatever the service returns, so addGroupFilters selects it again later.
        /// </summary>
        private void cmbGroupFilters_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (cmbGroupFilters.SelectedItem == null)
            {
                return;
            }
            using (var service = new M4.FormulasService.Service())
            {
                string result;
                if (cmbGroupFilters.SelectedIndex == 0)
                {
                    result = service.SaveFilterGroupToTemplateExcel(frmMain.GInstance.UserDataBaseName, null, TemplateId);
                    if (!string.IsNullOrEmpty(result))
                    {
                        RadMessageBox.Show(result, "Error Dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                    _templates.FirstOrDefault(x => x.Name == lvTemplates.SelectedItem.Text).FilterGroup_ID = 0;
                    return;
                }
                result = service.SaveFilterGroupToTemplateExcel(frmMain.GInstance.UserDataBaseName, cmbGroupFilters.SelectedItem.Value.ToString(), TemplateId);
                // In this branch any result other than "1" is shown as an error. In the clear
                // branch above, any non-empty result is shown as an error.
                if (result != "1")
                {
                    RadMessageBox.Show(result, "Error Dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
                _templates.FirstOrDefault(x => x.Name == lvTemplates.SelectedItem.Text).FilterGroup_ID = Convert.ToInt32(cmbGroupFilters.SelectedItem.Value);
            }
        }

        /// <summary>
        /// Disposes the designer container, if there is one, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form. The grid has AutoGenerateColumns off, so only the columns from
        /// AddColumns appear. Adding, deleting, sorting and grouping rows are all off, which keeps
        /// row indexes equal to _results indexes. Both pickers start disabled until a named
        /// template is selected. The list, combo, button and text handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            TableViewDefinition tableViewDefinition1 = new TableViewDefinition();
            lvTemplates = new RadListView();
            cmbCustodians = new RadDropDownList();
            grdInstruments = new RadGridView();
            btnAddLink = new RadButton();
            btnDelete = new RadButton();
            btnSave = new RadButton();
            txtName = new RadTextBox();
            label1 = new RadLabel();
            radLabel1 = new RadLabel();
            txtValue = new RadTextBox();
            radLabel2 = new RadLabel();
            btnFilters = new RadButton();
            cmbGroupFilters = new RadDropDownList();
            radLabel3 = new RadLabel();
            ctrlTemplate = new DDLWithFields();
            ctrlTalnetor = new DDLWithFields();
            ((ISupportInitialize)lvTemplates).BeginInit();
            ((ISupportInitialize)cmbCustodians).BeginInit();
            ((ISupportInitialize)grdInstruments).BeginInit();
            ((ISupportInitialize)grdInstruments.MasterTemplate).BeginInit();
            ((ISupportInitialize)btnAddLink).BeginInit();
            ((ISupportInitialize)btnDelete).BeginInit();
            ((ISupportInitialize)btnSave).BeginInit();
            ((ISupportInitialize)txtName).BeginInit();
            ((ISupportInitialize)label1).BeginInit();
            ((ISupportInitialize)radLabel1).BeginInit();
            ((ISupportInitialize)txtValue).BeginInit();
            ((ISupportInitialize)radLabel2).BeginInit();
            ((ISupportInitialize)btnFilters).BeginInit();
            ((ISupportInitialize)cmbGroupFilters).BeginInit();
            ((ISupportInitialize)radLabel3).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // lvTemplates
            // 
            lvTemplates.AllowEdit = false;
            lvTemplates.AllowRemove = false;
            lvTemplates.Location = new Point(12, 12);
            lvTemplates.Name = "lvTemplates";
            lvTemplates.Size = new Size(223, 397);
            lvTemplates.TabIndex = 30;
            lvTemplates.ThemeName = "VisualStudio2012Dark";
            lvTemplates.SelectedItemChanged += lvTemplates_SelectedItemChanged;
            // 
            // cmbCustodians
            // 
            cmbCustodians.AutoSize = false;
            cmbCustodians.DropDownStyle = RadDropDownStyle.DropDownList;
            cmbCustodians.Location = new Point(263, 85);
            cmbCustodians.Name = "cmbCustodians";
            cmbCustodians.NullText = "All Currencies";
            cmbCustodians.Size = new Size(124, 24);
            cmbCustodians.TabIndex = 31;
            cmbCustodians.ThemeName = "VisualStudio2012Dark";
            cmbCustodians.SelectedValueChanged += cmbCustodians_SelectedValueChanged;
            // 
            // grdInstruments
            // 
            grdInstruments.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdInstruments.Location = new Point(654, 12);
            grdInstruments.MasterTemplate.AllowAddNewRow = false;
            grdInstruments.MasterTemplate.AllowCellContextMenu = false;
            grdInstruments.MasterTemplate.AllowColumnChooser = false;
            grdInstruments.MasterTemplate.AllowColumnHeaderContextMenu = false;
            grdInstruments.MasterTemplate.AllowDeleteRow = false;
            grdInstruments.MasterTemplate.AllowDragToGroup = false;
            grdInstruments.MasterTemplate.AutoGenerateColumns = false;
            grdInstruments.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            grdInstruments.MasterTemplate.EnableGrouping = false;
            grdInstruments.MasterTemplate.EnableSorting = false;
            grdInstruments.MasterTemplate.ShowFilteringRow = false;
            grdInstruments.MasterTemplate.ShowRowHeaderColumn = false;
            grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition1;
            grdInstruments.Name = "grdInstruments";
            grdInstruments.ShowCellErrors = false;
            grdInstruments.ShowGroupPanel = false;
            grdInstruments.ShowGroupPanelScrollbars = false;
            grdInstruments.ShowRowErrors = false;
            grdInstruments.Size = new Size(432, 397);
            grdInstruments.TabIndex = 34;
            grdInstruments.ThemeName = "VisualStudio2012Dark";
            grdInstruments.ViewCellFormatting += grdInstruments_ViewCellFormatting;
            // 
            // btnAddLink
            // 
            btnAddLink.Location = new Point(549, 85);
            btnAddLink.Name = "btnAddLink";
            btnAddLink.Size = new Size(75, 23);
            btnAddLink.TabIndex = 35;
            btnAddLink.Text = "Add Link";
            btnAddLink.ThemeName = "VisualStudio2012Dark";
            btnAddLink.Click += btnAddLink_Click;
            // 
            // btnDelete
            // 
            btnDelete.DisplayStyle = DisplayStyle.Image;
            btnDelete.Enabled = false;
            btnDelete.Image = Resources.Delete;
            btnDelete.ImageAlignment = ContentAlignment.MiddleCenter;
            btnDelete.Location = new Point(592, 56);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(32, 23);
            btnDelete.TabIndex = 38;
            btnDelete.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnDelete.ThemeName = "VisualStudio2012Dark";
            btnDelete.Click += btnDelete_Click;
            // 
            // btnSave
            // 
            btnSave.DisplayStyle = DisplayStyle.Image;
            btnSave.Enabled = false;
            btnSave.Image = Resources.saveTemplate;
            btnSave.ImageAlignment = ContentAlignment.MiddleCenter;
            btnSave.Location = new Point(554, 56);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(32, 23);
            btnSave.TabIndex = 37;
            btnSave.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnSave.ThemeName = "VisualStudio2012Dark";
            btnSave.Click += btnSave_Click;
            // 
            // txtName
            // 
            txtName.Location = new Point(263, 27);
            txtName.Name = "txtName";
            txtName.Size = new Size(150, 24);
            txtName.TabIndex = 36;
            txtName.ThemeName = "VisualStudio2012Dark";
            txtName.TextChanged += txtName_TextChanged;
            // 
            // label1
            // 
            label1.Location = new Point(263, 61);
            label1.Name = "label1";
            label1.Size = new Size(56, 18);
            label1.TabIndex = 39;
            label1.Text = "Custodian";
            label1.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel1
            // 
            radLabel1.Location = new Point(263, 3);
            radLabel1.Name = "radLabel1";
            radLabel1.Size = new Size(36, 18);
            radLabel1.TabIndex = 40;
            radLabel1.Text = "Name";
            radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // txtValue
            // 
            txtValue.Location = new Point(393, 84);
            txtValue.Name = "txtValue";
            txtValue.Size = new Size(150, 24);
            txtValue.TabIndex = 41;
            txtValue.ThemeName = "VisualStudio2012Dark";
            txtValue.TextChanged += txtValue_TextChanged;
            // 
            // radLabel2
            // 
            radLabel2.Location = new Point(432, 61);
            radLabel2.Name = "radLabel2";
            radLabel2.Size = new Size(34, 18);
            radLabel2.TabIndex = 42;
            radLabel2.Text = "Value";
            radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // btnFilters
            // 
            btnFilters.Location = new Point(419, 27);
            btnFilters.Name = "btnFilters";
            btnFilters.Size = new Size(75, 24);
            btnFilters.TabIndex = 43;
            btnFilters.Text = "Filters";
            btnFilters.ThemeName = "VisualStudio2012Dark";
            btnFilters.Click += btnFilters_Click;
            // 
            // cmbGroupFilters
            // 
            cmbGroupFilters.AutoSize = false;
            cmbGroupFilters.DropDownStyle = RadDropDownStyle.DropDownList;
            cmbGroupFilters.Location = new Point(500, 27);
            cmbGroupFilters.Name = "cmbGroupFilters";
            cmbGroupFilters.NullText = "All Currencies";
            cmbGroupFilters.Size = new Size(124, 24);
            cmbGroupFilters.TabIndex = 44;
            cmbGroupFilters.ThemeName = "VisualStudio2012Dark";
            cmbGroupFilters.SelectedIndexChanged += cmbGroupFilters_SelectedIndexChanged;
            // 
            // radLabel3
            // 
            radLabel3.Location = new Point(500, 3);
            radLabel3.Name = "radLabel3";
            radLabel3.Size = new Size(65, 18);
            radLabel3.TabIndex = 45;
            radLabel3.Text = "Group Filter";
            radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // ctrlTemplate
            // 
            ctrlTemplate.Enabled = false;
            ctrlTemplate.FileTypes = null;
            ctrlTemplate.Location = new Point(263, 109);
            ctrlTemplate.Name = "ctrlTemplate";
            ctrlTemplate.Size = new Size(181, 329);
            ctrlTemplate.TabIndex = 33;
            // 
            // ctrlTalnetor
            // 
            ctrlTalnetor.Enabled = false;
            ctrlTalnetor.FileTypes = null;
            ctrlTalnetor.Location = new Point(450, 109);
            ctrlTalnetor.Name = "ctrlTalnetor";
            ctrlTalnetor.Size = new Size(181, 329);
            ctrlTalnetor.TabIndex = 32;
            // 
            // CustodialExcelDataImportTemplateDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1098, 450);
            Controls.Add(radLabel3);
            Controls.Add(cmbGroupFilters);
            Controls.Add(btnFilters);
            Controls.Add(radLabel2);
            Controls.Add(txtValue);
            Controls.Add(radLabel1);
            Controls.Add(label1);
            Controls.Add(btnDelete);
            Controls.Add(btnSave);
            Controls.Add(txtName);
            Controls.Add(btnAddLink);
            Controls.Add(grdInstruments);
            Controls.Add(ctrlTemplate);
            Controls.Add(ctrlTalnetor);
            Controls.Add(cmbCustodians);
            Controls.Add(lvTemplates);
            Name = "CustodialDataImportTemplateDialog";
            RootElement.ApplyShapeToControl = true;
            Text = "CustodialExcelDataImportTemplateDialog";
            ThemeName = "VisualStudio2012Dark";
            ((ISupportInitialize)lvTemplates).EndInit();
            ((ISupportInitialize)cmbCustodians).EndInit();
            ((ISupportInitialize)grdInstruments.MasterTemplate).EndInit();
            ((ISupportInitialize)grdInstruments).EndInit();
            ((ISupportInitialize)btnAddLink).EndInit();
            ((ISupportInitialize)btnDelete).EndInit();
            ((ISupportInitialize)btnSave).EndInit();
            ((ISupportInitialize)txtName).EndInit();
            ((ISupportInitialize)label1).EndInit();
            ((ISupportInitialize)radLabel1).EndInit();
            ((ISupportInitialize)txtValue).EndInit();
            ((ISupportInitialize)radLabel2).EndInit();
            ((ISupportInitialize)btnFilters).EndInit();
            ((ISupportInitialize)cmbGroupFilters).EndInit();
            ((ISupportInitialize)radLabel3).EndInit();
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
