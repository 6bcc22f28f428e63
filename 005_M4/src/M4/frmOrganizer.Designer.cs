using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Tests;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace M4
{
    partial class frmOrganizer
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new Container();
            ListViewDataItemGroup listViewDataItemGroup1 = new ListViewDataItemGroup("Chose Custom Studies");
            ListViewDataItem listViewDataItem1 = new ListViewDataItem("ListViewItem 1");
            ListViewDataItem listViewDataItem2 = new ListViewDataItem("ListViewItem 2");
            ListViewDataItem listViewDataItem3 = new ListViewDataItem("ListViewItem 3");
            ListViewDataItem listViewDataItem4 = new ListViewDataItem("ListViewItem 4");
            ListViewDataItemGroup listViewDataItemGroup2 = new ListViewDataItemGroup("Chose Custom Studies");
            ListViewDataItem listViewDataItem5 = new ListViewDataItem("ListViewItem 1");
            ListViewDataItem listViewDataItem6 = new ListViewDataItem("ListViewItem 2");
            ListViewDataItem listViewDataItem7 = new ListViewDataItem("ListViewItem 3");
            ListViewDataItem listViewDataItem8 = new ListViewDataItem("ListViewItem 4");
            ListViewDataItemGroup listViewDataItemGroup3 = new ListViewDataItemGroup("Chose Custom Studies");
            ListViewDataItem listViewDataItem9 = new ListViewDataItem("ListViewItem 1");
            ListViewDataItem listViewDataItem10 = new ListViewDataItem("ListViewItem 2");
            ListViewDataItem listViewDataItem11 = new ListViewDataItem("ListViewItem 3");
            ListViewDataItem listViewDataItem12 = new ListViewDataItem("ListViewItem 4");
            ListViewDataItemGroup listViewDataItemGroup4 = new ListViewDataItemGroup("Chose Custom Studies");
            ListViewDataItem listViewDataItem13 = new ListViewDataItem("ListViewItem 1");
            ListViewDataItem listViewDataItem14 = new ListViewDataItem("ListViewItem 2");
            ListViewDataItem listViewDataItem15 = new ListViewDataItem("ListViewItem 3");
            ListViewDataItem listViewDataItem16 = new ListViewDataItem("ListViewItem 4");
            ListViewDataItemGroup listViewDataItemGroup5 = new ListViewDataItemGroup("Chose Custom Studies");
            ListViewDataItem listViewDataItem17 = new ListViewDataItem("ListViewItem 1");
            ListViewDataItem listViewDataItem18 = new ListViewDataItem("ListViewItem 2");
            ListViewDataItem listViewDataItem19 = new ListViewDataItem("ListViewItem 3");
            ListViewDataItem listViewDataItem20 = new ListViewDataItem("ListViewItem 4");
            ListViewDataItemGroup listViewDataItemGroup6 = new ListViewDataItemGroup("Chose Custom Studies");
            ListViewDataItem listViewDataItem21 = new ListViewDataItem("ListViewItem 1");
            ListViewDataItem listViewDataItem22 = new ListViewDataItem("ListViewItem 2");
            ListViewDataItem listViewDataItem23 = new ListViewDataItem("ListViewItem 3");
            ListViewDataItem listViewDataItem24 = new ListViewDataItem("ListViewItem 4");
            ListViewDataItemGroup listViewDataItemGroup7 = new ListViewDataItemGroup("Chose Custom Studies");
            ListViewDataItem listViewDataItem25 = new ListViewDataItem("ListViewItem 1");
            ListViewDataItem listViewDataItem26 = new ListViewDataItem("ListViewItem 2");
            ListViewDataItem listViewDataItem27 = new ListViewDataItem("ListViewItem 3");
            ListViewDataItem listViewDataItem28 = new ListViewDataItem("ListViewItem 4");
            ListViewDataItemGroup listViewDataItemGroup8 = new ListViewDataItemGroup("Chose Custom Studies");
            ListViewDataItemGroup listViewDataItemGroup9 = new ListViewDataItemGroup("ListViewGroup 1");
            ListViewDataItemGroup listViewDataItemGroup10 = new ListViewDataItemGroup("ListViewGroup 2");
            ListViewDataItem listViewDataItem29 = new ListViewDataItem("ListViewItem 1");
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOrganizer));
            ListViewDataItem listViewDataItem30 = new ListViewDataItem("ListViewItem 2");
            ListViewDataItem listViewDataItem31 = new ListViewDataItem("ListViewItem 3");
            ListViewDataItem listViewDataItem32 = new ListViewDataItem("ListViewItem 4");
            ListViewDataItem listViewDataItem33 = new ListViewDataItem("ListViewItem 1");
            ListViewDataItem listViewDataItem34 = new ListViewDataItem("ListViewItem 2");
            ListViewDataItem listViewDataItem35 = new ListViewDataItem("ListViewItem 3");
            ListViewDataItem listViewDataItem36 = new ListViewDataItem("ListViewItem 4");
            ListViewDataItem listViewDataItem37 = new ListViewDataItem("ListViewItem 5");
            this.visualStudio2012DarkTheme1 = new VisualStudio2012DarkTheme();
            this.radImport = new RadRadioButton();
            this.radExport = new RadRadioButton();
            this.radLblFilePath = new RadLabel();
            this.radLblFileName = new RadLabel();
            this.txtFilePath = new RadTextBox();
            this.txtFileName = new RadTextBox();
            this.btnBrowse = new RadButton();
            this.btnCancel = new RadButton();
            this.btnSave = new RadButton();
            this.radPnlHead = new RadPanel();
            this.radLabel1 = new RadLabel();
            this.txtPassword = new RadTextBox();
            this.object_174823d0_88e6_4ce0_85e4_b2975c49634c = new RootRadElement();
            this.customShape1 = new CustomShape(this.components);
            this.donutShape1 = new DonutShape();
            this.pnlItems = new RadScrollablePanel();
            this.radCollapsPnlScanners = new RadCollapsiblePanel();
            this.lstScanners = new RadListView();
            this.radCollapsPnlIxreTia = new RadCollapsiblePanel();
            this.lstIxreTia = new RadListView();
            this.pnlChooseJALVANEXBaskets = new RadCollapsiblePanel();
            this.lstJALVANEXBaskets = new RadListView();
            this.radCollapsPnlPortfolioSystems = new RadCollapsiblePanel();
            this.lstPortfolioSystems = new RadListView();
            this.radCollapsPnlPortfolioTests = new RadCollapsiblePanel();
            this.lstPortfolioTest = new RadListView();
            this.radCollapsPnlChartTemplates = new RadCollapsiblePanel();
            this.lstChartTemplates = new RadListView();
            this.radCollapsPnlChooseWorkspaces = new RadCollapsiblePanel();
            this.lstWorkspaces = new RadListView();
            this.radCollapsPnlExpertAdvisers = new RadCollapsiblePanel();
            this.lstExpertAdvisers = new RadListView();
            this.radCollapsPnlCustomStudies = new RadCollapsiblePanel();
            this.lstCustomStudies = new RadListView();
            ((ISupportInitialize)(this.radImport)).BeginInit();
            ((ISupportInitialize)(this.radExport)).BeginInit();
            ((ISupportInitialize)(this.radLblFilePath)).BeginInit();
            ((ISupportInitialize)(this.radLblFileName)).BeginInit();
            ((ISupportInitialize)(this.txtFilePath)).BeginInit();
            ((ISupportInitialize)(this.txtFileName)).BeginInit();
            ((ISupportInitialize)(this.btnBrowse)).BeginInit();
            ((ISupportInitialize)(this.btnCancel)).BeginInit();
            ((ISupportInitialize)(this.btnSave)).BeginInit();
            ((ISupportInitialize)(this.radPnlHead)).BeginInit();
            this.radPnlHead.SuspendLayout();
            ((ISupportInitialize)(this.radLabel1)).BeginInit();
            ((ISupportInitialize)(this.txtPassword)).BeginInit();
            ((ISupportInitialize)(this.pnlItems)).BeginInit();
            this.pnlItems.PanelContainer.SuspendLayout();
            this.pnlItems.SuspendLayout();
            ((ISupportInitialize)(this.radCollapsPnlScanners)).BeginInit();
            this.radCollapsPnlScanners.PanelContainer.SuspendLayout();
            this.radCollapsPnlScanners.SuspendLayout();
            ((ISupportInitialize)(this.lstScanners)).BeginInit();
            ((ISupportInitialize)(this.radCollapsPnlIxreTia)).BeginInit();
            this.radCollapsPnlIxreTia.PanelContainer.SuspendLayout();
            this.radCollapsPnlIxreTia.SuspendLayout();
            ((ISupportInitialize)(this.lstIxreTia)).BeginInit();
            ((ISupportInitialize)(this.pnlChooseJALVANEXBaskets)).BeginInit();
            this.pnlChooseJALVANEXBaskets.PanelContainer.SuspendLayout();
            this.pnlChooseJALVANEXBaskets.SuspendLayout();
            ((ISupportInitialize)(this.lstJALVANEXBaskets)).BeginInit();
            ((ISupportInitialize)(this.radCollapsPnlPortfolioSystems)).BeginInit();
            this.radCollapsPnlPortfolioSystems.PanelContainer.SuspendLayout();
            this.radCollapsPnlPortfolioSystems.SuspendLayout();
            ((ISupportInitialize)(this.lstPortfolioSystems)).BeginInit();
            ((ISupportInitialize)(this.radCollapsPnlPortfolioTests)).BeginInit();
            this.radCollapsPnlPortfolioTests.PanelContainer.SuspendLayout();
            this.radCollapsPnlPortfolioTests.SuspendLayout();
            ((ISupportInitialize)(this.lstPortfolioTest)).BeginInit();
            ((ISupportInitialize)(this.radCollapsPnlChartTemplates)).BeginInit();
            this.radCollapsPnlChartTemplates.PanelContainer.SuspendLayout();
            this.radCollapsPnlChartTemplates.SuspendLayout();
            ((ISupportInitialize)(this.lstChartTemplates)).BeginInit();
            ((ISupportInitialize)(this.radCollapsPnlChooseWorkspaces)).BeginInit();
            this.radCollapsPnlChooseWorkspaces.PanelContainer.SuspendLayout();
            this.radCollapsPnlChooseWorkspaces.SuspendLayout();
            ((ISupportInitialize)(this.lstWorkspaces)).BeginInit();
            ((ISupportInitialize)(this.radCollapsPnlExpertAdvisers)).BeginInit();
            this.radCollapsPnlExpertAdvisers.PanelContainer.SuspendLayout();
            this.radCollapsPnlExpertAdvisers.SuspendLayout();
            ((ISupportInitialize)(this.lstExpertAdvisers)).BeginInit();
            ((ISupportInitialize)(this.radCollapsPnlCustomStudies)).BeginInit();
            this.radCollapsPnlCustomStudies.PanelContainer.SuspendLayout();
            this.radCollapsPnlCustomStudies.SuspendLayout();
            ((ISupportInitialize)(this.lstCustomStudies)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radImport
            // 
            this.radImport.Location = new Point(3, 3);
            this.radImport.Name = "radImport";
            this.radImport.Size = new Size(398, 18);
            this.radImport.TabIndex = 0;
            this.radImport.TabStop = false;
            this.radImport.Text = "Import custom studies, expert advisors, systems, templates and workspases";
            this.radImport.ThemeName = "VisualStudio2012Dark";
            this.radImport.CheckStateChanged += new EventHandler(this.radImport_CheckStateChanged);
            // 
            // radExport
            // 
            this.radExport.CheckState = CheckState.Checked;
            this.radExport.Location = new Point(3, 27);
            this.radExport.Name = "radExport";
            this.radExport.Size = new Size(396, 18);
            this.radExport.TabIndex = 1;
            this.radExport.Text = "Export custom studies, expert advisors, systems, templates and workspases";
            this.radExport.ThemeName = "VisualStudio2012Dark";
            this.radExport.ToggleState = ToggleState.On;
            this.radExport.CheckStateChanged += new EventHandler(this.radExport_CheckStateChanged);
            // 
            // radLblFilePath
            // 
            this.radLblFilePath.Location = new Point(2, 75);
            this.radLblFilePath.Name = "radLblFilePath";
            this.radLblFilePath.Size = new Size(49, 18);
            this.radLblFilePath.TabIndex = 2;
            this.radLblFilePath.Text = "File path";
            this.radLblFilePath.ThemeName = "VisualStudio2012Dark";
            // 
            // radLblFileName
            // 
            this.radLblFileName.Location = new Point(2, 105);
            this.radLblFileName.Name = "radLblFileName";
            this.radLblFileName.Size = new Size(54, 18);
            this.radLblFileName.TabIndex = 3;
            this.radLblFileName.Text = "File name";
            this.radLblFileName.ThemeName = "VisualStudio2012Dark";
            // 
            // txtFilePath
            // 
            this.txtFilePath.Location = new Point(62, 72);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new Size(316, 24);
            this.txtFilePath.TabIndex = 4;
            this.txtFilePath.Text = " ";
            this.txtFilePath.ThemeName = "VisualStudio2012Dark";
            ((RadTextBoxElement)(this.txtFilePath.GetChildAt(0))).Text = " ";
            ((RadTextBoxItem)(this.txtFilePath.GetChildAt(0).GetChildAt(0))).Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ((FillPrimitive)(this.txtFilePath.GetChildAt(0).GetChildAt(1))).BackColor3 = SystemColors.ControlDarkDark;
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new Point(62, 102);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new Size(407, 24);
            this.txtFileName.TabIndex = 5;
            this.txtFileName.Text = " ";
            this.txtFileName.ThemeName = "VisualStudio2012Dark";
            ((RadTextBoxElement)(this.txtFileName.GetChildAt(0))).Text = " ";
            ((RadTextBoxItem)(this.txtFileName.GetChildAt(0).GetChildAt(0))).Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new Point(384, 72);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(85, 24);
            this.btnBrowse.TabIndex = 6;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.ThemeName = "VisualStudio2012Dark";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(384, 383);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 24);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.ThemeName = "VisualStudio2012Dark";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnSave.DialogResult = DialogResult.OK;
            this.btnSave.Location = new Point(293, 383);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(85, 24);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "&Save";
            this.btnSave.ThemeName = "VisualStudio2012Dark";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // radPnlHead
            // 
            this.radPnlHead.Controls.Add(this.radLabel1);
            this.radPnlHead.Controls.Add(this.txtPassword);
            this.radPnlHead.Controls.Add(this.radImport);
            this.radPnlHead.Controls.Add(this.radExport);
            this.radPnlHead.Controls.Add(this.radLblFilePath);
            this.radPnlHead.Controls.Add(this.radLblFileName);
            this.radPnlHead.Controls.Add(this.btnBrowse);
            this.radPnlHead.Controls.Add(this.txtFilePath);
            this.radPnlHead.Controls.Add(this.txtFileName);
            this.radPnlHead.Dock = DockStyle.Top;
            this.radPnlHead.Location = new Point(0, 0);
            this.radPnlHead.Name = "radPnlHead";
            this.radPnlHead.Size = new Size(473, 170);
            this.radPnlHead.TabIndex = 15;
            this.radPnlHead.ThemeName = "VisualStudio2012Dark";
            ((BorderPrimitive)(this.radPnlHead.GetChildAt(0).GetChildAt(1))).ForeColor = Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new Point(2, 135);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new Size(53, 18);
            this.radLabel1.TabIndex = 7;
            this.radLabel1.Text = "Password";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(62, 132);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '●';
            this.txtPassword.Size = new Size(408, 24);
            this.txtPassword.TabIndex = 8;
            this.txtPassword.Text = " ";
            this.txtPassword.ThemeName = "VisualStudio2012Dark";
            this.txtPassword.UseSystemPasswordChar = true;
            ((RadTextBoxElement)(this.txtPassword.GetChildAt(0))).Text = " ";
            ((RadTextBoxItem)(this.txtPassword.GetChildAt(0).GetChildAt(0))).Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            // 
            // object_174823d0_88e6_4ce0_85e4_b2975c49634c
            // 
            this.object_174823d0_88e6_4ce0_85e4_b2975c49634c.Name = "object_174823d0_88e6_4ce0_85e4_b2975c49634c";
            this.object_174823d0_88e6_4ce0_85e4_b2975c49634c.StretchHorizontally = true;
            this.object_174823d0_88e6_4ce0_85e4_b2975c49634c.StretchVertically = true;
            // 
            // customShape1
            // 
            this.customShape1.AsString = "20,20,200,100:20,20,False,0,0,0,0,0:220,20,False,0,0,0,0,0:220,120,False,0,0,0,0,0:20,120,False,0,0,0,0,0:";
            // 
            // pnlItems
            // 
            this.pnlItems.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.pnlItems.Location = new Point(3, 176);
            this.pnlItems.Name = "pnlItems";
            // 
            // pnlItems.PanelContainer
            // 
            this.pnlItems.PanelContainer.Controls.Add(this.radCollapsPnlScanners);
            this.pnlItems.PanelContainer.Controls.Add(this.radCollapsPnlIxreTia);
            this.pnlItems.PanelContainer.Controls.Add(this.pnlChooseJALVANEXBaskets);
            this.pnlItems.PanelContainer.Controls.Add(this.radCollapsPnlPortfolioSystems);
            this.pnlItems.PanelContainer.Controls.Add(this.radCollapsPnlPortfolioTests);
            this.pnlItems.PanelContainer.Controls.Add(this.radCollapsPnlChartTemplates);
            this.pnlItems.PanelContainer.Controls.Add(this.radCollapsPnlChooseWorkspaces);
            this.pnlItems.PanelContainer.Controls.Add(this.radCollapsPnlExpertAdvisers);
            this.pnlItems.PanelContainer.Controls.Add(this.radCollapsPnlCustomStudies);
            this.pnlItems.PanelContainer.Size = new Size(465, 197);
            this.pnlItems.Size = new Size(467, 199);
            this.pnlItems.TabIndex = 9;
            this.pnlItems.Text = "radScrollablePanel1";
            this.pnlItems.ThemeName = "VisualStudio2012Dark";
            // 
            // radCollapsPnlScanners
            // 
            this.radCollapsPnlScanners.AnimationFrames = 0;
            this.radCollapsPnlScanners.AnimationInterval = 0;
            this.radCollapsPnlScanners.Dock = DockStyle.Top;
            this.radCollapsPnlScanners.HeaderText = "Choose Scanners";
            this.radCollapsPnlScanners.IsExpanded = false;
            this.radCollapsPnlScanners.Location = new Point(0, 168);
            this.radCollapsPnlScanners.Name = "radCollapsPnlScanners";
            this.radCollapsPnlScanners.OwnerBoundsCache = new Rectangle(0, 168, 465, 270);
            // 
            // radCollapsPnlScanners.PanelContainer
            // 
            this.radCollapsPnlScanners.PanelContainer.Controls.Add(this.lstScanners);
            this.radCollapsPnlScanners.PanelContainer.Size = new Size(0, 0);
            this.radCollapsPnlScanners.Size = new Size(465, 21);
            this.radCollapsPnlScanners.TabIndex = 33;
            this.radCollapsPnlScanners.ThemeName = "VisualStudio2012Dark";
            this.radCollapsPnlScanners.VerticalHeaderAlignment = RadVerticalAlignment.Top;
            this.radCollapsPnlScanners.Expanded += new EventHandler(this.radCollapsExpanded);
            this.radCollapsPnlScanners.Collapsed += new EventHandler(this.radCollapsCollapsed);
            ((RadCollapsiblePanelElement)(this.radCollapsPnlScanners.GetChildAt(0))).ExpandDirection = RadDirection.Down;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlScanners.GetChildAt(0))).IsExpanded = false;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlScanners.GetChildAt(0))).AnimationInterval = 0;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlScanners.GetChildAt(0))).AnimationFrames = 0;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlScanners.GetChildAt(0))).AnimationEasingType = RadEasingType.InOutBounce;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlScanners.GetChildAt(0))).BorderDashStyle = DashStyle.Solid;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlScanners.GetChildAt(0).GetChildAt(1))).HorizontalHeaderAlignment = RadHorizontalAlignment.Right;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlScanners.GetChildAt(0).GetChildAt(1))).VerticalHeaderAlignment = RadVerticalAlignment.Top;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlScanners.GetChildAt(0).GetChildAt(1))).TextAlignment = ContentAlignment.MiddleLeft;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlScanners.GetChildAt(0).GetChildAt(1))).ImageAlignment = ContentAlignment.MiddleCenter;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlScanners.GetChildAt(0).GetChildAt(1))).ShowHorizontalLine = false;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlScanners.GetChildAt(0).GetChildAt(1))).TextWrap = false;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlScanners.GetChildAt(0).GetChildAt(1))).TextOrientation = System.Windows.Forms.Orientation.Horizontal;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlScanners.GetChildAt(0).GetChildAt(1))).Text = "";
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlScanners.GetChildAt(0).GetChildAt(1))).ForeColor = Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlScanners.GetChildAt(0).GetChildAt(1))).Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // 
            // lstScanners
            // 
            this.lstScanners.CheckBoxesPosition = CheckBoxesPosition.Right;
            this.lstScanners.Dock = DockStyle.Fill;
            this.lstScanners.EnableCustomGrouping = true;
            listViewDataItemGroup1.GradientStyle = GradientStyles.Radial;
            listViewDataItemGroup1.Text = "Chose Custom Studies";
            this.lstScanners.Groups.AddRange(new ListViewDataItemGroup[] {
            listViewDataItemGroup1});
            listViewDataItem1.Group = listViewDataItemGroup1;
            listViewDataItem1.Text = "ListViewItem 1";
            listViewDataItem2.Group = listViewDataItemGroup1;
            listViewDataItem2.Text = "ListViewItem 2";
            listViewDataItem3.Text = "ListViewItem 3";
            listViewDataItem4.Text = "ListViewItem 4";
            this.lstScanners.Items.AddRange(new ListViewDataItem[] {
            listViewDataItem1,
            listViewDataItem2,
            listViewDataItem3,
            listViewDataItem4});
            this.lstScanners.Location = new Point(0, 0);
            this.lstScanners.Name = "lstScanners";
            this.lstScanners.ShowCheckBoxes = true;
            this.lstScanners.ShowColumnHeaders = false;
            this.lstScanners.ShowGridLines = true;
            this.lstScanners.ShowGroups = true;
            this.lstScanners.Size = new Size(0, 0);
            this.lstScanners.TabIndex = 7;
            this.lstScanners.Text = "Scanners";
            this.lstScanners.ThemeName = "VisualStudio2012Dark";
            this.lstScanners.ItemCheckedChanged += new ListViewItemEventHandler(this.lstStudies_ItemCheckedChanged);
            this.lstScanners.ItemValidating += new ListViewItemValidatingEventHandler(this.list_ItemValidating);
            // 
            // radCollapsPnlIxreTia
            // 
            this.radCollapsPnlIxreTia.AnimationFrames = 0;
            this.radCollapsPnlIxreTia.AnimationInterval = 0;
            this.radCollapsPnlIxreTia.Dock = DockStyle.Top;
            this.radCollapsPnlIxreTia.HeaderText = "Choose IxreTia";
            this.radCollapsPnlIxreTia.IsExpanded = false;
            this.radCollapsPnlIxreTia.Location = new Point(0, 147);
            this.radCollapsPnlIxreTia.Name = "radCollapsPnlIxreTia";
            this.radCollapsPnlIxreTia.OwnerBoundsCache = new Rectangle(0, 147, 465, 270);
            // 
            // radCollapsPnlIxreTia.PanelContainer
            // 
            this.radCollapsPnlIxreTia.PanelContainer.Controls.Add(this.lstIxreTia);
            this.radCollapsPnlIxreTia.PanelContainer.Size = new Size(0, 0);
            this.radCollapsPnlIxreTia.Size = new Size(465, 21);
            this.radCollapsPnlIxreTia.TabIndex = 27;
            this.radCollapsPnlIxreTia.ThemeName = "VisualStudio2012Dark";
            this.radCollapsPnlIxreTia.VerticalHeaderAlignment = RadVerticalAlignment.Top;
            this.radCollapsPnlIxreTia.Expanded += new EventHandler(this.radCollapsExpanded);
            this.radCollapsPnlIxreTia.Collapsed += new EventHandler(this.radCollapsCollapsed);
            ((RadCollapsiblePanelElement)(this.radCollapsPnlIxreTia.GetChildAt(0))).ExpandDirection = RadDirection.Down;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlIxreTia.GetChildAt(0))).IsExpanded = false;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlIxreTia.GetChildAt(0))).AnimationInterval = 0;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlIxreTia.GetChildAt(0))).AnimationFrames = 0;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlIxreTia.GetChildAt(0))).AnimationEasingType = RadEasingType.InOutBounce;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlIxreTia.GetChildAt(0))).BorderDashStyle = DashStyle.Solid;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlIxreTia.GetChildAt(0).GetChildAt(1))).HorizontalHeaderAlignment = RadHorizontalAlignment.Right;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlIxreTia.GetChildAt(0).GetChildAt(1))).VerticalHeaderAlignment = RadVerticalAlignment.Top;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlIxreTia.GetChildAt(0).GetChildAt(1))).TextAlignment = ContentAlignment.MiddleLeft;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlIxreTia.GetChildAt(0).GetChildAt(1))).ImageAlignment = ContentAlignment.MiddleCenter;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlIxreTia.GetChildAt(0).GetChildAt(1))).ShowHorizontalLine = false;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlIxreTia.GetChildAt(0).GetChildAt(1))).TextWrap = false;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlIxreTia.GetChildAt(0).GetChildAt(1))).TextOrientation = System.Windows.Forms.Orientation.Horizontal;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlIxreTia.GetChildAt(0).GetChildAt(1))).Text = "";
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlIxreTia.GetChildAt(0).GetChildAt(1))).ForeColor = Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlIxreTia.GetChildAt(0).GetChildAt(1))).Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // 
            // lstIxreTia
            // 
            this.lstIxreTia.CheckBoxesPosition = CheckBoxesPosition.Right;
            this.lstIxreTia.Dock = DockStyle.Fill;
            this.lstIxreTia.EnableCustomGrouping = true;
            listViewDataItemGroup2.GradientStyle = GradientStyles.Radial;
            listViewDataItemGroup2.Text = "Chose Custom Studies";
            this.lstIxreTia.Groups.AddRange(new ListViewDataItemGroup[] {
            listViewDataItemGroup2});
            listViewDataItem5.Group = listViewDataItemGroup2;
            listViewDataItem5.Text = "ListViewItem 1";
            listViewDataItem6.Group = listViewDataItemGroup2;
            listViewDataItem6.Text = "ListViewItem 2";
            listViewDataItem7.Text = "ListViewItem 3";
            listViewDataItem8.Text = "ListViewItem 4";
            this.lstIxreTia.Items.AddRange(new ListViewDataItem[] {
            listViewDataItem5,
            listViewDataItem6,
            listViewDataItem7,
            listViewDataItem8});
            this.lstIxreTia.Location = new Point(0, 0);
            this.lstIxreTia.Name = "lstIxreTia";
            this.lstIxreTia.ShowCheckBoxes = true;
            this.lstIxreTia.ShowColumnHeaders = false;
            this.lstIxreTia.ShowGridLines = true;
            this.lstIxreTia.ShowGroups = true;
            this.lstIxreTia.Size = new Size(0, 0);
            this.lstIxreTia.TabIndex = 7;
            this.lstIxreTia.Text = "IxreTia";
            this.lstIxreTia.ThemeName = "VisualStudio2012Dark";
            this.lstIxreTia.ItemCheckedChanged += new ListViewItemEventHandler(this.lstStudies_ItemCheckedChanged);
            this.lstIxreTia.ItemValidating += new ListViewItemValidatingEventHandler(this.list_ItemValidating);
            // 
            // pnlChooseJALVANEXBaskets
            // 
            this.pnlChooseJALVANEXBaskets.AnimationFrames = 0;
            this.pnlChooseJALVANEXBaskets.AnimationInterval = 0;
            this.pnlChooseJALVANEXBaskets.Dock = DockStyle.Top;
            this.pnlChooseJALVANEXBaskets.HeaderText = "Choose JALVANEX Baskets";
            this.pnlChooseJALVANEXBaskets.IsExpanded = false;
            this.pnlChooseJALVANEXBaskets.Location = new Point(0, 126);
            this.pnlChooseJALVANEXBaskets.Name = "pnlChooseJALVANEXBaskets";
            this.pnlChooseJALVANEXBaskets.OwnerBoundsCache = new Rectangle(0, 126, 465, 270);
            // 
            // pnlChooseJALVANEXBaskets.PanelContainer
            // 
            this.pnlChooseJALVANEXBaskets.PanelContainer.Controls.Add(this.lstJALVANEXBaskets);
            this.pnlChooseJALVANEXBaskets.PanelContainer.Size = new Size(0, 0);
            this.pnlChooseJALVANEXBaskets.Size = new Size(465, 21);
            this.pnlChooseJALVANEXBaskets.TabIndex = 34;
            this.pnlChooseJALVANEXBaskets.ThemeName = "VisualStudio2012Dark";
            this.pnlChooseJALVANEXBaskets.VerticalHeaderAlignment = RadVerticalAlignment.Top;
            this.pnlChooseJALVANEXBaskets.Expanded += new EventHandler(this.radCollapsExpanded);
            this.pnlChooseJALVANEXBaskets.Collapsed += new EventHandler(this.radCollapsCollapsed);
            ((RadCollapsiblePanelElement)(this.pnlChooseJALVANEXBaskets.GetChildAt(0))).ExpandDirection = RadDirection.Down;
            ((RadCollapsiblePanelElement)(this.pnlChooseJALVANEXBaskets.GetChildAt(0))).IsExpanded = false;
            ((RadCollapsiblePanelElement)(this.pnlChooseJALVANEXBaskets.GetChildAt(0))).AnimationInterval = 0;
            ((RadCollapsiblePanelElement)(this.pnlChooseJALVANEXBaskets.GetChildAt(0))).AnimationFrames = 0;
            ((RadCollapsiblePanelElement)(this.pnlChooseJALVANEXBaskets.GetChildAt(0))).AnimationEasingType = RadEasingType.InOutBounce;
            ((RadCollapsiblePanelElement)(this.pnlChooseJALVANEXBaskets.GetChildAt(0))).BorderDashStyle = DashStyle.Solid;
            ((CollapsiblePanelHeaderElement)(this.pnlChooseJALVANEXBaskets.GetChildAt(0).GetChildAt(1))).HorizontalHeaderAlignment = RadHorizontalAlignment.Right;
            ((CollapsiblePanelHeaderElement)(this.pnlChooseJALVANEXBaskets.GetChildAt(0).GetChildAt(1))).VerticalHeaderAlignment = RadVerticalAlignment.Top;
            ((CollapsiblePanelHeaderElement)(this.pnlChooseJALVANEXBaskets.GetChildAt(0).GetChildAt(1))).TextAlignment = ContentAlignment.MiddleLeft;
            ((CollapsiblePanelHeaderElement)(this.pnlChooseJALVANEXBaskets.GetChildAt(0).GetChildAt(1))).ImageAlignment = ContentAlignment.MiddleCenter;
            ((CollapsiblePanelHeaderElement)(this.pnlChooseJALVANEXBaskets.GetChildAt(0).GetChildAt(1))).ShowHorizontalLine = false;
            ((CollapsiblePanelHeaderElement)(this.pnlChooseJALVANEXBaskets.GetChildAt(0).GetChildAt(1))).TextWrap = false;
            ((CollapsiblePanelHeaderElement)(this.pnlChooseJALVANEXBaskets.GetChildAt(0).GetChildAt(1))).TextOrientation = System.Windows.Forms.Orientation.Horizontal;
            ((CollapsiblePanelHeaderElement)(this.pnlChooseJALVANEXBaskets.GetChildAt(0).GetChildAt(1))).Text = "";
            ((CollapsiblePanelHeaderElement)(this.pnlChooseJALVANEXBaskets.GetChildAt(0).GetChildAt(1))).ForeColor = Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            ((CollapsiblePanelHeaderElement)(this.pnlChooseJALVANEXBaskets.GetChildAt(0).GetChildAt(1))).Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // 
            // lstJALVANEXBaskets
            // 
            this.lstJALVANEXBaskets.CheckBoxesPosition = CheckBoxesPosition.Right;
            this.lstJALVANEXBaskets.Dock = DockStyle.Fill;
            this.lstJALVANEXBaskets.EnableCustomGrouping = true;
            this.lstJALVANEXBaskets.Location = new Point(0, 0);
            this.lstJALVANEXBaskets.Name = "lstJALVANEXBaskets";
            this.lstJALVANEXBaskets.ShowCheckBoxes = true;
            this.lstJALVANEXBaskets.ShowColumnHeaders = false;
            this.lstJALVANEXBaskets.ShowGridLines = true;
            this.lstJALVANEXBaskets.ShowGroups = true;
            this.lstJALVANEXBaskets.Size = new Size(0, 0);
            this.lstJALVANEXBaskets.TabIndex = 7;
            this.lstJALVANEXBaskets.Text = "JALVANEXBaskets";
            this.lstJALVANEXBaskets.ThemeName = "VisualStudio2012Dark";
            this.lstJALVANEXBaskets.ItemCheckedChanged += new ListViewItemEventHandler(this.lstStudies_ItemCheckedChanged);
            this.lstJALVANEXBaskets.ItemValidating += new ListViewItemValidatingEventHandler(this.list_ItemValidating);
            // 
            // radCollapsPnlPortfolioSystems
            // 
            this.radCollapsPnlPortfolioSystems.AnimationFrames = 0;
            this.radCollapsPnlPortfolioSystems.AnimationInterval = 0;
            this.radCollapsPnlPortfolioSystems.Dock = DockStyle.Top;
            this.radCollapsPnlPortfolioSystems.HeaderText = "Choose Portfolio Systems";
            this.radCollapsPnlPortfolioSystems.IsExpanded = false;
            this.radCollapsPnlPortfolioSystems.Location = new Point(0, 105);
            this.radCollapsPnlPortfolioSystems.Name = "radCollapsPnlPortfolioSystems";
            this.radCollapsPnlPortfolioSystems.OwnerBoundsCache = new Rectangle(0, 105, 465, 270);
            // 
            // radCollapsPnlPortfolioSystems.PanelContainer
            // 
            this.radCollapsPnlPortfolioSystems.PanelContainer.Controls.Add(this.lstPortfolioSystems);
            this.radCollapsPnlPortfolioSystems.PanelContainer.Size = new Size(0, 0);
            this.radCollapsPnlPortfolioSystems.Size = new Size(465, 21);
            this.radCollapsPnlPortfolioSystems.TabIndex = 28;
            this.radCollapsPnlPortfolioSystems.ThemeName = "VisualStudio2012Dark";
            this.radCollapsPnlPortfolioSystems.VerticalHeaderAlignment = RadVerticalAlignment.Top;
            this.radCollapsPnlPortfolioSystems.Expanded += new EventHandler(this.radCollapsExpanded);
            this.radCollapsPnlPortfolioSystems.Collapsed += new EventHandler(this.radCollapsCollapsed);
            ((RadCollapsiblePanelElement)(this.radCollapsPnlPortfolioSystems.GetChildAt(0))).ExpandDirection = RadDirection.Down;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlPortfolioSystems.GetChildAt(0))).IsExpanded = false;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlPortfolioSystems.GetChildAt(0))).AnimationInterval = 0;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlPortfolioSystems.GetChildAt(0))).AnimationFrames = 0;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlPortfolioSystems.GetChildAt(0))).AnimationEasingType = RadEasingType.InOutBounce;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlPortfolioSystems.GetChildAt(0))).BorderDashStyle = DashStyle.Solid;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioSystems.GetChildAt(0).GetChildAt(1))).HorizontalHeaderAlignment = RadHorizontalAlignment.Right;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioSystems.GetChildAt(0).GetChildAt(1))).VerticalHeaderAlignment = RadVerticalAlignment.Top;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioSystems.GetChildAt(0).GetChildAt(1))).TextAlignment = ContentAlignment.MiddleLeft;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioSystems.GetChildAt(0).GetChildAt(1))).ImageAlignment = ContentAlignment.MiddleCenter;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioSystems.GetChildAt(0).GetChildAt(1))).ShowHorizontalLine = false;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioSystems.GetChildAt(0).GetChildAt(1))).TextWrap = false;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioSystems.GetChildAt(0).GetChildAt(1))).TextOrientation = System.Windows.Forms.Orientation.Horizontal;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioSystems.GetChildAt(0).GetChildAt(1))).Text = "";
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioSystems.GetChildAt(0).GetChildAt(1))).ForeColor = Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioSystems.GetChildAt(0).GetChildAt(1))).Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // 
            // lstPortfolioSystems
            // 
            this.lstPortfolioSystems.CheckBoxesPosition = CheckBoxesPosition.Right;
            this.lstPortfolioSystems.Dock = DockStyle.Fill;
            this.lstPortfolioSystems.EnableCustomGrouping = true;
            listViewDataItemGroup3.GradientStyle = GradientStyles.Radial;
            listViewDataItemGroup3.Text = "Chose Custom Studies";
            this.lstPortfolioSystems.Groups.AddRange(new ListViewDataItemGroup[] {
            listViewDataItemGroup3});
            listViewDataItem9.Group = listViewDataItemGroup3;
            listViewDataItem9.Text = "ListViewItem 1";
            listViewDataItem10.Group = listViewDataItemGroup3;
            listViewDataItem10.Text = "ListViewItem 2";
            listViewDataItem11.Text = "ListViewItem 3";
            listViewDataItem12.Text = "ListViewItem 4";
            this.lstPortfolioSystems.Items.AddRange(new ListViewDataItem[] {
            listViewDataItem9,
            listViewDataItem10,
            listViewDataItem11,
            listViewDataItem12});
            this.lstPortfolioSystems.Location = new Point(0, 0);
            this.lstPortfolioSystems.Name = "lstPortfolioSystems";
            this.lstPortfolioSystems.ShowCheckBoxes = true;
            this.lstPortfolioSystems.ShowColumnHeaders = false;
            this.lstPortfolioSystems.ShowGridLines = true;
            this.lstPortfolioSystems.ShowGroups = true;
            this.lstPortfolioSystems.Size = new Size(0, 0);
            this.lstPortfolioSystems.TabIndex = 7;
            this.lstPortfolioSystems.Text = "PortfolioSystems";
            this.lstPortfolioSystems.ThemeName = "VisualStudio2012Dark";
            this.lstPortfolioSystems.ItemCheckedChanged += new ListViewItemEventHandler(this.lstStudies_ItemCheckedChanged);
            this.lstPortfolioSystems.ItemValidating += new ListViewItemValidatingEventHandler(this.list_ItemValidating);
            // 
            // radCollapsPnlPortfolioTests
            // 
            this.radCollapsPnlPortfolioTests.AnimationFrames = 0;
            this.radCollapsPnlPortfolioTests.AnimationInterval = 0;
            this.radCollapsPnlPortfolioTests.Dock = DockStyle.Top;
            this.radCollapsPnlPortfolioTests.HeaderText = "Choose Portfolio Tests";
            this.radCollapsPnlPortfolioTests.IsExpanded = false;
            this.radCollapsPnlPortfolioTests.Location = new Point(0, 84);
            this.radCollapsPnlPortfolioTests.Name = "radCollapsPnlPortfolioTests";
            this.radCollapsPnlPortfolioTests.OwnerBoundsCache = new Rectangle(0, 84, 465, 270);
            // 
            // radCollapsPnlPortfolioTests.PanelContainer
            // 
            this.radCollapsPnlPortfolioTests.PanelContainer.Controls.Add(this.lstPortfolioTest);
            this.radCollapsPnlPortfolioTests.PanelContainer.Size = new Size(0, 0);
            this.radCollapsPnlPortfolioTests.Size = new Size(465, 21);
            this.radCollapsPnlPortfolioTests.TabIndex = 29;
            this.radCollapsPnlPortfolioTests.ThemeName = "VisualStudio2012Dark";
            this.radCollapsPnlPortfolioTests.VerticalHeaderAlignment = RadVerticalAlignment.Top;
            this.radCollapsPnlPortfolioTests.Expanded += new EventHandler(this.radCollapsExpanded);
            this.radCollapsPnlPortfolioTests.Collapsed += new EventHandler(this.radCollapsCollapsed);
            ((RadCollapsiblePanelElement)(this.radCollapsPnlPortfolioTests.GetChildAt(0))).ExpandDirection = RadDirection.Down;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlPortfolioTests.GetChildAt(0))).IsExpanded = false;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlPortfolioTests.GetChildAt(0))).AnimationInterval = 0;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlPortfolioTests.GetChildAt(0))).AnimationFrames = 0;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlPortfolioTests.GetChildAt(0))).AnimationEasingType = RadEasingType.InOutBounce;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlPortfolioTests.GetChildAt(0))).BorderDashStyle = DashStyle.Solid;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioTests.GetChildAt(0).GetChildAt(1))).HorizontalHeaderAlignment = RadHorizontalAlignment.Right;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioTests.GetChildAt(0).GetChildAt(1))).VerticalHeaderAlignment = RadVerticalAlignment.Top;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioTests.GetChildAt(0).GetChildAt(1))).TextAlignment = ContentAlignment.MiddleLeft;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioTests.GetChildAt(0).GetChildAt(1))).ImageAlignment = ContentAlignment.MiddleCenter;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioTests.GetChildAt(0).GetChildAt(1))).ShowHorizontalLine = false;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioTests.GetChildAt(0).GetChildAt(1))).TextWrap = false;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioTests.GetChildAt(0).GetChildAt(1))).TextOrientation = System.Windows.Forms.Orientation.Horizontal;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioTests.GetChildAt(0).GetChildAt(1))).Text = "";
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioTests.GetChildAt(0).GetChildAt(1))).ForeColor = Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlPortfolioTests.GetChildAt(0).GetChildAt(1))).Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // 
            // lstPortfolioTest
            // 
            this.lstPortfolioTest.CheckBoxesPosition = CheckBoxesPosition.Right;
            this.lstPortfolioTest.Dock = DockStyle.Fill;
            this.lstPortfolioTest.EnableCustomGrouping = true;
            listViewDataItemGroup4.GradientStyle = GradientStyles.Radial;
            listViewDataItemGroup4.Text = "Chose Custom Studies";
            this.lstPortfolioTest.Groups.AddRange(new ListViewDataItemGroup[] {
            listViewDataItemGroup4});
            listViewDataItem13.Group = listViewDataItemGroup4;
            listViewDataItem13.Text = "ListViewItem 1";
            listViewDataItem14.Group = listViewDataItemGroup4;
            listViewDataItem14.Text = "ListViewItem 2";
            listViewDataItem15.Text = "ListViewItem 3";
            listViewDataItem16.Text = "ListViewItem 4";
            this.lstPortfolioTest.Items.AddRange(new ListViewDataItem[] {
            listViewDataItem13,
            listViewDataItem14,
            listViewDataItem15,
            listViewDataItem16});
            this.lstPortfolioTest.Location = new Point(0, 0);
            this.lstPortfolioTest.Name = "lstPortfolioTest";
            this.lstPortfolioTest.ShowCheckBoxes = true;
            this.lstPortfolioTest.ShowColumnHeaders = false;
            this.lstPortfolioTest.ShowGridLines = true;
            this.lstPortfolioTest.ShowGroups = true;
            this.lstPortfolioTest.Size = new Size(0, 0);
            this.lstPortfolioTest.TabIndex = 7;
            this.lstPortfolioTest.Text = "PortfolioTests";
            this.lstPortfolioTest.ThemeName = "VisualStudio2012Dark";
            this.lstPortfolioTest.ItemCheckedChanged += new ListViewItemEventHandler(this.lstStudies_ItemCheckedChanged);
            this.lstPortfolioTest.ItemValidating += new ListViewItemValidatingEventHandler(this.list_ItemValidating);
            // 
            // radCollapsPnlChartTemplates
            // 
            this.radCollapsPnlChartTemplates.AnimationFrames = 0;
            this.radCollapsPnlChartTemplates.AnimationInterval = 0;
            this.radCollapsPnlChartTemplates.Dock = DockStyle.Top;
            this.radCollapsPnlChartTemplates.HeaderText = "Choose Chart Templates";
            this.radCollapsPnlChartTemplates.IsExpanded = false;
            this.radCollapsPnlChartTemplates.Location = new Point(0, 63);
            this.radCollapsPnlChartTemplates.Name = "radCollapsPnlChartTemplates";
            this.radCollapsPnlChartTemplates.OwnerBoundsCache = new Rectangle(0, 63, 465, 270);
            // 
            // radCollapsPnlChartTemplates.PanelContainer
            // 
            this.radCollapsPnlChartTemplates.PanelContainer.Controls.Add(this.lstChartTemplates);
            this.radCollapsPnlChartTemplates.PanelContainer.Size = new Size(0, 0);
            this.radCollapsPnlChartTemplates.Size = new Size(465, 21);
            this.radCollapsPnlChartTemplates.TabIndex = 30;
            this.radCollapsPnlChartTemplates.ThemeName = "VisualStudio2012Dark";
            this.radCollapsPnlChartTemplates.VerticalHeaderAlignment = RadVerticalAlignment.Top;
            this.radCollapsPnlChartTemplates.Expanded += new EventHandler(this.radCollapsExpanded);
            this.radCollapsPnlChartTemplates.Collapsed += new EventHandler(this.radCollapsCollapsed);
            ((RadCollapsiblePanelElement)(this.radCollapsPnlChartTemplates.GetChildAt(0))).ExpandDirection = RadDirection.Down;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlChartTemplates.GetChildAt(0))).IsExpanded = false;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlChartTemplates.GetChildAt(0))).AnimationInterval = 0;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlChartTemplates.GetChildAt(0))).AnimationFrames = 0;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlChartTemplates.GetChildAt(0))).AnimationEasingType = RadEasingType.InOutBounce;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlChartTemplates.GetChildAt(0))).BorderDashStyle = DashStyle.Solid;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChartTemplates.GetChildAt(0).GetChildAt(1))).HorizontalHeaderAlignment = RadHorizontalAlignment.Right;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChartTemplates.GetChildAt(0).GetChildAt(1))).VerticalHeaderAlignment = RadVerticalAlignment.Top;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChartTemplates.GetChildAt(0).GetChildAt(1))).TextAlignment = ContentAlignment.MiddleLeft;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChartTemplates.GetChildAt(0).GetChildAt(1))).ImageAlignment = ContentAlignment.MiddleCenter;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChartTemplates.GetChildAt(0).GetChildAt(1))).ShowHorizontalLine = false;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChartTemplates.GetChildAt(0).GetChildAt(1))).TextWrap = false;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChartTemplates.GetChildAt(0).GetChildAt(1))).TextOrientation = System.Windows.Forms.Orientation.Horizontal;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChartTemplates.GetChildAt(0).GetChildAt(1))).Text = "";
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChartTemplates.GetChildAt(0).GetChildAt(1))).ForeColor = Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChartTemplates.GetChildAt(0).GetChildAt(1))).Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // 
            // lstChartTemplates
            // 
            this.lstChartTemplates.CheckBoxesPosition = CheckBoxesPosition.Right;
            this.lstChartTemplates.Dock = DockStyle.Fill;
            this.lstChartTemplates.EnableCustomGrouping = true;
            listViewDataItemGroup5.GradientStyle = GradientStyles.Radial;
            listViewDataItemGroup5.Text = "Chose Custom Studies";
            this.lstChartTemplates.Groups.AddRange(new ListViewDataItemGroup[] {
            listViewDataItemGroup5});
            listViewDataItem17.Group = listViewDataItemGroup5;
            listViewDataItem17.Text = "ListViewItem 1";
            listViewDataItem18.Group = listViewDataItemGroup5;
            listViewDataItem18.Text = "ListViewItem 2";
            listViewDataItem19.Text = "ListViewItem 3";
            listViewDataItem20.Text = "ListViewItem 4";
            this.lstChartTemplates.Items.AddRange(new ListViewDataItem[] {
            listViewDataItem17,
            listViewDataItem18,
            listViewDataItem19,
            listViewDataItem20});
            this.lstChartTemplates.Location = new Point(0, 0);
            this.lstChartTemplates.Name = "lstChartTemplates";
            this.lstChartTemplates.ShowCheckBoxes = true;
            this.lstChartTemplates.ShowColumnHeaders = false;
            this.lstChartTemplates.ShowGridLines = true;
            this.lstChartTemplates.ShowGroups = true;
            this.lstChartTemplates.Size = new Size(0, 0);
            this.lstChartTemplates.TabIndex = 7;
            this.lstChartTemplates.Text = "ChartTemplates";
            this.lstChartTemplates.ThemeName = "VisualStudio2012Dark";
            this.lstChartTemplates.ItemCheckedChanged += new ListViewItemEventHandler(this.lstStudies_ItemCheckedChanged);
            this.lstChartTemplates.ItemValidating += new ListViewItemValidatingEventHandler(this.list_ItemValidating);
            // 
            // radCollapsPnlChooseWorkspaces
            // 
            this.radCollapsPnlChooseWorkspaces.AnimationFrames = 0;
            this.radCollapsPnlChooseWorkspaces.AnimationInterval = 0;
            this.radCollapsPnlChooseWorkspaces.Dock = DockStyle.Top;
            this.radCollapsPnlChooseWorkspaces.HeaderText = "Choose Workspaces";
            this.radCollapsPnlChooseWorkspaces.IsExpanded = false;
            this.radCollapsPnlChooseWorkspaces.Location = new Point(0, 42);
            this.radCollapsPnlChooseWorkspaces.Name = "radCollapsPnlChooseWorkspaces";
            this.radCollapsPnlChooseWorkspaces.OwnerBoundsCache = new Rectangle(0, 42, 465, 270);
            // 
            // radCollapsPnlChooseWorkspaces.PanelContainer
            // 
            this.radCollapsPnlChooseWorkspaces.PanelContainer.Controls.Add(this.lstWorkspaces);
            this.radCollapsPnlChooseWorkspaces.PanelContainer.Size = new Size(0, 0);
            this.radCollapsPnlChooseWorkspaces.Size = new Size(465, 21);
            this.radCollapsPnlChooseWorkspaces.TabIndex = 31;
            this.radCollapsPnlChooseWorkspaces.ThemeName = "VisualStudio2012Dark";
            this.radCollapsPnlChooseWorkspaces.VerticalHeaderAlignment = RadVerticalAlignment.Top;
            this.radCollapsPnlChooseWorkspaces.Expanded += new EventHandler(this.radCollapsExpanded);
            this.radCollapsPnlChooseWorkspaces.Collapsed += new EventHandler(this.radCollapsCollapsed);
            ((RadCollapsiblePanelElement)(this.radCollapsPnlChooseWorkspaces.GetChildAt(0))).ExpandDirection = RadDirection.Down;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlChooseWorkspaces.GetChildAt(0))).IsExpanded = false;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlChooseWorkspaces.GetChildAt(0))).AnimationInterval = 0;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlChooseWorkspaces.GetChildAt(0))).AnimationFrames = 0;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlChooseWorkspaces.GetChildAt(0))).AnimationEasingType = RadEasingType.InOutBounce;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlChooseWorkspaces.GetChildAt(0))).BorderDashStyle = DashStyle.Solid;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChooseWorkspaces.GetChildAt(0).GetChildAt(1))).HorizontalHeaderAlignment = RadHorizontalAlignment.Right;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChooseWorkspaces.GetChildAt(0).GetChildAt(1))).VerticalHeaderAlignment = RadVerticalAlignment.Top;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChooseWorkspaces.GetChildAt(0).GetChildAt(1))).TextAlignment = ContentAlignment.MiddleLeft;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChooseWorkspaces.GetChildAt(0).GetChildAt(1))).ImageAlignment = ContentAlignment.MiddleCenter;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChooseWorkspaces.GetChildAt(0).GetChildAt(1))).ShowHorizontalLine = false;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChooseWorkspaces.GetChildAt(0).GetChildAt(1))).TextWrap = false;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChooseWorkspaces.GetChildAt(0).GetChildAt(1))).TextOrientation = System.Windows.Forms.Orientation.Horizontal;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChooseWorkspaces.GetChildAt(0).GetChildAt(1))).Text = "";
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChooseWorkspaces.GetChildAt(0).GetChildAt(1))).ForeColor = Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlChooseWorkspaces.GetChildAt(0).GetChildAt(1))).Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            // 
            // lstWorkspaces
            // 
            this.lstWorkspaces.AllowEdit = false;
            this.lstWorkspaces.CheckBoxesPosition = CheckBoxesPosition.Right;
            this.lstWorkspaces.Dock = DockStyle.Fill;
            this.lstWorkspaces.EnableCustomGrouping = true;
            listViewDataItemGroup6.GradientStyle = GradientStyles.Radial;
            listViewDataItemGroup6.Text = "Chose Custom Studies";
            this.lstWorkspaces.Groups.AddRange(new ListViewDataItemGroup[] {
            listViewDataItemGroup6});
            listViewDataItem21.Group = listViewDataItemGroup6;
            listViewDataItem21.Text = "ListViewItem 1";
            listViewDataItem22.Group = listViewDataItemGroup6;
            listViewDataItem22.Text = "ListViewItem 2";
            listViewDataItem23.Text = "ListViewItem 3";
            listViewDataItem24.Text = "ListViewItem 4";
            this.lstWorkspaces.Items.AddRange(new ListViewDataItem[] {
            listViewDataItem21,
            listViewDataItem22,
            listViewDataItem23,
            listViewDataItem24});
            this.lstWorkspaces.Location = new Point(0, 0);
            this.lstWorkspaces.Name = "lstWorkspaces";
            this.lstWorkspaces.ShowCheckBoxes = true;
            this.lstWorkspaces.ShowColumnHeaders = false;
            this.lstWorkspaces.ShowGridLines = true;
            this.lstWorkspaces.ShowGroups = true;
            this.lstWorkspaces.Size = new Size(0, 0);
            this.lstWorkspaces.TabIndex = 7;
            this.lstWorkspaces.Text = "Workspaces";
            this.lstWorkspaces.ThemeName = "VisualStudio2012Dark";
            this.lstWorkspaces.ItemCheckedChanged += new ListViewItemEventHandler(this.lstStudies_ItemCheckedChanged);
            this.lstWorkspaces.ItemValidating += new ListViewItemValidatingEventHandler(this.list_ItemValidating);
            // 
            // radCollapsPnlExpertAdvisers
            // 
            this.radCollapsPnlExpertAdvisers.AnimationFrames = 0;
            this.radCollapsPnlExpertAdvisers.AnimationInterval = 0;
            this.radCollapsPnlExpertAdvisers.Dock = DockStyle.Top;
            this.radCollapsPnlExpertAdvisers.HeaderText = "Choose Expert Advisers";
            this.radCollapsPnlExpertAdvisers.IsExpanded = false;
            this.radCollapsPnlExpertAdvisers.Location = new Point(0, 21);
            this.radCollapsPnlExpertAdvisers.Name = "radCollapsPnlExpertAdvisers";
            this.radCollapsPnlExpertAdvisers.OwnerBoundsCache = new Rectangle(0, 21, 465, 270);
            // 
            // radCollapsPnlExpertAdvisers.PanelContainer
            // 
            this.radCollapsPnlExpertAdvisers.PanelContainer.Controls.Add(this.lstExpertAdvisers);
            this.radCollapsPnlExpertAdvisers.PanelContainer.Size = new Size(0, 0);
            this.radCollapsPnlExpertAdvisers.Size = new Size(465, 21);
            this.radCollapsPnlExpertAdvisers.TabIndex = 32;
            this.radCollapsPnlExpertAdvisers.Text = " ";
            this.radCollapsPnlExpertAdvisers.ThemeName = "VisualStudio2012Dark";
            this.radCollapsPnlExpertAdvisers.VerticalHeaderAlignment = RadVerticalAlignment.Top;
            this.radCollapsPnlExpertAdvisers.Expanded += new EventHandler(this.radCollapsExpanded);
            this.radCollapsPnlExpertAdvisers.Collapsed += new EventHandler(this.radCollapsCollapsed);
            ((RadCollapsiblePanelElement)(this.radCollapsPnlExpertAdvisers.GetChildAt(0))).ExpandDirection = RadDirection.Down;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlExpertAdvisers.GetChildAt(0))).IsExpanded = false;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlExpertAdvisers.GetChildAt(0))).AnimationInterval = 0;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlExpertAdvisers.GetChildAt(0))).AnimationFrames = 0;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlExpertAdvisers.GetChildAt(0))).AnimationEasingType = RadEasingType.InOutBounce;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlExpertAdvisers.GetChildAt(0))).BorderDashStyle = DashStyle.Solid;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlExpertAdvisers.GetChildAt(0).GetChildAt(1))).HorizontalHeaderAlignment = RadHorizontalAlignment.Right;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlExpertAdvisers.GetChildAt(0).GetChildAt(1))).VerticalHeaderAlignment = RadVerticalAlignment.Top;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlExpertAdvisers.GetChildAt(0).GetChildAt(1))).TextAlignment = ContentAlignment.MiddleLeft;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlExpertAdvisers.GetChildAt(0).GetChildAt(1))).ImageAlignment = ContentAlignment.MiddleCenter;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlExpertAdvisers.GetChildAt(0).GetChildAt(1))).ShowHorizontalLine = false;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlExpertAdvisers.GetChildAt(0).GetChildAt(1))).TextWrap = false;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlExpertAdvisers.GetChildAt(0).GetChildAt(1))).TextOrientation = System.Windows.Forms.Orientation.Horizontal;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlExpertAdvisers.GetChildAt(0).GetChildAt(1))).Text = "";
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlExpertAdvisers.GetChildAt(0).GetChildAt(1))).ForeColor = Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlExpertAdvisers.GetChildAt(0).GetChildAt(1))).Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            ((LinePrimitive)(this.radCollapsPnlExpertAdvisers.GetChildAt(0).GetChildAt(1).GetChildAt(2))).SeparatorOrientation = SepOrientation.Vertical;
            ((LinePrimitive)(this.radCollapsPnlExpertAdvisers.GetChildAt(0).GetChildAt(1).GetChildAt(2))).SweepAngle = 0;
            ((LinePrimitive)(this.radCollapsPnlExpertAdvisers.GetChildAt(0).GetChildAt(1).GetChildAt(2))).FitToSizeMode = RadFitToSizeMode.FitToParentPadding;
            ((LinePrimitive)(this.radCollapsPnlExpertAdvisers.GetChildAt(0).GetChildAt(1).GetChildAt(2))).Alignment = ContentAlignment.TopLeft;
            ((LinePrimitive)(this.radCollapsPnlExpertAdvisers.GetChildAt(0).GetChildAt(1).GetChildAt(2))).StretchVertically = false;
            // 
            // lstExpertAdvisers
            // 
            this.lstExpertAdvisers.CheckBoxesPosition = CheckBoxesPosition.Right;
            this.lstExpertAdvisers.Dock = DockStyle.Fill;
            this.lstExpertAdvisers.EnableCustomGrouping = true;
            listViewDataItemGroup7.GradientStyle = GradientStyles.Radial;
            listViewDataItemGroup7.Text = "Chose Custom Studies";
            this.lstExpertAdvisers.Groups.AddRange(new ListViewDataItemGroup[] {
            listViewDataItemGroup7});
            listViewDataItem25.Group = listViewDataItemGroup7;
            listViewDataItem25.Text = "ListViewItem 1";
            listViewDataItem26.Group = listViewDataItemGroup7;
            listViewDataItem26.Text = "ListViewItem 2";
            listViewDataItem27.Text = "ListViewItem 3";
            listViewDataItem28.Text = "ListViewItem 4";
            this.lstExpertAdvisers.Items.AddRange(new ListViewDataItem[] {
            listViewDataItem25,
            listViewDataItem26,
            listViewDataItem27,
            listViewDataItem28});
            this.lstExpertAdvisers.Location = new Point(0, 0);
            this.lstExpertAdvisers.Name = "lstExpertAdvisers";
            this.lstExpertAdvisers.ShowCheckBoxes = true;
            this.lstExpertAdvisers.ShowColumnHeaders = false;
            this.lstExpertAdvisers.ShowGridLines = true;
            this.lstExpertAdvisers.ShowGroups = true;
            this.lstExpertAdvisers.Size = new Size(0, 0);
            this.lstExpertAdvisers.TabIndex = 7;
            this.lstExpertAdvisers.Text = "ExpertAdvisers";
            this.lstExpertAdvisers.ThemeName = "VisualStudio2012Dark";
            this.lstExpertAdvisers.ItemCheckedChanged += new ListViewItemEventHandler(this.lstStudies_ItemCheckedChanged);
            this.lstExpertAdvisers.ItemValidating += new ListViewItemValidatingEventHandler(this.list_ItemValidating);
            // 
            // radCollapsPnlCustomStudies
            // 
            this.radCollapsPnlCustomStudies.AnimationFrames = 0;
            this.radCollapsPnlCustomStudies.AnimationInterval = 0;
            this.radCollapsPnlCustomStudies.Dock = DockStyle.Top;
            this.radCollapsPnlCustomStudies.HeaderText = "Choose Custom Studies";
            this.radCollapsPnlCustomStudies.IsExpanded = false;
            this.radCollapsPnlCustomStudies.Location = new Point(0, 0);
            this.radCollapsPnlCustomStudies.Name = "radCollapsPnlCustomStudies";
            this.radCollapsPnlCustomStudies.OwnerBoundsCache = new Rectangle(0, 0, 465, 270);
            // 
            // radCollapsPnlCustomStudies.PanelContainer
            // 
            this.radCollapsPnlCustomStudies.PanelContainer.Controls.Add(this.lstCustomStudies);
            this.radCollapsPnlCustomStudies.PanelContainer.Size = new Size(0, 0);
            this.radCollapsPnlCustomStudies.Size = new Size(465, 21);
            this.radCollapsPnlCustomStudies.TabIndex = 26;
            this.radCollapsPnlCustomStudies.ThemeName = "VisualStudio2012Dark";
            this.radCollapsPnlCustomStudies.VerticalHeaderAlignment = RadVerticalAlignment.Top;
            this.radCollapsPnlCustomStudies.Expanded += new EventHandler(this.radCollapsExpanded);
            this.radCollapsPnlCustomStudies.Collapsed += new EventHandler(this.radCollapsCollapsed);
            ((RadCollapsiblePanelElement)(this.radCollapsPnlCustomStudies.GetChildAt(0))).ExpandDirection = RadDirection.Down;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlCustomStudies.GetChildAt(0))).IsExpanded = false;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlCustomStudies.GetChildAt(0))).AnimationInterval = 0;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlCustomStudies.GetChildAt(0))).AnimationFrames = 0;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlCustomStudies.GetChildAt(0))).AnimationEasingType = RadEasingType.InOutBounce;
            ((RadCollapsiblePanelElement)(this.radCollapsPnlCustomStudies.GetChildAt(0))).BorderDashStyle = DashStyle.Solid;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlCustomStudies.GetChildAt(0).GetChildAt(1))).HorizontalHeaderAlignment = RadHorizontalAlignment.Right;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlCustomStudies.GetChildAt(0).GetChildAt(1))).VerticalHeaderAlignment = RadVerticalAlignment.Top;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlCustomStudies.GetChildAt(0).GetChildAt(1))).TextAlignment = ContentAlignment.MiddleLeft;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlCustomStudies.GetChildAt(0).GetChildAt(1))).ImageAlignment = ContentAlignment.MiddleCenter;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlCustomStudies.GetChildAt(0).GetChildAt(1))).ShowHorizontalLine = false;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlCustomStudies.GetChildAt(0).GetChildAt(1))).TextWrap = false;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlCustomStudies.GetChildAt(0).GetChildAt(1))).TextOrientation = System.Windows.Forms.Orientation.Horizontal;
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlCustomStudies.GetChildAt(0).GetChildAt(1))).Text = "";
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlCustomStudies.GetChildAt(0).GetChildAt(1))).ForeColor = Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            ((CollapsiblePanelHeaderElement)(this.radCollapsPnlCustomStudies.GetChildAt(0).GetChildAt(1))).Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            ((LinePrimitive)(this.radCollapsPnlCustomStudies.GetChildAt(0).GetChildAt(1).GetChildAt(2))).SeparatorOrientation = SepOrientation.Vertical;
            ((LinePrimitive)(this.radCollapsPnlCustomStudies.GetChildAt(0).GetChildAt(1).GetChildAt(2))).SweepAngle = 0;
            ((LinePrimitive)(this.radCollapsPnlCustomStudies.GetChildAt(0).GetChildAt(1).GetChildAt(2))).FitToSizeMode = RadFitToSizeMode.FitToParentPadding;
            ((LinePrimitive)(this.radCollapsPnlCustomStudies.GetChildAt(0).GetChildAt(1).GetChildAt(2))).Alignment = ContentAlignment.TopLeft;
            ((LinePrimitive)(this.radCollapsPnlCustomStudies.GetChildAt(0).GetChildAt(1).GetChildAt(2))).StretchVertically = false;
            // 
            // lstCustomStudies
            // 
            this.lstCustomStudies.CheckBoxesPosition = CheckBoxesPosition.Right;
            this.lstCustomStudies.Dock = DockStyle.Fill;
            this.lstCustomStudies.EnableCustomGrouping = true;
            listViewDataItemGroup8.GradientStyle = GradientStyles.Radial;
            listViewDataItemGroup8.Text = "Chose Custom Studies";
            listViewDataItemGroup9.Text = "ListViewGroup 1";
            listViewDataItemGroup10.Text = "ListViewGroup 2";
            this.lstCustomStudies.Groups.AddRange(new ListViewDataItemGroup[] {
            listViewDataItemGroup8,
            listViewDataItemGroup9,
            listViewDataItemGroup10});
            listViewDataItem29.Image = ((Image)(resources.GetObject("listViewDataItem29.Image")));
            listViewDataItem29.Text = "ListViewItem 1";
            listViewDataItem30.Text = "ListViewItem 2";
            listViewDataItem31.Text = "ListViewItem 3";
            listViewDataItem32.Text = "ListViewItem 4";
            listViewDataItem33.Text = "ListViewItem 1";
            listViewDataItem34.Text = "ListViewItem 2";
            listViewDataItem35.Text = "ListViewItem 3";
            listViewDataItem36.Text = "ListViewItem 4";
            listViewDataItem37.Text = "ListViewItem 5";
            this.lstCustomStudies.Items.AddRange(new ListViewDataItem[] {
            listViewDataItem29,
            listViewDataItem30,
            listViewDataItem31,
            listViewDataItem32,
            listViewDataItem33,
            listViewDataItem34,
            listViewDataItem35,
            listViewDataItem36,
            listViewDataItem37});
            this.lstCustomStudies.Location = new Point(0, 0);
            this.lstCustomStudies.Name = "lstCustomStudies";
            this.lstCustomStudies.ShowCheckBoxes = true;
            this.lstCustomStudies.ShowColumnHeaders = false;
            this.lstCustomStudies.ShowGridLines = true;
            this.lstCustomStudies.ShowGroups = true;
            this.lstCustomStudies.Size = new Size(0, 0);
            this.lstCustomStudies.TabIndex = 7;
            this.lstCustomStudies.Text = "CustomStudies";
            this.lstCustomStudies.ThemeName = "VisualStudio2012Dark";
            this.lstCustomStudies.ItemCheckedChanged += new ListViewItemEventHandler(this.lstStudies_ItemCheckedChanged);
            this.lstCustomStudies.ItemValidating += new ListViewItemValidatingEventHandler(this.list_ItemValidating);
            // 
            // frmOrganizer
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(473, 414);
            this.Controls.Add(this.pnlItems);
            this.Controls.Add(this.radPnlHead);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(481, 354);
            this.Name = "frmOrganizer";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Organizer";
            this.ThemeName = "VisualStudio2012Dark";
            ((ISupportInitialize)(this.radImport)).EndInit();
            ((ISupportInitialize)(this.radExport)).EndInit();
            ((ISupportInitialize)(this.radLblFilePath)).EndInit();
            ((ISupportInitialize)(this.radLblFileName)).EndInit();
            ((ISupportInitialize)(this.txtFilePath)).EndInit();
            ((ISupportInitialize)(this.txtFileName)).EndInit();
            ((ISupportInitialize)(this.btnBrowse)).EndInit();
            ((ISupportInitialize)(this.btnCancel)).EndInit();
            ((ISupportInitialize)(this.btnSave)).EndInit();
            ((ISupportInitialize)(this.radPnlHead)).EndInit();
            this.radPnlHead.ResumeLayout(false);
            this.radPnlHead.PerformLayout();
            ((ISupportInitialize)(this.radLabel1)).EndInit();
            ((ISupportInitialize)(this.txtPassword)).EndInit();
            this.pnlItems.PanelContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlItems)).EndInit();
            this.pnlItems.ResumeLayout(false);
            this.radCollapsPnlScanners.PanelContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.radCollapsPnlScanners)).EndInit();
            this.radCollapsPnlScanners.ResumeLayout(false);
            ((ISupportInitialize)(this.lstScanners)).EndInit();
            this.radCollapsPnlIxreTia.PanelContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.radCollapsPnlIxreTia)).EndInit();
            this.radCollapsPnlIxreTia.ResumeLayout(false);
            ((ISupportInitialize)(this.lstIxreTia)).EndInit();
            this.pnlChooseJALVANEXBaskets.PanelContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlChooseJALVANEXBaskets)).EndInit();
            this.pnlChooseJALVANEXBaskets.ResumeLayout(false);
            ((ISupportInitialize)(this.lstJALVANEXBaskets)).EndInit();
            this.radCollapsPnlPortfolioSystems.PanelContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.radCollapsPnlPortfolioSystems)).EndInit();
            this.radCollapsPnlPortfolioSystems.ResumeLayout(false);
            ((ISupportInitialize)(this.lstPortfolioSystems)).EndInit();
            this.radCollapsPnlPortfolioTests.PanelContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.radCollapsPnlPortfolioTests)).EndInit();
            this.radCollapsPnlPortfolioTests.ResumeLayout(false);
            ((ISupportInitialize)(this.lstPortfolioTest)).EndInit();
            this.radCollapsPnlChartTemplates.PanelContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.radCollapsPnlChartTemplates)).EndInit();
            this.radCollapsPnlChartTemplates.ResumeLayout(false);
            ((ISupportInitialize)(this.lstChartTemplates)).EndInit();
            this.radCollapsPnlChooseWorkspaces.PanelContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.radCollapsPnlChooseWorkspaces)).EndInit();
            this.radCollapsPnlChooseWorkspaces.ResumeLayout(false);
            ((ISupportInitialize)(this.lstWorkspaces)).EndInit();
            this.radCollapsPnlExpertAdvisers.PanelContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.radCollapsPnlExpertAdvisers)).EndInit();
            this.radCollapsPnlExpertAdvisers.ResumeLayout(false);
            ((ISupportInitialize)(this.lstExpertAdvisers)).EndInit();
            this.radCollapsPnlCustomStudies.PanelContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.radCollapsPnlCustomStudies)).EndInit();
            this.radCollapsPnlCustomStudies.ResumeLayout(false);
            ((ISupportInitialize)(this.lstCustomStudies)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private RadRadioButton radImport;
        private RadRadioButton radExport;
        private RadLabel radLblFilePath;
        private RadLabel radLblFileName;
        private RadTextBox txtFilePath;
        private RadTextBox txtFileName;
        private RadButton btnBrowse;
        private RadButton btnCancel;
        private RadButton btnSave;
        private RadPanel radPnlHead;
        private RootRadElement object_174823d0_88e6_4ce0_85e4_b2975c49634c;
        private RadLabel radLabel1;
        private RadTextBox txtPassword;
        private DonutShape donutShape1;
        private CustomShape customShape1;
        private RadScrollablePanel pnlItems;
        private RadCollapsiblePanel radCollapsPnlScanners;
        private RadListView lstScanners;
        private RadCollapsiblePanel radCollapsPnlIxreTia;
        private RadListView lstIxreTia;
        private RadCollapsiblePanel pnlChooseJALVANEXBaskets;
        private RadListView lstJALVANEXBaskets;
        private RadCollapsiblePanel radCollapsPnlPortfolioSystems;
        private RadListView lstPortfolioSystems;
        private RadCollapsiblePanel radCollapsPnlPortfolioTests;
        private RadListView lstPortfolioTest;
        private RadCollapsiblePanel radCollapsPnlChartTemplates;
        private RadListView lstChartTemplates;
        private RadCollapsiblePanel radCollapsPnlChooseWorkspaces;
        private RadListView lstWorkspaces;
        private RadCollapsiblePanel radCollapsPnlExpertAdvisers;
        private RadListView lstExpertAdvisers;
        private RadCollapsiblePanel radCollapsPnlCustomStudies;
        private RadListView lstCustomStudies;
    }
}
