/*
 * Lets the user edit portfolio flags (name, a checkbox and a colour) in a grid and sends the edits
 * back through Service. The constructor builds the controls, adds bound columns, fetches the flags
 * as XML bytes and deserialises them into a BindingList that becomes the grid's data source.
 * CellValidating marks edited stored rows as Changed, and deleted rows move into a side list. Save
 * serialises new, changed and deleted stored flags into one XML payload, reports the reply and
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonObjects;
using M4.FormulasService;
using static M4.M4Components.Portfolio_Panel.Helpers.RelationShipTreeDialog;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public class FlagCreatorDialog : RadForm
    {
        private GridViewTextBoxColumn _clmnName;
        private GridViewCheckBoxColumn _clmnColorSelect;
        private GridViewColorColumn _clmnColor;
        private GridViewCommandColumn _clmnDeleteRow;
        /// <summary>
        /// Stays null if the service returns null or loading throws; in that case Save does
        /// nothing.
        /// </summary>
        private BindingList<PortfolioFlag> _results;
        private IContainer components;
        private RadGridView grdInstruments;
        internal RadButton btnSave;

        public FlagCreatorDialog()
        {
            // Order matters: the grid must exist before AddColumns attaches its columns and
            // handler, and AddData must fill _results before the list is bound.
            InitializeComponent();
            AddColumns();
            AddData();
            grdInstruments.DataSource = _results;
        }
        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            // e.RowIndex indexes _results directly, which works only while grid rows follow list
            // order. The row is recorded for deletion before Remove shifts the later indexes.
            _resultsRemove.Add(_results[e.RowIndex]);
            _results[e.RowIndex].Deleted = true;   
            _results.Remove(_results[e.RowIndex]);
        }

        /// <summary>
        /// Keeps rows removed from the grid so Save can still send them with Deleted set. Rows with
        /// Flag_ID 0 are kept here too, but filtered out at save time.
        /// </summary>
        List<PortfolioFlag> _resultsRemove=new List<PortfolioFlag>();
        void AddData()
        {
            try
            {
                Byte[] bytes;
                using (Service serv = new Service())
                {
                    bytes = serv.GetPortfolioFlags(frmMain.GInstance.UserDataBaseName);
                }
                if (bytes != null)
                {
                    using (MemoryStream stream = new MemoryStream(bytes))
                    {
                        stream.Position = 0;
                        XmlSerializer xmlSerializer =
                            new XmlSerializer(typeof (BindingList<PortfolioFlag>));
                        _results=(BindingList<PortfolioFlag>)xmlSerializer.Deserialize(stream);
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure is shown as the full exception text and leaves _results as it was.
                RadMessageBox.Show(exception.ToString(), "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (_results == null) return;
            // Flag_ID 0 marks a row not yet stored, so every new row is sent even if
            // CellValidating never marked it.
            List<PortfolioFlag> changed = _results.Where(x => x.Changed||x.Flag_ID==0).ToList();
            changed.AddRange(_resultsRemove.Where(x => x.Flag_ID!=0));
            // The blank-name check also covers deleted rows from _resultsRemove, so a deleted
            // stored flag with no name blocks the whole save.
            if (changed.Any(x=>string.IsNullOrWhiteSpace(x.Name)))
            {
                RadMessageBox.Show("Name is Empty", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            if (changed.Count > 0)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    try
                    {
                        XmlSerializer xmlSerializer =
                            new XmlSerializer(typeof (List<PortfolioFlag>));
                        xmlSerializer.Serialize(stream, changed);
                    }
                    catch (Exception)
                    {

                    }

                    stream.Position = 0;
                    Byte[] bytes = new Byte[stream.Length];
                    stream.Read(bytes, 0, (Int32)stream.Length);
                    using (Service serv = new Service())
                    {
                        String result=serv.SavePortfolioFlags(frmMain.GInstance.UserDataBaseName, bytes);
                        // A reply counts as success only when it is all digits. Foreign-key
                        // failure text gets its own message, and the dialog closes in every case
                        // once the service has answered.
                        if (result.Contains("Cannot delete or update a parent row"))
                        {
                            RadMessageBox.Show("Cannot delete this row, because this row using on the StakeholderSetupDialog or SettlerSetupDialog", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        }
                        else  if (!CommonUtils.IsDigitsOnly(result))
                        {
                            RadMessageBox.Show(result, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        }

                        Close();
                    }
                }
            }
        }

        private void grdInstruments_CellValidating(object sender, CellValidatingEventArgs e)
        {
            if (e.Value == null) return;
            if (e.RowIndex == -1) return;
            // Only stored rows are marked here; new rows are sent anyway because their Flag_ID is
            // zero.
            if (_results[e.RowIndex].Flag_ID > 0)
            {
                // && binds tighter than ||. A null old value with a new value counts as a change;
                // otherwise the string forms are compared, so "Red" to "Blue" sets Changed but
                // retyping "Red" does not.
                if (e.OldValue == null&&e.Value!=null||e.Value.ToString() != e.OldValue.ToString())
                {
                    _results[e.RowIndex].Changed = true;
                }
            }
        }
        void AddColumns()
        {
            // Columns bind by property name via nameof, and AutoGenerateColumns is off, so only
            // these four columns appear.
            _clmnName = new GridViewTextBoxColumn(nameof(PortfolioFlag.Name));
            _clmnName.HeaderText = "Name";
            _clmnName.Name = "clmnName";
            _clmnName.Width = 150;
            _clmnName.ReadOnly = false;


            _clmnColorSelect = new GridViewCheckBoxColumn(nameof(PortfolioFlag.ColorSelect));
            _clmnColorSelect.DataType = typeof(bool);
            _clmnColorSelect.ShouldCheckDataRows = true;
            _clmnColorSelect.EditMode = EditMode.OnEdit;
            _clmnColorSelect.HeaderText = "";
            _clmnColorSelect.Name = "clmnColorSelect";
            _clmnColorSelect.Width = 30;
            _clmnColorSelect.IsVisible = true;
            _clmnColorSelect.EnableHeaderCheckBox = true;


            _clmnColor = new GridViewColorColumn(nameof(PortfolioFlag.Color));
            _clmnColor.DataType = typeof(string);
            _clmnColor.HeaderText = "Color";
            _clmnColor.Name = "clmnColor";
            _clmnColor.Width = 30;
            _clmnColor.ReadOnly = false;

            _clmnDeleteRow = new GridViewCommandColumn();
            _clmnDeleteRow.HeaderText = "clmnDeleteRow";
            _clmnDeleteRow.Name = "clmnDeleteRow";
            _clmnDeleteRow.Image = Properties.Resources._5_Delete_Group;
            _clmnDeleteRow.ImageLayout = ImageLayout.Zoom;
            _clmnDeleteRow.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            _clmnDeleteRow.Width = 30;
            _clmnDeleteRow.MaxWidth = 30;
            _clmnDeleteRow.ReadOnly = true;
            // 
            // grdInstruments
            // 
            grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;
            grdInstruments.MasterTemplate.Columns.AddRange(new GridViewDataColumn[] {
            _clmnName,
                _clmnColorSelect,
            _clmnColor,
                _clmnDeleteRow});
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
        /// AllowDeleteRow is off, so rows are deleted only through the command column. Sorting and
        /// grouping are off, which keeps grid row order equal to list order for the e.RowIndex
        /// lookups.
        /// </summary>
        private void InitializeComponent()
        {
            TableViewDefinition tableViewDefinition1 = new TableViewDefinition();
            this.grdInstruments = new RadGridView();
            this.btnSave = new RadButton();
            ((ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((ISupportInitialize)(this.btnSave)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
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
            this.grdInstruments.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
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
            this.grdInstruments.Size = new System.Drawing.Size(776, 383);
            this.grdInstruments.TabIndex = 151;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            this.grdInstruments.CellValidating += new CellValidatingEventHandler(this.grdInstruments_CellValidating);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(725, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(63, 23);
            this.btnSave.TabIndex = 153;
            this.btnSave.Text = "Save";
            this.btnSave.ThemeName = "VisualStudio2012Dark";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // FlagCreatorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grdInstruments);
            this.Name = "FlagCreatorDialog";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "FlagCreatorDialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((ISupportInitialize)(this.grdInstruments)).EndInit();
            ((ISupportInitialize)(this.btnSave)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
