namespace M4.M4Components.Portfolio_Panel.Helpers
{
    partial class TradeTicketAllocation
    {
        private global::System.ComponentModel.IContainer components = null;

        private global::Telerik.WinControls.UI.RadGridView grdInstruments;
        private global::Telerik.WinControls.UI.GridViewImageColumn _clmnImage;
        private global::Telerik.WinControls.UI.GridViewTextBoxColumn _clmnPortfolio;
        private global::Telerik.WinControls.UI.GridViewTextBoxColumn _clmnAccount;
        private global::Telerik.WinControls.UI.GridViewTextBoxColumn _clmnCustodialAccount;
        private global::Telerik.WinControls.UI.GridViewTextBoxColumn _clmnRIC;
        private global::Telerik.WinControls.UI.GridViewTextBoxColumn _clmnTradeType;
        private global::Telerik.WinControls.UI.GridViewTextBoxColumn _clmnBroker;
        private global::Telerik.WinControls.UI.GridViewTextBoxColumn _clmnOrderType;
        private global::Telerik.WinControls.UI.GridViewDateTimeColumn _clmnTradeDate;
        private global::Telerik.WinControls.UI.GridViewDateTimeColumn _clmnSettleDate;
        private global::Telerik.WinControls.UI.GridViewTextBoxColumn _clmnInterface;
        private global::Telerik.WinControls.UI.GridViewDecimalColumn _clmnQuantity;
        private global::Telerik.WinControls.UI.GridViewDecimalColumn _clmnPrice;
        private global::Telerik.WinControls.UI.GridViewDecimalColumn _clmnAmount;
        private global::Telerik.WinControls.UI.GridViewDecimalColumn _clmnCommission;
        private global::Telerik.WinControls.UI.GridViewCommandColumn _clmnDeleteRow;


        private global::Telerik.WinControls.UI.RadDropDownList cmbTicketId;
        private global::Telerik.WinControls.UI.RadLabel lblTradeDate;
        private global::Telerik.WinControls.UI.RadLabel lblSettleDate;
        private global::Telerik.WinControls.UI.RadLabel radLabel1;
        private global::Telerik.WinControls.UI.RadCheckBox chkbxDataBase;
        private global::Telerik.WinControls.UI.RadCheckBox chkbxPMSAPI;
        private global::Telerik.WinControls.UI.RadCheckBox chkbxAllocateFile;
        private global::Telerik.WinControls.UI.RadDropDownList cmbAllocateFile;
        private global::Telerik.WinControls.UI.RadCheckBox chkbxTradeDeskFile;
        private global::Telerik.WinControls.UI.RadDropDownList cmbTradeDeskFile;
        private global::Telerik.WinControls.UI.RadButton btnAllocate;
        private global::Telerik.WinControls.UI.RadDropDownList cmbRIC;
        private global::Telerik.WinControls.UI.RadLabel radLabel2;
        internal global::Telerik.WinControls.UI.RadLabel radLabel7;
        private global::System.Windows.Forms.PictureBox picSide;
        private global::Telerik.WinControls.UI.RadLabel radLabel3;
        private global::Telerik.WinControls.UI.RadDropDownList cmbTradeType;
        private global::Telerik.WinControls.UI.RadLabel radLabel4;
        private global::Telerik.WinControls.UI.RadDropDownList cmbBroker;
        private global::Telerik.WinControls.UI.RadLabel radLabel5;
        private global::Telerik.WinControls.UI.RadDropDownList cmbAllocationPriceType;
        internal global::Telerik.WinControls.UI.RadLabel radLabel6;
        private global::Telerik.WinControls.UI.RadSpinEditor numAllocationPrice;
        private global::Telerik.WinControls.UI.RadLabel radLabel8;
        private global::Telerik.WinControls.UI.RadDropDownList cmbAllocationFileSelect;
        private global::Telerik.WinControls.UI.RadDropDownList cmbOrderType;
        private global::Telerik.WinControls.UI.RadLabel radLabel9;
        internal global::Telerik.WinControls.UI.RadLabel radLabel10;
        private global::Telerik.WinControls.UI.RadSpinEditor numTotalSize;
        private global::Telerik.WinControls.UI.RadLabel radLabel11;
        private global::Telerik.WinControls.UI.RadDropDownList cmbInterface;
        private global::Telerik.WinControls.UI.RadButton btnFullTalnetorCheck;
        private global::Telerik.WinControls.UI.RadLabel radLabel12;
        private global::Telerik.WinControls.UI.RadDropDownList cmbTemplates;
        private global::Telerik.WinControls.UI.RadLabel radLabel13;
        private global::Telerik.WinControls.UI.RadDropDownList cmbFiles;
        private global::Telerik.WinControls.UI.RadButton btnAllocationTemplates;


