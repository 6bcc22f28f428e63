using System.Windows.Forms;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers;

partial class TradeTicket
{
    private RadDropDownList cmbTicketId;
    private RadDropDownList cmbPMCode;
    private RadLabel radLabel1;
    private RadLabel radLabel2;
    private RadDropDownList cmbSingleType;
    private RadLabel radLabel3;
    private RadDropDownList cmbPostedBy;
    private RadLabel radLabel4;
    private RadDropDownList cmbOneRIC;
    private RadLabel radLabel5;
    private RadDropDownList cmbComplexType;
    private RadTextBox txtComplexType;
    private RadLabel radLabel6;
    private RadDropDownList cmbRIC;
    internal RadLabel radLabel8;
    internal Trading.Forms.SearchTextBox txtTradeDate;
    internal RadLabel radLabel9;
    internal Trading.Forms.SearchTextBox txtSelttleDate;
    private RadLabel radLabel10;
    private PictureBox picSide;
    internal RadLabel radLabel7;
    private PictureBox picOpCIStatus;
    private PictureBox picLeverage;
    internal RadLabel radLabel11;
    internal RadLabel radLabel12;
    private RadTextBox txtSuitability;
    private RadButton btnAdd;
    private RadTextBox txtPath;
    private RadLabel lblRICName;
    private RadLabel radLabel14;
    private RadButton btnSelectPath;
    private RadButton btnUploadFile;
    private RadGridView grdInstruments;
    private GridViewCommandColumn _clmnFile;
    private GridViewDateTimeColumn _clmnDate;
    private GridViewTextBoxColumn _clmnUploadedBy;
    private GridViewCommandColumn _clmnDeleteRow;
    private PictureBox picUnLocked;
    private RadLabel radLabel13;
    private RadButton btnSave;
    private RadButton btnCancel;
    private bool _isLeverage;
    private bool _isLocked;
    internal RadLabel lblUnLocked;
    private GridViewTextBoxColumn _clmnName;
    private GridViewTextBoxColumn _clmnUser;
    private RadTextBox txtComplianceReview;
    private RadLabel radLabel15;
    private GridViewCommandColumn _clmnDeleteRowReconciliation;
    private TicketsPmsAndType _ticketsPmsAndType;
    private RICSymbolsAndAssets _symbolsData;
    public RICSymbolsAndAssets SymbolsData => _symbolsData;
    private RadLabel radLabel16;
    private RadDropDownList cmbStatus;

    public bool IsBuyOrder
    {
        get { return _isBuyOrder; }
        set
        {
            if (_isBuyOrder != value)
            {
                _isBuyOrder = value;
                picSide.Image = _isBuyOrder ? M4.Properties.Resources.buy_side : Properties.Resources.sell_side;
            }
        }
    }

    public bool IsOpenStatus
    {
        get { return _isOpenStatus; }
        set
        {
            if (_isOpenStatus != value)
            {
                _isOpenStatus = value;
                picOpCIStatus.Image = _isOpenStatus ? Properties.Resources._20_Open_Ticket : Properties.Resources._20_Close_Ticket;
            }
        }
    }

    public bool IsLeverage
    {
        get { return _isLeverage; }
        set
        {
            if (_isLeverage != value)
            {
                _isLeverage = value;
                picLeverage.Image = _isLeverage ? Properties.Resources._20_Yes_Leverage : Properties.Resources._20_No_Leverage;
            }
        }
    }

