/*
 * Loads GrRelRow records from the Service as XML and shows them in an editable Telerik grid with
 * ranges for RelID, ClientID and account numbers. On Save it sends back only the new, changed or
 * removed rows. The constructor builds the columns and loads the data, and only then binds the
 * grid to _results, because loading replaces that list. CellBeginEdit and CellValidating keep each
 * row's account-number bounds in order and set the Changed flag. Both deletion paths flag rows
 * Deleted and queue them in _resultsRemove, and btnSave_Click merges both lists into one XML
 * payload.
 */
using M4.FormulasService;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using CommonObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using static M4.M4Components.Portfolio_Panel.Helpers.RelationShipTreeDialog;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    public class RelationShipTreeAccountNumbers : RadForm
    {
        private GridViewTextBoxColumn _clmnGrRelName;
        private GridViewDecimalColumn _clmnMinimumRelID;
        private GridViewDecimalColumn _clmnMaximumRelID;
        private GridViewDecimalColumn _clmnLatestRelID;

        private GridViewDecimalColumn _clmnMinimumClientID;
        private GridViewDecimalColumn _clmnMaximumClientID;
        private GridViewDecimalColumn _clmnLatestClientID;

        private GridViewDecimalColumn _clmnMinimumAccountNumber;
        private GridViewDecimalColumn _clmnMaximumAccountNumber;
        private GridViewDecimalColumn _clmnLatestAccountNumber;
        private GridViewTextBoxColumn _clmnName;

        private GridViewCheckBoxColumn _clmnCheckBox;
        private GridViewCommandColumn _clmnDeleteRow;

        /// <summary>
        /// Rows shown in the grid. AddData replaces this instance with the deserialized list, so
        /// anything holding the earlier instance would keep seeing an empty list.
        /// </summary>
        private BindingList<GrRelRow> _results = new BindingList<GrRelRow>();

        private IContainer components;
        private RadGridView grdInstruments;
        private RadButton btnSave;

        /// <summary>
        /// Rows removed by the user are kept here after they leave _results, so that btnSave_Click
        /// can still send them, flagged Deleted, to the service.
        /// </summary>
        private List<GrRelRow> _resultsRemove = new List<GrRelRow>();

        public RelationShipTreeAccountNumbers()
        {
            // AddColumns needs grdInstruments from InitializeComponent. DataSource is assigned
            // after AddData because AddData swaps in a new _results, and binding earlier would
            // leave the grid on the empty initial list.
            InitializeComponent();
            AddColumns();
            AddData();
            grdInstruments.DataSource = _results;
            grdInstruments.AllowDeleteRow = true;
            // Built-in row deletion takes the same route as the delete command column: each bound
            // item is flagged Deleted and queued in _resultsRemove.
            grdInstruments.UserDeletingRow += (s, e) => { foreach (var r in e.Rows) { var item = (GrRelRow)r.DataBoundItem; item.Deleted = true; _resultsRemove.Add(item); } };
            // These override the false values set in InitializeComponent.
            grdInstruments.ShowCellErrors = true;
            grdInstruments.ShowRowErrors = true;


        }

        /// <summary>
        /// Fetches the stored rows as XML bytes for the current user database. When the service
        /// returns null, _results keeps its empty list. An exception from the call or the parse is
        /// shown in a message box and also leaves _results as it was, so the form still opens with
        /// an empty grid.
        /// </summary>
        private void AddData()
        {
            try
            {
                byte[] bGrRel;
                using (var service = new Service())
                {
                    bGrRel = service.GetGrRels(frmMain.GInstance.UserDataBaseName, null);
                }

                var s = bGrRel != null ? System.Text.Encoding.ASCII.GetString(bGrRel) : null;

                if (bGrRel != null)
                {
                    using (MemoryStream stream = new MemoryStream(bGrRel))
                    {
                        stream.Position = 0;
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(BindingList<GrRelRow>));
                        _results = (BindingList<GrRelRow>)xmlSerializer.Deserialize(stream);
                    }
                }

            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.ToString(), "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
            }

        }

        /// <summary>
        /// Builds the grid columns in code, since AutoGenerateColumns is off. Each column's first
        /// argument is the GrRelRow property it binds to, and the order given to AddRange is the
        /// display order.
        /// </summary>
        private void AddColumns()
        {

            #region column Name:--------------

            _clmnGrRelName = new GridViewTextBoxColumn("GrRelName")
            {
                HeaderText = "GrRelName",
                Name = "clmnGrRelName",
                Width = 70,
                ReadOnly = false

            };
            #endregion


            #region column MinimumRelID:--------------

            _clmnMinimumRelID = new GridViewDecimalColumn("MinimumRelID")
            {
                HeaderText = "MinimumRelID",
                Name = "clmnMinimumRelID",
                Width = 70,
                ReadOnly = false

            };

            // All nine numeric columns share this setup: three decimals, a thousands separator and
            // a lower bound of 0 for the spin editor.
            _clmnMinimumRelID.DecimalPlaces = 3;
            _clmnMinimumRelID.ThousandsSeparator = true;
            _clmnMinimumRelID.Minimum = 0;
            #endregion


            #region column MaximumRelID:--------------

            _clmnMaximumRelID = new GridViewDecimalColumn("MaximumRelID")
            {
                HeaderText = "MaximumRelID",
                Name = "clmnMaximumRelID",
                Width = 70,
                ReadOnly = false

            };

            _clmnMaximumRelID.DecimalPlaces = 3;
            _clmnMaximumRelID.ThousandsSeparator = true;
            _clmnMaximumRelID.Minimum = 0;
            #endregion


            #region column LatestRelID:--------------

            _clmnLatestRelID = new GridViewDecimalColumn("LatestRelID")
            {
                HeaderText = "LatestRelID",
                Name = "clmnLatestRelID",
                Width = 70,
                ReadOnly = false

            };
            _clmnLatestRelID.DecimalPlaces = 3;
            _clmnLatestRelID.ThousandsSeparator = true;
            _clmnLatestRelID.Minimum = 0;
            #endregion

            #region column MinimumClientID:--------------

            _clmnMinimumClientID = new GridViewDecimalColumn("MinimumClientID")
            {
                HeaderText = "MinimumClientID",
                Name = "clmnMinimumClientID",
                Width = 70,
                ReadOnly = false

            };

            _clmnMinimumClientID.DecimalPlaces = 3;
            _clmnMinimumClientID.ThousandsSeparator = true;
            _clmnMinimumClientID.Minimum = 0;
            #endregion


            #region column MaximumClientID:--------------

            _clmnMaximumClientID = new GridViewDecimalColumn("MaximumClientID")
            {
                HeaderText = "MaximumClientID",
                Name = "clmnMaximumClientID",
                Width = 70,
                ReadOnly = false

            };

            
            _clmnMaximumClientID.DecimalPlaces = 3;
            _clmnMaximumClientID.ThousandsSeparator = true;
            _clmnMaximumClientID.Minimum = 0;
            #endregion


            #region column LatestClientID:--------------

            _clmnLatestClientID = new GridViewDecimalColumn("LatestClientID")
            {
                HeaderText = "LatestClientID",
                Name = "clmnLatestClientID",
                Width = 70,
                ReadOnly = false

            };
            _clmnLatestClientID.DecimalPlaces = 3;
            _clmnLatestClientID.ThousandsSeparator = true;
            _clmnLatestClientID.Minimum = 0;
            #endregion

            #region column MinimumAccountNumber:--------------

            _clmnMinimumAccountNumber = new GridViewDecimalColumn("MinimumAccountNumber")
            {
                HeaderText = "MinimumAccountNumber",
                Name = "clmnMinimumAccountNumber",
                Width = 70,
                ReadOnly = false

            };
            _clmnMinimumAccountNumber.DecimalPlaces = 3;
            _clmnMinimumAccountNumber.ThousandsSeparator = true;
            _clmnMinimumAccountNumber.Minimum = 0;
            #endregion


            #region column MaximumAccountNumber:--------------

            _clmnMaximumAccountNumber = new GridViewDecimalColumn("MaximumAccountNumber")
            {
                HeaderText = "MaximumAccountNumber",
                Name = "clmnMaximumAccountNumber",
                Width = 70,
                ReadOnly = false

            };

            _clmnMaximumAccountNumber.DecimalPlaces = 3;
            _clmnMaximumAccountNumber.ThousandsSeparator = true;
            _clmnMaximumAccountNumber.Minimum = 0;
            #endregion

            #region column LatestAccountNumber:--------------

            _clmnLatestAccountNumber = new GridViewDecimalColumn("LatestAccountNumber")
            {
                HeaderText = "LatestAccountNumber",
                Name = "clmnLatestAccountNumber",
                Width = 70,
                ReadOnly = false

            };
            _clmnLatestAccountNumber.DecimalPlaces = 3;
            _clmnLatestAccountNumber.ThousandsSeparator = true;
            _clmnLatestAccountNumber.Minimum = 0;
            #endregion


            #region column clmnName(not clmnGrRelName)


            _clmnName = new GridViewTextBoxColumn("Name")
            {
                HeaderText = "Name",
                Name = "clmnName",
                Width = 130,
                ReadOnly = false

            };

            #endregion


            // Binds to GrRelRow.CheckBox. With EditMode.OnValueChange the value is committed as it
            // changes, and CellBeginEdit reads it to decide whether LatestAccountNumber may be
            // edited.
            _clmnCheckBox = new GridViewCheckBoxColumn("CheckBox")
            {
                DataType = typeof(bool),
                ShouldCheckDataRows = true,
                EditMode = EditMode.OnValueChange,

                HeaderText = "",
                Name = "clmnCheckBox",
                Width = 30,
                ReadOnly = false

            };


            #region column clmnDeleteRow clmnDeleteRow clmnDeleteRow


            _clmnDeleteRow = new GridViewCommandColumn();
            _clmnDeleteRow.HeaderText = "clmnDeleteRow";
            _clmnDeleteRow.Name = "clmnDeleteRow";


            _clmnDeleteRow.Image = M4.Properties.Resources._5_Delete_Group;
            _clmnDeleteRow.ImageLayout = ImageLayout.Zoom;
            _clmnDeleteRow.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;

            _clmnDeleteRow.Width = 30;
            _clmnDeleteRow.MaxWidth = 30;


            // The handler is attached to the whole grid, but the delete column is the only command
            // column, so every command click removes the clicked row.
            grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;
            _clmnDeleteRow.ReadOnly = true;
            #endregion

            grdInstruments.MasterTemplate.Columns.AddRange(new GridViewDataColumn[]
            {
                _clmnGrRelName,

                _clmnMinimumRelID,
                _clmnMaximumRelID,
                _clmnLatestRelID,

                _clmnMinimumClientID,
                _clmnMaximumClientID,
                _clmnLatestClientID,

                _clmnMinimumAccountNumber,
                _clmnMaximumAccountNumber,
                _clmnLatestAccountNumber,
                _clmnName,
            
                _clmnCheckBox,
                _clmnDeleteRow,
            });


        }

       

        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)

        {
            // The clicked row's bound item is used, so the grid's sort order does not matter.
            // The row is added to _resultsRemove and flagged Deleted before it leaves the bound
            // list, because the save step reads it only from _resultsRemove.
            var item = (GrRelRow)e.Row.DataBoundItem;
            _resultsRemove.Add(item);
            item.Deleted = true;
            _results.Remove(item);
        }


        /// <summary>
        /// Builds the payload from rows that are new (GrRelID 0) or flagged Changed, plus removed
        /// rows that already have a GrRelID. A row added and removed before saving is dropped,
        /// because the service never stored it. Example: rows with IDs 0, 4 (Changed) and 7
        /// (unchanged), plus removed rows 0 and 9, give a payload of 0, 4 and 9.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            var clarry = _results.Where(x => x.Changed || x.GrRelID == 0).ToList();
            clarry.AddRange(_resultsRemove.Where(x => x.GrRelID != 0).ToList());

            // The blank-name check covers removed rows too, so a deleted stored row with an empty
            // GrRelName also blocks the save.
            if (clarry.Any(x => string.IsNullOrWhiteSpace(x.GrRelName)))
            {
                RadMessageBox.Show("Name is Empty", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            // With nothing to send, no service call is made and the form stays open.
            if (clarry.Count > 0)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    try
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<GrRelRow>));
                        xmlSerializer.Serialize(stream, clarry);
                    }
                    catch (Exception)
                    { }
                    // Rewinds after writing so that the whole payload is copied into the byte
                    // array that goes to SaveGrRels.
                    stream.Position = 0;

                    var BGrRel = new byte[stream.Length];
                    stream.Read(BGrRel, 0, (int)stream.Length);
                
                    using (var service = new Service())
                    {
                        string result = service.SaveGrRels(frmMain.GInstance.UserDataBaseName, BGrRel);
                        // A reply made only of digits counts as success, and any other text is
                        // shown as the error. The form closes in both cases.
                        if (!CommonUtils.IsDigitsOnly(result))
                            RadMessageBox.Show(result, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// Rows with index -1 are ignored. The LatestAccountNumber spin editor opens only when that
        /// row's CheckBox is ticked; otherwise the edit is cancelled before the value can change.
        /// </summary>
        private void grdInstruments_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
        {
            if (e.RowIndex == -1)
                return;
 
            
            if (e.ActiveEditor is GridSpinEditor  && e.Column == _clmnLatestAccountNumber &&
                !((GrRelRow)e.Row.DataBoundItem).CheckBox)
                e.Cancel = true;
           
        }

        /// <summary>
        /// Runs before an edited value is committed, and setting e.Cancel rejects it. Each bound is
        /// checked against the row's stored value of the other column, not against a value still
        /// being edited elsewhere.
        /// </summary>
        private void grdInstruments_CellValidating(object sender, CellValidatingEventArgs e)
        {
            if (e.Value == null)
                return;
            
            if (e.RowIndex == -1)
                return;

            if (e.ActiveEditor is GridSpinEditor)
            {
                // Spin editor values are decimals. Convert.ToInt32 rounds them to the nearest
                // integer, with ties to even, before the range checks, so 10.5 becomes 10 and 11.5
                // becomes 12.
                int number = Convert.ToInt32(e.Value);
                // Example: with MaximumAccountNumber at 100, entering 150 as the minimum is
                // rejected, while 100 is accepted because equal bounds are allowed.
                if (e.Column == _clmnMinimumAccountNumber && number > ((GrRelRow)e.Row.DataBoundItem).MaximumAccountNumber)
                {
                    RadMessageBox.Show("MinimumAccountNumber < MaximumAccountNumber", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    e.Cancel = true;
                    return;
                }
                if (e.Column == _clmnMaximumAccountNumber && number < ((GrRelRow)e.Row.DataBoundItem).MinimumAccountNumber)
                {
                    RadMessageBox.Show("MaximumAccountNumber > MinimumAccountNumber", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    e.Cancel = true;
                    return;
                }
                if (e.Column == _clmnLatestAccountNumber)
                {
                    // Latest must fall within Minimum and Maximum inclusive: with bounds 10 and
                    // 20, the value 20 passes and 21 is rejected.
                    if (number > ((GrRelRow)e.Row.DataBoundItem).MaximumAccountNumber || number < ((GrRelRow)e.Row.DataBoundItem).MinimumAccountNumber)
                    {
                        RadMessageBox.Show("MinimumAccountNumber >= LatestAccountNumber <= MaximumAccountNumber", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        e.Cancel = true;
                        return;
                    }
                }

            }
            
            // Only stored rows (GrRelID > 0) get the Changed flag, since new rows are sent on save
            // through their GrRelID of 0 anyway. Values are compared as strings. Text and checkbox
            // edits reach this step too, while spin edits reach it only after passing the checks
            // above.
            if (((GrRelRow)e.Row.DataBoundItem).GrRelID > 0 && e.Value.ToString() != e.OldValue?.ToString())
                ((GrRelRow)e.Row.DataBoundItem).Changed = true;
            
        }

        private void grdInstruments_CellValidated(object sender, CellValidatedEventArgs e)
        {
         
        }

        /// <summary>
        /// Disposes designer components, when there are any, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the grid and the Save button, applies the dark theme and wires the grid edit
        /// events and the Save click. The constructor later changes AllowDeleteRow and the error
        /// display that are set here.
        /// </summary>
        private void InitializeComponent()
        {
            TableViewDefinition tableViewDefinition = new TableViewDefinition();
            grdInstruments = new RadGridView();
            btnSave = new RadButton();
            ((ISupportInitialize)grdInstruments).BeginInit();
            ((ISupportInitialize)grdInstruments.MasterTemplate).BeginInit();
            ((ISupportInitialize)btnSave).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();

            grdInstruments.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdInstruments.Location = new System.Drawing.Point(12, 60);
            grdInstruments.MasterTemplate.AllowColumnChooser = false;
            grdInstruments.MasterTemplate.AllowColumnHeaderContextMenu = false;
            grdInstruments.MasterTemplate.AllowDeleteRow = false;
            grdInstruments.MasterTemplate.AllowDragToGroup = false;
            grdInstruments.MasterTemplate.AutoGenerateColumns = false;
            grdInstruments.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            grdInstruments.MasterTemplate.EnableGrouping = false;
            grdInstruments.MasterTemplate.ShowRowHeaderColumn = false;
            grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition;
            grdInstruments.Name = "grdInstruments";
            grdInstruments.ShowCellErrors = false;
            grdInstruments.ShowGroupPanel = false;
            grdInstruments.ShowGroupPanelScrollbars = false;
            grdInstruments.ShowRowErrors = false;
            grdInstruments.Size = new System.Drawing.Size(1165, 334);
            grdInstruments.TabIndex = 152;
            grdInstruments.ThemeName = "VisualStudio2012Dark";
            grdInstruments.CellBeginEdit += grdInstruments_CellBeginEdit;
            grdInstruments.CellValidating += grdInstruments_CellValidating;
            grdInstruments.CellValidated += grdInstruments_CellValidated;

            btnSave.DisplayStyle = DisplayStyle.Image;
            btnSave.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnSave.Location = new System.Drawing.Point(1126, 30);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(51, 24);
            btnSave.TabIndex = 153;
            btnSave.Text = "Save";
            btnSave.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnSave.ThemeName = "VisualStudio2012Dark";
            btnSave.Click += btnSave_Click;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1189, 419);
            Controls.Add(btnSave);
            Controls.Add(grdInstruments);
            Name = "RelationShipTreeAccountNumbers";
            RootElement.ApplyShapeToControl = true;
            Text = "RelationShipTreeAccountNumbers";
            ThemeName = "VisualStudio2012Dark";
            ((ISupportInitialize)grdInstruments.MasterTemplate).EndInit();
            ((ISupportInitialize)grdInstruments).EndInit();
            ((ISupportInitialize)btnSave).EndInit();
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }

    }
}
