/*
 * Shows an editable grid of stakeholder records fetched from a remote service, and sends back only
 * the rows that were added, edited or removed. The constructor builds the columns first. It then
 * loads three XML-serialized lists (stakeholders, settlers and sales taxes), so the two combo
 * columns can show names for stored IDs, and only then binds the stakeholder list to the grid.
 * Cell validation flags edits to stored rows, and the delete command moves a row into a separate
 * removal list. On save, the pending rows are checked for a name, serialized to XML and posted in
 * one service call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonObjects;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public class StakeholdersSetupDialog : RadForm
    {
        /// <summary>
        /// Holds rows taken out of the grid by the delete command; they are no longer in _results,
        /// so this list is the only way they still reach the save call.
        /// </summary>
        readonly List<StakeholderSetupRow> _resultsRemove = new List<StakeholderSetupRow>();
        GridViewTextBoxColumn _clmnName;
        GridViewTextBoxColumn _clmnCode;
        GridViewTextBoxColumn _clmnAddress;
        GridViewTextBoxColumn _clmnPhone;
        GridViewTextBoxColumn _clmnEmail;
        GridViewComboBoxColumn _clmnSalesTax;
        GridViewComboBoxColumn _clmnSettler;
        GridViewCheckBoxColumn _clmnColorSelect;
        GridViewColorColumn _clmnColor;
        GridViewCommandColumn _clmnDeleteRow;
        /// <summary>
        /// AddData replaces this instance with the deserialized list, so the grid must be bound
        /// after AddData; binding earlier would leave it showing this empty initial list.
        /// </summary>
        BindingList<StakeholderSetupRow> _results = new BindingList<StakeholderSetupRow>();
        /// <summary>
        /// Lookup lists for the combo columns; they stay null when the service returns no payload.
        /// </summary>
        BindingList<SettlerSetup> _settlers;
        BindingList<SalesTaxSetupRow> _salesTax;
        IContainer components;
        RadGridView grdInstruments;
        internal RadButton btnSave;
        /// <summary>
        /// Order matters: InitializeComponent creates the grid, AddColumns adds columns to it, and
        /// AddData sets data sources on the combo columns that AddColumns created.
        /// </summary>
        public StakeholdersSetupDialog()
        {
            InitializeComponent();
            AddColumns();
            AddData();
            grdInstruments.DataSource = _results;
            grdInstruments.ValueChanged += GrdInstruments_ValueChanged;
        }

        void GrdInstruments_ValueChanged(object sender, EventArgs e)
        {
            // A current cell outside the data rows reports index -1, which cannot index _results.
            if (grdInstruments.CurrentCell.RowIndex == -1)
            {
                return;
            }
            var pf = _results[grdInstruments.CurrentCell.RowIndex];
        }

        /// <summary>
        /// All three payloads are fetched through one service instance before any is parsed. A null
        /// payload leaves its field unchanged: the row list stays empty, or the combo column gets
        /// no data source. Any exception shows its full text, and the dialog opens with whatever
        /// was assigned before the failure.
        /// </summary>
        void AddData()
        {
            try
            {
                byte[] result;
                byte[] resultSettlers;
                byte[] resultSalesTax;
                using (var service = new FormulasService.Service())
                {
                    result = service.GetStakeholdersSetup(frmMain.GInstance.UserDataBaseName);
                    resultSettlers = service.GetSettlerSetup(frmMain.GInstance.UserDataBaseName);
                    resultSalesTax = service.GetSalesTaxSetup(frmMain.GInstance.UserDataBaseName);
                }

                if (result != null)
                {
                    using (var memoryStream = new MemoryStream(result))
                    {
                        memoryStream.Position = 0;
                        var serializer = new XmlSerializer(typeof(BindingList<StakeholderSetupRow>));
                        _results = (BindingList<StakeholderSetupRow>)serializer.Deserialize(memoryStream);
                    }
                }

                if (resultSettlers != null)
                {
                    using (var memoryStream = new MemoryStream(resultSettlers))
                    {
                        memoryStream.Position = 0;
                        var serializer = new XmlSerializer(typeof(BindingList<SettlerSetup>));
                        _settlers = (BindingList<SettlerSetup>)serializer.Deserialize(memoryStream);
                        // The combo cell stores SettlerID in the row and shows the settler's Name.
                        _clmnSettler.DataSource = _settlers;
                        _clmnSettler.ValueMember = "SettlerID";
                        _clmnSettler.DisplayMember = "Name";
                    }
                }

                if (resultSalesTax != null)
                {
                    using (var memoryStream = new MemoryStream(resultSalesTax))
                    {
                        memoryStream.Position = 0;
                        var serializer = new XmlSerializer(typeof(BindingList<SalesTaxSetupRow>));
                        _salesTax = (BindingList<SalesTaxSetupRow>)serializer.Deserialize(memoryStream);
                        _clmnSalesTax.DataSource = _salesTax;
                        _clmnSalesTax.ValueMember = "SalesTaxID";
                        _clmnSalesTax.DisplayMember = "Name";
                    }
                }
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.ToString(), "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        } 

        void btnSave_Click(object sender, EventArgs e)
        {
            // Pending rows are stored rows flagged by cell validation plus new rows, which have
            // StakeHolderID 0. Example: rows with IDs 5 (unchanged), 7 (edited) and 0 (new) yield
            // the rows for 7 and 0.
            var isAmendmentChanged = _results.Where(x => x.Changed || x.StakeHolderID==0).ToList();
            // A removed row with ID 0 was never stored, so it is dropped; stored removed rows are
            // sent with Deleted set to true by the delete handler.
            isAmendmentChanged.AddRange(_resultsRemove.Where(x => x.StakeHolderID!=0));
            // One blank or whitespace name in any pending row, removed rows included, blocks the
            // whole save.
            if (isAmendmentChanged.Any(x=> string.IsNullOrWhiteSpace(x.Name)))
            {
                RadMessageBox.Show("Name is Empty", "Error dialog", MessageBoxButtons.OK,
                   RadMessageIcon.Error);
                return;
            }

            // With nothing pending, no call is made and the dialog stays open.
            if (isAmendmentChanged.Count > 0)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    try
                    {
                        // Saves as List<StakeholderSetupRow>, while loading reads
                        // BindingList<StakeholderSetupRow>.
                        XmlSerializer serializer = new XmlSerializer(typeof(List<StakeholderSetupRow>));
                        serializer.Serialize(ms, isAmendmentChanged);
                    }
                    catch (Exception)
                    {

                    }

                    // Serialize leaves the stream at its end, so it is rewound before its bytes
                    // are copied out.
                    ms.Position = 0;
                    byte[] bytes = new byte[ms.Length];
                    ms.Read(bytes, 0, (int)ms.Length);

                    using (var service = new FormulasService.Service())
                    {
                        var res = service.SaveStakeholdersSetup(frmMain.GInstance.UserDataBaseName,
                            bytes);
                        // A reply of digits only counts as success; any other reply text is shown
                        // as the error. The dialog closes in both cases.
                        if (!CommonUtils.IsDigitsOnly(res))
                        {
                            RadMessageBox.Show(res, "Error dialog", MessageBoxButtons.OK,
                                RadMessageIcon.Error);
                        }
                        Close();
                    }
                }
        
            }
        }

        /// <summary>
        /// Flags only stored rows (ID above 0) as Changed; new rows need no flag because ID 0
        /// already selects them on save. Returns early for a null new value or a header row (index
        /// -1).
        /// </summary>
        void grdInstruments_CellValidating(object sender, CellValidatingEventArgs e)
        {
            if (e.Value == null || e.RowIndex == -1) return;
            if (_results[e.RowIndex].StakeHolderID > 0)
            {
                // Values are compared as text, so an old 5 and a new "5" count as unchanged.
                if (e.OldValue == null && e.Value != null || e.Value.ToString() != e.OldValue.ToString())
                    _results[e.RowIndex].Changed = true;
            }
       
        }

        /// <summary>
        /// Each column binds to a row property through nameof, so renaming a property in
        /// StakeholderSetupRow also renames the binding. Automatic column generation is off, so
        /// only these columns appear.
        /// </summary>
        void AddColumns()
        {
            _clmnName = new GridViewTextBoxColumn(nameof(StakeholderSetupRow.Name))
            {
                HeaderText = "Name",
                Name = "clmnName",
                Width = 150,
                ReadOnly = false
            };

            _clmnCode = new GridViewTextBoxColumn(nameof(StakeholderSetupRow.Code))
            {
                HeaderText = "Code",
                Name = "clmnCode",
                Width = 150,
                ReadOnly = false
            };

            _clmnAddress = new GridViewTextBoxColumn(nameof(StakeholderSetupRow.Address))
            {
                HeaderText = "Address",
                Name = "clmnAddress",
                Width = 150,
                ReadOnly = false
            };

            _clmnPhone = new GridViewTextBoxColumn(nameof(StakeholderSetupRow.Phone))
            {
                HeaderText = "Phone",
                Name = "clmnPhone",
                Width = 150,
                ReadOnly = false
            };

            _clmnEmail = new GridViewTextBoxColumn(nameof(StakeholderSetupRow.Email))
            {
                HeaderText = "Email",
                Name = "clmnEmail",
                Width = 150,
                ReadOnly = false
            };

            // Binds to the integer SalesTaxID; AddData supplies the list that maps it to a
            // displayed name.
            _clmnSalesTax = new GridViewComboBoxColumn(nameof(StakeholderSetupRow.SalesTaxID))
            {
                HeaderText = "SalesTax",
                Name = "clmnSalesTax",
                Width = 80,
            };
            _clmnSalesTax.AutoCompleteMode = AutoCompleteMode.Suggest;

            _clmnSettler = new GridViewComboBoxColumn(nameof(StakeholderSetupRow.SettlerID))
            {
                HeaderText = "Settler",
                Name = "clmnSettler",
                Width = 80,
            };
            _clmnSettler.AutoCompleteMode = AutoCompleteMode.Suggest;


            // The header check box toggles every row, and OnValueChange commits the value on click
            // rather than when the cell loses focus.
            _clmnColorSelect = new GridViewCheckBoxColumn(nameof(StakeholderSetupRow.ColorSelect))
            {
                DataType = typeof(bool),
                ShouldCheckDataRows = true,
                EditMode = EditMode.OnValueChange,
                HeaderText = string.Empty,
                Name = "clmnColorSelect",
                Width = 30,
                IsVisible = true,
                EnableHeaderCheckBox = true
            };

            // The color editor writes into the string Color property.
            _clmnColor = new GridViewColorColumn(nameof(StakeholderSetupRow.Color))
            {
                DataType = typeof(string),
                HeaderText = "Color",
                Name = "clmnColor",
               
                Width = 30,
                ReadOnly = false
            };

            // This column has no bound field; clicks reach GrdInstruments_CommandCellClick through
            // the handler attached below.
            _clmnDeleteRow = new GridViewCommandColumn
            {
                HeaderText = "clmnDeleteRow",
                Name = "clmnDeleteRow",
                Image = Properties.Resources._5_Delete_Group,
                ImageLayout = ImageLayout.Zoom,
                ImageAlignment = ContentAlignment.MiddleCenter,
                Width = 30,
                MaxWidth = 30,
                ReadOnly = true
            };

            grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;

            grdInstruments.MasterTemplate.Columns.AddRange(_clmnName, _clmnCode, _clmnAddress, _clmnPhone, _clmnEmail,
                _clmnSalesTax,
                _clmnSettler, _clmnColorSelect, _clmnColor,  _clmnDeleteRow);
        }

        /// <summary>
        /// The row is recorded and marked Deleted before it is removed, because e.RowIndex must
        /// still point at it. Removing it from the bound list also removes the grid row.
        /// </summary>
        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
                _resultsRemove.Add(_results[e.RowIndex]);
                _results[e.RowIndex].Deleted = true;
                _results.Remove(_results[e.RowIndex]);
              
              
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
        /// Builds the layout: the grid fills the area below the Save button and follows the form's
        /// resizing. Built-in row deletion is off, so rows leave only through the command column.
        /// </summary>
        void InitializeComponent()
        {
            var tableViewDefinition = new TableViewDefinition();
            grdInstruments = new RadGridView();
            btnSave = new RadButton();
            ((ISupportInitialize)grdInstruments).BeginInit();
            ((ISupportInitialize)grdInstruments.MasterTemplate).BeginInit();
            ((ISupportInitialize)btnSave).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // grdInstruments
            // 
            grdInstruments.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdInstruments.Location = new Point(12, 41);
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
            grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition;
            grdInstruments.Name = "grdInstruments";
            grdInstruments.ShowCellErrors = false;
            grdInstruments.ShowGroupPanel = false;
            grdInstruments.ShowGroupPanelScrollbars = false;
            grdInstruments.ShowRowErrors = false;
            grdInstruments.Size = new Size(776, 397);
            grdInstruments.TabIndex = 150;
            grdInstruments.ThemeName = "VisualStudio2012Dark";
            grdInstruments.CellValidating += grdInstruments_CellValidating;
            // 
            // btnSave
            // 
            btnSave.Location = new Point(725, 12);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(63, 23);
            btnSave.TabIndex = 152;
            btnSave.Text = "Save";
            btnSave.ThemeName = "VisualStudio2012Dark";
            btnSave.Click += btnSave_Click;
            // 
            // StakeholdersSetupDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            Controls.Add(btnSave);
            Controls.Add(grdInstruments);
            Name = "StakeholdersSetupDialog";
            RootElement.ApplyShapeToControl = true;
            Text = "StakeholdersSetupDialog";
            ThemeName = "VisualStudio2012Dark";
            ((ISupportInitialize)grdInstruments.MasterTemplate).EndInit();
            ((ISupportInitialize)grdInstruments).EndInit();
            ((ISupportInitialize)btnSave).EndInit();
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// The grid binds to this row type, and the service exchanges it as XML in both directions. The
    /// text and color-select setters raise PropertyChanged only when the value actually changes.
    /// Changed and Deleted are plain flags that raise no notification.
    /// </summary>
    public class StakeholderSetupRow : INotifyPropertyChanged
    {
        /// <summary>
        /// Zero marks a row not yet stored; the save and validation logic both rely on this.
        /// </summary>
        public int StakeHolderID { get; set; }
        public int SalesTaxID { get; set; }
        public int SettlerID { get; set; }

        string _name;
        string _code;
        string _address;
        string _phone;
        string _email;
        /// <summary>
        /// These text fields are separate from SalesTaxID and SettlerID, which are what the combo
        /// columns bind to.
        /// </summary>
        string _salesTax;
        string _settler;
        bool _colorSelect;
        string _color;

        public bool Changed { get; set; }
        public bool Deleted { get; set; }

        public string Name
        {
            get { return _name; }
            set
            {
                // The static object.Equals treats two nulls as equal and does not throw when Name
                // is null.
                if (Equals(Name, value)) return;
                _name = value;
                OnPropertyChanged(nameof(Name), true);
            }
        }

        public string Code
        {
            get { return _code; }
            set
            {
                if (Equals(Code, value)) return;
                _code = value;
                OnPropertyChanged(nameof(Code), true);
            }
        }

        public string Address
        {
            get { return _address; }
            set
            {
                if (Equals(Address, value)) return;
                _address = value;
                OnPropertyChanged(nameof(Address), true);
            }
        }

        public string Phone
        {
            get { return _phone; }
            set
            {
                if (Equals(Phone, value)) return;
                _phone = value;
                OnPropertyChanged(nameof(Phone), true);
            }
        }

        public string Email
        {
            get { return _email; }
            set
            {
                if (Equals(Email, value)) return;
                _email = value;
                OnPropertyChanged(nameof(Email), true);
            }
        }

        public string SalesTax
        {
            get { return _salesTax; }
            set
            {
                if (Equals(SalesTax, value)) return;
                _salesTax = value;
                OnPropertyChanged(nameof(SalesTax), true);
            }
        }

        public string Settler
        {
            get { return _settler; }
            set
            {
                if (Equals(Settler, value)) return;
                _settler = value;
                OnPropertyChanged(nameof(Settler), true);
            }
        }

        public bool ColorSelect
        {
            get { return _colorSelect; }
            set
            {
                if (Equals(ColorSelect, value)) return;
                _colorSelect = value;
                OnPropertyChanged(nameof(ColorSelect), true);
            }
        }

        public string Color
        {
            get { return _color; }
            set
            {
                if (Equals(Color, value)) return;
                _color = value;
                OnPropertyChanged(nameof(Color), true);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string name, bool force = false)
        {
            // Copying the handler to a local first means a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
