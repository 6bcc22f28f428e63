namespace M4
{
	partial class frmIndicatorWizard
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
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewCommandColumn gridViewCommandColumn1 = new Telerik.WinControls.UI.GridViewCommandColumn();
			Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIndicatorWizard));
			this.btnAdd = new Telerik.WinControls.UI.RadButton();
			this.dgvVariables = new Telerik.WinControls.UI.RadGridView();
			this.btnOK = new Telerik.WinControls.UI.RadButton();
			this.btnEdit = new Telerik.WinControls.UI.RadButton();
			this.txtName = new Telerik.WinControls.UI.RadTextBox();
			this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
			this.btnCancel = new Telerik.WinControls.UI.RadButton();
			this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
			this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
			this.txtPassword = new Telerik.WinControls.UI.RadTextBox();
			this.ctlReverseResultSeries = new CutomUI.SeriesStyleControl();
			this.ctlResultSeries = new CutomUI.SeriesStyleControl();
			this.chkAddToNewPanel = new Telerik.WinControls.UI.RadCheckBox();
			this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
			this.cmbGroupSave = new Telerik.WinControls.UI.RadDropDownList();
			((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvVariables)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvVariables.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAddToNewPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbGroupSave)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAdd.Location = new System.Drawing.Point(345, 211);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(122, 23);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "Add New Variable";
			this.btnAdd.ThemeName = "VisualStudio2012Dark";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// dgvVariables
			// 
			this.dgvVariables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgvVariables.Location = new System.Drawing.Point(12, 240);
			// 
			// 
			// 
			this.dgvVariables.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
			this.dgvVariables.MasterTemplate.AllowAddNewRow = false;
			this.dgvVariables.MasterTemplate.AllowCellContextMenu = false;
			this.dgvVariables.MasterTemplate.AllowColumnChooser = false;
			this.dgvVariables.MasterTemplate.AllowColumnHeaderContextMenu = false;
			this.dgvVariables.MasterTemplate.AllowDeleteRow = false;
			this.dgvVariables.MasterTemplate.AllowEditRow = false;
			this.dgvVariables.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
			gridViewTextBoxColumn1.HeaderText = "Name";
			gridViewTextBoxColumn1.Name = "colName";
			gridViewTextBoxColumn1.Width = 198;
			gridViewTextBoxColumn2.HeaderText = "Description";
			gridViewTextBoxColumn2.Name = "cloDescription";
			gridViewTextBoxColumn2.Width = 367;
			gridViewCommandColumn1.HeaderText = "";
			gridViewCommandColumn1.Image = global::M4.Properties.Resources.Delete;
			gridViewCommandColumn1.ImageLayout = System.Windows.Forms.ImageLayout.Center;
			gridViewCommandColumn1.MaxWidth = 21;
			gridViewCommandColumn1.MinWidth = 21;
			gridViewCommandColumn1.Name = "colRemove";
			gridViewCommandColumn1.Width = 21;
			this.dgvVariables.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewCommandColumn1});
			this.dgvVariables.MasterTemplate.EnableGrouping = false;
			this.dgvVariables.MasterTemplate.ShowRowHeaderColumn = false;
			this.dgvVariables.MasterTemplate.ViewDefinition = tableViewDefinition1;
			this.dgvVariables.Name = "dgvVariables";
			this.dgvVariables.ReadOnly = true;
			this.dgvVariables.Size = new System.Drawing.Size(583, 203);
			this.dgvVariables.TabIndex = 3;
			this.dgvVariables.ThemeName = "VisualStudio2012Dark";
			this.dgvVariables.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dgvVariables_CellMouseClick);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(439, 450);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.ThemeName = "VisualStudio2012Dark";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit.Location = new System.Drawing.Point(473, 211);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(122, 23);
			this.btnEdit.TabIndex = 6;
			this.btnEdit.Text = "Edit Selected Variable";
			this.btnEdit.ThemeName = "VisualStudio2012Dark";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.Location = new System.Drawing.Point(127, 41);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(468, 24);
			this.txtName.TabIndex = 7;
			this.txtName.ThemeName = "VisualStudio2012Dark";
			// 
			// radLabel1
			// 
			this.radLabel1.Location = new System.Drawing.Point(12, 42);
			this.radLabel1.Name = "radLabel1";
			this.radLabel1.Size = new System.Drawing.Size(109, 18);
			this.radLabel1.TabIndex = 8;
			this.radLabel1.Text = "Custom Study Name";
			this.radLabel1.ThemeName = "VisualStudio2012Dark";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(520, 450);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.ThemeName = "VisualStudio2012Dark";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// radLabel2
			// 
			this.radLabel2.Location = new System.Drawing.Point(12, 72);
			this.radLabel2.Name = "radLabel2";
			this.radLabel2.Size = new System.Drawing.Size(53, 18);
			this.radLabel2.TabIndex = 11;
			this.radLabel2.Text = "Password";
			this.radLabel2.ThemeName = "VisualStudio2012Dark";
			// 
			// txtPassword
			// 
			this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPassword.Location = new System.Drawing.Point(127, 71);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '●';
			this.txtPassword.Size = new System.Drawing.Size(468, 24);
			this.txtPassword.TabIndex = 10;
			this.txtPassword.ThemeName = "VisualStudio2012Dark";
			this.txtPassword.UseSystemPasswordChar = true;
			this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
			// 
			// ctlReverseResultSeries
			// 
			this.ctlReverseResultSeries.DashStyle = -1;
			this.ctlReverseResultSeries.LabelColor = System.Drawing.Color.Black;
			this.ctlReverseResultSeries.LineColor = System.Drawing.Color.Blue;
			this.ctlReverseResultSeries.Location = new System.Drawing.Point(12, 138);
			this.ctlReverseResultSeries.Name = "ctlReverseResultSeries";
			this.ctlReverseResultSeries.PlotType = 0;
			this.ctlReverseResultSeries.SeriesName = "Reverse_Result";
			this.ctlReverseResultSeries.SeriesNameColumnWidth = 110F;
			this.ctlReverseResultSeries.SeriesWidth = 1;
			this.ctlReverseResultSeries.Size = new System.Drawing.Size(586, 30);
			this.ctlReverseResultSeries.TabIndex = 57;
			// 
			// ctlResultSeries
			// 
			this.ctlResultSeries.DashStyle = -1;
			this.ctlResultSeries.LabelColor = System.Drawing.Color.Black;
			this.ctlResultSeries.LineColor = System.Drawing.Color.Blue;
			this.ctlResultSeries.Location = new System.Drawing.Point(12, 102);
			this.ctlResultSeries.Name = "ctlResultSeries";
			this.ctlResultSeries.PlotType = 0;
			this.ctlResultSeries.SeriesName = "Result";
			this.ctlResultSeries.SeriesNameColumnWidth = 110F;
			this.ctlResultSeries.SeriesWidth = 1;
			this.ctlResultSeries.Size = new System.Drawing.Size(586, 30);
			this.ctlResultSeries.TabIndex = 56;
			// 
			// chkAddToNewPanel
			// 
			this.chkAddToNewPanel.CheckAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.chkAddToNewPanel.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAddToNewPanel.Location = new System.Drawing.Point(483, 184);
			this.chkAddToNewPanel.Name = "chkAddToNewPanel";
			this.chkAddToNewPanel.Size = new System.Drawing.Size(115, 18);
			this.chkAddToNewPanel.TabIndex = 61;
			this.chkAddToNewPanel.Text = "Add To New Panel";
			this.chkAddToNewPanel.ThemeName = "VisualStudio2012Dark";
			this.chkAddToNewPanel.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			// 
			// radLabel3
			// 
			this.radLabel3.ForeColor = System.Drawing.Color.White;
			this.radLabel3.Location = new System.Drawing.Point(12, 13);
			this.radLabel3.Name = "radLabel3";
			this.radLabel3.Size = new System.Drawing.Size(80, 18);
			this.radLabel3.TabIndex = 62;
			this.radLabel3.Text = "Save To Group";
			// 
			// cmbGroupSave
			// 
			this.cmbGroupSave.Location = new System.Drawing.Point(127, 12);
			this.cmbGroupSave.Name = "cmbGroupSave";
			this.cmbGroupSave.Size = new System.Drawing.Size(125, 20);
			this.cmbGroupSave.TabIndex = 63;
			// 
			// frmIndicatorWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(607, 485);
			this.Controls.Add(this.cmbGroupSave);
			this.Controls.Add(this.radLabel3);
			this.Controls.Add(this.chkAddToNewPanel);
			this.Controls.Add(this.ctlReverseResultSeries);
			this.Controls.Add(this.ctlResultSeries);
			this.Controls.Add(this.radLabel2);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.radLabel1);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.dgvVariables);
			this.Controls.Add(this.btnAdd);
			this.MinimumSize = new System.Drawing.Size(615, 515);
			this.Name = "frmIndicatorWizard";
			// 
			// 
			// 
			this.RootElement.ApplyShapeToControl = true;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Custom Study Wizard";
			this.ThemeName = "VisualStudio2012Dark";
			((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvVariables.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvVariables)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkAddToNewPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbGroupSave)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private Telerik.WinControls.UI.RadButton btnAdd;
		private Telerik.WinControls.UI.RadGridView dgvVariables;
		private Telerik.WinControls.UI.RadButton btnOK;
		private Telerik.WinControls.UI.RadButton btnEdit;
		private Telerik.WinControls.UI.GridViewTextBoxColumn colName;
		private Telerik.WinControls.UI.GridViewTextBoxColumn colDescription;
		private Telerik.WinControls.UI.GridViewCommandColumn colRemove;
		private Telerik.WinControls.UI.RadTextBox txtName;
		private Telerik.WinControls.UI.RadLabel radLabel1;
		private Telerik.WinControls.UI.RadButton btnCancel;
		private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
		private Telerik.WinControls.UI.RadLabel radLabel2;
		private Telerik.WinControls.UI.RadTextBox txtPassword;
		private CutomUI.SeriesStyleControl ctlReverseResultSeries;
		private CutomUI.SeriesStyleControl ctlResultSeries;
		private Telerik.WinControls.UI.RadCheckBox chkAddToNewPanel;
		internal Telerik.WinControls.UI.RadLabel radLabel3;
		private Telerik.WinControls.UI.RadDropDownList cmbGroupSave;
	}
}
