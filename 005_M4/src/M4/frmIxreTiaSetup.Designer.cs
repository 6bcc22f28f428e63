namespace M4
{
    partial class frmIxreTiaSetup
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
            Telerik.WinControls.UI.RadTreeNode buyNode = new Telerik.WinControls.UI.RadTreeNode();
            Telerik.WinControls.UI.RadTreeNode sellNode = new Telerik.WinControls.UI.RadTreeNode();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.tlpCheckLoopType = new System.Windows.Forms.TableLayoutPanel();
            this.chbBuyLoop = new Telerik.WinControls.UI.RadCheckBox();
            this.chbSellLoop = new Telerik.WinControls.UI.RadCheckBox();
            this.tlpNameSteps = new System.Windows.Forms.TableLayoutPanel();
            this.txtPassword = new Telerik.WinControls.UI.RadTextBox();
            this.txtSystemName = new Telerik.WinControls.UI.RadTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.numSteps = new Telerik.WinControls.UI.RadSpinEditor();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.btnConfirmStepsCount = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.radPageView1 = new Telerik.WinControls.UI.RadPageView();
            this.pageMain = new Telerik.WinControls.UI.RadPageViewPage();
            this.tlpMain = new CutomUI.DBuffTableLayoutPanel();
            this.trvSystemStructure = new Telerik.WinControls.UI.RadTreeView();
            this.pageStep = new Telerik.WinControls.UI.RadPageViewPage();
            this.ctlStepSetup1 = new ctlStepSetup();
            this.pageLeg = new Telerik.WinControls.UI.RadPageViewPage();
            this.ctlLegSetup1 = new ctlLegSetup();
            this.legScrollPanel = new Telerik.WinControls.UI.RadScrollablePanel();
            this.tlpCheckLoopType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chbBuyLoop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbSellLoop)).BeginInit();
            this.tlpNameSteps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSystemName)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirmStepsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPageView1)).BeginInit();
            this.radPageView1.SuspendLayout();
            this.pageMain.SuspendLayout();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trvSystemStructure)).BeginInit();
            this.pageStep.SuspendLayout();
            this.pageLeg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.legScrollPanel)).BeginInit();
            this.legScrollPanel.PanelContainer.SuspendLayout();
            this.legScrollPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpCheckLoopType
            // 
            this.tlpCheckLoopType.ColumnCount = 2;
            this.tlpCheckLoopType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpCheckLoopType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpCheckLoopType.Controls.Add(this.chbBuyLoop, 0, 0);
            this.tlpCheckLoopType.Controls.Add(this.chbSellLoop, 1, 0);
            this.tlpCheckLoopType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCheckLoopType.Location = new System.Drawing.Point(208, 0);
            this.tlpCheckLoopType.Margin = new System.Windows.Forms.Padding(0);
            this.tlpCheckLoopType.Name = "tlpCheckLoopType";
            this.tlpCheckLoopType.RowCount = 1;
            this.tlpCheckLoopType.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpCheckLoopType.Size = new System.Drawing.Size(164, 34);
            this.tlpCheckLoopType.TabIndex = 2;
            // 
            // chbBuyLoop
            // 
            this.chbBuyLoop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chbBuyLoop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbBuyLoop.Location = new System.Drawing.Point(3, 8);
            this.chbBuyLoop.Name = "chbBuyLoop";
            this.chbBuyLoop.Size = new System.Drawing.Size(76, 18);
            this.chbBuyLoop.TabIndex = 3;
            this.chbBuyLoop.Text = "Buy Loop";
            this.chbBuyLoop.ThemeName = "VisualStudio2012Dark";
            this.chbBuyLoop.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chbBuyLoop.CheckStateChanged += new System.EventHandler(this.chbBuyLoop_CheckStateChanged);
            // 
            // chbSellLoop
            // 
            this.chbSellLoop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.chbSellLoop.Location = new System.Drawing.Point(85, 8);
            this.chbSellLoop.Name = "chbSellLoop";
            this.chbSellLoop.Size = new System.Drawing.Size(76, 18);
            this.chbSellLoop.TabIndex = 4;
            this.chbSellLoop.Text = "Sell Loop";
            this.chbSellLoop.ThemeName = "VisualStudio2012Dark";
            this.chbSellLoop.CheckStateChanged += new System.EventHandler(this.chbSellLoop_CheckStateChanged);
            // 
            // tlpNameSteps
            // 
            this.tlpNameSteps.ColumnCount = 1;
            this.tlpNameSteps.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNameSteps.Controls.Add(this.txtPassword, 0, 1);
            this.tlpNameSteps.Controls.Add(this.txtSystemName, 0, 0);
            this.tlpNameSteps.Controls.Add(this.tableLayoutPanel1, 0, 2);
            this.tlpNameSteps.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpNameSteps.Location = new System.Drawing.Point(0, 0);
            this.tlpNameSteps.Name = "tlpNameSteps";
            this.tlpNameSteps.RowCount = 3;
            this.tlpNameSteps.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpNameSteps.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpNameSteps.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpNameSteps.Size = new System.Drawing.Size(605, 102);
            this.tlpNameSteps.TabIndex = 1;
            // 
            // txtPassword
            // 
            this.txtPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPassword.Location = new System.Drawing.Point(3, 34);
            this.txtPassword.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.NullText = "Input Password";
            this.txtPassword.PasswordChar = '●';
            this.txtPassword.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtPassword.Size = new System.Drawing.Size(599, 25);
            this.txtPassword.TabIndex = 114;
            this.txtPassword.ThemeName = "VisualStudio2012Dark";
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
            // 
            // txtSystemName
            // 
            this.txtSystemName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSystemName.Location = new System.Drawing.Point(3, 3);
            this.txtSystemName.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtSystemName.Name = "txtSystemName";
            this.txtSystemName.NullText = "Input New System Name";
            this.txtSystemName.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtSystemName.Size = new System.Drawing.Size(599, 25);
            this.txtSystemName.TabIndex = 1;
            this.txtSystemName.ThemeName = "VisualStudio2012Dark";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 167F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 164F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 211F));
            this.tableLayoutPanel1.Controls.Add(this.numSteps, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tlpCheckLoopType, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnConfirmStepsCount, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 65);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(599, 34);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // numSteps
            // 
            this.numSteps.AutoSize = false;
            this.numSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numSteps.Location = new System.Drawing.Point(3, 3);
            this.numSteps.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numSteps.MinimumSize = new System.Drawing.Size(0, 24);
            this.numSteps.Name = "numSteps";
            this.numSteps.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.numSteps.Size = new System.Drawing.Size(161, 28);
            this.numSteps.TabIndex = 2;
            this.numSteps.TabStop = false;
            this.numSteps.ThemeName = "VisualStudio2012Dark";
            this.numSteps.ValueChanged += new System.EventHandler(this.numSteps_ValueChanged);
            this.numSteps.MouseLeave += new System.EventHandler(this.numSteps_MouseLeave);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(170, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 18);
            this.label1.TabIndex = 5;
            this.label1.Text = "Steps";
            this.label1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.ThemeName = "VisualStudio2012Dark";
            // 
            // btnConfirmStepsCount
            // 
            this.btnConfirmStepsCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnConfirmStepsCount.Location = new System.Drawing.Point(375, 3);
            this.btnConfirmStepsCount.Name = "btnConfirmStepsCount";
            this.btnConfirmStepsCount.Size = new System.Drawing.Size(221, 28);
            this.btnConfirmStepsCount.TabIndex = 6;
            this.btnConfirmStepsCount.Text = "Confirm Steps Configuration";
            this.btnConfirmStepsCount.ThemeName = "VisualStudio2012Dark";
            this.toolTip1.SetToolTip(this.btnConfirmStepsCount, "After confirm - if count is less than current, \r\nthe difference will be deleted from the end.");
            this.btnConfirmStepsCount.Click += new System.EventHandler(this.btnConfirmStepsCount_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(504, 514);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(110, 24);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.ThemeName = "VisualStudio2012Dark";
            this.btnSave.Click += new System.EventHandler(this.btnSaveSystem_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(388, 514);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 24);
            this.btnCancel.TabIndex = 113;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ThemeName = "VisualStudio2012Dark";
            // 
            // radPageView1
            // 
            this.radPageView1.Controls.Add(this.pageMain);
            this.radPageView1.Controls.Add(this.pageStep);
            this.radPageView1.Controls.Add(this.pageLeg);
            this.radPageView1.DefaultPage = this.pageMain;
            this.radPageView1.ItemSizeMode = Telerik.WinControls.UI.PageViewItemSizeMode.Individual;
            this.radPageView1.Location = new System.Drawing.Point(2, 2);
            this.radPageView1.Name = "radPageView1";
            this.radPageView1.SelectedPage = this.pageLeg;
            this.radPageView1.Size = new System.Drawing.Size(615, 506);
            this.radPageView1.TabIndex = 116;
            this.radPageView1.ThemeName = "VisualStudio2012Dark";
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.radPageView1.GetChildAt(0))).ShowItemPinButton = false;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.radPageView1.GetChildAt(0))).StripButtons = Telerik.WinControls.UI.StripViewButtons.All;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.radPageView1.GetChildAt(0))).ShowItemCloseButton = false;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.radPageView1.GetChildAt(0))).ItemSizeMode = Telerik.WinControls.UI.PageViewItemSizeMode.Individual;
            // 
            // pageMain
            // 
            this.pageMain.Controls.Add(this.tlpNameSteps);
            this.pageMain.Controls.Add(this.tlpMain);
            this.pageMain.ItemSize = new System.Drawing.SizeF(60F, 24F);
            this.pageMain.Location = new System.Drawing.Point(5, 30);
            this.pageMain.Name = "pageMain";
            this.pageMain.Size = new System.Drawing.Size(605, 471);
            this.pageMain.Text = "Main Info";
            // 
            // tlpMain
            // 
            this.tlpMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.trvSystemStructure, 0, 0);
            this.tlpMain.DBuffer = false;
            this.tlpMain.Location = new System.Drawing.Point(0, 108);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(605, 360);
            this.tlpMain.TabIndex = 11;
            // 
            // trvSystemStructure
            // 
            this.trvSystemStructure.BackColor = System.Drawing.SystemColors.Control;
            this.trvSystemStructure.Cursor = System.Windows.Forms.Cursors.Default;
            this.trvSystemStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvSystemStructure.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.trvSystemStructure.ForeColor = System.Drawing.Color.Black;
            this.trvSystemStructure.Location = new System.Drawing.Point(3, 3);
            this.trvSystemStructure.Name = "trvSystemStructure";
            buyNode.Name = "BuyNode";
            buyNode.Text = "Buy";
            sellNode.Name = "SellNode";
            sellNode.Text = "Sell";
            sellNode.Visible = false;
            this.trvSystemStructure.Nodes.AddRange(new Telerik.WinControls.UI.RadTreeNode[] { buyNode, sellNode });
            this.trvSystemStructure.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.trvSystemStructure.Size = new System.Drawing.Size(599, 354);
            this.trvSystemStructure.SpacingBetweenNodes = -1;
            this.trvSystemStructure.TabIndex = 8;
            this.trvSystemStructure.Text = "radTreeView1";
            this.trvSystemStructure.ThemeName = "VisualStudio2012Dark";
            // 
            // pageStep
            // 
            this.pageStep.Controls.Add(this.ctlStepSetup1);
            this.pageStep.ItemSize = new System.Drawing.SizeF(67F, 24F);
            this.pageStep.Location = new System.Drawing.Point(5, 30);
            this.pageStep.Name = "pageStep";
            this.pageStep.Size = new System.Drawing.Size(605, 471);
            this.pageStep.Text = "Step Setup";
            // 
            // ctlStepSetup1
            // 
            this.ctlStepSetup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlStepSetup1.Location = new System.Drawing.Point(0, 0);
            this.ctlStepSetup1.MinimumSize = new System.Drawing.Size(484, 150);
            this.ctlStepSetup1.Name = "ctlStepSetup1";
            this.ctlStepSetup1.Size = new System.Drawing.Size(605, 165);
            this.ctlStepSetup1.TabIndex = 0;
            // 
            // pageLeg
            // 
            this.pageLeg.AutoScroll = true;
            this.pageLeg.AutoSize = true;
            this.pageLeg.Controls.Add(this.legScrollPanel);
            this.pageLeg.ItemSize = new System.Drawing.SizeF(62F, 24F);
            this.pageLeg.Location = new System.Drawing.Point(5, 30);
            this.pageLeg.Name = "pageLeg";
            this.pageLeg.Size = new System.Drawing.Size(605, 471);
            this.pageLeg.Text = "Leg Setup";
            // 
            // ctlLegSetup1
            // 
            this.ctlLegSetup1.AutoSize = false;
            this.ctlLegSetup1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ctlLegSetup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlLegSetup1.Location = new System.Drawing.Point(0, 0);
            this.ctlLegSetup1.Name = "ctlLegSetup1";
            this.ctlLegSetup1.Size = new System.Drawing.Size(603, 469);
            this.ctlLegSetup1.TabIndex = 0;
            // 
            // legScrollPanel
            // 
            this.legScrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.legScrollPanel.Location = new System.Drawing.Point(0, 0);
            this.legScrollPanel.Name = "legScrollPanel";
            this.legScrollPanel.PanelContainer.Controls.Add(this.ctlLegSetup1);
            this.legScrollPanel.PanelContainer.Size = new System.Drawing.Size(603, 469);
            this.legScrollPanel.Size = new System.Drawing.Size(605, 471);
            this.legScrollPanel.TabIndex = 1;
            this.legScrollPanel.Text = "radScrollablePanel1";
            // 
            // frmIxreTiaSetup
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(620, 551);
            this.Controls.Add(this.radPageView1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIxreTiaSetup";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Loop System Setup";
            this.ThemeName = "VisualStudio2012Dark";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmIxreTiaSetup_FormClosing);
            this.Load += new System.EventHandler(this.frmIxreTiaSetup_Load);
            this.tlpCheckLoopType.ResumeLayout(false);
            this.tlpCheckLoopType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chbBuyLoop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbSellLoop)).EndInit();
            this.tlpNameSteps.ResumeLayout(false);
            this.tlpNameSteps.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSystemName)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfirmStepsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPageView1)).EndInit();
            this.radPageView1.ResumeLayout(false);
            this.radPageView1.PerformLayout();
            this.pageMain.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trvSystemStructure)).EndInit();
            this.pageStep.ResumeLayout(false);
            this.pageLeg.ResumeLayout(false);
            this.legScrollPanel.PanelContainer.ResumeLayout(false);
            this.legScrollPanel.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.legScrollPanel)).EndInit();
            this.legScrollPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private CutomUI.DBuffTableLayoutPanel tlpMain;
        private ctlLegSetup ctlLegSetup1;
        private System.Windows.Forms.TableLayoutPanel tlpNameSteps;
        private Telerik.WinControls.UI.RadTextBox txtSystemName;
        private Telerik.WinControls.UI.RadSpinEditor numSteps;
        private Telerik.WinControls.UI.RadLabel label1;
        private ctlStepSetup ctlStepSetup1;
        private System.Windows.Forms.TableLayoutPanel tlpCheckLoopType;
        private Telerik.WinControls.UI.RadCheckBox chbBuyLoop;
        private Telerik.WinControls.UI.RadCheckBox chbSellLoop;
        private Telerik.WinControls.UI.RadTreeView trvSystemStructure;
        private Telerik.WinControls.UI.RadButton btnSave;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadButton btnConfirmStepsCount;
        private System.Windows.Forms.ToolTip toolTip1;
        private Telerik.WinControls.UI.RadTextBox txtPassword;
        private Telerik.WinControls.UI.RadPageView radPageView1;
        private Telerik.WinControls.UI.RadPageViewPage pageMain;
        private Telerik.WinControls.UI.RadPageViewPage pageStep;
        private Telerik.WinControls.UI.RadPageViewPage pageLeg;
        private Telerik.WinControls.UI.RadScrollablePanel legScrollPanel;
    }
}
