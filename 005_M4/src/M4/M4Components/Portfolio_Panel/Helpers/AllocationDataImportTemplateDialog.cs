/*
 * Edits custodial import templates, where each template links a Talnetor type property to either a
 * file-type property or a constant value. On construction the form loads custodian names, the
 * Talnetor definitions, the file definitions for the current custodian and the template list from
 * Service. Each arrives as XML-serialized bytes that XmlSerializer turns into lists. Selecting a
 * template loads its links into _results, which the grid and the Talnetor picker share, and Add
 * Link and the grid's delete cell change _results and the stored definitions in the same step. A
 * link is held as two "Type - Property" strings that RemoveTemplatedefinition splits back into ids
 * through the two dictionaries, and TemplateId resolves the selected list item by name for every
 * server call.
 */
using M4.FormulasService;
using M4.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    public partial class AllocationDataImportTemplateDialog : RadForm
    {
        #region Fields

        /// <summary>
        /// Keyed by type name. Built by SetTalnetorDictionary, and read when a grid row is split back
        /// into type and property ids.
        /// </summary>
        private Dictionary<string, CustomType> _talnetorDictionary = new Dictionary<string, CustomType>();
        /// <summary>
        /// Keyed by file type name and rebuilt for the selected custodian by SetFileDictionary.
        /// Each entry holds the type id and its property list, which are used to turn a file-side
        /// row string back into an id.
        /// </summary>
        private Dictionary<string, CustomType> _fileDictionary = new Dictionary<string, CustomType>();
        /// <summary>
        /// Grid rows, each holding a Talnetor string and a File string in "Type - Property" form.
        /// The constructor also hands this same list to the Talnetor picker, so both work on one
        /// collection.
        /// </summary>
        private BindingList<CustodialDataImportTemplateDialog.Properties> _results = new BindingList<CustodialDataImportTemplateDialog.Properties>();

        private string _pathProfiles = PathConstants.Templates;
        /// <summary>
        /// Holds the last list fetched by AddTemplates. TemplateId and the duplicate-name check in
        /// btnSave_Click search it by name. It stays null until a fetch returns data.
        /// </summary>
        private List<Template> _templates;

        /// <summary>
        /// Data source of the custodian combo, filled once by AddData.
        /// </summary>
        private BindingList<string> _custodians = new BindingList<string>();

        private GridViewTextBoxColumn _clmnTalnetorProperty;
        private GridViewTextBoxColumn _clmnFileProperty;
        private GridViewCommandColumn _clmnDeleteRow;

        /// <summary>
        /// Sent as the file-side type for constant links, and compared with the parsed type in
        /// RemoveTemplatedefinition to choose the constant delete path. The row strings built in
        /// btnAddLink_Click spell out the same word literally, so the two must change together.
        /// </summary>
        private const string NameOfValue = "Constant";
        #endregion

        #region Elements

        private string TemplateId
        {
            // Needs a selected item whose text exactly equals the Name of a template in
            // _templates. The match is by name, not by position in the list.
            get { return _templates.FirstOrDefault(x => x.Name == lvTemplates.SelectedItem.Text).Id.ToString(); }
        }

        #endregion

        public AllocationDataImportTemplateDialog()
        {
            InitializeComponent();
            // Add Link stays off until CtrlTalnetor_PropertiesChanged or txtValue_TextChanged
            // finds a complete link.
            btnAddLink.Enabled = false;
            AddData();
            _fileDictionary.Clear();
            // The combo is bound before SetFileDictionary runs, because that method reads the
            // combo's selection to decide which custodian's file definitions to fetch.
            cmbCustodians.DataSource = _custodians;
            SetTalnetorDictionary();
            SetFileDictionary();

            // Only the Talnetor picker receives _results, so it shares the grid's list.
            ctrlTalnetor.SetDefault(_talnetorDictionary, "Talnetor API ConnectPoint", true, _results);
            ctrlTemplate.SetDefault(_fileDictionary, "File Type", false);

            // Both pickers report to one handler, because the Add Link rule depends on both of
            // them.
            ctrlTalnetor.PropertiesChanged += CtrlTalnetor_PropertiesChanged;
            ctrlTemplate.PropertiesChanged += CtrlTalnetor_PropertiesChanged;

            AddColumns();

            // Columns are added before binding. AutoGenerateColumns is off in the designer, so the
            // grid shows only the three columns built by AddColumns.
            grdInstruments.DataSource = _results;

            // Runs last. It ends with a blank selection, which the selection handler treats as no
            // template chosen.
            AddTemplates();

        }

        #region Data
        private void AddData()
        {
            byte[] custodiansbyte;
            using (var service = new Service())
            {
                // Returns the custodian list as XML bytes for List<Custodians>, and only each Name
                // is kept. When the bytes are null the combo stays empty.
                custodiansbyte = service.GetCustodiansWithAllProperties(frmMain.GInstance.UserDataBaseName);
            }
            if (custodiansbyte != null)
            {
                using (MemoryStream stream = new MemoryStream(custodiansbyte))
                {
                    stream.Position = 0;
                    XmlSerializer serializer = new XmlSerializer(typeof(List<Custodians>));
                    var datacustodiansbyte = (List<Custodians>)serializer.Deserialize(stream);

                    foreach (var item in datacustodiansbyte)
                    {
                        _custodians.Add(item.Name);
                    }

                }
            }
        }

        /// <summary>
        /// Builds the grid's three columns, in the order File, Talnetor, delete. The text columns
        /// bind by field name to the row's File and Talnetor members. Their header texts never
        /// show, because grdInstruments_ViewCellFormatting hides header cells.
        /// </summary>
        private void AddColumns()
        {
            // Bound to the row's Talnetor property.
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
                ReadOnly = true,
            };

            // Each cell of this column gets the delete image and a fixed width of 30.
            _clmnDeleteRow = new GridViewCommandColumn()
            {
                HeaderText = "clmnDeleteRow",
                Name = "clmnDeleteRow",
                Image = Resources._5_Delete_Group,
                ImageLayout = ImageLayout.Zoom,
                ImageAlignment = ContentAlignment.MiddleCenter,
                Width = 30,
                MaxWidth = 30,
                ReadOnly = true,

            };

            // Attached in code rather than in the designer. Each click removes the row it was
            // raised on.
            grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;


            this.grdInstruments.MasterTemplate.Columns.AddRange(new GridViewDataColumn[]
            {
              _clmnFileProperty, _clmnTalnetorProperty, _clmnDeleteRow
            });
        }

        private void AddTemplates()
        {
            // Cleared first, so that a custodian change starts the list from empty.
            lvTemplates.Items.Clear();
            byte[] templatesbyte;
            using (var service = new Service())
            {
                // Filtered by the selected custodian's text. When no custodian is selected an
                // empty string is sent.
                templatesbyte = service.GetTemplates(frmMain.GInstance.UserDataBaseName, cmbCustodians.SelectedItem?.Text ?? "", true);
            }


            if (templatesbyte != null)
            {
                using (MemoryStream stream = new MemoryStream(templatesbyte))
                {
                    stream.Position = 0;
                    XmlSerializer serializer = new XmlSerializer(typeof(List<Template>));
                    var datatemplatesbyte = (List<Template>)serializer.Deserialize(stream);

                    // Replaced only when the service returns bytes.
                    _templates = datatemplatesbyte;
                    foreach (var item in datatemplatesbyte)
                    {
                        lvTemplates.Items.Add(item.Name);
                    }
                }
            }

            // A fresh item with empty text acts as "no template", so the selection handler
            // disables the pickers, empties the grid and blanks the name.
            lvTemplates.SelectedItem = new ListViewDataItem();
        }

        private void RemoveTemplatedefinition(CustodialDataImportTemplateDialog.Properties property, Service service)
        {
            // File splits only once, so a constant such as "Constant - 12-5" keeps "12-5" whole.
            // Talnetor splits on every dash and the tail is rejoined with trimmed parts, so "Trade
            // - Net-Amount" gives type "Trade" and property "Net-Amount".
            var fileMas = property.File.Split(new[] { '-' }, 2);
            var talnetorMas = property.Talnetor.Split('-');

            var talnetorKey = _talnetorDictionary[talnetorMas[0].Trim()];
            // The property id is looked up by name inside that type's dictionary entry.
            var talnetorId = talnetorKey.Properties.FirstOrDefault(x => x.Name == string.Join("-", talnetorMas.Skip(1).Select(p => p.Trim()))).Id.ToString();
            // Constant links are deleted by their literal value with the flag set to true; file
            // links are deleted by the file property id with the flag set to false.
            if (fileMas[0].Trim() == NameOfValue)
            {
                service.DeleteTemplateDefinition(frmMain.GInstance.UserDataBaseName, TemplateId, fileMas[1].Trim(), talnetorId, true);
            }
            else
            {
                var FileKey = _fileDictionary[fileMas[0].Trim()];
                var FileId = FileKey.Properties.FirstOrDefault(x => x.Name == fileMas[1].Trim()).Id.ToString();
                service.DeleteTemplateDefinition(frmMain.GInstance.UserDataBaseName, TemplateId, FileId, talnetorId, false);
            }
        }

        /// <summary>
        /// Reads the pickers and txtValue directly, so callers must run it before clearing them. A
        /// non-blank txtValue wins over any picked file property: NameOfValue is sent as the type
        /// and the text as the property.
        /// </summary>
        private void SavetemplateDefinition(Service service)
        {
            if (string.IsNullOrWhiteSpace(txtValue.Text))
            {
                service.SaveTemplateDefinition(frmMain.GInstance.UserDataBaseName, TemplateId, ctrlTemplate.TypeId.ToString(), ctrlTemplate.PropertyId.ToString(), ctrlTalnetor.TypeId.ToString(), ctrlTalnetor.PropertyId.ToString());
            }
            else
            {
                service.SaveTemplateDefinition(frmMain.GInstance.UserDataBaseName, TemplateId, NameOfValue, txtValue.Text, ctrlTalnetor.TypeId.ToString(), ctrlTalnetor.PropertyId.ToString());
            }
        }

        #endregion

        #region Event
        /// <summary>
        /// Sorting, grouping and the filter row are turned off in the designer, so e.RowIndex is
        /// the row's position in _results. The stored definition is deleted only while a named
        /// template is selected, but the grid row is removed either way.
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
        /// Every row starts with id 0. checbox carries VerificationCriteria when rows come from the
        /// server, and is false for links added in this form.
        /// </summary>
        private void AddDataToTable(string talnetorProperty, string fileProperty, bool checbox = false)
        {
            _results.Add(new CustodialDataImportTemplateDialog.Properties(talnetorProperty, fileProperty, checbox, id: 0));
        }
        #endregion

        #region VisualState

        /// <summary>
        /// Clears and refills the dictionary on each call, so a custodian change replaces the old
        /// types instead of adding to them.
        /// </summary>
        private void SetFileDictionary()
        {
            _fileDictionary.Clear();
            byte[] fileTypesbytes;
            var custodian = "";
            // With no custodian selected, an empty string is sent as the custodian.
            if (cmbCustodians.SelectedItem != null)
            {
                custodian = cmbCustodians.SelectedItem.Text;
            }
            using (var service = new Service())
            {
                fileTypesbytes = service.GetFileImportDefinitions(frmMain.GInstance.UserDataBaseName, custodian);
            }

            if (fileTypesbytes != null)
            {
                using (MemoryStream stream = new MemoryStream(fileTypesbytes))
                {
                    stream.Position = 0;
                    XmlSerializer serializer = new XmlSerializer(typeof(List<FileTypeDefinition>));
                    var datafileTypesByte = (List<FileTypeDefinition>)serializer.Deserialize(stream);

                    foreach (var type in datafileTypesByte)
                    {

                        // Rows arrive flat, one per property. For example ("Trade", type 7, "Qty")
                        // followed by ("Trade", type 7, "Price") gives one "Trade" entry with two
                        // properties, and the TypeId is taken from the first row of each type.
                        if (_fileDictionary.ContainsKey(type.Type))
                        {
                            _fileDictionary[type.Type].Properties.Add(new CustomDefinition()
                            { Id = type.PropertyId, Name = type.Property });
                        }
                        else
                            _fileDictionary.Add(type.Type, new CustomType()
                            {
                                Id = type.TypeId,
                                Properties = new List<CustomDefinition>()
                                {new CustomDefinition()
                                { Id = type.PropertyId, Name = type.Property }
                                }
                            });

                    }
                }
            }
        }

        /// <summary>
        /// Unlike SetFileDictionary, it neither clears the dictionary nor takes a custodian, and it
        /// is called once, from the constructor.
        /// </summary>
        private void SetTalnetorDictionary()
        {
            byte[] talnetorTypesbytes;
            using (var service = new Service())
            {
                talnetorTypesbytes = service.GetTalnetorTypeWithDefinitions(frmMain.GInstance.UserDataBaseName);
            }

            if (talnetorTypesbytes != null)
            {
                using (MemoryStream stream = new MemoryStream(talnetorTypesbytes))
                {
                    stream.Position = 0;
                    XmlSerializer serializer = new XmlSerializer(typeof(List<FileTypeDefinition>));
                    var datapivoltTypesByte = (List<FileTypeDefinition>)serializer.Deserialize(stream);

                    foreach (var type in datapivoltTypesByte)
                    {
                        if (_talnetorDictionary.ContainsKey(type.Type))
                        {
                            _talnetorDictionary[type.Type].Properties.Add(new CustomDefinition()
                            { Id = type.PropertyId, Name = type.Property });
                        }
                        else
                        {
                            // A type is added only if its first row has LocalConnectPoint set;
                            // after that, later rows are added whatever their flag. For example,
                            // rows (A, x, false) then (A, y, true) give type A with only property
                            // y.
                            if (type.LocalConnectPoint)
                            {
                                _talnetorDictionary.Add(type.Type, new CustomType()
                                {
                                    Id = type.TypeId,
                                    Properties = new List<CustomDefinition>()
                                    {new CustomDefinition()
                                { Id = type.PropertyId, Name = type.Property }
                                    }
                                });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Blanking the name turns off Save and Delete through txtName_TextChanged, and the fresh
        /// item gives the list a blank selection.
        /// </summary>
        private void ClearSelectedTemplate()
        {
            txtName.Text = "";
            lvTemplates.SelectedItem = new ListViewDataItem();
        }
        #endregion

        #region UserEvents
        private void grdInstruments_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Header cells are hidden, so the grid shows only data rows.
            if (e.CellElement is GridHeaderCellElement)
            {
                e.CellElement.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            }

            else if (e.CellElement.ColumnInfo is GridViewCommandColumn)
            {
                // Relies on the command cell's first child being its button element. Border and
                // fill are set to one fixed color, and ClickMode.Release raises the command when
                // the mouse button is released.
                RadButtonElement el = (RadButtonElement)e.CellElement.Children[0];
                el.BorderElement.ForeColor = Color.FromArgb(40, 40, 43);
                el.ButtonFillElement.BackColor = Color.FromArgb(40, 40, 43);
                el.ClickMode = ClickMode.Release;
            }
        }

        /// <summary>
        /// Shared by both pickers. Add Link needs a Talnetor property plus either a file property or
        /// a non-blank constant.
        /// </summary>
        private void CtrlTalnetor_PropertiesChanged()
        {
            // Example: a Talnetor property with no file property but txtValue "5" enables the
            // button, while a file property alone does not.
            if ((ctrlTalnetor.Property != null && ctrlTemplate.Property != null) ||
                ctrlTalnetor.Property != null && !string.IsNullOrWhiteSpace(txtValue.Text))
            {
                btnAddLink.Enabled = true;
            }
            else
            {
                btnAddLink.Enabled = false;
            }
        }

        /// <summary>
        /// Repeats the test in CtrlTalnetor_PropertiesChanged, so typing or erasing a constant
        /// updates Add Link; the two tests must be kept in step.
        /// </summary>
        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            if ((ctrlTalnetor.Property != null && ctrlTemplate.Property != null) ||
                ctrlTalnetor.Property != null && !string.IsNullOrWhiteSpace(txtValue.Text))
            {
                btnAddLink.Enabled = true;
            }
            else
            {
                btnAddLink.Enabled = false;
            }
        }
        /// <summary>
        /// Adds the picked link as a grid row and stores it. If an existing row clashes, the user
        /// is asked first, and on Yes the clashing rows are removed from both the server and the
        /// grid.
        /// </summary>
        private void btnAddLink_Click(object sender, EventArgs e)
        {
            using (Service service = new Service())
            {
                // A clash is any existing row with the same Talnetor side or the same file side.
                // Either one blocks a plain add.
                var contains = _results.Where(x => x.Talnetor == ctrlTalnetor.Type + " - " + ctrlTalnetor.Property || x.File == ctrlTemplate.Type + " - " + ctrlTemplate.Property).ToList();

                // With no clash the row is added and then stored. A constant row is written with
                // the literal "Constant - " prefix, which RemoveTemplatedefinition parses back.
                if (contains.Count == 0)
                {
                    if (string.IsNullOrWhiteSpace(txtValue.Text))
                        AddDataToTable(ctrlTalnetor.Type + " - " + ctrlTalnetor.Property, ctrlTemplate.Type + " - " + ctrlTemplate.Property);
                    else
                    {
                        AddDataToTable(ctrlTalnetor.Type + " - " + ctrlTalnetor.Property, "Constant - " + txtValue.Text);
                    }
                    // Must run before txtValue is cleared below, because it reads txtValue to
                    // choose between a constant link and a file link.
                    SavetemplateDefinition(service);
                    ctrlTalnetor.ClearStatusRadibuttons();
                    ctrlTemplate.ClearStatusRadibuttons();
                    txtValue.Text = "";
                }
                else
                {
                    string str = null;
                    // The prompt wording depends on whether txtValue is blank.
                    if (!string.IsNullOrWhiteSpace(txtValue.Text))
                    {
                        str = "The template already has a talnetor property " + ctrlTalnetor.Property + " or file Type field " + ctrlTemplate.Property + ". Do you want to rewrite the template? ";
                    }
                    else
                    {
                        str = "The template already has a constant value with this talnetor property " + ctrlTalnetor.Property + ". Do you want to rewrite the template? ";
                    }
                    if (RadMessageBox.Show(str, "", MessageBoxButtons.YesNo, RadMessageIcon.Exclamation) == DialogResult.Yes)
                    {
                        // contains is a ToList copy, so rows can be removed from _results while
                        // looping over it. Every clashing definition is deleted on the server
                        // before the new one is saved.
                        foreach (var templateProperty in contains)
                        {
                            RemoveTemplatedefinition(templateProperty, service);
                            this._results.Remove(templateProperty);
                        }

                        SavetemplateDefinition(service);
                        if (string.IsNullOrWhiteSpace(txtValue.Text))
                            AddDataToTable(ctrlTalnetor.Type + " - " + ctrlTalnetor.Property, ctrlTemplate.Type + " - " + ctrlTemplate.Property);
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
        /// Save and Delete follow the name box. Selecting a template fills it, and a blank
        /// selection empties it.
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

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Creates a template only if no template in _templates has exactly this name.
            // Otherwise an error box is shown and nothing is sent.
            if (_templates.FirstOrDefault(x => x.Name == txtName.Text) == null)
            {

                using (var service = new Service())
                {
                    // isnew is true when the selection is missing or has blank text. The selected
                    // text is passed along with it.
                    var isnew = lvTemplates.SelectedItem == null || string.IsNullOrWhiteSpace(lvTemplates.SelectedItem.Text);
                    // A custodian must be selected, because its text is read without a null check.
                    var error = service.CreateTemplate(frmMain.GInstance.UserDataBaseName, txtName.Text, cmbCustodians.SelectedItem.Text, isnew, lvTemplates.SelectedItem?.Text, true);
                    if (!string.IsNullOrWhiteSpace(error))
                    {
                        RadMessageBox.Show(error, "Custodial Data Import Template Dialog",
                            MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }

                // The reload ends with a blank selection, so the pickers stay disabled until a
                // template is picked.
                AddTemplates();

            }
            else
            {
                RadMessageBox.Show("You have template with name " + txtName.Text, "Custodial data import Template Dialog",
            MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lvTemplates.SelectedItem == null || string.IsNullOrWhiteSpace(lvTemplates.SelectedItem.Text))
                return;
            var result = RadMessageBox.Show("Do you want to delete template " + lvTemplates.SelectedItem.Text + "?",
                "Custodial Data Import Template Dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question);

            if (result == DialogResult.Yes)
            {
                using (var service = new Service())
                {
                    // Parallel.ForEach returns only after every row has been handled, so
                    // DeleteTemplate runs last; all workers share one Service instance. TemplateId
                    // is read while the item is still selected, which is why the list item is
                    // removed only afterwards.
                    Parallel.ForEach(_results, x => RemoveTemplatedefinition(x, service));
                    service.DeleteTemplate(frmMain.GInstance.UserDataBaseName, TemplateId);
                }
                // Clears the rows locally, since their definitions were removed above.
                _results.Clear();
                lvTemplates.Items.Remove(lvTemplates.SelectedItem);
                lvTemplates.SelectedItem = new ListViewDataItem();
            }

        }
        private void cmbCustodians_SelectedValueChanged(object sender, EventArgs e)
        {
            // Templates and file definitions both depend on the custodian, so both reload and the
            // file picker is reset. The Talnetor picker is left as it is, because its definitions
            // take no custodian.
            AddTemplates();
            SetFileDictionary();
            ctrlTemplate.SetDefault(_fileDictionary, "File Type", false);
        }
        /// <summary>
        /// A null selection clears the grid and the name. A blank item also disables the pickers.
        /// </summary>
        private void lvTemplates_SelectedItemChanged(object sender, EventArgs e)
        {
            if (lvTemplates.SelectedItem != null)
                if (!string.IsNullOrWhiteSpace(lvTemplates.SelectedItem.Text))
                {
                    ctrlTalnetor.Enabled = true;
                    ctrlTemplate.Enabled = true;
                    // Filling the name also enables Save and Delete through txtName_TextChanged.
                    txtName.Text = lvTemplates.SelectedItem.Text;
                    byte[] templateDefinitionsbytes;
                    using (var service = new Service())
                    {
                        templateDefinitionsbytes = service.GetTemplateDefinitions(frmMain.GInstance.UserDataBaseName, TemplateId);
                    }

                    if (templateDefinitionsbytes != null)
                    {
                        using (MemoryStream stream = new MemoryStream(templateDefinitionsbytes))
                        {
                            stream.Position = 0;
                            XmlSerializer serializer = new XmlSerializer(typeof(List<TemplateDefinitionResult>));
                            var datatemplatesByte = (List<TemplateDefinitionResult>)serializer.Deserialize(stream);
                            // Rows are cleared only after new definitions have been read.
                            _results.Clear();
                            if (datatemplatesByte.Count > 0)
                            {
                                // Opens the Talnetor picker on the type of the first stored link.
                                ctrlTalnetor.SelectedType = datatemplatesByte[0].talnetorName;
                            }
                            foreach (var field in datatemplatesByte)
                            {
                                // Rows are built in the same "Type - Property" form that
                                // btnAddLink_Click writes and RemoveTemplatedefinition parses.
                                AddDataToTable(field.talnetorName + " - " + field.talnetorProperty,
                                    field.typeName + " - " + field.typeProperty, field.VerificationCriteria);
                            }
                        }
                    }
                }
                else
                {
                    ctrlTalnetor.Enabled = false;
                    ctrlTemplate.Enabled = false;
                    _results.Clear();
                    txtName.Text = "";
                }
            else
            {
                this._results.Clear();
                txtName.Text = "";
            }
        }

        #endregion
    }
}