    public bool IsLocked
    {
        get { return _isLocked; }
        set
        {
            if (_isLocked != value)
            {
                _isLocked = value;
                picUnLocked.Image = _isLocked ? Properties.Resources._20_Locked : Properties.Resources._20_Unlocked;
            }
        }
    }

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            cmbTicketId = new RadDropDownList();
            cmbPMCode = new RadDropDownList();
            radLabel1 = new RadLabel();
            radLabel2 = new RadLabel();
            cmbSingleType = new RadDropDownList();
            radLabel3 = new RadLabel();
            cmbPostedBy = new RadDropDownList();
            radLabel4 = new RadLabel();
            cmbOneRIC = new RadDropDownList();
            radLabel5 = new RadLabel();
            cmbComplexType = new RadDropDownList();
            txtComplexType = new RadTextBox();
            radLabel6 = new RadLabel();
            cmbRIC = new RadDropDownList();
            radLabel8 = new RadLabel();
            radLabel9 = new RadLabel();
            radLabel10 = new RadLabel();
            picSide = new PictureBox();
            radLabel7 = new RadLabel();
            picOpCIStatus = new PictureBox();
            picLeverage = new PictureBox();
            radLabel11 = new RadLabel();
            radLabel12 = new RadLabel();
            txtSuitability = new RadTextBox();
            txtSelttleDate = new Trading.Forms.SearchTextBox();
            txtTradeDate = new Trading.Forms.SearchTextBox();
            btnAdd = new RadButton();
            txtPath = new RadTextBox();
            lblRICName = new RadLabel();
            radLabel14 = new RadLabel();
            btnSelectPath = new RadButton();
            btnUploadFile = new RadButton();
            grdInstruments = new RadGridView();
            picUnLocked = new PictureBox();
            radLabel13 = new RadLabel();
            btnSave = new RadButton();
            btnCancel = new RadButton();
            lblUnLocked = new RadLabel();
            txtComplianceReview = new RadTextBox();
            radLabel15 = new RadLabel();
            radLabel16 = new RadLabel();
            cmbStatus = new RadDropDownList();
            ((System.ComponentModel.ISupportInitialize)cmbTicketId).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbPMCode).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbSingleType).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbPostedBy).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbOneRIC).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbComplexType).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtComplexType).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbRIC).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel10).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picSide).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picOpCIStatus).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picLeverage).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel11).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel12).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtSuitability).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtSelttleDate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtTradeDate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnAdd).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPath).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblRICName).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel14).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnSelectPath).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnUploadFile).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grdInstruments).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grdInstruments.MasterTemplate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picUnLocked).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel13).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnSave).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnCancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblUnLocked).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtComplianceReview).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel15).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radLabel16).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbStatus).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // cmbTicketId
            // 
            cmbTicketId.AutoSize = false;
            cmbTicketId.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            cmbTicketId.Location = new System.Drawing.Point(55, 31);
            cmbTicketId.Name = "cmbTicketId";
            cmbTicketId.NullText = "All Currencies";
            cmbTicketId.Size = new System.Drawing.Size(151, 24);
            cmbTicketId.TabIndex = 19;
            cmbTicketId.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbPMCode
            // 
            cmbPMCode.AutoSize = false;
            cmbPMCode.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            cmbPMCode.Location = new System.Drawing.Point(37, 97);
            cmbPMCode.Name = "cmbPMCode";
            cmbPMCode.NullText = "All Currencies";
            cmbPMCode.Size = new System.Drawing.Size(171, 24);
            cmbPMCode.TabIndex = 20;
            cmbPMCode.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel1
            // 
            radLabel1.Location = new System.Drawing.Point(37, 73);
            radLabel1.Name = "radLabel1";
            radLabel1.Size = new System.Drawing.Size(52, 18);
            radLabel1.TabIndex = 25;
            radLabel1.Text = "PM Code";
            radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel2
            // 
            radLabel2.Location = new System.Drawing.Point(37, 127);
            radLabel2.Name = "radLabel2";
            radLabel2.Size = new System.Drawing.Size(64, 18);
            radLabel2.TabIndex = 27;
            radLabel2.Text = "Single Type";
            radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbSingleType
            // 
            cmbSingleType.AutoSize = false;
            cmbSingleType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            cmbSingleType.Location = new System.Drawing.Point(37, 151);
            cmbSingleType.Name = "cmbSingleType";
            cmbSingleType.NullText = "All Currencies";
            cmbSingleType.Size = new System.Drawing.Size(171, 24);
            cmbSingleType.TabIndex = 26;
            cmbSingleType.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel3
            // 
            radLabel3.Location = new System.Drawing.Point(222, 73);
            radLabel3.Name = "radLabel3";
            radLabel3.Size = new System.Drawing.Size(55, 18);
            radLabel3.TabIndex = 29;
            radLabel3.Text = "Posted By";
            radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbPostedBy
            // 
            cmbPostedBy.AutoSize = false;
            cmbPostedBy.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            cmbPostedBy.Location = new System.Drawing.Point(222, 97);
            cmbPostedBy.Name = "cmbPostedBy";
            cmbPostedBy.NullText = "All Currencies";
            cmbPostedBy.Size = new System.Drawing.Size(171, 24);
            cmbPostedBy.TabIndex = 28;
            cmbPostedBy.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel4
            // 
            radLabel4.Location = new System.Drawing.Point(222, 127);
            radLabel4.Name = "radLabel4";
            radLabel4.Size = new System.Drawing.Size(56, 18);
            radLabel4.TabIndex = 31;
            radLabel4.Text = "Select RIC";
            radLabel4.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbOneRIC
            // 
            cmbOneRIC.AutoSize = false;
            cmbOneRIC.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            cmbOneRIC.Location = new System.Drawing.Point(222, 151);
            cmbOneRIC.Name = "cmbOneRIC";
            cmbOneRIC.NullText = "All Currencies";
            cmbOneRIC.Size = new System.Drawing.Size(171, 24);
            cmbOneRIC.TabIndex = 30;
            cmbOneRIC.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel5
            // 
            radLabel5.Location = new System.Drawing.Point(399, 127);
            radLabel5.Name = "radLabel5";
            radLabel5.Size = new System.Drawing.Size(77, 18);
            radLabel5.TabIndex = 33;
            radLabel5.Text = "Complex Type";
            radLabel5.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbComplexType
            // 
            cmbComplexType.AutoSize = false;
            cmbComplexType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            cmbComplexType.Location = new System.Drawing.Point(399, 151);
            cmbComplexType.Name = "cmbComplexType";
            cmbComplexType.NullText = "All Currencies";
            cmbComplexType.Size = new System.Drawing.Size(171, 24);
            cmbComplexType.TabIndex = 32;
            cmbComplexType.ThemeName = "VisualStudio2012Dark";
            // 
            // txtComplexType
            // 
            txtComplexType.Location = new System.Drawing.Point(575, 150);
            txtComplexType.Name = "txtComplexType";
            txtComplexType.Size = new System.Drawing.Size(383, 20);
            txtComplexType.TabIndex = 34;
            txtComplexType.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel6
            // 
            radLabel6.Location = new System.Drawing.Point(576, 126);
            radLabel6.Name = "radLabel6";
            radLabel6.Size = new System.Drawing.Size(77, 18);
            radLabel6.TabIndex = 35;
            radLabel6.Text = "Complex Type";
            radLabel6.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbRIC
            // 
            cmbRIC.AutoSize = false;
            cmbRIC.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            cmbRIC.Location = new System.Drawing.Point(968, 150);
            cmbRIC.Name = "cmbRIC";
            cmbRIC.NullText = "All Currencies";
            cmbRIC.Size = new System.Drawing.Size(171, 24);
            cmbRIC.TabIndex = 36;
            cmbRIC.ThemeName = "VisualStudio2012Dark";
            cmbRIC.SelectedIndexChanged += cmbRIC_SelectedIndexChanged;
            // 
            // radLabel8
            // 
            radLabel8.Location = new System.Drawing.Point(399, 73);
            radLabel8.Name = "radLabel8";
            radLabel8.Size = new System.Drawing.Size(61, 18);
            radLabel8.TabIndex = 39;
            radLabel8.Text = "Trade Date";
            radLabel8.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel9
            // 
            radLabel9.Location = new System.Drawing.Point(576, 73);
            radLabel9.Name = "radLabel9";
            radLabel9.Size = new System.Drawing.Size(61, 18);
            radLabel9.TabIndex = 41;
            radLabel9.Text = "Settle Date";
            radLabel9.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel10
            // 
            radLabel10.Location = new System.Drawing.Point(968, 126);
            radLabel10.Name = "radLabel10";
            radLabel10.Size = new System.Drawing.Size(56, 18);
            radLabel10.TabIndex = 42;
            radLabel10.Text = "Select RIC";
            radLabel10.ThemeName = "VisualStudio2012Dark";
            // 
            // picSide
            // 
            picSide.Image = Properties.Resources.buy_side;
            picSide.Location = new System.Drawing.Point(762, 96);
            picSide.Name = "picSide";
            picSide.Size = new System.Drawing.Size(22, 21);
            picSide.SizeMode = PictureBoxSizeMode.AutoSize;
            picSide.TabIndex = 43;
            picSide.TabStop = false;
            picSide.Click += picSide_Click;
            // 
            // radLabel7
            // 
            radLabel7.Location = new System.Drawing.Point(753, 73);
            radLabel7.Name = "radLabel7";
            radLabel7.Size = new System.Drawing.Size(28, 18);
            radLabel7.TabIndex = 44;
            radLabel7.Text = "Side";
            radLabel7.ThemeName = "VisualStudio2012Dark";
            // 
            // picOpCIStatus
            // 
            picOpCIStatus.Image = Properties.Resources._20_Open_Ticket;
            picOpCIStatus.Location = new System.Drawing.Point(793, 96);
            picOpCIStatus.Name = "picOpCIStatus";
            picOpCIStatus.Size = new System.Drawing.Size(75, 25);
            picOpCIStatus.SizeMode = PictureBoxSizeMode.AutoSize;
            picOpCIStatus.TabIndex = 45;
            picOpCIStatus.TabStop = false;
            picOpCIStatus.Click += picOpCIStatus_Click;
            // 
            // picLeverage
            // 
            picLeverage.Image = Properties.Resources._20_No_Leverage;
            picLeverage.Location = new System.Drawing.Point(874, 95);
            picLeverage.Name = "picLeverage";
            picLeverage.Size = new System.Drawing.Size(40, 25);
            picLeverage.SizeMode = PictureBoxSizeMode.AutoSize;
            picLeverage.TabIndex = 46;
            picLeverage.TabStop = false;
            picLeverage.Click += picLeverage_Click;
            // 
            // radLabel11
            // 
            radLabel11.Location = new System.Drawing.Point(787, 73);
            radLabel11.Name = "radLabel11";
            radLabel11.Size = new System.Drawing.Size(65, 18);
            radLabel11.TabIndex = 48;
            radLabel11.Text = "OpCI Status";
            radLabel11.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel12
            // 
            radLabel12.Location = new System.Drawing.Point(874, 73);
            radLabel12.Name = "radLabel12";
            radLabel12.Size = new System.Drawing.Size(51, 18);
            radLabel12.TabIndex = 49;
            radLabel12.Text = "Leverage";
            radLabel12.ThemeName = "VisualStudio2012Dark";
            // 
            // txtSuitability
            // 
            txtSuitability.AutoSize = false;
            txtSuitability.Location = new System.Drawing.Point(85, 228);
            txtSuitability.Multiline = true;
            txtSuitability.Name = "txtSuitability";
            txtSuitability.Size = new System.Drawing.Size(542, 398);
            txtSuitability.TabIndex = 35;
            txtSuitability.ThemeName = "VisualStudio2012Dark";
            // 
            // txtSelttleDate
            // 
            txtSelttleDate.Location = new System.Drawing.Point(576, 97);
            txtSelttleDate.Name = "txtSelttleDate";
            txtSelttleDate.Size = new System.Drawing.Size(171, 20);
            txtSelttleDate.TabIndex = 40;
            txtSelttleDate.ThemeName = "VisualStudio2012Dark";
            txtSelttleDate.Search += txtSelttleDate_Search;
            // 
            // txtTradeDate
            // 
            txtTradeDate.Location = new System.Drawing.Point(399, 97);
            txtTradeDate.Name = "txtTradeDate";
            txtTradeDate.Size = new System.Drawing.Size(171, 20);
            txtTradeDate.TabIndex = 38;
            txtTradeDate.ThemeName = "VisualStudio2012Dark";
            txtTradeDate.Search += txtTradeDate_Search;
            // 
            // btnAdd
            // 
            btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAdd.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            btnAdd.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnAdd.Location = new System.Drawing.Point(1145, 148);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(51, 24);
            btnAdd.TabIndex = 50;
            btnAdd.Text = "ADD";
            btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnAdd.ThemeName = "VisualStudio2012Dark";
            btnAdd.Click += btnAdd_Click;
            // 
            // txtPath
            // 
            txtPath.Location = new System.Drawing.Point(722, 219);
            txtPath.Name = "txtPath";
            txtPath.Size = new System.Drawing.Size(383, 20);
            txtPath.TabIndex = 51;
            txtPath.ThemeName = "VisualStudio2012Dark";
            // 
            // lblRICName
            // 
            lblRICName.Location = new System.Drawing.Point(968, 180);
            lblRICName.Name = "lblRICName";
            lblRICName.Size = new System.Drawing.Size(67, 18);
            lblRICName.TabIndex = 52;
            lblRICName.Text = "name of RIC";
            lblRICName.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel14
            // 
            radLabel14.Location = new System.Drawing.Point(649, 220);
            radLabel14.Name = "radLabel14";
            radLabel14.Size = new System.Drawing.Size(62, 18);
            radLabel14.TabIndex = 53;
            radLabel14.Text = "File Upload";
            radLabel14.ThemeName = "VisualStudio2012Dark";
            // 
            // btnSelectPath
            // 
            btnSelectPath.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSelectPath.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            btnSelectPath.Image = Properties.Resources.folder;
            btnSelectPath.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnSelectPath.Location = new System.Drawing.Point(1111, 220);
            btnSelectPath.Name = "btnSelectPath";
            btnSelectPath.Size = new System.Drawing.Size(32, 23);
            btnSelectPath.TabIndex = 54;
            btnSelectPath.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnSelectPath.ThemeName = "VisualStudio2012Dark";
            btnSelectPath.Click += btnSelectPath_Click;
            // 
            // btnUploadFile
            // 
            btnUploadFile.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            btnUploadFile.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnUploadFile.Location = new System.Drawing.Point(722, 249);
            btnUploadFile.Name = "btnUploadFile";
            btnUploadFile.Size = new System.Drawing.Size(91, 24);
            btnUploadFile.TabIndex = 55;
            btnUploadFile.Text = "Upload File";
            btnUploadFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnUploadFile.ThemeName = "VisualStudio2012Dark";
            btnUploadFile.Click += btnUploadFile_Click;
            // 
            // grdInstruments
            // 
            grdInstruments.Location = new System.Drawing.Point(722, 279);
            // 
            // 
            // 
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
            grdInstruments.ShowGroupPanelScrollbars = false;
            grdInstruments.ShowGroupPanel = false;
            grdInstruments.ShowRowErrors = false;
            grdInstruments.Size = new System.Drawing.Size(464, 256);
            grdInstruments.TabIndex = 56;
            grdInstruments.ThemeName = "VisualStudio2012Dark";
            // 
            // picUnLocked
            // 
            picUnLocked.Image = Properties.Resources._20_Unlocked;
            picUnLocked.Location = new System.Drawing.Point(233, 30);
            picUnLocked.Name = "picUnLocked";
            picUnLocked.Size = new System.Drawing.Size(100, 25);
            picUnLocked.SizeMode = PictureBoxSizeMode.AutoSize;
            picUnLocked.TabIndex = 57;
            picUnLocked.TabStop = false;
            picUnLocked.Click += picUnLocked_Click;
            // 
            // radLabel13
            // 
            radLabel13.Location = new System.Drawing.Point(17, 228);
            radLabel13.Name = "radLabel13";
            radLabel13.Size = new System.Drawing.Size(51, 32);
            radLabel13.TabIndex = 58;
            radLabel13.Text = "<html><p>KYP/KYC </p><p>Suitability</p></html>";
            radLabel13.ThemeName = "VisualStudio2012Dark";
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSave.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            btnSave.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnSave.Location = new System.Drawing.Point(1057, 38);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(71, 24);
            btnSave.TabIndex = 98;
            btnSave.Text = "Save";
            btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnSave.ThemeName = "VisualStudio2012Dark";
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            btnCancel.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnCancel.Location = new System.Drawing.Point(1145, 38);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(71, 24);
            btnCancel.TabIndex = 99;
            btnCancel.Text = "Cancel";
            btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            btnCancel.ThemeName = "VisualStudio2012Dark";
            // 
            // lblUnLocked
            // 
            lblUnLocked.Location = new System.Drawing.Point(339, 38);
            lblUnLocked.Name = "lblUnLocked";
            lblUnLocked.Size = new System.Drawing.Size(12, 18);
            lblUnLocked.TabIndex = 100;
            lblUnLocked.Text = "  ";
            lblUnLocked.ThemeName = "VisualStudio2012Dark";
            // 
            // txtComplianceReview
            // 
            txtComplianceReview.AutoSize = false;
            txtComplianceReview.Location = new System.Drawing.Point(85, 646);
            txtComplianceReview.Multiline = true;
            txtComplianceReview.Name = "txtComplianceReview";
            txtComplianceReview.Size = new System.Drawing.Size(1111, 176);
            txtComplianceReview.TabIndex = 101;
            txtComplianceReview.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel15
            // 
            radLabel15.Location = new System.Drawing.Point(17, 646);
            radLabel15.Name = "radLabel15";
            radLabel15.Size = new System.Drawing.Size(61, 32);
            radLabel15.TabIndex = 102;
            radLabel15.Text = "<html><p>Compliance</p><p>Review</p></html>";
            radLabel15.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel16
            // 
            radLabel16.Location = new System.Drawing.Point(934, 72);
            radLabel16.Name = "radLabel16";
            radLabel16.Size = new System.Drawing.Size(37, 18);
            radLabel16.TabIndex = 104;
            radLabel16.Text = "Status";
            radLabel16.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbStatus
            // 
            cmbStatus.AutoSize = false;
            cmbStatus.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Text = "Executed";
            radListDataItem2.Text = "WIP";
            radListDataItem3.Text = "Aborted";
            cmbStatus.Items.Add(radListDataItem1);
            cmbStatus.Items.Add(radListDataItem2);
            cmbStatus.Items.Add(radListDataItem3);
            cmbStatus.Location = new System.Drawing.Point(934, 96);
            cmbStatus.Name = "cmbStatus";
            cmbStatus.NullText = "All Currencies";
            cmbStatus.Size = new System.Drawing.Size(171, 24);
            cmbStatus.TabIndex = 103;
            cmbStatus.ThemeName = "VisualStudio2012Dark";
            // 
            // TradeTicket
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1237, 981);
            Controls.Add(radLabel16);
            Controls.Add(cmbStatus);
            Controls.Add(radLabel15);
            Controls.Add(txtComplianceReview);
            Controls.Add(lblUnLocked);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(radLabel13);
            Controls.Add(picUnLocked);
            Controls.Add(grdInstruments);
            Controls.Add(btnUploadFile);
            Controls.Add(btnSelectPath);
            Controls.Add(radLabel14);
            Controls.Add(lblRICName);
            Controls.Add(txtPath);
            Controls.Add(btnAdd);
            Controls.Add(txtSuitability);
            Controls.Add(radLabel12);
            Controls.Add(radLabel11);
            Controls.Add(picLeverage);
            Controls.Add(picOpCIStatus);
            Controls.Add(radLabel7);
            Controls.Add(picSide);
            Controls.Add(radLabel10);
            Controls.Add(radLabel9);
            Controls.Add(txtSelttleDate);
            Controls.Add(radLabel8);
            Controls.Add(txtTradeDate);
            Controls.Add(cmbRIC);
            Controls.Add(radLabel6);
            Controls.Add(txtComplexType);
            Controls.Add(radLabel5);
            Controls.Add(cmbComplexType);
            Controls.Add(radLabel4);
            Controls.Add(cmbOneRIC);
            Controls.Add(radLabel3);
            Controls.Add(cmbPostedBy);
            Controls.Add(radLabel2);
            Controls.Add(cmbSingleType);
            Controls.Add(radLabel1);
            Controls.Add(cmbPMCode);
            Controls.Add(cmbTicketId);
            Name = "TradeTicket";
            RootElement.ApplyShapeToControl = true;
            Text = "TradeTicket";
            ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)cmbTicketId).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbPMCode).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel1).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel2).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbSingleType).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel3).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbPostedBy).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel4).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbOneRIC).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel5).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbComplexType).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtComplexType).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel6).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbRIC).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel8).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel9).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel10).EndInit();
            ((System.ComponentModel.ISupportInitialize)picSide).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel7).EndInit();
            ((System.ComponentModel.ISupportInitialize)picOpCIStatus).EndInit();
            ((System.ComponentModel.ISupportInitialize)picLeverage).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel11).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel12).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtSuitability).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtSelttleDate).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtTradeDate).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnAdd).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPath).EndInit();
            ((System.ComponentModel.ISupportInitialize)lblRICName).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel14).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnSelectPath).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnUploadFile).EndInit();
            ((System.ComponentModel.ISupportInitialize)grdInstruments.MasterTemplate).EndInit();
            ((System.ComponentModel.ISupportInitialize)grdInstruments).EndInit();
            ((System.ComponentModel.ISupportInitialize)picUnLocked).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel13).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnSave).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnCancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)lblUnLocked).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtComplianceReview).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel15).EndInit();
            ((System.ComponentModel.ISupportInitialize)radLabel16).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbStatus).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
    }

    #endregion
}
