namespace M4
{
    partial class ctlLegSetup
    {
        private System.ComponentModel.IContainer components = null;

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
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlLegSetup));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpLinks = new System.Windows.Forms.TableLayoutPanel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.checkBox1 = new Telerik.WinControls.UI.RadCheckBox();
            this.checkBox2 = new Telerik.WinControls.UI.RadCheckBox();
            this.lstForwardLink = new Telerik.WinControls.UI.RadListView();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.radioRiskLvl2 = new Telerik.WinControls.UI.RadRadioButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.radioRiskLvl1 = new Telerik.WinControls.UI.RadRadioButton();
            this.tlpDescriptionAndCount = new System.Windows.Forms.TableLayoutPanel();
            this.numConditions = new Telerik.WinControls.UI.RadSpinEditor();
            this.txtDescription = new Telerik.WinControls.UI.RadTextBox();
            this.tlpDdls = new System.Windows.Forms.TableLayoutPanel();
            this.picLegImage = new System.Windows.Forms.PictureBox();
            this.pnlBuySell = new System.Windows.Forms.Panel();
            this.btnChangeStepType = new Telerik.WinControls.UI.RadButton();
            this.cmbLoopType = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbStep = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbLeg = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbLegImage = new Telerik.WinControls.UI.RadDropDownList();
            this.tlpConditions = new System.Windows.Forms.TableLayoutPanel();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.imgLstBuySell = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.numTradeSize = new Telerik.WinControls.UI.RadSpinEditor();
            this.label3 = new Telerik.WinControls.UI.RadLabel();
            this.ctlLegRiskLevel2 = new M4.User_Controls.IxreTia.ctlLegCondition();
            this.ctlLegRiskLevel1 = new M4.User_Controls.IxreTia.ctlLegCondition();
            this.tlpMain.SuspendLayout();
            this.tlpLinks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstForwardLink)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioRiskLvl2)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioRiskLvl1)).BeginInit();
            this.tlpDescriptionAndCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConditions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
            this.tlpDdls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLegImage)).BeginInit();
            this.pnlBuySell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeStepType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLoopType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLeg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLegImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTradeSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.AutoSize = true;
            this.tlpMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.tlpLinks, 0, 3);
            this.tlpMain.Controls.Add(this.tlpDescriptionAndCount, 0, 1);
            this.tlpMain.Controls.Add(this.tlpDdls, 0, 0);
            this.tlpMain.Controls.Add(this.tlpConditions, 0, 2);
            this.tlpMain.Controls.Add(this.btnSave, 0, 4);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 5;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.Size = new System.Drawing.Size(361, 460);
            this.tlpMain.TabIndex = 9;
            // 
            // tlpLinks
            // 
            this.tlpLinks.ColumnCount = 1;
            this.tlpLinks.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLinks.Controls.Add(this.radLabel1, 0, 2);
            this.tlpLinks.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tlpLinks.Controls.Add(this.lstForwardLink, 0, 1);
            this.tlpLinks.Controls.Add(this.tableLayoutPanel3, 0, 4);
            this.tlpLinks.Controls.Add(this.tableLayoutPanel2, 0, 3);
            this.tlpLinks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLinks.Location = new System.Drawing.Point(3, 133);
            this.tlpLinks.Name = "tlpLinks";
            this.tlpLinks.RowCount = 5;
            this.tlpLinks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpLinks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLinks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpLinks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpLinks.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpLinks.Size = new System.Drawing.Size(355, 294);
            this.tlpLinks.TabIndex = 14;
            // 
            // radLabel1
            // 
            this.radLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radLabel1.Location = new System.Drawing.Point(3, 193);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(113, 18);
            this.radLabel1.TabIndex = 14;
            this.radLabel1.Text = "Theoretical Risk Level";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.radLabel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBox1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBox2, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(349, 24);
            this.tableLayoutPanel1.TabIndex = 13;
            // 
            // radLabel2
            // 
            this.radLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.radLabel2.Location = new System.Drawing.Point(3, 3);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(70, 18);
            this.radLabel2.TabIndex = 12;
            this.radLabel2.Text = "Forward Link";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox1.AutoSize = false;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new System.Drawing.Point(83, 4);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(71, 17);
            this.checkBox1.TabIndex = 13;
            this.checkBox1.Text = "Buy Loop";
            this.checkBox1.ThemeName = "VisualStudio2012Dark";
            this.checkBox1.Visible = false;
            // 
            // checkBox2
            // 
            this.checkBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox2.AutoSize = false;
            this.checkBox2.Enabled = false;
            this.checkBox2.Location = new System.Drawing.Point(217, 4);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(70, 17);
            this.checkBox2.TabIndex = 14;
            this.checkBox2.Text = "Sell Loop";
            this.checkBox2.ThemeName = "VisualStudio2012Dark";
            this.checkBox2.Visible = false;
            // 
            // lstForwardLink
            // 
            this.lstForwardLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstForwardLink.EnableGrouping = true;
            this.lstForwardLink.Location = new System.Drawing.Point(3, 33);
            this.lstForwardLink.MinimumSize = new System.Drawing.Size(349, 124);
            this.lstForwardLink.MultiSelect = true;
            this.lstForwardLink.Name = "lstForwardLink";
            this.lstForwardLink.RootElement.MinSize = new System.Drawing.Size(349, 124);
            this.lstForwardLink.SelectLastAddedItem = false;
            this.lstForwardLink.Size = new System.Drawing.Size(349, 153);
            this.lstForwardLink.TabIndex = 12;
            this.lstForwardLink.Text = "RadListView2";
            this.lstForwardLink.ThemeName = "VisualStudio2012Dark";
            this.lstForwardLink.SelectedItemsChanged += new System.EventHandler(this.lstForwardLink_SelectedItemsChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.ctlLegRiskLevel2, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.radioRiskLvl2, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 257);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(349, 34);
            this.tableLayoutPanel3.TabIndex = 18;
            // 
            // radioRiskLvl2
            // 
            this.radioRiskLvl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioRiskLvl2.Location = new System.Drawing.Point(3, 9);
            this.radioRiskLvl2.Name = "radioRiskLvl2";
            this.radioRiskLvl2.Size = new System.Drawing.Size(14, 15);
            this.radioRiskLvl2.TabIndex = 17;
            this.radioRiskLvl2.TabStop = false;
            this.radioRiskLvl2.ToggleStateChanging += new Telerik.WinControls.UI.StateChangingEventHandler(this.radioRiskLvl2_ToggleStateChanging);
            this.radioRiskLvl2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radioRiskLvl2_MouseClick);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.ctlLegRiskLevel1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.radioRiskLvl1, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 217);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(349, 34);
            this.tableLayoutPanel2.TabIndex = 19;
            // 
            // radioRiskLvl1
            // 
            this.radioRiskLvl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.radioRiskLvl1.Location = new System.Drawing.Point(3, 8);
            this.radioRiskLvl1.Name = "radioRiskLvl1";
            this.radioRiskLvl1.Size = new System.Drawing.Size(14, 18);
            this.radioRiskLvl1.TabIndex = 16;
            this.radioRiskLvl1.TabStop = false;
            this.radioRiskLvl1.ThemeName = "VisualStudio2012Dark";
            this.radioRiskLvl1.ToggleStateChanging += new Telerik.WinControls.UI.StateChangingEventHandler(this.radioRiskLvl1_ToggleStateChanging);
            this.radioRiskLvl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radioRiskLvl1_MouseClick);
            // 
            // tlpDescriptionAndCount
            // 
            this.tlpDescriptionAndCount.ColumnCount = 2;
            this.tlpDescriptionAndCount.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDescriptionAndCount.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpDescriptionAndCount.Controls.Add(this.numConditions, 1, 0);
            this.tlpDescriptionAndCount.Controls.Add(this.txtDescription, 0, 0);
            this.tlpDescriptionAndCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDescriptionAndCount.Location = new System.Drawing.Point(3, 75);
            this.tlpDescriptionAndCount.Name = "tlpDescriptionAndCount";
            this.tlpDescriptionAndCount.RowCount = 1;
            this.tlpDescriptionAndCount.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDescriptionAndCount.Size = new System.Drawing.Size(355, 27);
            this.tlpDescriptionAndCount.TabIndex = 10;
            // 
            // numConditions
            // 
            this.numConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numConditions.Location = new System.Drawing.Point(278, 3);
            this.numConditions.Name = "numConditions";
            this.numConditions.Size = new System.Drawing.Size(74, 21);
            this.numConditions.TabIndex = 11;
            this.numConditions.TabStop = false;
            this.numConditions.ThemeName = "VisualStudio2012Dark";
            this.numConditions.ValueChanged += new System.EventHandler(this.numConditions_ValueChanged);
            this.numConditions.MouseLeave += new System.EventHandler(this.numConditions_MouseLeave);
            // 
            // txtDescription
            // 
            this.txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDescription.Location = new System.Drawing.Point(3, 3);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.NullText = "Insert Description";
            this.txtDescription.Size = new System.Drawing.Size(269, 21);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpDdls
            // 
            this.tlpDdls.ColumnCount = 3;
            this.tlpDdls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpDdls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDdls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDdls.Controls.Add(this.picLegImage, 0, 1);
            this.tlpDdls.Controls.Add(this.pnlBuySell, 0, 0);
            this.tlpDdls.Controls.Add(this.cmbStep, 1, 0);
            this.tlpDdls.Controls.Add(this.cmbLeg, 2, 0);
            this.tlpDdls.Controls.Add(this.cmbLegImage, 1, 1);
            this.tlpDdls.Controls.Add(this.tableLayoutPanel4, 2, 1);
            this.tlpDdls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDdls.Location = new System.Drawing.Point(0, 0);
            this.tlpDdls.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDdls.Name = "tlpDdls";
            this.tlpDdls.RowCount = 2;
            this.tlpDdls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpDdls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpDdls.Size = new System.Drawing.Size(361, 72);
            this.tlpDdls.TabIndex = 9;
            // 
            // picLegImage
            // 
            this.picLegImage.BackColor = System.Drawing.Color.White;
            this.picLegImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picLegImage.Location = new System.Drawing.Point(3, 39);
            this.picLegImage.Name = "picLegImage";
            this.picLegImage.Size = new System.Drawing.Size(30, 30);
            this.picLegImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLegImage.TabIndex = 5;
            this.picLegImage.TabStop = false;
            // 
            // pnlBuySell
            // 
            this.pnlBuySell.Controls.Add(this.btnChangeStepType);
            this.pnlBuySell.Controls.Add(this.cmbLoopType);
            this.pnlBuySell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBuySell.Location = new System.Drawing.Point(2, 2);
            this.pnlBuySell.Margin = new System.Windows.Forms.Padding(2);
            this.pnlBuySell.Name = "pnlBuySell";
            this.pnlBuySell.Size = new System.Drawing.Size(32, 32);
            this.pnlBuySell.TabIndex = 0;
            // 
            // btnChangeStepType
            // 
            this.btnChangeStepType.BackColor = System.Drawing.Color.Transparent;
            this.btnChangeStepType.BackgroundImage = global::M4.Properties.Resources._1A_Bgreen;
            this.btnChangeStepType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnChangeStepType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnChangeStepType.Location = new System.Drawing.Point(0, 0);
            this.btnChangeStepType.Name = "btnChangeStepType";
            this.btnChangeStepType.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.btnChangeStepType.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.btnChangeStepType.Size = new System.Drawing.Size(32, 32);
            this.btnChangeStepType.TabIndex = 1;
            this.btnChangeStepType.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnChangeStepType.Click += new System.EventHandler(this.btnChangeStepType_Click);
            // 
            // cmbLoopType
            // 
            this.cmbLoopType.AutoSizeItems = true;
            this.cmbLoopType.BackColor = System.Drawing.SystemColors.Control;
            this.cmbLoopType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbLoopType.DropDownMinSize = new System.Drawing.Size(100, 0);
            this.cmbLoopType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Image = global::M4.Properties.Resources._1A_Bgreen;
            radListDataItem1.Text = "Buy";
            radListDataItem2.Image = global::M4.Properties.Resources._1B_Sred;
            radListDataItem2.Text = "Sell";
            this.cmbLoopType.Items.Add(radListDataItem1);
            this.cmbLoopType.Items.Add(radListDataItem2);
            this.cmbLoopType.Location = new System.Drawing.Point(0, 0);
            this.cmbLoopType.MaximumSize = new System.Drawing.Size(30, 30);
            this.cmbLoopType.MinimumSize = new System.Drawing.Size(30, 30);
            this.cmbLoopType.Name = "cmbLoopType";
            this.cmbLoopType.RootElement.MaxSize = new System.Drawing.Size(30, 30);
            this.cmbLoopType.RootElement.MinSize = new System.Drawing.Size(30, 30);
            this.cmbLoopType.Size = new System.Drawing.Size(30, 30);
            this.cmbLoopType.TabIndex = 0;
            this.cmbLoopType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbLoopType_SelectedIndexChanged);
            // 
            // cmbStep
            // 
            this.cmbStep.AutoSize = false;
            this.cmbStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbStep.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbStep.Location = new System.Drawing.Point(39, 3);
            this.cmbStep.Name = "cmbStep";
            this.cmbStep.NullText = "Select Step";
            this.cmbStep.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.cmbStep.Size = new System.Drawing.Size(156, 30);
            this.cmbStep.TabIndex = 2;
            this.cmbStep.ThemeName = "VisualStudio2012Dark";
            this.cmbStep.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbStep_SelectedIndexChanged);
            // 
            // cmbLeg
            // 
            this.cmbLeg.AutoSize = false;
            this.cmbLeg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbLeg.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbLeg.Location = new System.Drawing.Point(201, 3);
            this.cmbLeg.Name = "cmbLeg";
            this.cmbLeg.NullText = "Select Step Name";
            this.cmbLeg.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.cmbLeg.Size = new System.Drawing.Size(157, 30);
            this.cmbLeg.TabIndex = 3;
            this.cmbLeg.ThemeName = "VisualStudio2012Dark";
            this.cmbLeg.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbLeg_SelectedIndexChanged);
            // 
            // cmbLegImage
            // 
            this.cmbLegImage.AutoSize = false;
            this.cmbLegImage.AutoSizeItems = true;
            this.cmbLegImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbLegImage.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbLegImage.Location = new System.Drawing.Point(39, 39);
            this.cmbLegImage.Name = "cmbLegImage";
            this.cmbLegImage.NullText = "Select Step Name";
            this.cmbLegImage.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.cmbLegImage.Size = new System.Drawing.Size(156, 30);
            this.cmbLegImage.TabIndex = 4;
            this.cmbLegImage.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbLegImage_SelectedIndexChanged);
            // 
            // tlpConditions
            // 
            this.tlpConditions.AutoSize = true;
            this.tlpConditions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpConditions.ColumnCount = 1;
            this.tlpConditions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpConditions.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpConditions.Location = new System.Drawing.Point(0, 105);
            this.tlpConditions.Margin = new System.Windows.Forms.Padding(0);
            this.tlpConditions.MinimumSize = new System.Drawing.Size(0, 25);
            this.tlpConditions.Name = "tlpConditions";
            this.tlpConditions.RowCount = 1;
            this.tlpConditions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpConditions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpConditions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpConditions.Size = new System.Drawing.Size(361, 25);
            this.tlpConditions.TabIndex = 9;
            // 
            // btnSave
            // 
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSave.Location = new System.Drawing.Point(281, 433);
            this.btnSave.MaximumSize = new System.Drawing.Size(0, 24);
            this.btnSave.MinimumSize = new System.Drawing.Size(77, 24);
            this.btnSave.Name = "btnSave";
            this.btnSave.RootElement.MaxSize = new System.Drawing.Size(0, 24);
            this.btnSave.RootElement.MinSize = new System.Drawing.Size(77, 24);
            this.btnSave.Size = new System.Drawing.Size(77, 24);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "Confirm";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // imgLstBuySell
            // 
            this.imgLstBuySell.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstBuySell.ImageStream")));
            this.imgLstBuySell.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLstBuySell.Images.SetKeyName(0, "1A_Bgreen.png");
            this.imgLstBuySell.Images.SetKeyName(1, "1B_Sred.png");
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel4.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.numTradeSize, 1, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(198, 36);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 36.11111F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(163, 36);
            this.tableLayoutPanel4.TabIndex = 6;
            // 
            // numTradeSize
            // 
            this.numTradeSize.AutoSize = false;
            this.numTradeSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numTradeSize.Location = new System.Drawing.Point(66, 3);
            this.numTradeSize.Name = "numTradeSize";
            this.numTradeSize.Size = new System.Drawing.Size(94, 30);
            this.numTradeSize.TabIndex = 8;
            this.numTradeSize.TabStop = false;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(0, 9);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 18);
            this.label3.TabIndex = 12;
            this.label3.Text = "Trade Size:";
            this.label3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ctlLegRiskLevel2
            // 
            this.ctlLegRiskLevel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlLegRiskLevel2.Enabled = false;
            this.ctlLegRiskLevel2.IsRiskLevel = true;
            this.ctlLegRiskLevel2.Location = new System.Drawing.Point(23, 3);
            this.ctlLegRiskLevel2.Name = "ctlLegRiskLevel2";
            this.ctlLegRiskLevel2.Size = new System.Drawing.Size(323, 28);
            this.ctlLegRiskLevel2.TabIndex = 16;
            // 
            // ctlLegRiskLevel1
            // 
            this.ctlLegRiskLevel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlLegRiskLevel1.Enabled = false;
            this.ctlLegRiskLevel1.IsRiskLevel = true;
            this.ctlLegRiskLevel1.Location = new System.Drawing.Point(23, 3);
            this.ctlLegRiskLevel1.Name = "ctlLegRiskLevel1";
            this.ctlLegRiskLevel1.Size = new System.Drawing.Size(323, 28);
            this.ctlLegRiskLevel1.TabIndex = 15;
            // 
            // ctlLegSetup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tlpMain);
            this.DoubleBuffered = true;
            this.Name = "ctlLegSetup";
            this.Size = new System.Drawing.Size(361, 460);
            this.Load += new System.EventHandler(this.ctlLegSetup_Load);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.tlpLinks.ResumeLayout(false);
            this.tlpLinks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstForwardLink)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioRiskLvl2)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioRiskLvl1)).EndInit();
            this.tlpDescriptionAndCount.ResumeLayout(false);
            this.tlpDescriptionAndCount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConditions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
            this.tlpDdls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLegImage)).EndInit();
            this.pnlBuySell.ResumeLayout(false);
            this.pnlBuySell.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeStepType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLoopType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLeg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLegImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTradeSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpDdls;
        private System.Windows.Forms.Panel pnlBuySell;
        private Telerik.WinControls.UI.RadButton btnChangeStepType;
        private Telerik.WinControls.UI.RadDropDownList cmbLoopType;
        private Telerik.WinControls.UI.RadDropDownList cmbStep;
        private Telerik.WinControls.UI.RadDropDownList cmbLeg;
        private Telerik.WinControls.UI.RadTextBox txtDescription;
        private Telerik.WinControls.UI.RadButton btnSave;
        private System.Windows.Forms.TableLayoutPanel tlpDescriptionAndCount;
        private Telerik.WinControls.UI.RadSpinEditor numConditions;
        private Telerik.WinControls.UI.RadListView lstForwardLink;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadCheckBox checkBox1;
        private Telerik.WinControls.UI.RadCheckBox checkBox2;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private System.Windows.Forms.TableLayoutPanel tlpLinks;
        private M4.User_Controls.IxreTia.ctlLegCondition ctlLegRiskLevel2;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private M4.User_Controls.IxreTia.ctlLegCondition ctlLegRiskLevel1;
        public System.Windows.Forms.TableLayoutPanel tlpConditions;
        private System.Windows.Forms.ImageList imgLstBuySell;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Telerik.WinControls.UI.RadRadioButton radioRiskLvl2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Telerik.WinControls.UI.RadRadioButton radioRiskLvl1;
        private Telerik.WinControls.UI.RadDropDownList cmbLegImage;
        private System.Windows.Forms.PictureBox picLegImage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private Telerik.WinControls.UI.RadSpinEditor numTradeSize;
        private Telerik.WinControls.UI.RadLabel label3;
    }
}
