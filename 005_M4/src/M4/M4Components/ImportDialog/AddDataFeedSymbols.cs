/*
 * Dialog that lets the user type a data-feed symbol for each RIC in a list handed in by the
 * caller, then saves the list through a web service. The grid is bound straight to that list, and
 * a ListChanged handler turns Save on or off as symbols are filled in. On Save, rows with blank
 * symbols are dropped after a Yes/No confirmation. The rest is serialized to XML and sent as bytes
 * with the user database name and the custodian name. The dialog then closes with
 * DialogResult.Yes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using M4.M4Components.ImportDialog;

namespace M4.M4Components.ImportDialog
{
    public class AddDataFeedSymbols : RadForm
    {
        private GridViewTextBoxColumn _clmnRIC;
        private GridViewTextBoxColumn _clmnDataFeedSymbol;
        /// <summary>
        /// This is the caller's own list, not a copy, so grid edits and the removals in
        /// btnSave_Click change what the caller holds.
        /// </summary>
        private BindingList<RICAndDataFeed> _symbolWithoutDataFeed;
        private String custodianName;
        private IContainer components;
        private RadGridView grdInstruments;
        private RadButton btnSave;

        public AddDataFeedSymbols(BindingList<RICAndDataFeed> symbolWithoutDataFeed, String CustodianName)
        {
            InitializeComponent();

            // AutoGenerateColumns is false in InitializeComponent, so these two columns, bound by
            // property name, are the only ones the grid shows.
            AddColumns();
            _symbolWithoutDataFeed = symbolWithoutDataFeed;
            // Save starts disabled in InitializeComponent and only this handler enables it, so it
            // stays off until the list raises ListChanged.
            _symbolWithoutDataFeed.ListChanged += _symbolWithoutDataFeed_ListChanged;
            grdInstruments.DataSource = symbolWithoutDataFeed;
            custodianName = CustodianName;
        }

        void _symbolWithoutDataFeed_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Save is enabled when at least one row has a symbol that is not null, empty or
            // whitespace-only; an empty list also enables it.
            if (_symbolWithoutDataFeed.Count == 0 || _symbolWithoutDataFeed.Any(x => !String.IsNullOrWhiteSpace(x.DataFeedSymbol)))
            {
                btnSave.Enabled = true;
            }
            else
            {
                btnSave.Enabled = false;
            }
        }

        private void AddColumns()
        {
            _clmnRIC = new GridViewTextBoxColumn("RIC");
            _clmnRIC.HeaderText = "RIC";
            _clmnRIC.Name = "RIC";
            _clmnRIC.Width = 70;
            _clmnRIC.ReadOnly = true;

            _clmnDataFeedSymbol = new GridViewTextBoxColumn("DataFeedSymbol");
            _clmnDataFeedSymbol.HeaderText = "DataFeedSymbol";
            _clmnDataFeedSymbol.Name = "DataFeedSymbol";
            _clmnDataFeedSymbol.Width = 70;
            // Only the symbol column accepts edits.
            _clmnDataFeedSymbol.ReadOnly = false;

            grdInstruments.MasterTemplate.Columns.AddRange(new GridViewDataColumn[]
                                                               {
                                                                   _clmnRIC,
                                                                   _clmnDataFeedSymbol
                                                               });
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Blank rows are gathered first and removed after the loop, because changing a
            // BindingList while enumerating it throws.
            List<RICAndDataFeed> removables = new List<RICAndDataFeed>();
            foreach (RICAndDataFeed item in _symbolWithoutDataFeed)
            {
                if (String.IsNullOrWhiteSpace(item.DataFeedSymbol))
                {
                    removables.Add(item);
                }
            }

            if (removables.Count > 0)
            {
                // Answering No returns with the list unchanged so the user can keep editing. After
                // Yes, the remaining rows all have symbols or the list is empty, so the handler
                // keeps Save enabled.
                if (RadMessageBox.Show(
                        "You have symbols without DataFeed Symbols. If you continue, all import symbols without DataFeed Symbols will be ignored", "Add DataFeed Symbols",
                        MessageBoxButtons.YesNo, RadMessageIcon.Exclamation) == DialogResult.No)
                {
                    return;
                }
                foreach (var item in removables)
                {
                    _symbolWithoutDataFeed.Remove(item);
                }
            }

            //Save
            using (FormulasService.Service service = new FormulasService.Service())
            {
                // If serialization throws, the exception is swallowed and whatever was written to
                // the stream, possibly nothing, is still sent.
                MemoryStream memstr = new MemoryStream();
                try
                {
                    XmlSerializer xs = new XmlSerializer(typeof(BindingList<RICAndDataFeed>));
                    xs.Serialize(memstr, _symbolWithoutDataFeed);
                }
                catch (Exception)
                {
                }
                // Serialize leaves the position at the end, so without rewinding, Read would copy
                // no bytes. The array is sized to the whole stream, e.g. 512 bytes of XML give a
                // 512-byte array.
                memstr.Position = 0;
                byte[] bytes = new byte[memstr.Length];
                memstr.Read(bytes, 0, (int)memstr.Length);
                // The bytes are keyed by the current user's database name and the custodian name
                // passed to the constructor.
                service.SaveDataFeedSymbols(frmMain.GInstance.UserDataBaseName,custodianName,bytes);
            }

            // A completed save reports Yes, not OK, and setting DialogResult closes the dialog
            // when it is shown modally.
            DialogResult = DialogResult.Yes;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            TableViewDefinition tableViewDefinition1 = new TableViewDefinition();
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
            grdInstruments.Location = new Point(12, 11);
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
            grdInstruments.Size = new Size(370, 400);
            grdInstruments.TabIndex = 3;
            grdInstruments.ThemeName = "VisualStudio2012Dark";
            // 
            // btnSave
            // 
            btnSave.Enabled = false;
            btnSave.Location = new Point(12, 415);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 23);
            btnSave.TabIndex = 4;
            btnSave.Text = "Save";
            btnSave.ThemeName = "VisualStudio2012Dark";
            btnSave.Click += btnSave_Click;
            // 
            // AddDataFeedSymbols
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(394, 450);
            Controls.Add(btnSave);
            Controls.Add(grdInstruments);
            Name = "AddDataFeedSymbols";
            RootElement.ApplyShapeToControl = true;
            Text = "AddDataFeedSymbols";
            ThemeName = "VisualStudio2012Dark";
            ((ISupportInitialize)grdInstruments.MasterTemplate).EndInit();
            ((ISupportInitialize)grdInstruments).EndInit();
            ((ISupportInitialize)btnSave).EndInit();
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }
    }
}
