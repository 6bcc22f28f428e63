namespace M4.Forms;

partial class frmTextProperties
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel pnlOkCancel;
    internal Telerik.WinControls.UI.RadButton cmdOK;
    internal Telerik.WinControls.UI.RadButton cmdCancel;
    private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
    public System.Windows.Forms.TableLayoutPanel tlpMain;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private Telerik.WinControls.UI.RadCheckBox chbDefault;
    private Telerik.WinControls.UI.RadCheckBox chbApplyColumn;
    private Telerik.WinControls.UI.RadCheckBox chbApplyRow;
    private Telerik.WinControls.UI.RadCheckBox chbApplyList;
    private System.Windows.Forms.TableLayoutPanel tlpTemplates;
    private Telerik.WinControls.UI.RadLabel radLabel11;
    private Telerik.WinControls.UI.RadLabel radLabel13;
    private Telerik.WinControls.UI.RadDropDownList cmbTemplates;
    private Telerik.WinControls.UI.RadTextBox txbTemplateName;
    private Telerik.WinControls.UI.RadSpinEditor numStyleOptions;
    private Telerik.WinControls.UI.RadButton btnSaveTemplate;
    private Telerik.WinControls.UI.RadButton btnDeleteTemplate;
    private Telerik.WinControls.UI.RadCheckBox chbApplyGroups;
    private System.Windows.Forms.TableLayoutPanel tlpStyles;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private Telerik.WinControls.UI.RadScrollablePanel radScrollablePanel1;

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
        this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
        this.radScrollablePanel1 = new Telerik.WinControls.UI.RadScrollablePanel();
        this.tlpStyles = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
        this.numStyleOptions = new Telerik.WinControls.UI.RadSpinEditor();
        this.tlpTemplates = new System.Windows.Forms.TableLayoutPanel();
        this.btnSaveTemplate = new Telerik.WinControls.UI.RadButton();
        this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
        this.radLabel13 = new Telerik.WinControls.UI.RadLabel();
        this.cmbTemplates = new Telerik.WinControls.UI.RadDropDownList();
        this.txbTemplateName = new Telerik.WinControls.UI.RadTextBox();
        this.btnDeleteTemplate = new Telerik.WinControls.UI.RadButton();
        this.pnlOkCancel = new System.Windows.Forms.Panel();
        this.cmdOK = new Telerik.WinControls.UI.RadButton();
        this.cmdCancel = new Telerik.WinControls.UI.RadButton();
        this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        this.chbApplyGroups = new Telerik.WinControls.UI.RadCheckBox();
        this.chbDefault = new Telerik.WinControls.UI.RadCheckBox();
        this.chbApplyColumn = new Telerik.WinControls.UI.RadCheckBox();
        this.chbApplyRow = new Telerik.WinControls.UI.RadCheckBox();
        this.chbApplyList = new Telerik.WinControls.UI.RadCheckBox();
        this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
        this.tlpMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).BeginInit();
        this.radScrollablePanel1.PanelContainer.SuspendLayout();
        this.radScrollablePanel1.SuspendLayout();
        this.tableLayoutPanel1.SuspendLayout();
        this.tableLayoutPanel3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numStyleOptions)).BeginInit();
        this.tlpTemplates.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.btnSaveTemplate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmbTemplates)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txbTemplateName)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnDeleteTemplate)).BeginInit();
        this.pnlOkCancel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).BeginInit();
        this.tableLayoutPanel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.chbApplyGroups)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chbDefault)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chbApplyColumn)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chbApplyRow)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chbApplyList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // tlpMain
        // 
        this.tlpMain.ColumnCount = 1;
        this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tlpMain.Controls.Add(this.radScrollablePanel1, 0, 1);
        this.tlpMain.Controls.Add(this.tableLayoutPanel1, 0, 0);
        this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tlpMain.Location = new System.Drawing.Point(0, 0);
        this.tlpMain.Name = "tlpMain";
        this.tlpMain.RowCount = 2;
        this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
        this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tlpMain.Size = new System.Drawing.Size(1024, 418);
        this.tlpMain.TabIndex = 46;
        // 
        // radScrollablePanel1
        // 
        this.radScrollablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.radScrollablePanel1.Location = new System.Drawing.Point(3, 83);
        this.radScrollablePanel1.Name = "radScrollablePanel1";
        // 
        // radScrollablePanel1.PanelContainer
        // 
        this.radScrollablePanel1.PanelContainer.Controls.Add(this.tlpStyles);
        this.radScrollablePanel1.PanelContainer.Size = new System.Drawing.Size(1016, 330);
        this.radScrollablePanel1.Size = new System.Drawing.Size(1018, 332);
        this.radScrollablePanel1.TabIndex = 35;
        this.radScrollablePanel1.Text = "radScrollablePanel1";
        // 
        // tlpStyles
        // 
        this.tlpStyles.AutoSize = true;
        this.tlpStyles.ColumnCount = 1;
        this.tlpStyles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tlpStyles.Location = new System.Drawing.Point(3, 3);
        this.tlpStyles.Name = "tlpStyles";
        this.tlpStyles.RowCount = 1;
        this.tlpStyles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tlpStyles.Size = new System.Drawing.Size(991, 306);
        this.tlpStyles.TabIndex = 65;
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 3;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 305F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 168F));
        this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 2, 0);
        this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 1;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.Size = new System.Drawing.Size(1024, 80);
        this.tableLayoutPanel1.TabIndex = 64;
        // 
        // tableLayoutPanel3
        // 
        this.tableLayoutPanel3.ColumnCount = 1;
        this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel3.Controls.Add(this.numStyleOptions, 0, 1);
        this.tableLayoutPanel3.Controls.Add(this.tlpTemplates, 0, 0);
        this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanel3.Name = "tableLayoutPanel3";
        this.tableLayoutPanel3.RowCount = 2;
        this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
        this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
        this.tableLayoutPanel3.Size = new System.Drawing.Size(551, 80);
        this.tableLayoutPanel3.TabIndex = 0;
        // 
        // numStyleOptions
        // 
        this.numStyleOptions.AutoSize = false;
        this.numStyleOptions.Dock = System.Windows.Forms.DockStyle.Left;
        this.numStyleOptions.Location = new System.Drawing.Point(0, 57);
        this.numStyleOptions.Margin = new System.Windows.Forms.Padding(0);
        this.numStyleOptions.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        this.numStyleOptions.Name = "numStyleOptions";
        this.numStyleOptions.NullableValue = new decimal(new int[] { 1, 0, 0, 0 });
        this.numStyleOptions.RootElement.MinSize = new System.Drawing.Size(0, 0);
        this.numStyleOptions.Size = new System.Drawing.Size(89, 23);
        this.numStyleOptions.TabIndex = 61;
        this.numStyleOptions.TabStop = false;
        this.numStyleOptions.ThemeName = "VisualStudio2012Dark";
        this.numStyleOptions.Value = new decimal(new int[] { 1, 0, 0, 0 });
        this.numStyleOptions.ValueChanged += new System.EventHandler(this.numStyleOptions_ValueChanged);
        // 
        // tlpTemplates
        // 
        this.tlpTemplates.ColumnCount = 3;
        this.tlpTemplates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tlpTemplates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tlpTemplates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 167F));
        this.tlpTemplates.Controls.Add(this.btnSaveTemplate, 2, 1);
        this.tlpTemplates.Controls.Add(this.radLabel11, 0, 0);
        this.tlpTemplates.Controls.Add(this.radLabel13, 0, 1);
        this.tlpTemplates.Controls.Add(this.cmbTemplates, 1, 0);
        this.tlpTemplates.Controls.Add(this.txbTemplateName, 1, 1);
        this.tlpTemplates.Controls.Add(this.btnDeleteTemplate, 2, 0);
        this.tlpTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tlpTemplates.Location = new System.Drawing.Point(0, 0);
        this.tlpTemplates.Margin = new System.Windows.Forms.Padding(0);
        this.tlpTemplates.Name = "tlpTemplates";
        this.tlpTemplates.RowCount = 2;
        this.tlpTemplates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tlpTemplates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tlpTemplates.Size = new System.Drawing.Size(551, 57);
        this.tlpTemplates.TabIndex = 49;
        // 
        // btnSaveTemplate
        // 
        this.btnSaveTemplate.Dock = System.Windows.Forms.DockStyle.Left;
        this.btnSaveTemplate.Image = M4.Properties.Resources.saveTemplate;
        this.btnSaveTemplate.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        this.btnSaveTemplate.Location = new System.Drawing.Point(387, 29);
        this.btnSaveTemplate.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
        this.btnSaveTemplate.Name = "btnSaveTemplate";
        this.btnSaveTemplate.Size = new System.Drawing.Size(27, 27);
        this.btnSaveTemplate.TabIndex = 63;
        this.btnSaveTemplate.ThemeName = "VisualStudio2012Dark";
        this.btnSaveTemplate.Click += new System.EventHandler(this.btnSaveTemplate_Click);
        // 
        // radLabel11
        // 
        this.radLabel11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.radLabel11.Location = new System.Drawing.Point(3, 5);
        this.radLabel11.Name = "radLabel11";
        this.radLabel11.Size = new System.Drawing.Size(86, 18);
        this.radLabel11.TabIndex = 56;
        this.radLabel11.Text = "Select Template";
        this.radLabel11.ThemeName = "VisualStudio2012Dark";
        // 
        // radLabel13
        // 
        this.radLabel13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.radLabel13.Location = new System.Drawing.Point(3, 33);
        this.radLabel13.Name = "radLabel13";
        this.radLabel13.Size = new System.Drawing.Size(86, 18);
        this.radLabel13.TabIndex = 58;
        this.radLabel13.Text = "Template Name";
        this.radLabel13.ThemeName = "VisualStudio2012Dark";
        // 
        // cmbTemplates
        // 
        this.cmbTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
        this.cmbTemplates.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
        this.cmbTemplates.Location = new System.Drawing.Point(195, 3);
        this.cmbTemplates.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
        this.cmbTemplates.Name = "cmbTemplates";
        this.cmbTemplates.Size = new System.Drawing.Size(186, 24);
        this.cmbTemplates.TabIndex = 59;
        this.cmbTemplates.ThemeName = "VisualStudio2012Dark";
        this.cmbTemplates.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbTemplates_SelectedIndexChanged);
        // 
        // txbTemplateName
        // 
        this.txbTemplateName.Dock = System.Windows.Forms.DockStyle.Fill;
        this.txbTemplateName.Location = new System.Drawing.Point(195, 31);
        this.txbTemplateName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
        this.txbTemplateName.Name = "txbTemplateName";
        this.txbTemplateName.Size = new System.Drawing.Size(186, 24);
        this.txbTemplateName.TabIndex = 60;
        this.txbTemplateName.ThemeName = "VisualStudio2012Dark";
        // 
        // btnDeleteTemplate
        // 
        this.btnDeleteTemplate.Dock = System.Windows.Forms.DockStyle.Left;
        this.btnDeleteTemplate.Image = M4.Properties.Resources.Delete;
        this.btnDeleteTemplate.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        this.btnDeleteTemplate.Location = new System.Drawing.Point(387, 1);
        this.btnDeleteTemplate.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
        this.btnDeleteTemplate.Name = "btnDeleteTemplate";
        this.btnDeleteTemplate.Size = new System.Drawing.Size(27, 26);
        this.btnDeleteTemplate.TabIndex = 62;
        this.btnDeleteTemplate.ThemeName = "VisualStudio2012Dark";
        this.btnDeleteTemplate.Click += new System.EventHandler(this.btnDeleteTemplate_Click);
        // 
        // pnlOkCancel
        // 
        this.pnlOkCancel.Controls.Add(this.cmdOK);
        this.pnlOkCancel.Controls.Add(this.cmdCancel);
        this.pnlOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlOkCancel.Location = new System.Drawing.Point(856, 0);
        this.pnlOkCancel.Margin = new System.Windows.Forms.Padding(0);
        this.pnlOkCancel.Name = "pnlOkCancel";
        this.pnlOkCancel.Size = new System.Drawing.Size(168, 80);
        this.pnlOkCancel.TabIndex = 47;
        // 
        // cmdOK
        // 
        this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.cmdOK.Location = new System.Drawing.Point(12, 3);
        this.cmdOK.Name = "cmdOK";
        this.cmdOK.Size = new System.Drawing.Size(71, 23);
        this.cmdOK.TabIndex = 33;
        this.cmdOK.Text = "&OK";
        this.cmdOK.ThemeName = "VisualStudio2012Dark";
        this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
        // 
        // cmdCancel
        // 
        this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdCancel.Location = new System.Drawing.Point(89, 3);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(71, 23);
        this.cmdCancel.TabIndex = 34;
        this.cmdCancel.Text = "&Cancel";
        this.cmdCancel.ThemeName = "VisualStudio2012Dark";
        this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        // 
        // tableLayoutPanel2
        // 
        this.tableLayoutPanel2.ColumnCount = 2;
        this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel2.Controls.Add(this.chbApplyGroups, 0, 2);
        this.tableLayoutPanel2.Controls.Add(this.chbDefault, 1, 0);
        this.tableLayoutPanel2.Controls.Add(this.chbApplyColumn, 0, 1);
        this.tableLayoutPanel2.Controls.Add(this.chbApplyRow, 0, 0);
        this.tableLayoutPanel2.Controls.Add(this.chbApplyList, 0, 2);
        this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel2.Location = new System.Drawing.Point(551, 0);
        this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanel2.Name = "tableLayoutPanel2";
        this.tableLayoutPanel2.RowCount = 3;
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanel2.Size = new System.Drawing.Size(305, 80);
        this.tableLayoutPanel2.TabIndex = 48;
        // 
        // chbApplyGroups
        // 
        this.chbApplyGroups.AutoSize = false;
        this.chbApplyGroups.Dock = System.Windows.Forms.DockStyle.Fill;
        this.chbApplyGroups.Location = new System.Drawing.Point(152, 55);
        this.chbApplyGroups.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
        this.chbApplyGroups.Name = "chbApplyGroups";
        this.chbApplyGroups.Size = new System.Drawing.Size(150, 22);
        this.chbApplyGroups.TabIndex = 54;
        this.chbApplyGroups.Text = "Apply to all groups";
        this.chbApplyGroups.ThemeName = "VisualStudio2012Dark";
        this.chbApplyGroups.Visible = false;
        // 
        // chbDefault
        // 
        this.chbDefault.AutoSize = false;
        this.chbDefault.Dock = System.Windows.Forms.DockStyle.Fill;
        this.chbDefault.Location = new System.Drawing.Point(152, 3);
        this.chbDefault.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
        this.chbDefault.Name = "chbDefault";
        this.chbDefault.Size = new System.Drawing.Size(150, 20);
        this.chbDefault.TabIndex = 52;
        this.chbDefault.Text = "Save as Default Settings";
        this.chbDefault.ThemeName = "VisualStudio2012Dark";
        // 
        // chbApplyColumn
        // 
        this.chbApplyColumn.AutoSize = false;
        this.chbApplyColumn.Dock = System.Windows.Forms.DockStyle.Fill;
        this.chbApplyColumn.Location = new System.Drawing.Point(0, 29);
        this.chbApplyColumn.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
        this.chbApplyColumn.Name = "chbApplyColumn";
        this.chbApplyColumn.Size = new System.Drawing.Size(149, 20);
        this.chbApplyColumn.TabIndex = 51;
        this.chbApplyColumn.Text = "Apply to entire column";
        this.chbApplyColumn.ThemeName = "VisualStudio2012Dark";
        // 
        // chbApplyRow
        // 
        this.chbApplyRow.AutoSize = false;
        this.chbApplyRow.Dock = System.Windows.Forms.DockStyle.Fill;
        this.chbApplyRow.Location = new System.Drawing.Point(0, 3);
        this.chbApplyRow.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
        this.chbApplyRow.Name = "chbApplyRow";
        this.chbApplyRow.Size = new System.Drawing.Size(149, 20);
        this.chbApplyRow.TabIndex = 50;
        this.chbApplyRow.Text = "Apply to entire row";
        this.chbApplyRow.ThemeName = "VisualStudio2012Dark";
        // 
        // chbApplyList
        // 
        this.chbApplyList.AutoSize = false;
        this.chbApplyList.Dock = System.Windows.Forms.DockStyle.Fill;
        this.chbApplyList.Location = new System.Drawing.Point(0, 55);
        this.chbApplyList.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
        this.chbApplyList.Name = "chbApplyList";
        this.chbApplyList.Size = new System.Drawing.Size(149, 22);
        this.chbApplyList.TabIndex = 53;
        this.chbApplyList.Text = "Apply to entire list";
        this.chbApplyList.ThemeName = "VisualStudio2012Dark";
        // 
        // frmTextProperties
        // 
        this.AcceptButton = this.cmdOK;
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.CancelButton = this.cmdCancel;
        this.ClientSize = new System.Drawing.Size(1024, 418);
        this.Controls.Add(this.tlpMain);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(282, 251);
        this.Name = "frmTextProperties";
        this.RootElement.ApplyShapeToControl = true;
        this.RootElement.MaxSize = new System.Drawing.Size(0, 0);
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Text Properties";
        this.ThemeName = "VisualStudio2012Dark";
        this.tlpMain.ResumeLayout(false);
        this.radScrollablePanel1.PanelContainer.ResumeLayout(false);
        this.radScrollablePanel1.PanelContainer.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.radScrollablePanel1)).EndInit();
        this.radScrollablePanel1.ResumeLayout(false);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel3.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.numStyleOptions)).EndInit();
        this.tlpTemplates.ResumeLayout(false);
        this.tlpTemplates.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.btnSaveTemplate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmbTemplates)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txbTemplateName)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnDeleteTemplate)).EndInit();
        this.pnlOkCancel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).EndInit();
        this.tableLayoutPanel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.chbApplyGroups)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chbDefault)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chbApplyColumn)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chbApplyRow)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chbApplyList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
    }
}
