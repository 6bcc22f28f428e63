namespace M4.JALVANEX.Baskets.Forms
{
    partial class BasketSetupDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tlpMain;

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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(BasketSetupDialog));
            tlpMain = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            ctlBasketStructure = new BasketStructureControl();
            grpDataStructure = new Telerik.WinControls.UI.RadGroupBox();
            chkSeekCommonDates = new Telerik.WinControls.UI.RadRadioButton();
            chkFillGaps = new Telerik.WinControls.UI.RadRadioButton();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            spBasketConstituents = new ctlSymbolsPanel();
            tlpBasketConstituentsTitle = new System.Windows.Forms.TableLayoutPanel();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            lblBasketConstituents = new Telerik.WinControls.UI.RadLabel();
            tlpSelection = new System.Windows.Forms.TableLayoutPanel();
            txtBasketName = new Telerik.WinControls.UI.RadTextBox();
            tlpFeed = new System.Windows.Forms.TableLayoutPanel();
            tlpCopyright = new System.Windows.Forms.TableLayoutPanel();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            pictureBox3 = new System.Windows.Forms.PictureBox();
            cmbDataFeeds = new Telerik.WinControls.UI.RadDropDownList();
            picFeedLogo = new System.Windows.Forms.PictureBox();
            txtPassword = new Telerik.WinControls.UI.RadTextBox();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            tlpBenchmarksTitle = new System.Windows.Forms.TableLayoutPanel();
            picBenchmarks = new System.Windows.Forms.PictureBox();
            lblBenchmarks = new Telerik.WinControls.UI.RadLabel();
            spBenchmarks = new ctlSymbolsPanel();
            visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            tlpDialogResult = new System.Windows.Forms.TableLayoutPanel();
            btnOk = new Telerik.WinControls.UI.RadButton();
            btnCancel = new Telerik.WinControls.UI.RadButton();
            tlpMain.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grpDataStructure).BeginInit();
            grpDataStructure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chkSeekCommonDates).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkFillGaps).BeginInit();
            tableLayoutPanel3.SuspendLayout();
            tlpBasketConstituentsTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblBasketConstituents).BeginInit();
            tlpSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtBasketName).BeginInit();
            tlpFeed.SuspendLayout();
            tlpCopyright.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmbDataFeeds).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picFeedLogo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPassword).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            tlpBenchmarksTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picBenchmarks).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblBenchmarks).BeginInit();
            tlpDialogResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btnOk).BeginInit();
            ((System.ComponentModel.ISupportInitialize)btnCancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tlpMain.ColumnCount = 3;
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.78255F));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.81984F));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.46798F));
            tlpMain.Controls.Add(tableLayoutPanel4, 0, 1);
            tlpMain.Controls.Add(tableLayoutPanel3, 2, 0);
            tlpMain.Controls.Add(tlpSelection, 0, 0);
            tlpMain.Controls.Add(tableLayoutPanel2, 1, 0);
            tlpMain.Location = new System.Drawing.Point(0, 2);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 2;
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.Size = new System.Drawing.Size(1421, 518);
            tlpMain.TabIndex = 0;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 1;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel4.Controls.Add(ctlBasketStructure, 0, 1);
            tableLayoutPanel4.Controls.Add(grpDataStructure, 0, 0);
            tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel4.Location = new System.Drawing.Point(3, 134);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 2;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel4.Size = new System.Drawing.Size(402, 381);
            tableLayoutPanel4.TabIndex = 2;
            // 
            // ctlBasketStructure
            // 
            ctlBasketStructure.BackgroundImage = (System.Drawing.Image)resources.GetObject("ctlBasketStructure.BackgroundImage");
            ctlBasketStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            ctlBasketStructure.Location = new System.Drawing.Point(3, 86);
            ctlBasketStructure.Name = "ctlBasketStructure";
            ctlBasketStructure.ShowCheckBoxes = false;
            ctlBasketStructure.Size = new System.Drawing.Size(396, 292);
            ctlBasketStructure.TabIndex = 14;
            // 
            // grpDataStructure
            //
            grpDataStructure.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            grpDataStructure.Controls.Add(chkSeekCommonDates);
            grpDataStructure.Controls.Add(chkFillGaps);
            grpDataStructure.Dock = System.Windows.Forms.DockStyle.Top;
            grpDataStructure.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            grpDataStructure.GroupBoxStyle = Telerik.WinControls.UI.RadGroupBoxStyle.Office;
            grpDataStructure.HeaderImage = (System.Drawing.Image)resources.GetObject("grpDataStructure.HeaderImage");
            grpDataStructure.HeaderImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            grpDataStructure.HeaderText = " Data Structure";
            grpDataStructure.HeaderTextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            grpDataStructure.Location = new System.Drawing.Point(3, 3);
            grpDataStructure.Name = "grpDataStructure";
            grpDataStructure.Size = new System.Drawing.Size(396, 77);
            grpDataStructure.TabIndex = 5;
            grpDataStructure.Text = " Data Structure";
            grpDataStructure.ThemeName = "VisualStudio2012Dark";
            grpDataStructure.Visible = false;
            // 
            // chkSeekCommonDates
            // 
            chkSeekCommonDates.Location = new System.Drawing.Point(87, 50);
            chkSeekCommonDates.Name = "chkSeekCommonDates";
            chkSeekCommonDates.Size = new System.Drawing.Size(127, 18);
            chkSeekCommonDates.TabIndex = 3;
            chkSeekCommonDates.Text = "Seek Common Dates";
            chkSeekCommonDates.ThemeName = "VisualStudio2012Dark";
            // 
            // chkFillGaps
            // 
            chkFillGaps.CheckState = System.Windows.Forms.CheckState.Checked;
            chkFillGaps.Location = new System.Drawing.Point(6, 50);
            chkFillGaps.Name = "chkFillGaps";
            chkFillGaps.Size = new System.Drawing.Size(65, 18);
            chkFillGaps.TabIndex = 2;
            chkFillGaps.Text = "Fill Gaps";
            chkFillGaps.ThemeName = "VisualStudio2012Dark";
            chkFillGaps.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.Controls.Add(spBasketConstituents, 0, 1);
            tableLayoutPanel3.Controls.Add(tlpBasketConstituentsTitle, 0, 0);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(919, 3);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 2;
            tlpMain.SetRowSpan(tableLayoutPanel3, 2);
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new System.Drawing.Size(499, 512);
            tableLayoutPanel3.TabIndex = 3;
            // 
            // spBasketConstituents
            // 
            spBasketConstituents.AllowCheckFolders = false;
            spBasketConstituents.DataProviderName = "";
            spBasketConstituents.Dock = System.Windows.Forms.DockStyle.Fill;
            spBasketConstituents.Location = new System.Drawing.Point(3, 50);
            spBasketConstituents.MaxCheckedSymbols = null;
            spBasketConstituents.MinimumSize = new System.Drawing.Size(380, 90);
            spBasketConstituents.Name = "spBasketConstituents";
            spBasketConstituents.Size = new System.Drawing.Size(493, 459);
            spBasketConstituents.TabIndex = 2;
            // 
            // tlpBasketConstituentsTitle
            // 
            tlpBasketConstituentsTitle.ColumnCount = 2;
            tlpBasketConstituentsTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.855769F));
            tlpBasketConstituentsTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 90.14423F));
            tlpBasketConstituentsTitle.Controls.Add(pictureBox1, 0, 0);
            tlpBasketConstituentsTitle.Controls.Add(lblBasketConstituents, 1, 0);
            tlpBasketConstituentsTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpBasketConstituentsTitle.Location = new System.Drawing.Point(3, 3);
            tlpBasketConstituentsTitle.Name = "tlpBasketConstituentsTitle";
            tlpBasketConstituentsTitle.RowCount = 1;
            tlpBasketConstituentsTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpBasketConstituentsTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpBasketConstituentsTitle.Size = new System.Drawing.Size(493, 41);
            tlpBasketConstituentsTitle.TabIndex = 1;
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox1.Image = Properties.Resources.BasketConstituents_30x30;
            pictureBox1.Location = new System.Drawing.Point(0, 0);
            pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(48, 41);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // lblBasketConstituents
            // 
            lblBasketConstituents.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblBasketConstituents.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            lblBasketConstituents.Location = new System.Drawing.Point(51, 10);
            lblBasketConstituents.Name = "lblBasketConstituents";
            lblBasketConstituents.Size = new System.Drawing.Size(177, 21);
            lblBasketConstituents.TabIndex = 1;
            lblBasketConstituents.Text = "Select Basket Constituents";
            lblBasketConstituents.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpSelection
            // 
            tlpSelection.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tlpSelection.AutoSize = true;
            tlpSelection.ColumnCount = 1;
            tlpSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpSelection.Controls.Add(txtBasketName, 0, 0);
            tlpSelection.Controls.Add(tlpFeed, 0, 2);
            tlpSelection.Controls.Add(txtPassword, 0, 1);
            tlpSelection.Location = new System.Drawing.Point(3, 3);
            tlpSelection.Name = "tlpSelection";
            tlpSelection.RowCount = 3;
            tlpSelection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpSelection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpSelection.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpSelection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            tlpSelection.Size = new System.Drawing.Size(402, 125);
            tlpSelection.TabIndex = 0;
            // 
            // txtBasketName
            // 
            txtBasketName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtBasketName.Location = new System.Drawing.Point(3, 3);
            txtBasketName.Name = "txtBasketName";
            txtBasketName.NullText = "Input Basket Name";
            txtBasketName.Size = new System.Drawing.Size(396, 24);
            txtBasketName.TabIndex = 1;
            txtBasketName.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpFeed
            // 
            tlpFeed.AutoSize = true;
            tlpFeed.ColumnCount = 2;
            tlpFeed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            tlpFeed.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            tlpFeed.Controls.Add(tlpCopyright, 0, 1);
            tlpFeed.Controls.Add(cmbDataFeeds, 0, 0);
            tlpFeed.Controls.Add(picFeedLogo, 1, 0);
            tlpFeed.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpFeed.Location = new System.Drawing.Point(0, 60);
            tlpFeed.Margin = new System.Windows.Forms.Padding(0);
            tlpFeed.Name = "tlpFeed";
            tlpFeed.RowCount = 2;
            tlpFeed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpFeed.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            tlpFeed.Size = new System.Drawing.Size(402, 65);
            tlpFeed.TabIndex = 1;
            // 
            // tlpCopyright
            // 
            tlpCopyright.ColumnCount = 2;
            tlpFeed.SetColumnSpan(tlpCopyright, 2);
            tlpCopyright.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpCopyright.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpCopyright.Controls.Add(pictureBox2, 0, 0);
            tlpCopyright.Controls.Add(pictureBox3, 1, 0);
            tlpCopyright.Location = new System.Drawing.Point(3, 33);
            tlpCopyright.Name = "tlpCopyright";
            tlpCopyright.RowCount = 1;
            tlpCopyright.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpCopyright.Size = new System.Drawing.Size(290, 29);
            tlpCopyright.TabIndex = 48;
            // 
            // pictureBox2
            // 
            pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox2.Location = new System.Drawing.Point(0, 0);
            pictureBox2.Margin = new System.Windows.Forms.Padding(0);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(145, 29);
            pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pictureBox2.TabIndex = 0;
            pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            pictureBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox3.Location = new System.Drawing.Point(145, 0);
            pictureBox3.Margin = new System.Windows.Forms.Padding(0);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(145, 29);
            pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pictureBox3.TabIndex = 1;
            pictureBox3.TabStop = false;
            // 
            // cmbDataFeeds
            // 
            cmbDataFeeds.AutoSize = false;
            cmbDataFeeds.Dock = System.Windows.Forms.DockStyle.Fill;
            cmbDataFeeds.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            cmbDataFeeds.Location = new System.Drawing.Point(3, 3);
            cmbDataFeeds.Name = "cmbDataFeeds";
            cmbDataFeeds.NullText = "Select Data Feed";
            cmbDataFeeds.SelectNextOnDoubleClick = true;
            cmbDataFeeds.Size = new System.Drawing.Size(275, 24);
            cmbDataFeeds.TabIndex = 0;
            cmbDataFeeds.ThemeName = "VisualStudio2012Dark";
            cmbDataFeeds.UseCompatibleTextRendering = false;
            cmbDataFeeds.SelectedIndexChanged += cmbDataFeeds_SelectedIndexChanged;
            // 
            // picFeedLogo
            // 
            picFeedLogo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            picFeedLogo.Location = new System.Drawing.Point(284, 3);
            picFeedLogo.Name = "picFeedLogo";
            picFeedLogo.Size = new System.Drawing.Size(115, 24);
            picFeedLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            picFeedLogo.TabIndex = 1;
            picFeedLogo.TabStop = false;
            // 
            // txtPassword
            // 
            txtPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtPassword.Location = new System.Drawing.Point(3, 33);
            txtPassword.Name = "txtPassword";
            txtPassword.NullText = "Input Password";
            txtPassword.PasswordChar = '*';
            txtPassword.Size = new System.Drawing.Size(396, 24);
            txtPassword.TabIndex = 0;
            txtPassword.ThemeName = "VisualStudio2012Dark";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(tlpBenchmarksTitle, 0, 0);
            tableLayoutPanel2.Controls.Add(spBenchmarks, 0, 1);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(411, 3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tlpMain.SetRowSpan(tableLayoutPanel2, 2);
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new System.Drawing.Size(502, 512);
            tableLayoutPanel2.TabIndex = 2;
            // 
            // tlpBenchmarksTitle
            // 
            tlpBenchmarksTitle.ColumnCount = 2;
            tlpBenchmarksTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.855769F));
            tlpBenchmarksTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 90.14423F));
            tlpBenchmarksTitle.Controls.Add(picBenchmarks, 0, 0);
            tlpBenchmarksTitle.Controls.Add(lblBenchmarks, 1, 0);
            tlpBenchmarksTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpBenchmarksTitle.Location = new System.Drawing.Point(3, 3);
            tlpBenchmarksTitle.Name = "tlpBenchmarksTitle";
            tlpBenchmarksTitle.RowCount = 1;
            tlpBenchmarksTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpBenchmarksTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpBenchmarksTitle.Size = new System.Drawing.Size(496, 39);
            tlpBenchmarksTitle.TabIndex = 0;
            // 
            // picBenchmarks
            // 
            picBenchmarks.Dock = System.Windows.Forms.DockStyle.Fill;
            picBenchmarks.Image = Properties.Resources.Benchmark_30x30;
            picBenchmarks.Location = new System.Drawing.Point(0, 0);
            picBenchmarks.Margin = new System.Windows.Forms.Padding(0);
            picBenchmarks.Name = "picBenchmarks";
            picBenchmarks.Size = new System.Drawing.Size(48, 39);
            picBenchmarks.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            picBenchmarks.TabIndex = 0;
            picBenchmarks.TabStop = false;
            // 
            // lblBenchmarks
            // 
            lblBenchmarks.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lblBenchmarks.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            lblBenchmarks.Location = new System.Drawing.Point(51, 9);
            lblBenchmarks.Name = "lblBenchmarks";
            lblBenchmarks.Size = new System.Drawing.Size(128, 21);
            lblBenchmarks.TabIndex = 1;
            lblBenchmarks.Text = "Select Benchmarks";
            lblBenchmarks.ThemeName = "VisualStudio2012Dark";
            // 
            // spBenchmarks
            // 
            spBenchmarks.AllowCheckFolders = false;
            spBenchmarks.DataProviderName = "";
            spBenchmarks.Dock = System.Windows.Forms.DockStyle.Fill;
            spBenchmarks.Location = new System.Drawing.Point(3, 48);
            spBenchmarks.MaxCheckedSymbols = null;
            spBenchmarks.MinimumSize = new System.Drawing.Size(380, 90);
            spBenchmarks.Name = "spBenchmarks";
            spBenchmarks.Size = new System.Drawing.Size(496, 461);
            spBenchmarks.TabIndex = 1;
            // 
            // tlpDialogResult
            // 
            tlpDialogResult.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            tlpDialogResult.ColumnCount = 2;
            tlpDialogResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpDialogResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpDialogResult.Controls.Add(btnOk, 0, 0);
            tlpDialogResult.Controls.Add(btnCancel, 1, 0);
            tlpDialogResult.Location = new System.Drawing.Point(1221, 526);
            tlpDialogResult.Name = "tlpDialogResult";
            tlpDialogResult.RowCount = 1;
            tlpDialogResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpDialogResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpDialogResult.Size = new System.Drawing.Size(200, 31);
            tlpDialogResult.TabIndex = 1;
            // 
            // btnOk
            // 
            btnOk.Location = new System.Drawing.Point(3, 3);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(94, 24);
            btnOk.TabIndex = 0;
            btnOk.Text = "Ok";
            btnOk.ThemeName = "VisualStudio2012Dark";
            btnOk.Click += btnOk_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(103, 3);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(94, 24);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.ThemeName = "VisualStudio2012Dark";
            // 
            // BasketSetupDialog
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(1433, 559);
            Controls.Add(tlpDialogResult);
            Controls.Add(tlpMain);
            Name = "BasketSetupDialog";
            RootElement.ApplyShapeToControl = true;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = " JALVANEX Instrument Basket Setup";
            ThemeName = "VisualStudio2012Dark";
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grpDataStructure).EndInit();
            grpDataStructure.ResumeLayout(false);
            grpDataStructure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)chkSeekCommonDates).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkFillGaps).EndInit();
            tableLayoutPanel3.ResumeLayout(false);
            tlpBasketConstituentsTitle.ResumeLayout(false);
            tlpBasketConstituentsTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)lblBasketConstituents).EndInit();
            tlpSelection.ResumeLayout(false);
            tlpSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtBasketName).EndInit();
            tlpFeed.ResumeLayout(false);
            tlpCopyright.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmbDataFeeds).EndInit();
            ((System.ComponentModel.ISupportInitialize)picFeedLogo).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPassword).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            tlpBenchmarksTitle.ResumeLayout(false);
            tlpBenchmarksTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picBenchmarks).EndInit();
            ((System.ComponentModel.ISupportInitialize)lblBenchmarks).EndInit();
            tlpDialogResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)btnOk).EndInit();
            ((System.ComponentModel.ISupportInitialize)btnCancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private System.Windows.Forms.TableLayoutPanel tlpSelection;
        private Telerik.WinControls.UI.RadTextBox txtPassword;
        private Telerik.WinControls.UI.RadTextBox txtBasketName;
        private System.Windows.Forms.TableLayoutPanel tlpFeed;
        private Telerik.WinControls.UI.RadDropDownList cmbDataFeeds;
        private System.Windows.Forms.PictureBox picFeedLogo;
        private System.Windows.Forms.TableLayoutPanel tlpDialogResult;
        private Telerik.WinControls.UI.RadButton btnOk;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tlpBenchmarksTitle;
        private System.Windows.Forms.PictureBox picBenchmarks;
        private Telerik.WinControls.UI.RadLabel lblBenchmarks;
        private System.Windows.Forms.TableLayoutPanel tlpBasketConstituentsTitle;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Telerik.WinControls.UI.RadLabel lblBasketConstituents;
        private ctlSymbolsPanel spBasketConstituents;
        private ctlSymbolsPanel spBenchmarks;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private BasketStructureControl ctlBasketStructure;
        private Telerik.WinControls.UI.RadGroupBox grpDataStructure;
        private Telerik.WinControls.UI.RadRadioButton chkFillGaps;
        private Telerik.WinControls.UI.RadRadioButton chkSeekCommonDates;
        private System.Windows.Forms.TableLayoutPanel tlpCopyright;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
    }
}
