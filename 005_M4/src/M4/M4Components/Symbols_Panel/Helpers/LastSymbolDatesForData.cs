/*
 * Shows a read-only dialog that lists each symbol with its Local and Talnetor values from a list
 * supplied by the caller. The constructor builds the grid, adds three fixed columns, then binds
 * the list. The grid does not generate columns, so only those three fields appear.
 */
using System.ComponentModel;
using Telerik.WinControls.UI;

namespace M4.M4Components.Symbols_Panel.Helpers
{
    public class LastSymbolDatesForData : RadForm
    {
        #region Data

        private GridViewTextBoxColumn _clmnSymbol;
        private GridViewTextBoxColumn _clmnLocal;
        private GridViewTextBoxColumn _clmnTalnetor;
        private BindingList<LocalAndTalnetorDate> _results;

        #endregion

        #region CTORs

        public LastSymbolDatesForData(BindingList<LocalAndTalnetorDate> results)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates grdInstruments. Columns are added
            // before binding because automatic column generation is off, so the binding fills only
            // these columns.
            AddColumns();
            _results = results;
            // The caller's list is bound directly rather than copied, so rows always reflect that
            // same list instance.
            grdInstruments.DataSource = _results;
        }

        #endregion

        #region Methods

        private void AddColumns()
        {
            // The constructor argument is the bound field name and must match a LocalAndTalnetorDate
            // property name.
            _clmnSymbol = new GridViewTextBoxColumn("Symbol")
                          {
                              HeaderText = "Symbol",
                              Name = "clmnSymbol",
                              Width = 70,
                              ReadOnly = true
                          };

            _clmnLocal = new GridViewTextBoxColumn("Local")
                         {
                             HeaderText = "Local",
                             Name = "clmnLocal",
                             Width = 70,
                             ReadOnly = true
                         };

            _clmnTalnetor = new GridViewTextBoxColumn("Talnetor")
                          {
                              HeaderText = "Talnetor",
                              Name = "clmnTalnetor",
                              Width = 70,
                              ReadOnly = true
                          };
            // The order of AddRange sets the left-to-right display order: Symbol, Local, Talnetor.
            grdInstruments.MasterTemplate.Columns.AddRange(_clmnSymbol, _clmnLocal, _clmnTalnetor);
        }

        #endregion


        #region From Partial

        private RadGridView grdInstruments;

        private void InitializeComponent() {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // grdInstruments
            this.grdInstruments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInstruments.Location = new System.Drawing.Point(12, 27);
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
            this.grdInstruments.Size = new System.Drawing.Size(370, 397);
            this.grdInstruments.TabIndex = 35;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            // LastSymbolDatesForData
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 450);
            this.Controls.Add(this.grdInstruments);
            this.Name = "LastSymbolDatesForData";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "LastSymbolDatesForData";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal also disposes child controls, including the grid.
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        #endregion



    }
}
