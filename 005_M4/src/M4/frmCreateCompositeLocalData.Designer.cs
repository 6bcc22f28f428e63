using System;
using System.ComponentModel;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using CommonObjects;
using NCalc;

namespace M4
{
    public partial class frmCreateCompositeLocalData
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition3 = new TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateCompositeLocalData));
            this.cmdCancel = new Telerik.WinControls.UI.RadButton();
            this.cmdOK = new Telerik.WinControls.UI.RadButton();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpContent = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.txtInstrument = new Telerik.WinControls.UI.RadTextBoxControl();
            this.txtInstrumentName = new Telerik.WinControls.UI.RadTextBoxControl();
            this.gridSymbols = new Telerik.WinControls.UI.RadGridView();
            this.pnlOkCancel = new System.Windows.Forms.Panel();
            this.lblNodePath = new Telerik.WinControls.UI.RadLabel();
            this._Line1_1 = new CutomUI.Line();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.tlpContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstrument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstrumentName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSymbols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSymbols.MasterTemplate)).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblNodePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(778, 9);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(71, 23);
            this.cmdCancel.TabIndex = 34;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.ThemeName = "VisualStudio2012Dark";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Location = new System.Drawing.Point(692, 9);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(71, 23);
            this.cmdOK.TabIndex = 33;
            this.cmdOK.Text = "&OK";
            this.cmdOK.ThemeName = "VisualStudio2012Dark";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Controls.Add(this.tlpContent, 0, 0);
            this.tlpMain.Controls.Add(this.pnlOkCancel, 0, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.tlpMain.Size = new System.Drawing.Size(864, 515);
            this.tlpMain.TabIndex = 37;
            // 
            // tlpContent
            // 
            this.tlpContent.ColumnCount = 2;
            this.tlpContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 400F));
            this.tlpContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpContent.Controls.Add(this.tableLayoutPanel1, 1, 0);
            this.tlpContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpContent.Location = new System.Drawing.Point(0, 0);
            this.tlpContent.Margin = new System.Windows.Forms.Padding(0);
            this.tlpContent.Name = "tlpContent";
            this.tlpContent.RowCount = 1;
            this.tlpContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpContent.Size = new System.Drawing.Size(864, 468);
            this.tlpContent.TabIndex = 37;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.radLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtInstrument, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtInstrumentName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.gridSymbols, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(403, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(458, 462);
            this.tableLayoutPanel1.TabIndex = 38;
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(3, 3);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(187, 18);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "Define Local Composite Instruments";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // txtInstrument
            // 
            this.txtInstrument.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtInstrument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInstrument.Location = new System.Drawing.Point(3, 29);
            this.txtInstrument.Multiline = true;
            this.txtInstrument.Name = "txtInstrument";
            this.txtInstrument.NullText = "Input Expression";
            this.txtInstrument.Size = new System.Drawing.Size(452, 44);
            this.txtInstrument.TabIndex = 1;
            this.txtInstrument.ThemeName = "VisualStudio2012Dark";
            this.toolTip1.SetToolTip(this.txtInstrument, "To use symbol, put it in square brackets - [AAPL]");
            // 
            // txtInstrumentName
            // 
            this.txtInstrumentName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInstrumentName.Location = new System.Drawing.Point(3, 79);
            this.txtInstrumentName.Name = "txtInstrumentName";
            this.txtInstrumentName.NullText = "Composte Instrument Name";
            this.txtInstrumentName.Size = new System.Drawing.Size(452, 24);
            this.txtInstrumentName.TabIndex = 2;
            this.txtInstrumentName.ThemeName = "VisualStudio2012Dark";
            // 
            // gridSymbols
            // 
            this.gridSymbols.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSymbols.Location = new System.Drawing.Point(3, 109);
            // 
            // gridSymbols
            // 
            this.gridSymbols.MasterTemplate.AllowAddNewRow = false;
            this.gridSymbols.MasterTemplate.AllowColumnChooser = false;
            this.gridSymbols.MasterTemplate.AllowColumnReorder = false;
            this.gridSymbols.MasterTemplate.AllowDragToGroup = false;
            this.gridSymbols.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewTextBoxColumn1.HeaderText = "Path";
            gridViewTextBoxColumn1.Name = "clmnPath";
            gridViewTextBoxColumn1.Width = 146;
            gridViewTextBoxColumn2.HeaderText = "Symbol";
            gridViewTextBoxColumn2.Name = "clmnSymbol";
            gridViewTextBoxColumn2.Width = 146;
            gridViewTextBoxColumn3.EnableExpressionEditor = false;
            gridViewTextBoxColumn3.HeaderText = "Name";
            gridViewTextBoxColumn3.Name = "clmnName";
            gridViewTextBoxColumn3.Width = 143;
            this.gridSymbols.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.gridSymbols.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.gridSymbols.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.gridSymbols.MasterTemplate.EnableGrouping = false;
            tableViewDefinition3.ShowGroupPanel = false;
            tableViewDefinition3.ShowHeaderCellButtons = false;
            tableViewDefinition3.ShowRowHeaderColumn = false;
            tableViewDefinition3.ShowSearchRow = false;
            this.gridSymbols.MasterTemplate.ViewDefinition = tableViewDefinition3;
            this.gridSymbols.Name = "gridSymbols";
            this.gridSymbols.ShowGroupPanel = false;
            this.gridSymbols.Size = new System.Drawing.Size(452, 350);
            this.gridSymbols.TabIndex = 3;
            this.gridSymbols.Text = "radGridView1";
            this.gridSymbols.ThemeName = "VisualStudio2012Dark";
            this.toolTip1.SetToolTip(this.gridSymbols, "Symbol names must be unique");
            this.gridSymbols.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.gridSymbols_CellFormatting);
            this.gridSymbols.CellBeginEdit += new Telerik.WinControls.UI.GridViewCellCancelEventHandler(this.gridSymbols_CellBeginEdit);
            this.gridSymbols.CellEditorInitialized += new Telerik.WinControls.UI.GridViewCellEventHandler(this.gridSymbols_CellEditorInitialized);
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.Controls.Add(this.lblNodePath);
            this.pnlOkCancel.Controls.Add(this._Line1_1);
            this.pnlOkCancel.Controls.Add(this.cmdOK);
            this.pnlOkCancel.Controls.Add(this.cmdCancel);
            this.pnlOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOkCancel.Location = new System.Drawing.Point(3, 471);
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.Size = new System.Drawing.Size(858, 41);
            this.pnlOkCancel.TabIndex = 37;
            // 
            // lblNodePath
            // 
            this.lblNodePath.Location = new System.Drawing.Point(10, 14);
            this.lblNodePath.Name = "lblNodePath";
            this.lblNodePath.Size = new System.Drawing.Size(55, 18);
            this.lblNodePath.TabIndex = 37;
            this.lblNodePath.Text = "radLabel2";
            // 
            // _Line1_1
            // 
            this._Line1_1.BackColor = System.Drawing.SystemColors.Window;
            this._Line1_1.BorderColor = System.Drawing.SystemColors.ControlText;
            this._Line1_1.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this._Line1_1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this._Line1_1.Dock = System.Windows.Forms.DockStyle.Top;
            this._Line1_1.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this._Line1_1.Location = new System.Drawing.Point(0, 0);
            this._Line1_1.Name = "_Line1_1";
            this._Line1_1.Size = new System.Drawing.Size(858, 2);
            this._Line1_1.TabIndex = 36;
            this._Line1_1.TabStop = false;
            // 
            // frmCreateCompositeLocalData
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(864, 515);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(475, 545);
            this.Name = "frmCreateCompositeLocalData";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create Composite Local Data";
            this.ThemeName = "VisualStudio2012Dark";
            this.Load += new System.EventHandler(this.frmCreateLocalDataCharts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlpContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstrument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstrumentName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSymbols.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSymbols)).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            this.pnlOkCancel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblNodePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
