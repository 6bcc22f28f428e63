/*
 * Lets a user view and edit a grid of sales tax entries, each with a name, a code, three rate
 * columns and a color, and saves them back through a web service. The constructor builds the grid
 * columns, loads the rows as XML bytes from FormulasService into a BindingList, and only then
 * binds that list to the grid. Cell edits mark stored rows as changed, and the delete command
 * moves a row from the bound list into a removal list. On save, new, changed and removed rows are
 * serialized together as one XML list and sent to the same service for the user's database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonObjects;
using M4.M4Components.Portfolio_Panel.Helpers.Billing;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public class SalesTaxSetupDialog : RadForm
    {
        #region Class Data members
        private GridViewTextBoxColumn _clmnName;
        private GridViewTextBoxColumn _clmnCode;
        private GridViewDecimalColumn _clmnGST;
        private GridViewDecimalColumn _clmnHST;
        private GridViewDecimalColumn _clmnQST;
        private GridViewCheckBoxColumn _clmnColorSelect;
        private GridViewColorColumn _clmnColor;
        private GridViewCommandColumn _clmnDeleteRow;

        /// <summary>
        /// Rows bound to the grid. AddData replaces this instance with the deserialized list, so
        /// the grid must be bound only after loading.
        /// </summary>
        private BindingList<SalesTaxSetupRow> _results = new BindingList<SalesTaxSetupRow>();
        /// <summary>
        /// Rows the user deleted from the grid, kept so that save can still send them with Deleted
        /// set. It grows with each click and is not cleared while the dialog is open.
        /// </summary>
        private List<SalesTaxSetupRow> _resultsRemove = new List<SalesTaxSetupRow>();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region Class CTor/Dtor
        public SalesTaxSetupDialog()
        {
            InitializeComponent();
            AddColumns();

            // Loading must come before binding because AddData assigns a new list to _results.
            // Binding first would leave the grid showing the empty initial list.
            AddData();

            grdInstruments.DataSource = _results;
        }
        #endregion
        /// <summary>
        /// Fetches the stored setup as a byte array and deserializes it as XML into _results. A
        /// null reply leaves the empty list in place. A failure in the call or the parse is shown
        /// in a message box with the full exception text, and the dialog opens with whatever
        /// _results held.
        /// </summary>
        private void AddData()
        {
            try
            {

                byte[] data;
                using (var srv = new FormulasService.Service())
                    data = srv.GetSalesTaxSetup(frmMain.GInstance.UserDataBaseName);

                if (null != data)
                    using (var ms = new MemoryStream(data))
                    {
                        ms.Position = 0;
                        var xs = new XmlSerializer(typeof(BindingList<SalesTaxSetupRow>));
                        _results = (BindingList<SalesTaxSetupRow>)xs.Deserialize(ms);
                    }
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.ToString(), "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }
        #region Private Methods
        private void btnSave_Click(object sender, EventArgs e)
        {
            // New rows are recognized by SalesTaxID 0 and are sent whether or not Changed was set,
            // since the validating handler only flags rows with an ID above zero.
            List<SalesTaxSetupRow> changedResults = _results.Where(x => x.Changed || x.SalesTaxID == 0).ToList();
            // Removed rows that never had an ID were never stored, so they are dropped. For
            // example, deleting a row with ID 7 and a freshly added row with ID 0 sends only the
            // first, with Deleted true.
            changedResults.AddRange(_resultsRemove.Where(x => x.SalesTaxID != 0));

            // A blank or whitespace name anywhere in the batch, including on a deleted row, stops
            // the whole save before anything is sent.
            if (changedResults.Any(x => string.IsNullOrWhiteSpace(x.Name)))
            {
                RadMessageBox.Show("Name is Empty", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            // With nothing to send, no request is made and the dialog stays open.
            if (changedResults.Count > 0)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    try
                    {
                        var xs = new XmlSerializer(typeof(List<SalesTaxSetupRow>));
                        xs.Serialize(ms, changedResults);
                    }
                    catch (Exception)
                    {
                    }
                    // Rewinds the stream so the whole serialized buffer is copied into fl, which
                    // is what the service receives.
                    ms.Position = 0;
                    byte[] fl = new byte[ms.Length];
                    ms.Read(fl, 0, (int)ms.Length);

                    using (var service = new FormulasService.Service())
                    {
                        var ret = service.SaveSalesTaxSetup(frmMain.GInstance.UserDataBaseName, fl);
                        // The reply is text. This phrase comes from a foreign key failure, meaning
                        // the row is still referenced elsewhere. A reply made only of digits
                        // counts as success, and anything else is shown as it stands.
                        if (ret.Contains("Cannot delete or update a parent row"))
                        {
                            RadMessageBox.Show("Cannot delete this row, because this row using on the StakeholderSetupDialog or SettlerSetupDialog", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        }
                        else if (!CommonObjects.CommonUtils.IsDigitsOnly(ret))
                        {
                            RadMessageBox.Show(ret, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        }

                        // Runs after either message, so the dialog closes whatever the reply.
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// Marks a stored row as changed when an edit gives it a different text form from its old
        /// value. Header cells (row index -1) and null new values are ignored. Rows with SalesTaxID
        /// 0 are skipped because save sends them anyway. The row is found in _results by grid row
        /// index, which holds because sorting and grouping are disabled.
        /// </summary>
        private void grdInstruments_CellValidating(object sender, CellValidatingEventArgs e)
        {
            if (e.Value == null)
                return;

            if (e.RowIndex == -1)
                return;

            if (_results[e.RowIndex].SalesTaxID > 0)
            {
                if (e.OldValue == null && e.Value != null || e.Value.ToString() != e.OldValue.ToString())
                    _results[e.RowIndex].Changed = true;
            }
        }

        /// <summary>
        /// Builds the grid columns by hand because AutoGenerateColumns is off. The string given to
        /// each column constructor is the SalesTaxSetupRow property it binds to.
        /// </summary>
        private void AddColumns()
        {
            _clmnName = new GridViewTextBoxColumn("Name");
            _clmnName.HeaderText = "Name";
            _clmnName.Name = "clmnName";
            _clmnName.Width = 150;
            _clmnName.ReadOnly = false;

            _clmnCode = new GridViewTextBoxColumn("Code");
            _clmnCode.HeaderText = "Code";
            _clmnCode.Name = "clmnCode";
            _clmnCode.Width = 150;
            _clmnCode.ReadOnly = false;

            _clmnGST = new GridViewDecimalColumn("GST");
            _clmnGST.HeaderText = "GST";
            _clmnGST.Name = "clmnGST";
            _clmnGST.Width = 30;
            _clmnGST.ReadOnly = false;
            _clmnGST.DecimalPlaces = 3;
            _clmnGST.ThousandsSeparator = true;
            // Minimum 0 keeps the editor from accepting negative rates. HST and QST below are set
            // the same way, each shown with three decimal places.
            _clmnGST.Minimum = 0;

            _clmnHST = new GridViewDecimalColumn("HST");
            _clmnHST.HeaderText = "HST";
            _clmnHST.Name = "clmnHST";
            _clmnHST.Width = 30;
            _clmnHST.ReadOnly = false;
            _clmnHST.DecimalPlaces = 3;
            _clmnHST.ThousandsSeparator = true;
            _clmnHST.Minimum = 0;

            _clmnQST = new GridViewDecimalColumn("QST");
            _clmnQST.HeaderText = "QST";
            _clmnQST.Name = "clmnQST";
            _clmnQST.Width = 70;
            _clmnQST.ReadOnly = false;
            _clmnQST.DecimalPlaces = 3;
            _clmnQST.ThousandsSeparator = true;
            _clmnQST.Minimum = 0;

            _clmnColorSelect = new GridViewCheckBoxColumn("ColorSelect");
            _clmnColorSelect.DataType = typeof(bool);
            // EditMode OnValueChange commits the check as soon as it is clicked, and the header
            // check box toggles every data row.
            _clmnColorSelect.ShouldCheckDataRows = true;
            _clmnColorSelect.EditMode = EditMode.OnValueChange;
            _clmnColorSelect.HeaderText = "";
            _clmnColorSelect.Name = "clmnColorSelect";
            _clmnColorSelect.Width = 30;
            _clmnColorSelect.IsVisible = true;
            _clmnColorSelect.EnableHeaderCheckBox = true;

            _clmnColor = new GridViewColorColumn("Color");
            // Color is bound as a string to match SalesTaxSetupRow.Color, so the chosen color is
            // stored in text form.
            _clmnColor.DataType = typeof(string);
            _clmnColor.HeaderText = "Color";
            _clmnColor.Name = "clmnColor";
            _clmnColor.Width = 30;
            _clmnColor.ReadOnly = false;

            _clmnDeleteRow = new GridViewCommandColumn();
            _clmnDeleteRow.HeaderText = "clmnDeleteRow";
            _clmnDeleteRow.Name = "clmnDeleteRow";
            _clmnDeleteRow.Image = M4.Properties.Resources._5_Delete_Group;
            _clmnDeleteRow.ImageLayout = ImageLayout.Zoom;
            _clmnDeleteRow.ImageAlignment = ContentAlignment.MiddleCenter;
            _clmnDeleteRow.Width = 30;
            _clmnDeleteRow.MaxWidth = 30;
            _clmnDeleteRow.ReadOnly = true;
            // The delete column has no data field. Clicks on its cells are handled by
            // GrdInstruments_CommandCellClick.
            grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;

            grdInstruments.MasterTemplate.Columns.AddRange(new GridViewDataColumn[]{
                    _clmnName, _clmnCode,_clmnGST, _clmnHST, _clmnQST,  _clmnColorSelect, _clmnColor, _clmnDeleteRow});
        }

        /// <summary>
        /// Moves the clicked row from the bound list to _resultsRemove and flags it Deleted. The
        /// grid drops the row at once, but save can still report it. The row index matches _results
        /// because sorting is disabled.
        /// </summary>
        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            _resultsRemove.Add(_results[e.RowIndex]);
            _results[e.RowIndex].Deleted = true;
            _results.Remove(_results[e.RowIndex]);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Releases the designer container if one was created, then the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInstruments.Location = new System.Drawing.Point(12, 41);
            // 
            // 
            // 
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
            this.grdInstruments.Size = new System.Drawing.Size(776, 397);
            this.grdInstruments.TabIndex = 150;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            this.grdInstruments.CellValidating += new Telerik.WinControls.UI.CellValidatingEventHandler(this.grdInstruments_CellValidating);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(725, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(63, 23);
            this.btnSave.TabIndex = 152;
            this.btnSave.Text = "Save";
            this.btnSave.ThemeName = "VisualStudio2012Dark";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // SalesTaxSetupDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grdInstruments);
            this.Name = "SalesTaxSetupDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "SalesTaxSetupDialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private RadGridView grdInstruments;
        internal RadButton btnSave;
    }






    /// <summary>
    /// One sales tax entry as bound to the grid and exchanged as XML with the service. SalesTaxID 0
    /// marks a row not yet stored. Changed and Deleted are set by the dialog, not by the property
    /// setters.
    /// </summary>
    public class SalesTaxSetupRow : INotifyPropertyChanged
    {
        private string _name;
        private string _code;
        private decimal _GST;
        private decimal _HST;
        private decimal _QST;
        private bool _colorSelect;
        private string _color;
        public int SalesTaxID { get; set; }
        // ReSharper disable once InconsistentNaming
        public bool Changed { get; set; }
        public bool Deleted { get; set; }
        public string Name
        {
            get { return _name; }
            set
            {
                // Each setter returns early on an equal value, so a no-op assignment raises no
                // PropertyChanged. Otherwise the bound grid is told to refresh that cell.
                if (Equals(Name, value))
                    return;
                _name = value;
                OnPropertyChanged(@"Name", true);
            }
        }
        public string Code
        {
            get { return _code; }
            set
            {
                if (Equals(Code, value))
                    return;
                _code = value;
                OnPropertyChanged(@"Code", true);
            }
        }
        public decimal GST
        {
            get { return _GST; }
            set
            {
                if (Equals(GST, value))
                    return;
                _GST = value;
                OnPropertyChanged(@"GST", true);
            }
        }
        public decimal HST
        {
            get { return _HST; }
            set
            {
                if (Equals(HST, value))
                    return;
                _HST = value;
                OnPropertyChanged(@"HST", true);
            }
        }
        public decimal QST
        {
            get { return _QST; }
            set
            {
                if (Equals(QST, value))
                    return;
                _QST = value;
                OnPropertyChanged(@"QST", true);
            }
        }
        public bool ColorSelect
        {
            get { return _colorSelect; }
            set
            {
                if (Equals(ColorSelect, value))
                    return;
                _colorSelect = value;
                OnPropertyChanged(@"ColorSelect", true);
            }
        }
        public string Color
        {
            get { return _color; }
            set
            {
                if (Equals(Color, value))
                    return;
                _color = value;
                OnPropertyChanged(@"Color", true);
            }
        }
        /// <summary>
        /// Raises PropertyChanged with the given property name when a handler is attached. The
        /// force argument does not change what is raised.
        /// </summary>
        protected virtual void OnPropertyChanged(string name, bool force = false)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
