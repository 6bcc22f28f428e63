/*
 * Lets the user manage custodial data filters and named filter groups through a remote service,
 * exchanging lists as XML-serialized byte arrays. The constructor loads custodians and filter
 * types, builds the grid columns, then loads the groups and filters for the file type chosen in
 * ctrlTemplate; changing custodian or file type reloads that data. Adding, editing or deleting a
 * filter row saves it to the service at once. Picking a group in lvTemplates ticks the grid rows
 * that belong to it, and ticking or unticking a row adds the filter to that group or removes it.
 * Groups are matched by their display name, so each name must be unique.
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
using CommonObjects;
using M4.FormulasService;
using M4.Properties;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Service = M4.FormulasService.Service;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    public partial class CustodialDataFilterGroupDialog : RadForm
    {
        /// <summary>
        /// Id/name pairs of the groups shown in lvTemplates, in list order; replaced on each
        /// AddGroupNames call that gets data back from the service.
        /// </summary>
        private List<RICSymbols.IdWithName> _groups;
        /// <summary>
        /// Grid columns kept as fields so later code can reach them; the checkbox column in
        /// particular is shown or hidden depending on whether a real group is selected.
        /// </summary>
        private GridViewTextBoxColumn _clmnProperty;
        private GridViewTextBoxColumn _clmnValue;
        private GridViewComboBoxColumn _clmnFilterType;
        private GridViewCheckBoxColumn _clmnCheckBox;
        private GridViewCommandColumn _clmnDeleteRow;
        /// <summary>
        /// Filter types from the service; used to fill cmbFilterType and the grid's type column,
        /// and to map a type name back to its Id.
        /// </summary>
        private List<RICSymbols.IdWithName> _filterTypes;
        /// <summary>
        /// Resolves the selected list item's text to a group Id by name lookup in _groups. Needs a
        /// selected item whose text matches a group; otherwise First throws, so callers check for
        /// the empty placeholder item first.
        /// </summary>
        private string GroupId
        {
            get { return _groups.First(x => x.Name == lvTemplates.SelectedItem.Text).Id; }
        }
        /// <summary>
        /// Keyed by file type name; each entry holds the type Id and the properties defined for
        /// that type, and is handed to ctrlTemplate.
        /// </summary>
        private Dictionary<string, CustomType> _talnetorDictionary = new Dictionary<string, CustomType>();
        private Dictionary<string, CustomType> _fileDictionary = new Dictionary<string, CustomType>();
        /// <summary>
        /// Rows bound to grdInstruments; editing, ticking or deleting a row works on this list by
        /// grid row index.
        /// </summary>
        private BindingList<CustodialFilter> _results = new BindingList<CustodialFilter>();
        private BindingList<string> _custodians = new BindingList<string>();
        private bool disabled = false;

        public CustodialDataFilterGroupDialog()
        {
            // The steps run in order: AddData fills _filterTypes, which AddColumns needs for the
            // type column, and the list and group data must exist before AddGroupNames uses
            // ctrlTemplate.Type.
            InitializeComponent();
            _fileDictionary.Clear();
            AddData();
            cmbCustodians.DataSource = _custodians;
            SetFileDictionary();
            ctrlTemplate.SetDefault(_fileDictionary, "File Type", false);
            AddColumns();
            grdInstruments.DataSource = _results;
            AddGroupNames();
            // Attached only after the initial load so filling the grid does not run the save
            // paths.
            grdInstruments.CellValidated += GrdInstruments_CellValidated;
            ctrlTemplate.SelectedIndexChanged += CtrlTemplate_SelectedIndexChanged;
            ctrlTemplate.Enabled = true;
            btnSaveFilter.Enabled = false;
            grdInstruments.EnableGrouping = true;
            grdInstruments.AllowDragToGroup = false;
            grdInstruments.AutoExpandGroups = true;
            // Groups rows by the column named clmnProperty set in AddColumns; renaming that column
            // would break this grouping.
            GroupDescriptor groupBy = new GroupDescriptor();
            groupBy.GroupNames.Add("clmnProperty", System.ComponentModel.ListSortDirection.Ascending);
            grdInstruments.GroupDescriptors.Add(groupBy);
        }

        /// <summary>
        /// A new file type needs fresh groups and filters. AddGroupNames leaves an empty
        /// placeholder item selected, so no group is active and the membership checkboxes are
        /// hidden.
        /// </summary>
        private void CtrlTemplate_SelectedIndexChanged()
        {
            AddGroupNames();
            _clmnCheckBox.IsVisible = false;
        }

        /// <summary>
        /// Dispatches on the kind of editor that just finished. A checkbox edit changes group
        /// membership; a text or drop-down edit saves the filter's own value or type.
        /// </summary>
        private void GrdInstruments_CellValidated(object sender, CellValidatedEventArgs e)
        {
            if (grdInstruments.ActiveEditor is RadCheckBoxEditor)
            {
                using (var service = new Service())
                {
                    // The last argument is the new check state: true adds the filter to the
                    // selected group, false removes it.
                    string result = service.SaveOrDeleteFilterToFilterGroup(frmMain.GInstance.UserDataBaseName,
                        GroupId, _results[e.RowIndex].CustodialFilterID.ToString(), _results[e.RowIndex].CheckBox);
                    // Success is read differently per direction: adding returns a numeric string,
                    // removing returns an empty string. Anything else is shown as an error.
                    if (_results[e.RowIndex].CheckBox && !CommonUtils.IsDigitsOnly(result))
                    {
                        RadMessageBox.Show(result, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }
                    if (!_results[e.RowIndex].CheckBox && !String.IsNullOrEmpty(result))
                    {
                        RadMessageBox.Show(result, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }

                }
            }
            else if (grdInstruments.ActiveEditor is RadTextBoxEditor)
            {
                Updatefilter(e.RowIndex);
            }
            else if (grdInstruments.ActiveEditor is RadDropDownListEditor)
            {
                Updatefilter(e.RowIndex);
            }
        }

        /// <summary>
        /// Saves one grid row back to the service. The grid edits FilterType by name only, so
        /// FilterTypeID is first rebuilt from _filterTypes; First throws if the name is not in that
        /// list.
        /// </summary>
        private void Updatefilter(int index)
        {
            _results[index].FilterTypeID =
                        Convert.ToInt32(_filterTypes.First(x => x.Name == _results[index].FilterType).Id);
            using (var service = new Service())
            {
                byte[] serializedBytes = null;
                using (MemoryStream myStream = new MemoryStream())
                {
                    try
                    {
                        XmlSerializer temp = new XmlSerializer(typeof(CustodialFilter));
                        temp.Serialize(myStream, _results[index]);
                    }
                    catch (Exception e)
                    {
                        RadMessageBox.Show(e.ToString(), "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                    // The stream is rewound after writing so all serialized bytes can be copied
                    // into the array sent to the service.
                    myStream.Position = 0;
                    serializedBytes = new byte[myStream.Length];
                    myStream.Read(serializedBytes, 0, (int)(myStream.Length));
                }

                string result = service.SaveCustodialFilter(frmMain.GInstance.UserDataBaseName, serializedBytes);
                // For an update the service signals success with the exact string "1".
                if (result != "1")
                {
                    RadMessageBox.Show(result, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
        }

        /// <summary>
        /// Loads custodian names into _custodians and filter types into _filterTypes and
        /// cmbFilterType. When the service returns null for either, that part is skipped and the
        /// related lists stay empty or null.
        /// </summary>
        private void AddData()
        {
            byte[] CustodialFilters;
            byte[] filterTypes;
            using (var service = new Service())
            {

                CustodialFilters = service.GetCustodiansWithAllProperties(frmMain.GInstance.UserDataBaseName);
                filterTypes = service.GetFiltertypes(frmMain.GInstance.UserDataBaseName);
            }
            if (CustodialFilters != null)
            {
                using (MemoryStream ms = new MemoryStream(CustodialFilters))
                {
                    ms.Position = 0;
                    XmlSerializer xs = new XmlSerializer(typeof(List<Custodians>));
                    List<Custodians> templateResults =
                        (List<Custodians>)xs.Deserialize(ms);
                    foreach (var templateResult in templateResults)
                    {
                        _custodians.Add(templateResult.Name);
                    }
                }
            }
            if (filterTypes != null)
            {
                using (MemoryStream ms = new MemoryStream(filterTypes))
                {
                    ms.Position = 0;
                    XmlSerializer xs = new XmlSerializer(typeof(List<RICSymbols.IdWithName>));
                    _filterTypes = (List<RICSymbols.IdWithName>)xs.Deserialize(ms);
                    foreach (var templateResult in _filterTypes)
                    {
                        // Each item shows the type name and carries its Id as Value; btnSave_Click
                        // later reads that Value as the FilterTypeID.
                        cmbFilterType.Items.Add(new RadListDataItem(templateResult.Name, templateResult.Id));
                    }
                    // Preselects the first type so btnSave_Click always has a SelectedItem to read
                    // when types were loaded.
                    cmbFilterType.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The designer turns off AutoGenerateColumns, so these columns are the only ones on the
        /// grid. Each constructor argument is the bound CustodialFilter member: Property,
        /// FilterValue, FilterType and CheckBox.
        /// </summary>
        private void AddColumns()
        {
            _clmnProperty = new GridViewTextBoxColumn("Property");
            _clmnProperty.HeaderText = "Property";
            _clmnProperty.Name = "clmnProperty";
            _clmnProperty.Width = 70;
            _clmnProperty.ReadOnly = true;
            _clmnValue = new GridViewTextBoxColumn("FilterValue");
            _clmnValue.HeaderText = "FilterValue";
            _clmnValue.Name = "clmnValue";
            _clmnValue.Width = 70;
            _clmnValue.ReadOnly = false;
            _clmnFilterType = new GridViewComboBoxColumn("FilterType");
            _clmnFilterType.HeaderText = null;
            _clmnFilterType.Name = "clmnSize";
            _clmnFilterType.Width = 80;
            // The type column offers names only; Updatefilter maps the chosen name back to an Id.
            _clmnFilterType.DataSource = new BindingList<string>(_filterTypes.Select(x => x.Name).ToList());
            _clmnFilterType.AutoCompleteMode = AutoCompleteMode.Suggest;
            _clmnCheckBox = new GridViewCheckBoxColumn("CheckBox");
            _clmnCheckBox.DataType = typeof(Boolean);
            _clmnCheckBox.ShouldCheckDataRows = true;
            // OnValueChange commits a tick at once, which raises CellValidated so group membership
            // is saved on each click.
            _clmnCheckBox.EditMode = EditMode.OnValueChange;
            _clmnCheckBox.HeaderText = "";
            _clmnCheckBox.Name = "clmnCheckBox";
            _clmnCheckBox.Width = 30;
            // Hidden until a real group is selected in lvTemplates_SelectedItemChanged.
            _clmnCheckBox.IsVisible = false;
            _clmnCheckBox.ReadOnly = false;
            _clmnDeleteRow = new GridViewCommandColumn();
            _clmnDeleteRow.HeaderText = "clmnDeleteRow";
            _clmnDeleteRow.Name = "clmnDeleteRow";
            _clmnDeleteRow.Image = Resources._5_Delete_Group;
            _clmnDeleteRow.ImageLayout = ImageLayout.Zoom;
            _clmnDeleteRow.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            _clmnDeleteRow.Width = 30;
            _clmnDeleteRow.MaxWidth = 30;
            _clmnDeleteRow.ReadOnly = true;
            grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;
            grdInstruments.MasterTemplate.Columns.AddRange(_clmnProperty, _clmnValue, _clmnFilterType, _clmnCheckBox, _clmnDeleteRow);
        }

        /// <summary>
        /// Reloads both the group list and the filter rows for the file type currently chosen in
        /// ctrlTemplate.
        /// </summary>
        private void AddGroupNames()
        {
            lvTemplates.Items.Clear();
            byte[] CustodialFilterNames;
            byte[] CustodialFilters;
            using (var service = new Service())
            {
                CustodialFilterNames = service.GetFilterGroups(frmMain.GInstance.UserDataBaseName, ctrlTemplate.Type);
                CustodialFilters = service.GetCustodialFiltersByFilterType(frmMain.GInstance.UserDataBaseName, ctrlTemplate.Type);
            }
            if (CustodialFilterNames != null)
            {
                using (MemoryStream ms = new MemoryStream(CustodialFilterNames))
                {
                    ms.Position = 0;
                    XmlSerializer xs = new XmlSerializer(typeof(List<RICSymbols.IdWithName>));
                    List<RICSymbols.IdWithName> templateResults =
                        (List<RICSymbols.IdWithName>)xs.Deserialize(ms);
                    _groups = templateResults;
                    // The selection handler is detached while items are added so adding them does
                    // not trigger a group load.
                    lvTemplates.SelectedItemChanged -= lvTemplates_SelectedItemChanged;
                    foreach (var templateResult in templateResults)
                    {
                        lvTemplates.Items.Add(templateResult.Name);
                    }
                    lvTemplates.SelectedItemChanged += lvTemplates_SelectedItemChanged;
                }
            }
            // Sets an empty-text item as selected; the handlers and buttons read empty text as no
            // group selected, which puts btnSaveGroupName into add mode.
            lvTemplates.SelectedItem = new ListViewDataItem();
            if (CustodialFilters != null)
            {
                using (MemoryStream ms = new MemoryStream(CustodialFilters))
                {
                    ms.Position = 0;
                    XmlSerializer xs = new XmlSerializer(typeof(List<CustodialFilter>));
                    List<CustodialFilter> templateResults =
                        (List<CustodialFilter>)xs.Deserialize(ms);
                    // The grid rows are replaced only when the service returns filter data; with
                    // null the previous rows remain.
                    _results.Clear();
                    foreach (var templateResult in templateResults)
                    {
                        AddDataToTable(templateResult.Property, templateResult.FilterValue, templateResult.FilterType, templateResult.CustodialFilterID);
                    }
                }
            }
        }


        private void RemoveTemplatedefinition(CustodialFilter filter, Service service)
        {
            service.DeleteCustodialFilter(frmMain.GInstance.UserDataBaseName, filter.CustodialFilterID.ToString());
        }

        /// <summary>
        /// Deletes the filter on the service first, then drops the row from _results, which removes
        /// it from the grid. The service's return value is not checked.
        /// </summary>
        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            using (var service = new Service())
            {
                RemoveTemplatedefinition(_results[e.RowIndex], service);
            }
            _results.RemoveAt(e.RowIndex);
        }


        private void AddDataToTable(string talnetorProperty, string fileProperty, string filterType, int custodialFilterID)
        {
            _results.Add(new CustodialFilter(talnetorProperty, fileProperty,filterType, custodialFilterID));
        }

        /// <summary>
        /// Rebuilds _fileDictionary from the file import definitions of the selected custodian, or
        /// with an empty name when none is selected. Each definition row is one property of a type,
        /// so rows are merged by type name. For example rows (A,p1), (A,p2), (B,p3) yield A with p1
        /// and p2, and B with p3; the type Id comes from the first row of each type.
        /// </summary>
        private void SetFileDictionary()
        {
            _fileDictionary.Clear();
            byte[] FileTypeDefinitions;
            var custodianName = "";
            if (cmbCustodians.SelectedItem != null)
            {
                custodianName = cmbCustodians.SelectedItem.Text;
            }
            using (var service = new Service())
            {
                FileTypeDefinitions = service.GetFileImportDefinitions(frmMain.GInstance.UserDataBaseName, custodianName);
            }
            if (FileTypeDefinitions != null)
            {
                using (MemoryStream ms = new MemoryStream(FileTypeDefinitions))
                {
                    ms.Position = 0;
                    XmlSerializer xs = new XmlSerializer(typeof(List<FileTypeDefinition>));
                    List<FileTypeDefinition> fileDefinitionResults =
                        (List<FileTypeDefinition>)xs.Deserialize(ms);
                    foreach (var fileDefinitionResult in fileDefinitionResults)
                    {

                        if (_fileDictionary.ContainsKey(fileDefinitionResult.Type))
                        {
                            _fileDictionary[fileDefinitionResult.Type].Properties.Add(new CustomDefinition()
                            {
                                Id = fileDefinitionResult.PropertyId,
                                Name = fileDefinitionResult.Property
                            });
                        }
                        else
                        {
                            _fileDictionary.Add(fileDefinitionResult.Type, new CustomType()
                            {
                                Id = fileDefinitionResult.TypeId,
                                Properties = new List<CustomDefinition>()
                                {
                                    new CustomDefinition()
                                    {
                                        Id = fileDefinitionResult.PropertyId,
                                        Name = fileDefinitionResult.Property
                                    }
                                }
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hides every header cell and restyles the delete button cells to the dark background
        /// colour.
        /// </summary>
        private void grdInstruments_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is Telerik.WinControls.UI.GridHeaderCellElement)
            {
                e.CellElement.Visibility = ElementVisibility.Hidden;
            }
            else if (e.CellElement.ColumnInfo is GridViewCommandColumn)
            {
                RadButtonElement cellElement = (RadButtonElement)e.CellElement.Children[0];
                cellElement.BorderElement.ForeColor = System.Drawing.Color.FromArgb(40, 40, 43);
                cellElement.ButtonFillElement.BackColor = System.Drawing.Color.FromArgb(40, 40, 43);
                // Press mode makes the delete button act on mouse down rather than on release.
                cellElement.ClickMode = ClickMode.Press;
            }
        }

        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            btnSaveEnable();
        }

        /// <summary>
        /// The filter save button is enabled only when ctrlTemplate has a property chosen and the
        /// value box is not empty.
        /// </summary>
        private void btnSaveEnable()
        {
            if (!String.IsNullOrEmpty(ctrlTemplate.Property) && !String.IsNullOrEmpty(txtValue.Text))
            {
                btnSaveFilter.Enabled = true;
            }
            else
            {
                btnSaveFilter.Enabled = false;
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            btnSaveEnable();
        }

        private void cmbFilterType_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            btnSaveEnable();
        }

        /// <summary>
        /// Builds a new filter from the chosen property, value text and filter type. The -1 Id
        /// marks it as new; on success the service returns the new Id as digits, which is stored
        /// before the row is added to the grid.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            using (var service = new Service())
            {
                var custodialFilter =  new CustodialFilter(ctrlTemplate.Property, txtValue.Text, cmbFilterType.SelectedItem.Text, -1,ctrlTemplate.PropertyId,Convert.ToInt32(cmbFilterType.SelectedItem.Value));
                byte[] serializedBytes = null;
                using (MemoryStream myStream = new MemoryStream())
                {
                    try
                    {
                        XmlSerializer temp = new XmlSerializer(typeof(CustodialFilter));
                        temp.Serialize(myStream, custodialFilter);
                    }
                    catch (Exception ex)
                    {
                        RadMessageBox.Show(ex.ToString(), "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                    myStream.Position = 0;
                    serializedBytes = new byte[myStream.Length];
                    myStream.Read(serializedBytes, 0, (int)(myStream.Length));
                }
                var result = service.SaveCustodialFilter(frmMain.GInstance.UserDataBaseName, serializedBytes);
                if (CommonUtils.IsDigitsOnly(result))
                {
                    custodialFilter.CustodialFilterID = Convert.ToInt32(result);
                    _results.Add(custodialFilter);
                }
                else
                {
                    RadMessageBox.Show(result, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
        }

        /// <summary>
        /// A different custodian has different file definitions, so the dictionary is rebuilt and
        /// ctrlTemplate reset with it.
        /// </summary>
        private void cmbCustodians_SelectedValueChanged(object sender, EventArgs e)
        {
            SetFileDictionary();
            ctrlTemplate.SetDefault(_fileDictionary, "File Type", false);
        }

        /// <summary>
        /// Loads membership for the selected group. The empty placeholder item is ignored so
        /// GroupId is never called without a real group.
        /// </summary>
        private void lvTemplates_SelectedItemChanged(object sender, EventArgs e)
        {
            if (lvTemplates.SelectedItem == null || String.IsNullOrEmpty(lvTemplates.SelectedItem.Text))
                return;
            _clmnCheckBox.IsVisible = true;
            txtGroupName.Text = lvTemplates.SelectedItem.Text;
            byte[] CustodialFilters;
            using (var service = new Service())
            {
                CustodialFilters = service.GetCustodialFilters(frmMain.GInstance.UserDataBaseName, GroupId);
            }
            if (CustodialFilters != null)
            {
                using (MemoryStream ms = new MemoryStream(CustodialFilters))
                {
                    ms.Position = 0;
                    XmlSerializer xs = new XmlSerializer(typeof(List<CustodialFilter>));
                    List<CustodialFilter> templateResults =
                        (List<CustodialFilter>)xs.Deserialize(ms);
                    // The CellValidated handler is detached while the check flags are reset and
                    // set, so these changes do not run the membership save path.
                    grdInstruments.CellValidated -= GrdInstruments_CellValidated;
                    foreach (var y in _results)
                    {
                        y.CheckBox = false;
                    }
                    // Inner join on CustodialFilterID returns the grid rows that are in the group.
                    // For example rows with Ids 3, 5, 8 and a group holding 5 and 8 leave 3
                    // unticked and tick 5 and 8.
                    foreach (var x in
                        _results.Join(templateResults, x => x.CustodialFilterID, y => y.CustodialFilterID,
                            (x, y) => x))
                    {
                        x.CheckBox = true;
                    }
                
                    grdInstruments.CellValidated += GrdInstruments_CellValidated;
                }
            }

        }

        /// <summary>
        /// Adds a group when no real group is selected, otherwise renames the selected one. Names
        /// must stay unique because GroupId resolves groups by name.
        /// </summary>
        private void btnSaveGroupName_Click(object sender, EventArgs e)
        {
            using (var service = new Service())
            {
                var adding = lvTemplates.SelectedItem == null || String.IsNullOrEmpty(lvTemplates.SelectedItem.Text);
                if (adding)
                {
                    if (_groups.Any(x => x.Name == txtGroupName.Text))
                    {
                        RadMessageBox.Show("You have group with name " + txtGroupName.Text, "Custodial data import Template Dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }
                    string result = service.SaveFilterGroup(frmMain.GInstance.UserDataBaseName, txtGroupName.Text, adding, null);
                    // A numeric result is the new group's Id, so the group is added to _groups and
                    // the list without reloading from the service.
                    if (CommonUtils.IsDigitsOnly(result))
                    {
                        _groups.Add(new RICSymbols.IdWithName()
                        { Id = result, Name = txtGroupName.Text });
                        lvTemplates.Items.Add(txtGroupName.Text);
                    }
                    else
                    {
                        RadMessageBox.Show(result, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
                else
                {
                    // In rename mode the service is given the current group's Id.
                    string result = service.SaveFilterGroup(frmMain.GInstance.UserDataBaseName, txtGroupName.Text, adding, GroupId);
                    if (!String.IsNullOrEmpty(result))
                    {

                        // The Id is captured and the list item found by the old name before the
                        // name changes, because both lookups go by the current name.
                        var groupId = this.GroupId;
                        var group = _groups.First(x => x.Id == groupId);
                        lvTemplates.BeginEdit();
                        var item = lvTemplates.Items.First(x => x.Text == group.Name);
                        group.Name = txtGroupName.Text;
                        item.Text = group.Name;
                        lvTemplates.EndEdit();
                    }
                    else
                    {
                        RadMessageBox.Show(result, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
            }
        }


        /// <summary>
        /// Deletes the selected group after confirmation; an empty result from the service means
        /// success.
        /// </summary>
        private void btnDeleteGroupName_Click(object sender, EventArgs e)
        {
            if (lvTemplates.SelectedItem == null || String.IsNullOrEmpty(lvTemplates.SelectedItem.Text))
            {
                RadMessageBox.Show("You should select group", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            if (RadMessageBox.Show("Do you want to delete group " + lvTemplates.SelectedItem.Text + "?", "Question Dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question) ==
                    DialogResult.Yes)
            {
                using (var service = new Service())
                {
                    // Captured while the item is still selected, since GroupId depends on the
                    // selection.
                    var groupId = GroupId;
                    string result = service.DeleteFilterGroup(frmMain.GInstance.UserDataBaseName, groupId);
                    if (!String.IsNullOrEmpty(result))
                    {
                        RadMessageBox.Show(result, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }
                    _groups.RemoveAll(x => x.Id == groupId);
                }
                lvTemplates.Items.Remove(lvTemplates.SelectedItem);
                // Selects the empty placeholder again so the next group save works in add mode.
                lvTemplates.SelectedItem = new ListViewDataItem();
            }
        }
    }
}
