namespace M4
{
    partial class ctlStepSetup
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlStepSetup));
            this.cmbLoopType = new Telerik.WinControls.UI.RadDropDownList();
            this.btnChangeStepType = new Telerik.WinControls.UI.RadButton();
            this.cmbStep = new Telerik.WinControls.UI.RadDropDownList();
            this.txtFullFilmentMessage = new Telerik.WinControls.UI.RadTextBox();
            this.numLegs = new Telerik.WinControls.UI.RadSpinEditor();
            this.numStops = new Telerik.WinControls.UI.RadSpinEditor();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpLegsStopsTradesize = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.label2 = new Telerik.WinControls.UI.RadLabel();
            this.tlpDdls = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBuySell = new System.Windows.Forms.Panel();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.imgLstBuySell = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cmbLoopType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeStepType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFullFilmentMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLegs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStops)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.tlpLegsStopsTradesize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            this.tlpDdls.SuspendLayout();
            this.pnlBuySell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            this.SuspendLayout();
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
            // cmbStep
            // 
            this.cmbStep.AutoSize = false;
            this.cmbStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbStep.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbStep.Location = new System.Drawing.Point(39, 3);
            this.cmbStep.Name = "cmbStep";
            this.cmbStep.NullText = "Select Step";
            this.cmbStep.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.cmbStep.Size = new System.Drawing.Size(302, 30);
            this.cmbStep.TabIndex = 2;
            this.cmbStep.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbStep_SelectedIndexChanged);
            // 
            // txtFullFilmentMessage
            // 
            this.txtFullFilmentMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFullFilmentMessage.Location = new System.Drawing.Point(3, 39);
            this.txtFullFilmentMessage.Name = "txtFullFilmentMessage";
            this.txtFullFilmentMessage.NullText = "Insert message to post upon fullfillment";
            this.txtFullFilmentMessage.Size = new System.Drawing.Size(338, 20);
            this.txtFullFilmentMessage.TabIndex = 5;
            // 
            // numLegs
            // 
            this.numLegs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numLegs.Location = new System.Drawing.Point(3, 31);
            this.numLegs.Name = "numLegs";
            this.numLegs.Size = new System.Drawing.Size(166, 23);
            this.numLegs.TabIndex = 6;
            this.numLegs.TabStop = false;
            // 
            // numStops
            // 
            this.numStops.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numStops.Location = new System.Drawing.Point(175, 31);
            this.numStops.Name = "numStops";
            this.numStops.Size = new System.Drawing.Size(166, 23);
            this.numStops.TabIndex = 7;
            this.numStops.TabStop = false;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.tlpLegsStopsTradesize, 0, 2);
            this.tlpMain.Controls.Add(this.tlpDdls, 0, 0);
            this.tlpMain.Controls.Add(this.txtFullFilmentMessage, 0, 1);
            this.tlpMain.Controls.Add(this.btnSave, 0, 3);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.Size = new System.Drawing.Size(347, 149);
            this.tlpMain.TabIndex = 8;
            // 
            // tlpLegsStopsTradesize
            // 
            this.tlpLegsStopsTradesize.ColumnCount = 2;
            this.tlpLegsStopsTradesize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpLegsStopsTradesize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpLegsStopsTradesize.Controls.Add(this.label1, 0, 0);
            this.tlpLegsStopsTradesize.Controls.Add(this.label2, 1, 0);
            this.tlpLegsStopsTradesize.Controls.Add(this.numLegs, 0, 1);
            this.tlpLegsStopsTradesize.Controls.Add(this.numStops, 1, 1);
            this.tlpLegsStopsTradesize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLegsStopsTradesize.Location = new System.Drawing.Point(0, 62);
            this.tlpLegsStopsTradesize.Margin = new System.Windows.Forms.Padding(0);
            this.tlpLegsStopsTradesize.Name = "tlpLegsStopsTradesize";
            this.tlpLegsStopsTradesize.RowCount = 2;
            this.tlpLegsStopsTradesize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpLegsStopsTradesize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpLegsStopsTradesize.Size = new System.Drawing.Size(344, 57);
            this.tlpLegsStopsTradesize.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(166, 22);
            this.label1.TabIndex = 10;
            this.label1.Text = "Legs:";
            this.label1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(175, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(166, 22);
            this.label2.TabIndex = 11;
            this.label2.Text = "Stop Conditions:";
            this.label2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpDdls
            // 
            this.tlpDdls.ColumnCount = 2;
            this.tlpDdls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpDdls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDdls.Controls.Add(this.pnlBuySell, 0, 0);
            this.tlpDdls.Controls.Add(this.cmbStep, 1, 0);
            this.tlpDdls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDdls.Location = new System.Drawing.Point(0, 0);
            this.tlpDdls.Margin = new System.Windows.Forms.Padding(0);
            this.tlpDdls.Name = "tlpDdls";
            this.tlpDdls.RowCount = 1;
            this.tlpDdls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDdls.Size = new System.Drawing.Size(344, 36);
            this.tlpDdls.TabIndex = 9;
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
            // btnSave
            // 
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSave.Location = new System.Drawing.Point(231, 122);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(110, 24);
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
            // ctlStepSetup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tlpMain);
            this.Name = "ctlStepSetup";
            this.Size = new System.Drawing.Size(347, 149);
            ((System.ComponentModel.ISupportInitialize)(this.cmbLoopType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChangeStepType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFullFilmentMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLegs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStops)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.tlpLegsStopsTradesize.ResumeLayout(false);
            this.tlpLegsStopsTradesize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            this.tlpDdls.ResumeLayout(false);
            this.pnlBuySell.ResumeLayout(false);
            this.pnlBuySell.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadDropDownList cmbLoopType;
        private Telerik.WinControls.UI.RadButton btnChangeStepType;
        private Telerik.WinControls.UI.RadDropDownList cmbStep;
        private Telerik.WinControls.UI.RadTextBox txtFullFilmentMessage;
        private Telerik.WinControls.UI.RadSpinEditor numLegs;
        private Telerik.WinControls.UI.RadSpinEditor numStops;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpLegsStopsTradesize;
        private Telerik.WinControls.UI.RadLabel label1;
        private Telerik.WinControls.UI.RadLabel label2;
        private System.Windows.Forms.TableLayoutPanel tlpDdls;
        private System.Windows.Forms.Panel pnlBuySell;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private Telerik.WinControls.UI.RadButton btnSave;
        private System.Windows.Forms.ImageList imgLstBuySell;
    }
}
