using M4.M4Components.Portfolio_Panel.Helpers;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    partial class RelationShipTreeDialog
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelationShipTreeDialog));
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.cmbPMCode = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.cmbGrRelCode = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.cmbRelCode = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.cmbClientCode = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.cmbClientType = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.cmbBroker = new Telerik.WinControls.UI.RadDropDownList();
            this.btnAdd = new Telerik.WinControls.UI.RadButton();
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.cmbPMCodeTable = new Telerik.WinControls.UI.RadDropDownList();
            this.txtAccount = new Telerik.WinControls.UI.RadTextBox();
            this.cmbAccountType = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.btnOpenRelationShipAccountNumbers = new Telerik.WinControls.UI.RadButton();
            this.txtCustodialAccount = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.btnExportExcel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPMCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGrRelCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRelCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbClientCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbClientType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBroker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPMCodeTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAccountType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenRelationShipAccountNumbers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustodialAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExportExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(12, 12);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(52, 18);
            this.radLabel1.TabIndex = 27;
            this.radLabel1.Text = "PM Code";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbPMCode
            // 
            this.cmbPMCode.AutoSize = false;
            this.cmbPMCode.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbPMCode.Location = new System.Drawing.Point(12, 36);
            this.cmbPMCode.Name = "cmbPMCode";
            this.cmbPMCode.NullText = "All Currencies";
            this.cmbPMCode.Size = new System.Drawing.Size(148, 24);
            this.cmbPMCode.TabIndex = 26;
            this.cmbPMCode.ThemeName = "VisualStudio2012Dark";
            this.cmbPMCode.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbPMCode_SelectedIndexChanged);
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(166, 12);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(66, 18);
            this.radLabel2.TabIndex = 29;
            this.radLabel2.Text = "Gr Rel Code";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbGrRelCode
            // 
            this.cmbGrRelCode.AutoSize = false;
            this.cmbGrRelCode.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbGrRelCode.Location = new System.Drawing.Point(166, 36);
            this.cmbGrRelCode.Name = "cmbGrRelCode";
            this.cmbGrRelCode.NullText = "All Currencies";
            this.cmbGrRelCode.Size = new System.Drawing.Size(148, 24);
            this.cmbGrRelCode.TabIndex = 28;
            this.cmbGrRelCode.ThemeName = "VisualStudio2012Dark";
            this.cmbGrRelCode.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbGrRelCode_SelectedIndexChanged);
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(318, 12);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(51, 18);
            this.radLabel3.TabIndex = 31;
            this.radLabel3.Text = "Rel Code";
            this.radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbRelCode
            // 
            this.cmbRelCode.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbRelCode.AutoSize = false;
            this.cmbRelCode.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
            this.cmbRelCode.Location = new System.Drawing.Point(318, 36);
            this.cmbRelCode.Name = "cmbRelCode";
            this.cmbRelCode.Size = new System.Drawing.Size(148, 24);
            this.cmbRelCode.TabIndex = 30;
            this.cmbRelCode.ThemeName = "VisualStudio2012Dark";
            this.cmbRelCode.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbRelCode_SelectedIndexChanged);
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(473, 12);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(64, 18);
            this.radLabel4.TabIndex = 33;
            this.radLabel4.Text = "Client Code";
            this.radLabel4.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbClientCode
            // 
            this.cmbClientCode.AutoSize = false;
            this.cmbClientCode.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbClientCode.Location = new System.Drawing.Point(473, 36);
            this.cmbClientCode.Name = "cmbClientCode";
            this.cmbClientCode.NullText = "All Currencies";
            this.cmbClientCode.Size = new System.Drawing.Size(148, 24);
            this.cmbClientCode.TabIndex = 32;
            this.cmbClientCode.ThemeName = "VisualStudio2012Dark";
            this.cmbClientCode.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbClientCode_SelectedIndexChanged);
            // 
            // radLabel6
            // 
            this.radLabel6.Location = new System.Drawing.Point(626, 12);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(62, 18);
            this.radLabel6.TabIndex = 37;
            this.radLabel6.Text = "Client Type";
            this.radLabel6.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbClientType
            // 
            this.cmbClientType.AutoSize = false;
            this.cmbClientType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbClientType.Location = new System.Drawing.Point(626, 36);
            this.cmbClientType.Name = "cmbClientType";
            this.cmbClientType.NullText = "All Currencies";
            this.cmbClientType.Size = new System.Drawing.Size(90, 24);
            this.cmbClientType.TabIndex = 36;
            this.cmbClientType.ThemeName = "VisualStudio2012Dark";
            this.cmbClientType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbClientType_SelectedIndexChanged);
            // 
            // radLabel7
            // 
            this.radLabel7.Location = new System.Drawing.Point(723, 12);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(47, 18);
            this.radLabel7.TabIndex = 39;
            this.radLabel7.Text = "Account";
            this.radLabel7.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel8
            // 
            this.radLabel8.Location = new System.Drawing.Point(1026, 12);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(39, 18);
            this.radLabel8.TabIndex = 41;
            this.radLabel8.Text = "Broker";
            this.radLabel8.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbBroker
            // 
            this.cmbBroker.AutoSize = false;
            this.cmbBroker.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbBroker.Location = new System.Drawing.Point(1026, 32);
            this.cmbBroker.Name = "cmbBroker";
            this.cmbBroker.NullText = "All Currencies";
            this.cmbBroker.Size = new System.Drawing.Size(148, 24);
            this.cmbBroker.TabIndex = 40;
            this.cmbBroker.ThemeName = "VisualStudio2012Dark";
            this.cmbBroker.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbBroker_SelectedIndexChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnAdd.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.Location = new System.Drawing.Point(1334, 32);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(51, 24);
            this.btnAdd.TabIndex = 51;
            this.btnAdd.Text = "ADD";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAdd.ThemeName = "VisualStudio2012Dark";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInstruments.Location = new System.Drawing.Point(0, 125);
            this.grdInstruments.MasterTemplate.AllowAddNewRow = false;
            this.grdInstruments.MasterTemplate.AllowColumnChooser = false;
            this.grdInstruments.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowDeleteRow = false;
            this.grdInstruments.MasterTemplate.AllowDragToGroup = false;
            this.grdInstruments.MasterTemplate.AutoGenerateColumns = false;
            this.grdInstruments.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdInstruments.MasterTemplate.EnableFiltering = true;
            this.grdInstruments.MasterTemplate.EnableGrouping = false;
            this.grdInstruments.MasterTemplate.ShowRowHeaderColumn = false;
            this.grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdInstruments.Name = "grdInstruments";
            this.grdInstruments.ShowCellErrors = false;
            this.grdInstruments.ShowGroupPanel = false;
            this.grdInstruments.ShowGroupPanelScrollbars = false;
            this.grdInstruments.ShowRowErrors = false;
            this.grdInstruments.Size = new System.Drawing.Size(1346, 334);
            this.grdInstruments.TabIndex = 151;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            this.grdInstruments.CellBeginEdit += new Telerik.WinControls.UI.GridViewCellCancelEventHandler(this.grdInstruments_CellBeginEdit);
            this.grdInstruments.CellEndEdit += new Telerik.WinControls.UI.GridViewCellEventHandler(this.grdInstruments_CellEndEdit);
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(12, 66);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(52, 18);
            this.radLabel5.TabIndex = 153;
            this.radLabel5.Text = "PM Code";
            this.radLabel5.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbPMCodeTable
            // 
            this.cmbPMCodeTable.AutoSize = false;
            this.cmbPMCodeTable.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbPMCodeTable.Location = new System.Drawing.Point(12, 90);
            this.cmbPMCodeTable.Name = "cmbPMCodeTable";
            this.cmbPMCodeTable.NullText = "All Currencies";
            this.cmbPMCodeTable.Size = new System.Drawing.Size(148, 24);
            this.cmbPMCodeTable.TabIndex = 152;
            this.cmbPMCodeTable.ThemeName = "VisualStudio2012Dark";
            this.cmbPMCodeTable.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbPMCodeTable_SelectedIndexChanged);
            // 
            // txtAccount
            // 
            this.txtAccount.Location = new System.Drawing.Point(722, 36);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.ReadOnly = true;
            this.txtAccount.Size = new System.Drawing.Size(147, 24);
            this.txtAccount.TabIndex = 154;
            this.txtAccount.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbAccountType
            // 
            this.cmbAccountType.AutoSize = false;
            this.cmbAccountType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cmbAccountType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbAccountType.Location = new System.Drawing.Point(875, 33);
            this.cmbAccountType.Name = "cmbAccountType";
            this.cmbAccountType.NullText = "All Currencies";
            this.cmbAccountType.Size = new System.Drawing.Size(148, 24);
            this.cmbAccountType.TabIndex = 155;
            this.cmbAccountType.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel9
            // 
            this.radLabel9.Location = new System.Drawing.Point(875, 12);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.Size = new System.Drawing.Size(74, 18);
            this.radLabel9.TabIndex = 156;
            this.radLabel9.Text = "Account Type";
            this.radLabel9.ThemeName = "VisualStudio2012Dark";
            // 
            // btnOpenRelationShipAccountNumbers
            // 
            this.btnOpenRelationShipAccountNumbers.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnOpenRelationShipAccountNumbers.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpenRelationShipAccountNumbers.Location = new System.Drawing.Point(1334, 66);
            this.btnOpenRelationShipAccountNumbers.Name = "btnOpenRelationShipAccountNumbers";
            this.btnOpenRelationShipAccountNumbers.Size = new System.Drawing.Size(51, 24);
            this.btnOpenRelationShipAccountNumbers.TabIndex = 157;
            this.btnOpenRelationShipAccountNumbers.Text = "Open";
            this.btnOpenRelationShipAccountNumbers.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOpenRelationShipAccountNumbers.ThemeName = "VisualStudio2012Dark";
            this.btnOpenRelationShipAccountNumbers.Click += new System.EventHandler(this.radButton1_Click);
            // 
            // txtCustodialAccount
            // 
            this.txtCustodialAccount.Location = new System.Drawing.Point(1181, 31);
            this.txtCustodialAccount.Name = "txtCustodialAccount";
            this.txtCustodialAccount.ReadOnly = true;
            this.txtCustodialAccount.Size = new System.Drawing.Size(147, 24);
            this.txtCustodialAccount.TabIndex = 158;
            this.txtCustodialAccount.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel10
            // 
            this.radLabel10.Location = new System.Drawing.Point(1181, 7);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.Size = new System.Drawing.Size(97, 18);
            this.radLabel10.TabIndex = 159;
            this.radLabel10.Text = "Custodial Account";
            this.radLabel10.ThemeName = "VisualStudio2012Dark";
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExportExcel.Image")));
            this.btnExportExcel.Location = new System.Drawing.Point(166, 90);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(101, 24);
            this.btnExportExcel.TabIndex = 160;
            this.btnExportExcel.Text = "Export Excel";
            this.btnExportExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExportExcel.ThemeName = "VisualStudio2012Dark";
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // RelationShipTreeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1396, 471);
            this.Controls.Add(this.btnExportExcel);
            this.Controls.Add(this.radLabel10);
            this.Controls.Add(this.txtCustodialAccount);
            this.Controls.Add(this.btnOpenRelationShipAccountNumbers);
            this.Controls.Add(this.radLabel9);
            this.Controls.Add(this.cmbAccountType);
            this.Controls.Add(this.txtAccount);
            this.Controls.Add(this.radLabel5);
            this.Controls.Add(this.cmbPMCodeTable);
            this.Controls.Add(this.grdInstruments);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.radLabel8);
            this.Controls.Add(this.cmbBroker);
            this.Controls.Add(this.radLabel7);
            this.Controls.Add(this.radLabel6);
            this.Controls.Add(this.cmbClientType);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.cmbClientCode);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.cmbRelCode);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.cmbGrRelCode);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.cmbPMCode);
            this.Name = "RelationShipTreeDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "RelationShipTreeDialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPMCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGrRelCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRelCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbClientCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbClientType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBroker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPMCodeTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAccountType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenRelationShipAccountNumbers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustodialAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExportExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// A bindable flag item; only Name, ColorSelect and Color notify listeners.
        /// </summary>
        [System.Serializable]
        public class PortfolioFlag : System.ComponentModel.INotifyPropertyChanged
        {
            private string _name;
           
            private bool _colorSelect;
            private string _color;

            public int Flag_ID { get; set; }

            /// <summary>
            /// Changed and Deleted are plain auto-properties that raise no PropertyChanged, so
            /// bound controls are not told when they are set.
            /// </summary>
            public bool Changed { get; set; }
            public bool Deleted { get; set; }

            public string Name
            {
                get { return _name; }
                set
                {
                    // Assigning an equal value, null over null included, returns early and raises
                    // no event. String equality is ordinal, so a change of letter case still
                    // counts as a change.
                    if (object.Equals(this.Name, value)) return;
                    _name = value;
                    this.OnPropertyChanged("Name", force: true);
                }
            }
          

            public bool ColorSelect
            {
                get { return _colorSelect; }
                set
                {
                    if (object.Equals(this.ColorSelect, value)) return;
                    _colorSelect = value;
                    this.OnPropertyChanged("ColorSelect", force: true);
                }
            }

            public string Color
            {
                get { return _color; }
                set
                {
                    if (object.Equals(this.Color, value)) return;
                    _color = value;
                    this.OnPropertyChanged("Color", force: true);
                }
            }

            protected virtual void OnPropertyChanged(string name, bool force = false)
            {
                // PropertyChanged is null until something subscribes, so this check lets values be
                // set before the object is bound.
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
                }
            }

            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        }
    }
}
