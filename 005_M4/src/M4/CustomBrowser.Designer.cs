namespace M4
{
	partial class CustomBrowser
	{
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomBrowser));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpMenu = new System.Windows.Forms.TableLayoutPanel();
            this.btnNext = new Telerik.WinControls.UI.RadButton();
            this.btnPrev = new Telerik.WinControls.UI.RadButton();
            this.txtUrl = new Telerik.WinControls.UI.RadTextBox();
            this.btnGo = new Telerik.WinControls.UI.RadButton();
            this.pnlBrowser = new System.Windows.Forms.Panel();
            this.lblLoadInfo = new Telerik.WinControls.UI.RadLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.tlpMain.SuspendLayout();
            this.tlpMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGo)).BeginInit();
            this.pnlBrowser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblLoadInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.tlpMenu, 0, 0);
            this.tlpMain.Controls.Add(this.pnlBrowser, 0, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(909, 508);
            this.tlpMain.TabIndex = 1;
            // 
            // tlpMenu
            // 
            this.tlpMenu.ColumnCount = 4;
            this.tlpMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMenu.Controls.Add(this.btnNext, 1, 0);
            this.tlpMenu.Controls.Add(this.btnPrev, 0, 0);
            this.tlpMenu.Controls.Add(this.txtUrl, 2, 0);
            this.tlpMenu.Controls.Add(this.btnGo, 3, 0);
            this.tlpMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMenu.Location = new System.Drawing.Point(3, 3);
            this.tlpMenu.Name = "tlpMenu";
            this.tlpMenu.RowCount = 1;
            this.tlpMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMenu.Size = new System.Drawing.Size(903, 29);
            this.tlpMenu.TabIndex = 3;
            // 
            // btnNext
            // 
            this.btnNext.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnNext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNext.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.ImageIndex = 0;
            this.btnNext.ImageList = this.imageList1;
            this.btnNext.Location = new System.Drawing.Point(33, 3);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(24, 23);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "Next";
            this.btnNext.ThemeName = "VisualStudio2012Dark";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnPrev.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPrev.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPrev.ImageIndex = 0;
            this.btnPrev.ImageList = this.imageList1;
            this.btnPrev.Location = new System.Drawing.Point(3, 3);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(24, 23);
            this.btnPrev.TabIndex = 0;
            this.btnPrev.Text = "Previous";
            this.btnPrev.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPrev.ThemeName = "VisualStudio2012Dark";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            ((Telerik.WinControls.Primitives.ImagePrimitive)(this.btnPrev.GetChildAt(0).GetChildAt(1).GetChildAt(0))).AngleTransform = 180F;
            // 
            // txtUrl
            // 
            this.txtUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtUrl.Location = new System.Drawing.Point(63, 3);
            this.txtUrl.MinimumSize = new System.Drawing.Size(0, 23);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.RootElement.MinSize = new System.Drawing.Size(0, 23);
            this.txtUrl.Size = new System.Drawing.Size(797, 23);
            this.txtUrl.TabIndex = 2;
            this.txtUrl.ThemeName = "VisualStudio2012Dark";
            this.txtUrl.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtUrl_PreviewKeyDown);
            // 
            // btnGo
            // 
            this.btnGo.Location = new System.Drawing.Point(866, 3);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(34, 23);
            this.btnGo.TabIndex = 3;
            this.btnGo.Text = "Go";
            this.btnGo.ThemeName = "VisualStudio2012Dark";
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // pnlBrowser
            // 
            this.pnlBrowser.Controls.Add(this.lblLoadInfo);
            this.pnlBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBrowser.Location = new System.Drawing.Point(3, 38);
            this.pnlBrowser.Name = "pnlBrowser";
            this.pnlBrowser.Size = new System.Drawing.Size(903, 467);
            this.pnlBrowser.TabIndex = 4;
            // 
            // lblLoadInfo
            // 
            this.lblLoadInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLoadInfo.Location = new System.Drawing.Point(4, 446);
            this.lblLoadInfo.Name = "lblLoadInfo";
            this.lblLoadInfo.Size = new System.Drawing.Size(26, 18);
            this.lblLoadInfo.TabIndex = 0;
            this.lblLoadInfo.Text = "info";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Black;
            this.imageList1.Images.SetKeyName(0, "add_all_icon_market_lists.png");
            // 
            // CustomBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tlpMain);
            this.Name = "CustomBrowser";
            this.Size = new System.Drawing.Size(909, 508);
            this.tlpMain.ResumeLayout(false);
            this.tlpMenu.ResumeLayout(false);
            this.tlpMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPrev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnGo)).EndInit();
            this.pnlBrowser.ResumeLayout(false);
            this.pnlBrowser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblLoadInfo)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion
		private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpMenu;
        private Telerik.WinControls.UI.RadButton btnNext;
        private Telerik.WinControls.UI.RadButton btnPrev;
        private Telerik.WinControls.UI.RadTextBox txtUrl;
        private Telerik.WinControls.UI.RadButton btnGo;
        private System.Windows.Forms.Panel pnlBrowser;
        private Telerik.WinControls.UI.RadLabel lblLoadInfo;
        private System.Windows.Forms.ImageList imageList1;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;

    }
}