        public bool IsBuyOrder
        {
            get
            {
                return _isBuyOrder;
            }

            set
            {
                if(_isBuyOrder != value)
                {
                    _isBuyOrder = value;
                    picSide.Image = _isBuyOrder ? global::M4.Properties.Resources.buy_side : global::M4.Properties.Resources.sell_side;
                    cmbTradeType.Items.Clear();
                    if(_isBuyOrder)
                    {
                        cmbTradeType.Items.Add("Buy");
                        cmbTradeType.Items.Add("Buy Close");
                    }
                    else
                    {
                        cmbTradeType.Items.Add("Sell");
                        cmbTradeType.Items.Add("Sell Short");

                    }
                }
            }
        }

        private bool _isBuyOrder = true;

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Designer

        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem6 = new Telerik.WinControls.UI.RadListDataItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TradeTicketAllocation));
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            this.cmbTicketId = new Telerik.WinControls.UI.RadDropDownList();
            this.lblTradeDate = new Telerik.WinControls.UI.RadLabel();
            this.lblSettleDate = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxDataBase = new Telerik.WinControls.UI.RadCheckBox();
            this.chkbxPMSAPI = new Telerik.WinControls.UI.RadCheckBox();
            this.chkbxAllocateFile = new Telerik.WinControls.UI.RadCheckBox();
            this.cmbAllocateFile = new Telerik.WinControls.UI.RadDropDownList();
            this.chkbxTradeDeskFile = new Telerik.WinControls.UI.RadCheckBox();
            this.cmbTradeDeskFile = new Telerik.WinControls.UI.RadDropDownList();
            this.btnAllocate = new Telerik.WinControls.UI.RadButton();
            this.cmbRIC = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.picSide = new System.Windows.Forms.PictureBox();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.cmbTradeType = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.cmbBroker = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.cmbAllocationPriceType = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.numAllocationPrice = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.cmbAllocationFileSelect = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.cmbOrderType = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.numTotalSize = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
            this.cmbInterface = new Telerik.WinControls.UI.RadDropDownList();
            this.btnFullTalnetorCheck = new Telerik.WinControls.UI.RadButton();
            this.radLabel12 = new Telerik.WinControls.UI.RadLabel();
            this.cmbTemplates = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel13 = new Telerik.WinControls.UI.RadLabel();
            this.cmbFiles = new Telerik.WinControls.UI.RadDropDownList();
            this.btnAllocationTemplates = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTicketId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTradeDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSettleDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxDataBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxPMSAPI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxAllocateFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAllocateFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxTradeDeskFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTradeDeskFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAllocate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRIC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTradeType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBroker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAllocationPriceType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAllocationPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAllocationFileSelect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrderType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInterface)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFullTalnetorCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAllocationTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInstruments.Location = new System.Drawing.Point(206, 152);

            this.grdInstruments.MasterTemplate.AllowAddNewRow = false;
            this.grdInstruments.MasterTemplate.AllowCellContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowColumnChooser = false;
            this.grdInstruments.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowDeleteRow = false;
            this.grdInstruments.MasterTemplate.AllowDragToGroup = false;
            this.grdInstruments.MasterTemplate.AutoGenerateColumns = false;
            this.grdInstruments.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdInstruments.MasterTemplate.EnableGrouping = false;
            this.grdInstruments.MasterTemplate.ShowRowHeaderColumn = false;
            this.grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdInstruments.Name = "grdInstruments";
            this.grdInstruments.ShowCellErrors = false;
            this.grdInstruments.ShowGroupPanel = false;
            this.grdInstruments.ShowGroupPanelScrollbars = false;
            this.grdInstruments.ShowRowErrors = false;
            this.grdInstruments.Size = new System.Drawing.Size(1177, 540);
            this.grdInstruments.TabIndex = 1;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbTicketId
            // 
            this.cmbTicketId.AutoSize = false;
            this.cmbTicketId.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbTicketId.Location = new System.Drawing.Point(12, 12);
            this.cmbTicketId.Name = "cmbTicketId";
            this.cmbTicketId.NullText = "All Currencies";
            this.cmbTicketId.Size = new System.Drawing.Size(154, 24);
            this.cmbTicketId.TabIndex = 9;
            this.cmbTicketId.ThemeName = "VisualStudio2012Dark";
            // 
            // lblTradeDate
            // 
            this.lblTradeDate.Location = new System.Drawing.Point(12, 53);
            this.lblTradeDate.Name = "lblTradeDate";
            this.lblTradeDate.Size = new System.Drawing.Size(61, 18);
            this.lblTradeDate.TabIndex = 24;
            this.lblTradeDate.Text = "Trade Date";
            this.lblTradeDate.ThemeName = "VisualStudio2012Dark";
            // 
            // lblSettleDate
            // 
            this.lblSettleDate.Location = new System.Drawing.Point(12, 77);
            this.lblSettleDate.Name = "lblSettleDate";
            this.lblSettleDate.Size = new System.Drawing.Size(61, 18);
            this.lblSettleDate.TabIndex = 25;
            this.lblSettleDate.Text = "Settle Date";
            this.lblSettleDate.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel1
            // 
            this.radLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.radLabel1.Location = new System.Drawing.Point(12, 112);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(131, 18);
            this.radLabel1.TabIndex = 26;
            this.radLabel1.Text = "Post Mehod(s)                 ";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxDataBase
            // 
            this.chkbxDataBase.Location = new System.Drawing.Point(12, 136);
            this.chkbxDataBase.Name = "chkbxDataBase";
            this.chkbxDataBase.Size = new System.Drawing.Size(108, 18);
            this.chkbxDataBase.TabIndex = 27;
            this.chkbxDataBase.Text = "Save To DataBase";
            this.chkbxDataBase.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxPMSAPI
            // 
            this.chkbxPMSAPI.Location = new System.Drawing.Point(12, 160);
            this.chkbxPMSAPI.Name = "chkbxPMSAPI";
            this.chkbxPMSAPI.Size = new System.Drawing.Size(104, 18);
            this.chkbxPMSAPI.TabIndex = 28;
            this.chkbxPMSAPI.Text = "Save To PMS API";
            this.chkbxPMSAPI.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxAllocateFile
            // 
            this.chkbxAllocateFile.Location = new System.Drawing.Point(12, 184);
            this.chkbxAllocateFile.Name = "chkbxAllocateFile";
            this.chkbxAllocateFile.Size = new System.Drawing.Size(108, 18);
            this.chkbxAllocateFile.TabIndex = 29;
            this.chkbxAllocateFile.Text = "FCC uAllocate file";
            this.chkbxAllocateFile.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbAllocateFile
            // 
            this.cmbAllocateFile.AutoSize = false;
            this.cmbAllocateFile.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbAllocateFile.Location = new System.Drawing.Point(32, 208);
            this.cmbAllocateFile.Name = "cmbAllocateFile";
            this.cmbAllocateFile.NullText = "All Currencies";
            this.cmbAllocateFile.Size = new System.Drawing.Size(144, 24);
            this.cmbAllocateFile.TabIndex = 30;
            this.cmbAllocateFile.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxTradeDeskFile
            // 
            this.chkbxTradeDeskFile.Location = new System.Drawing.Point(12, 238);
            this.chkbxTradeDeskFile.Name = "chkbxTradeDeskFile";
            this.chkbxTradeDeskFile.Size = new System.Drawing.Size(117, 18);
            this.chkbxTradeDeskFile.TabIndex = 31;
            this.chkbxTradeDeskFile.Text = "FCC Trade Desk file";
            this.chkbxTradeDeskFile.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbTradeDeskFile
            // 
            this.cmbTradeDeskFile.AutoSize = false;
            this.cmbTradeDeskFile.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbTradeDeskFile.Location = new System.Drawing.Point(32, 262);
            this.cmbTradeDeskFile.Name = "cmbTradeDeskFile";
            this.cmbTradeDeskFile.NullText = "All Currencies";
            this.cmbTradeDeskFile.Size = new System.Drawing.Size(144, 24);
            this.cmbTradeDeskFile.TabIndex = 32;
            this.cmbTradeDeskFile.ThemeName = "VisualStudio2012Dark";
            // 
            // btnAllocate
            // 
            this.btnAllocate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(153)))), ((int)(((byte)(102)))));
            this.btnAllocate.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnAllocate.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAllocate.Location = new System.Drawing.Point(12, 304);
            this.btnAllocate.Name = "btnAllocate";
            this.btnAllocate.Size = new System.Drawing.Size(164, 35);
            this.btnAllocate.TabIndex = 33;
            this.btnAllocate.Text = "Allocate";
            this.btnAllocate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAllocate.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbRIC
            // 
            this.cmbRIC.AutoSize = false;
            this.cmbRIC.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbRIC.Location = new System.Drawing.Point(206, 71);
            this.cmbRIC.Name = "cmbRIC";
            this.cmbRIC.NullText = "All Currencies";
            this.cmbRIC.Size = new System.Drawing.Size(140, 24);
            this.cmbRIC.TabIndex = 106;
            this.cmbRIC.ThemeName = "VisualStudio2012Dark";
            this.cmbRIC.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbRIC_SelectedIndexChanged);
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(206, 47);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(23, 18);
            this.radLabel2.TabIndex = 107;
            this.radLabel2.Text = "RIC";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel7
            // 
            this.radLabel7.Location = new System.Drawing.Point(350, 47);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(28, 18);
            this.radLabel7.TabIndex = 109;
            this.radLabel7.Text = "Side";
            this.radLabel7.ThemeName = "VisualStudio2012Dark";
            // 
            // picSide
            // 

            this.picSide.Image = global::M4.Properties.Resources.buy_side;
            this.picSide.Location = new System.Drawing.Point(356, 71);
            this.picSide.Name = "picSide";
            this.picSide.Size = new System.Drawing.Size(22, 21);
            this.picSide.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picSide.TabIndex = 108;
            this.picSide.TabStop = false;
            this.picSide.Click += new System.EventHandler(this.picSide_Click);
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(384, 47);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(62, 18);
            this.radLabel3.TabIndex = 111;
            this.radLabel3.Text = "Trade Type";
            this.radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbTradeType
            // 
            this.cmbTradeType.AutoSize = false;
            this.cmbTradeType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbTradeType.Location = new System.Drawing.Point(384, 71);
            this.cmbTradeType.Name = "cmbTradeType";
            this.cmbTradeType.NullText = "All Currencies";
            this.cmbTradeType.Size = new System.Drawing.Size(105, 24);
            this.cmbTradeType.TabIndex = 110;
            this.cmbTradeType.ThemeName = "VisualStudio2012Dark";
            this.cmbTradeType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbTradeType_SelectedIndexChanged);
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(603, 47);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(39, 18);
            this.radLabel4.TabIndex = 113;
            this.radLabel4.Text = "Broker";
            this.radLabel4.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbBroker
            // 
            this.cmbBroker.AutoSize = false;
            this.cmbBroker.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbBroker.Location = new System.Drawing.Point(603, 71);
            this.cmbBroker.Name = "cmbBroker";
            this.cmbBroker.NullText = "All Currencies";
            this.cmbBroker.Size = new System.Drawing.Size(112, 24);
            this.cmbBroker.TabIndex = 112;
            this.cmbBroker.ThemeName = "VisualStudio2012Dark";
            this.cmbBroker.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbBroker_SelectedIndexChanged);
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(843, 47);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(111, 18);
            this.radLabel5.TabIndex = 115;
            this.radLabel5.Text = "Allocation Price Type";
            this.radLabel5.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbAllocationPriceType
            // 
            this.cmbAllocationPriceType.AutoSize = false;
            this.cmbAllocationPriceType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Text = "Weighted Average Price";
            radListDataItem2.Text = "Average Price";
            radListDataItem3.Text = "User-Specified";
            this.cmbAllocationPriceType.Items.Add(radListDataItem1);
            this.cmbAllocationPriceType.Items.Add(radListDataItem2);
            this.cmbAllocationPriceType.Items.Add(radListDataItem3);
            this.cmbAllocationPriceType.Location = new System.Drawing.Point(843, 70);
            this.cmbAllocationPriceType.Name = "cmbAllocationPriceType";
            this.cmbAllocationPriceType.NullText = "All Currencies";
            this.cmbAllocationPriceType.Size = new System.Drawing.Size(111, 24);
            this.cmbAllocationPriceType.TabIndex = 114;
            this.cmbAllocationPriceType.ThemeName = "VisualStudio2012Dark";
            this.cmbAllocationPriceType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbAllocationPriceType_SelectedIndexChanged);
            // 
            // radLabel6
            // 
            this.radLabel6.Location = new System.Drawing.Point(952, 47);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(84, 18);
            this.radLabel6.TabIndex = 119;
            this.radLabel6.Text = "Allocation Price";
            this.radLabel6.ThemeName = "VisualStudio2012Dark";
            // 
            // numAllocationPrice
            // 
            this.numAllocationPrice.DecimalPlaces = 5;
            this.numAllocationPrice.Location = new System.Drawing.Point(973, 70);
            this.numAllocationPrice.Name = "numAllocationPrice";
            this.numAllocationPrice.Size = new System.Drawing.Size(63, 20);
            this.numAllocationPrice.TabIndex = 118;
            this.numAllocationPrice.TabStop = false;
            this.numAllocationPrice.ThemeName = "VisualStudio2012Dark";
            this.numAllocationPrice.ValueChanged += new System.EventHandler(this.numAllocationPrice_ValueChanged);
            // 
            // radLabel8
            // 
            this.radLabel8.Location = new System.Drawing.Point(1042, 47);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(109, 18);
            this.radLabel8.TabIndex = 121;
            this.radLabel8.Text = "Allocation File Select";
            this.radLabel8.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbAllocationFileSelect
            // 
            this.cmbAllocationFileSelect.AutoSize = false;
            this.cmbAllocationFileSelect.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbAllocationFileSelect.Location = new System.Drawing.Point(1042, 71);
            this.cmbAllocationFileSelect.Name = "cmbAllocationFileSelect";
            this.cmbAllocationFileSelect.NullText = "All Currencies";
            this.cmbAllocationFileSelect.Size = new System.Drawing.Size(244, 24);
            this.cmbAllocationFileSelect.TabIndex = 120;
            this.cmbAllocationFileSelect.ThemeName = "VisualStudio2012Dark";
            this.cmbAllocationFileSelect.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbAllocationFileSelect_SelectedIndexChanged);
            // 
            // radLabel9
            // 
            this.radLabel9.Location = new System.Drawing.Point(493, 47);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.Size = new System.Drawing.Size(62, 18);
            this.radLabel9.TabIndex = 123;
            this.radLabel9.Text = "Order Type";
            this.radLabel9.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbOrderType
            // 
            this.cmbOrderType.AutoSize = false;
            this.cmbOrderType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem4.Text = "Market";
            radListDataItem5.Text = "Limit";
            radListDataItem6.Text = "Stop";
            this.cmbOrderType.Items.Add(radListDataItem4);
            this.cmbOrderType.Items.Add(radListDataItem5);
            this.cmbOrderType.Items.Add(radListDataItem6);
            this.cmbOrderType.Location = new System.Drawing.Point(493, 71);
            this.cmbOrderType.Name = "cmbOrderType";
            this.cmbOrderType.NullText = "All Currencies";
            this.cmbOrderType.Size = new System.Drawing.Size(105, 24);
            this.cmbOrderType.TabIndex = 122;
            this.cmbOrderType.ThemeName = "VisualStudio2012Dark";
            this.cmbOrderType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbOrderType_SelectedIndexChanged);
            // 
            // radLabel10
            // 
            this.radLabel10.Location = new System.Drawing.Point(1289, 50);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.Size = new System.Drawing.Size(54, 18);
            this.radLabel10.TabIndex = 124;
            this.radLabel10.Text = "Total Size";
            this.radLabel10.ThemeName = "VisualStudio2012Dark";
            // 
            // numTotalSize
            // 
            this.numTotalSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(149)))), ((int)(((byte)(0)))), ((int)(((byte)(74)))));
            this.numTotalSize.DecimalPlaces = 3;
            this.numTotalSize.ForeColor = System.Drawing.Color.Transparent;
            this.numTotalSize.Location = new System.Drawing.Point(1292, 73);
            this.numTotalSize.Name = "numTotalSize";
            this.numTotalSize.ReadOnly = true;
            this.numTotalSize.Size = new System.Drawing.Size(93, 20);
            this.numTotalSize.TabIndex = 125;
            this.numTotalSize.TabStop = false;
            this.numTotalSize.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel11
            // 
            this.radLabel11.Location = new System.Drawing.Point(721, 47);
            this.radLabel11.Name = "radLabel11";
            this.radLabel11.Size = new System.Drawing.Size(50, 18);
            this.radLabel11.TabIndex = 127;
            this.radLabel11.Text = "Interface";
            this.radLabel11.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbInterface
            // 
            this.cmbInterface.AutoSize = false;
            this.cmbInterface.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbInterface.Location = new System.Drawing.Point(721, 71);
            this.cmbInterface.Name = "cmbInterface";
            this.cmbInterface.NullText = "All Currencies";
            this.cmbInterface.Size = new System.Drawing.Size(116, 24);
            this.cmbInterface.TabIndex = 126;
            this.cmbInterface.ThemeName = "VisualStudio2012Dark";
            this.cmbInterface.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbInterface_SelectedIndexChanged);
            // 
            // btnFullTalnetorCheck
            // 
            this.btnFullTalnetorCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFullTalnetorCheck.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnFullTalnetorCheck.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFullTalnetorCheck.Location = new System.Drawing.Point(12, 645);
            this.btnFullTalnetorCheck.Name = "btnFullTalnetorCheck";
            this.btnFullTalnetorCheck.Size = new System.Drawing.Size(91, 24);
            this.btnFullTalnetorCheck.TabIndex = 128;
            this.btnFullTalnetorCheck.Text = "Full Talnetor Check";
            this.btnFullTalnetorCheck.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFullTalnetorCheck.ThemeName = "VisualStudio2012Dark";
            this.btnFullTalnetorCheck.Click += new System.EventHandler(this.btnFullTalnetorCheck_Click);
            // 
            // radLabel12
            // 
            this.radLabel12.Location = new System.Drawing.Point(260, 101);
            this.radLabel12.Name = "radLabel12";
            this.radLabel12.Size = new System.Drawing.Size(53, 18);
            this.radLabel12.TabIndex = 130;
            this.radLabel12.Text = "Template";
            this.radLabel12.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbTemplates
            // 
            this.cmbTemplates.AutoSize = false;
            this.cmbTemplates.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbTemplates.Location = new System.Drawing.Point(260, 125);
            this.cmbTemplates.Name = "cmbTemplates";
            this.cmbTemplates.NullText = "All Currencies";
            this.cmbTemplates.Size = new System.Drawing.Size(140, 24);
            this.cmbTemplates.TabIndex = 129;
            this.cmbTemplates.ThemeName = "VisualStudio2012Dark";
            this.cmbTemplates.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbTemplates_SelectedIndexChanged);
            // 
            // radLabel13
            // 
            this.radLabel13.Location = new System.Drawing.Point(404, 101);
            this.radLabel13.Name = "radLabel13";
            this.radLabel13.Size = new System.Drawing.Size(23, 18);
            this.radLabel13.TabIndex = 132;
            this.radLabel13.Text = "File";
            this.radLabel13.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbFiles
            // 
            this.cmbFiles.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbFiles.AutoSize = false;
            this.cmbFiles.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom;
            this.cmbFiles.Location = new System.Drawing.Point(404, 125);
            this.cmbFiles.Name = "cmbFiles";
            this.cmbFiles.Size = new System.Drawing.Size(299, 24);
            this.cmbFiles.TabIndex = 131;
            this.cmbFiles.ThemeName = "VisualStudio2012Dark";
            this.cmbFiles.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbFiles_SelectedIndexChanged);
            // 
            // btnAllocationTemplates
            // 
            this.btnAllocationTemplates.Image = ((System.Drawing.Image)(resources.GetObject("btnAllocationTemplates.Image")));
            this.btnAllocationTemplates.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAllocationTemplates.Location = new System.Drawing.Point(206, 122);
            this.btnAllocationTemplates.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAllocationTemplates.Name = "btnAllocationTemplates";
            this.btnAllocationTemplates.Size = new System.Drawing.Size(49, 27);
            this.btnAllocationTemplates.TabIndex = 133;
            this.btnAllocationTemplates.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAllocationTemplates.ThemeName = "VisualStudio2012Dark";
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnAllocationTemplates.GetChildAt(0))).Image = ((System.Drawing.Image)(resources.GetObject("resource.Image")));
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnAllocationTemplates.GetChildAt(0))).ImageIndex = -1;
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnAllocationTemplates.GetChildAt(0))).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((Telerik.WinControls.UI.RadButtonItem)(this.btnAllocationTemplates.GetChildAt(0))).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            ((Telerik.WinControls.UI.RadButtonElement)(this.btnAllocationTemplates.GetChildAt(0))).ToolTipText = "Add All Selected Instruments";
            // 
            // TradeTicketAllocation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1393, 704);
            this.Controls.Add(this.btnAllocationTemplates);
            this.Controls.Add(this.radLabel13);
            this.Controls.Add(this.cmbFiles);
            this.Controls.Add(this.radLabel12);
            this.Controls.Add(this.cmbTemplates);
            this.Controls.Add(this.btnFullTalnetorCheck);
            this.Controls.Add(this.radLabel11);
            this.Controls.Add(this.cmbInterface);
            this.Controls.Add(this.numTotalSize);
            this.Controls.Add(this.radLabel10);
            this.Controls.Add(this.radLabel9);
            this.Controls.Add(this.cmbOrderType);
            this.Controls.Add(this.radLabel8);
            this.Controls.Add(this.cmbAllocationFileSelect);
            this.Controls.Add(this.radLabel6);
            this.Controls.Add(this.numAllocationPrice);
            this.Controls.Add(this.radLabel5);
            this.Controls.Add(this.cmbAllocationPriceType);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.cmbBroker);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.cmbTradeType);
            this.Controls.Add(this.radLabel7);
            this.Controls.Add(this.picSide);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.cmbRIC);
            this.Controls.Add(this.btnAllocate);
            this.Controls.Add(this.cmbTradeDeskFile);
            this.Controls.Add(this.chkbxTradeDeskFile);
            this.Controls.Add(this.cmbAllocateFile);
            this.Controls.Add(this.chkbxAllocateFile);
            this.Controls.Add(this.chkbxPMSAPI);
            this.Controls.Add(this.chkbxDataBase);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.lblSettleDate);
            this.Controls.Add(this.lblTradeDate);
            this.Controls.Add(this.cmbTicketId);
            this.Controls.Add(this.grdInstruments);
            this.Name = "TradeTicketAllocation";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "AllocationDialog";
            this.ThemeName = "VisualStudio2012Dark";

            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTicketId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTradeDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSettleDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxDataBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxPMSAPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxAllocateFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAllocateFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxTradeDeskFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTradeDeskFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAllocate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbRIC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTradeType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBroker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAllocationPriceType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAllocationPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAllocationFileSelect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrderType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInterface)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFullTalnetorCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAllocationTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
