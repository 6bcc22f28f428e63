using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using CustomUi.Components;

namespace M4
{
	public partial class ctlWatch : M4Component
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.dgvPrices = new Telerik.WinControls.UI.RadGridView();
			this.txtEditSymbol = new Telerik.WinControls.UI.RadTextBox();
			this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
			this.ctmGroups = new Telerik.WinControls.UI.RadContextMenu(this.components);
			this.mnuRunSystem = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuAutoTradingExecutionProfiles = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuColorLink = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuSnapshotUpdating = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuColumnsManager = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuSeparatorItem3 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
			this.mnuAddGroup = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuDeleteGroup = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuEditGroup = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuSeparatorItem2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
			this.mnuWatchSymbol = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuRemoveSymbol = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuAddInstrumentName = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuSeparatorItem4 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
			this.mnuCreateChart = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuCreateLocalChart = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuDecimalPlaces = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuFormat32 = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
			this.mnuEditCell = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuSelectionColor = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuSeparatorItem5 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
			this.mnuLoadWorkspace = new Telerik.WinControls.UI.RadMenuItem();
			this.mnuSaveWorkspace = new Telerik.WinControls.UI.RadMenuItem();
			this.scrollPanel = new Telerik.WinControls.UI.RadScrollablePanel();
			this.radThemeManager1 = new Telerik.WinControls.RadThemeManager();
			this.tlpCopyright = new System.Windows.Forms.TableLayoutPanel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.dgvPrices)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvPrices.MasterTemplate)).BeginInit();
			this.dgvPrices.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtEditSymbol)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.scrollPanel)).BeginInit();
			this.scrollPanel.PanelContainer.SuspendLayout();
			this.scrollPanel.SuspendLayout();
			this.tlpCopyright.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// dgvPrices
			// 
			this.dgvPrices.Controls.Add(this.txtEditSymbol);
			this.dgvPrices.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvPrices.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.dgvPrices.Location = new System.Drawing.Point(0, 0);
			this.dgvPrices.Margin = new System.Windows.Forms.Padding(0);
			this.dgvPrices.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
			this.dgvPrices.MasterTemplate.AllowAddNewRow = false;
			this.dgvPrices.MasterTemplate.AllowCellContextMenu = false;
			this.dgvPrices.MasterTemplate.AllowColumnHeaderContextMenu = false;
			this.dgvPrices.MasterTemplate.AllowColumnReorder = false;
			this.dgvPrices.MasterTemplate.AllowDeleteRow = false;
			this.dgvPrices.MasterTemplate.AllowRowReorder = true;
			this.dgvPrices.MasterTemplate.AllowRowResize = false;
			this.dgvPrices.MasterTemplate.AutoGenerateColumns = false;
			this.dgvPrices.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.Disable;
			gridViewTextBoxColumn1.FieldName = "Time";
			gridViewTextBoxColumn1.HeaderText = "Time";
			gridViewTextBoxColumn1.IsVisible = false;
			gridViewTextBoxColumn1.MinWidth = 46;
			gridViewTextBoxColumn1.Name = "Time";
			gridViewTextBoxColumn1.ReadOnly = true;
			gridViewTextBoxColumn1.Width = 46;
			gridViewTextBoxColumn2.FieldName = "Symbol";
			gridViewTextBoxColumn2.HeaderText = "Symbol";
			gridViewTextBoxColumn2.MinWidth = 50;
			gridViewTextBoxColumn2.Name = "Symbol";
			gridViewTextBoxColumn2.ReadOnly = true;
			gridViewTextBoxColumn2.Width = 68;
			gridViewTextBoxColumn3.FieldName = "Price";
			gridViewTextBoxColumn3.HeaderText = "Last";
			gridViewTextBoxColumn3.MinWidth = 40;
			gridViewTextBoxColumn3.Name = "Last";
			gridViewTextBoxColumn3.ReadOnly = true;
			gridViewTextBoxColumn3.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			gridViewTextBoxColumn3.Width = 40;
			gridViewTextBoxColumn4.FieldName = "BidSize";
			gridViewTextBoxColumn4.HeaderText = "BidSize";
			gridViewTextBoxColumn4.MinWidth = 50;
			gridViewTextBoxColumn4.Name = "BidSize";
			gridViewTextBoxColumn4.ReadOnly = true;
			gridViewTextBoxColumn4.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			gridViewTextBoxColumn4.Width = 65;
			gridViewTextBoxColumn5.FieldName = "Bid";
			gridViewTextBoxColumn5.HeaderText = "Bid";
			gridViewTextBoxColumn5.MinWidth = 40;
			gridViewTextBoxColumn5.Name = "Bid";
			gridViewTextBoxColumn5.ReadOnly = true;
			gridViewTextBoxColumn5.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			gridViewTextBoxColumn5.Width = 40;
			gridViewTextBoxColumn6.FieldName = "Ask";
			gridViewTextBoxColumn6.HeaderText = "Ask";
			gridViewTextBoxColumn6.MinWidth = 40;
			gridViewTextBoxColumn6.Name = "Ask";
			gridViewTextBoxColumn6.ReadOnly = true;
			gridViewTextBoxColumn6.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			gridViewTextBoxColumn6.Width = 40;
			gridViewTextBoxColumn7.FieldName = "AskSize";
			gridViewTextBoxColumn7.HeaderText = "AskSize";
			gridViewTextBoxColumn7.MinWidth = 50;
			gridViewTextBoxColumn7.Name = "AskSize";
			gridViewTextBoxColumn7.ReadOnly = true;
			gridViewTextBoxColumn7.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			gridViewTextBoxColumn7.Width = 70;
			gridViewTextBoxColumn8.FieldName = "Volume";
			gridViewTextBoxColumn8.HeaderText = "Volume";
			gridViewTextBoxColumn8.IsVisible = false;
			gridViewTextBoxColumn8.MinWidth = 50;
			gridViewTextBoxColumn8.Name = "Volume";
			gridViewTextBoxColumn8.ReadOnly = true;
			gridViewTextBoxColumn8.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			gridViewTextBoxColumn8.Width = 70;
			this.dgvPrices.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
			this.dgvPrices.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
			this.dgvPrices.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
			this.dgvPrices.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
			this.dgvPrices.MasterTemplate.Columns.Add(gridViewTextBoxColumn5);
			this.dgvPrices.MasterTemplate.Columns.Add(gridViewTextBoxColumn6);
			this.dgvPrices.MasterTemplate.Columns.Add(gridViewTextBoxColumn7);
			this.dgvPrices.MasterTemplate.Columns.Add(gridViewTextBoxColumn8);
			this.dgvPrices.MasterTemplate.ShowRowHeaderColumn = false;
			this.dgvPrices.MasterTemplate.ViewDefinition = tableViewDefinition1;
			this.dgvPrices.Name = "dgvPrices";
			this.dgvPrices.ShowGroupPanel = false;
			this.dgvPrices.Size = new System.Drawing.Size(686, 487);
			this.dgvPrices.TabIndex = 31;
			this.dgvPrices.ThemeName = "VisualStudio2012Dark";
			this.dgvPrices.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.dgvPrices_RowFormatting);
			this.dgvPrices.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.dgvPrices_CellFormatting);
			this.dgvPrices.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.dgvPrices_ViewCellFormatting);
			this.dgvPrices.CellBeginEdit += new Telerik.WinControls.UI.GridViewCellCancelEventHandler(this.dgvPrices_CellBeginEdit);
			this.dgvPrices.CellEndEdit += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dgvPrices_CellEndEdit);
			this.dgvPrices.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dgvPrices_CellDoubleClick);
			this.dgvPrices.GroupSummaryEvaluate += new Telerik.WinControls.UI.GroupSummaryEvaluateEventHandler(this.dgvPrices_GroupSummaryEvaluate);
			this.dgvPrices.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.dgvPrices_ToolTipTextNeeded);
			this.dgvPrices.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvPrices_MouseClick);
			// 
			// txtEditSymbol
			// 
			this.txtEditSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtEditSymbol.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.txtEditSymbol.Location = new System.Drawing.Point(143, 149);
			this.txtEditSymbol.Name = "txtEditSymbol";
			this.txtEditSymbol.Size = new System.Drawing.Size(100, 21);
			this.txtEditSymbol.TabIndex = 2;
			this.txtEditSymbol.Leave += new System.EventHandler(this.txtEditSymbol_Leave);
			this.txtEditSymbol.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtEditSymbol_PreviewKeyDown);
			// 
			// ctmGroups
			// 
			this.ctmGroups.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuRunSystem,
            this.mnuAutoTradingExecutionProfiles,
            this.mnuColorLink,
            this.mnuSnapshotUpdating,
            this.mnuColumnsManager,
            this.radMenuSeparatorItem3,
            this.mnuAddGroup,
            this.mnuDeleteGroup,
            this.mnuEditGroup,
            this.radMenuSeparatorItem2,
            this.mnuWatchSymbol,
            this.mnuRemoveSymbol,
            this.mnuAddInstrumentName,
            this.radMenuSeparatorItem4,
            this.mnuCreateChart,
            this.mnuCreateLocalChart,
            this.mnuDecimalPlaces,
            this.mnuFormat32,
            this.radMenuSeparatorItem1,
            this.mnuEditCell,
            this.mnuSelectionColor,
            this.radMenuSeparatorItem5,
            this.mnuLoadWorkspace,
            this.mnuSaveWorkspace});
			// 
			// mnuRunSystem
			// 
			this.mnuRunSystem.Name = "mnuRunSystem";
			this.mnuRunSystem.Text = "Run System";
			// 
			// mnuAutoTradingExecutionProfiles
			// 
			this.mnuAutoTradingExecutionProfiles.Name = "mnuAutoTradingExecutionProfiles";
			this.mnuAutoTradingExecutionProfiles.Text = "AutoTrading Execution Profiles";
			this.mnuAutoTradingExecutionProfiles.Click += new System.EventHandler(this.mnuAutoTradingExecutionProfiles_Click);
			// 
			// mnuColorLink
			// 
			this.mnuColorLink.Name = "mnuColorLink";
			this.mnuColorLink.Text = "Table Color Link";
			this.mnuColorLink.Click += new System.EventHandler(this.mnuColorLink_Click);
			// 
			// mnuSnapshotUpdating
			// 
			this.mnuSnapshotUpdating.Name = "mnuSnapshotUpdating";
			this.mnuSnapshotUpdating.Text = "Snapshot Updating";
			this.mnuSnapshotUpdating.Click += new System.EventHandler(this.MnuSnapshotUpdating_Click);
			// 
			// mnuColumnsManager
			// 
			this.mnuColumnsManager.Name = "mnuColumnsManager";
			this.mnuColumnsManager.Text = "Add / Remove Columns";
			this.mnuColumnsManager.Click += new System.EventHandler(this.mnuColumnsManager_Click);
			// 
			// radMenuSeparatorItem3
			// 
			this.radMenuSeparatorItem3.Name = "radMenuSeparatorItem3";
			this.radMenuSeparatorItem3.Text = "radMenuSeparatorItem3";
			this.radMenuSeparatorItem3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// mnuAddGroup
			// 
			this.mnuAddGroup.Name = "mnuAddGroup";
			this.mnuAddGroup.RightToLeft = false;
			this.mnuAddGroup.Text = "Add Group";
			this.mnuAddGroup.Click += new System.EventHandler(this.mnuAddGroup_Click);
			// 
			// mnuDeleteGroup
			// 
			this.mnuDeleteGroup.Name = "mnuDeleteGroup";
			this.mnuDeleteGroup.Text = "Delete Group";
			this.mnuDeleteGroup.Click += new System.EventHandler(this.mnuDeleteGroup_Click);
			// 
			// mnuEditGroup
			// 
			this.mnuEditGroup.Name = "mnuEditGroup";
			this.mnuEditGroup.Text = "Edit Group";
			this.mnuEditGroup.Click += new System.EventHandler(this.mnuEditGroup_Click);
			// 
			// radMenuSeparatorItem2
			// 
			this.radMenuSeparatorItem2.Name = "radMenuSeparatorItem2";
			this.radMenuSeparatorItem2.Text = "radMenuSeparatorItem2";
			this.radMenuSeparatorItem2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// mnuWatchSymbol
			// 
			this.mnuWatchSymbol.Name = "mnuWatchSymbol";
			this.mnuWatchSymbol.Text = "Add Symbol";
			this.mnuWatchSymbol.Click += new System.EventHandler(this.mnuWatchSymbol_Click);
			// 
			// mnuRemoveSymbol
			// 
			this.mnuRemoveSymbol.Name = "mnuRemoveSymbol";
			this.mnuRemoveSymbol.Text = "Remove Symbol";
			this.mnuRemoveSymbol.Click += new System.EventHandler(this.mnuRemoveSymbol_Click);
			// 
			// mnuAddInstrumentName
			// 
			this.mnuAddInstrumentName.Name = "mnuAddInstrumentName";
			this.mnuAddInstrumentName.Text = "Show / Hide Instrument Name";
			this.mnuAddInstrumentName.Click += new System.EventHandler(this.mnuAddInstrumentName_Click);
			// 
			// radMenuSeparatorItem4
			// 
			this.radMenuSeparatorItem4.Name = "radMenuSeparatorItem4";
			this.radMenuSeparatorItem4.Text = "radMenuSeparatorItem4";
			this.radMenuSeparatorItem4.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// mnuCreateChart
			// 
			this.mnuCreateChart.Name = "mnuCreateChart";
			this.mnuCreateChart.Text = "Create Live Data Chart";
			this.mnuCreateChart.Click += new System.EventHandler(this.mnuCreateChart_Click);
			// 
			// mnuCreateLocalChart
			// 
			this.mnuCreateLocalChart.Name = "mnuCreateLocalChart";
			this.mnuCreateLocalChart.Text = "Create Local Data Chart";
			this.mnuCreateLocalChart.Click += new System.EventHandler(this.mnuCreateLocalChart_Click);
			// 
			// mnuDecimalPlaces
			// 
			this.mnuDecimalPlaces.Name = "mnuDecimalPlaces";
			this.mnuDecimalPlaces.Text = "Set Decimal Places Count";
			this.mnuDecimalPlaces.Click += new System.EventHandler(this.mnuDecimalPlaces_Click);
			// 
			// mnuFormat32
			// 
			this.mnuFormat32.CheckOnClick = true;
			this.mnuFormat32.Name = "mnuFormat32";
			this.mnuFormat32.Text = "32nds Format";
			this.mnuFormat32.Click += new System.EventHandler(this.mnuFormat32_Click);
			// 
			// radMenuSeparatorItem1
			// 
			this.radMenuSeparatorItem1.Name = "radMenuSeparatorItem1";
			this.radMenuSeparatorItem1.Text = "radMenuSeparatorItem1";
			this.radMenuSeparatorItem1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// mnuEditCell
			// 
			this.mnuEditCell.Name = "mnuEditCell";
			this.mnuEditCell.Text = "Edit Cell";
			this.mnuEditCell.Click += new System.EventHandler(this.mnuEditCell_Click);
			// 
			// mnuSelectionColor
			// 
			this.mnuSelectionColor.Name = "mnuSelectionColor";
			this.mnuSelectionColor.Text = "Active Row Color";
			this.mnuSelectionColor.Click += new System.EventHandler(this.mnuSelectionColor_Click);
			// 
			// radMenuSeparatorItem5
			// 
			this.radMenuSeparatorItem5.Name = "radMenuSeparatorItem5";
			this.radMenuSeparatorItem5.Text = "radMenuSeparatorItem5";
			this.radMenuSeparatorItem5.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// mnuLoadWorkspace
			// 
			this.mnuLoadWorkspace.Name = "mnuLoadWorkspace";
			this.mnuLoadWorkspace.Text = "Load Workspace";
			this.mnuLoadWorkspace.Click += new System.EventHandler(this.mnuLoadWorkspace_Click);
			// 
			// mnuSaveWorkspace
			// 
			this.mnuSaveWorkspace.Name = "mnuSaveWorkspace";
			this.mnuSaveWorkspace.Text = "Save Workspace As";
			this.mnuSaveWorkspace.Click += new System.EventHandler(this.mnuSaveWorkspace_Click);
			// 
			// scrollPanel
			// 
			this.scrollPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.scrollPanel.AutoScrollMinSize = new System.Drawing.Size(686, 487);
			this.scrollPanel.Location = new System.Drawing.Point(0, 0);
			this.scrollPanel.Name = "scrollPanel";
			// 
			// scrollPanel.PanelContainer
			// 
			this.scrollPanel.PanelContainer.AutoScrollMinSize = new System.Drawing.Size(686, 487);
			this.scrollPanel.PanelContainer.Controls.Add(this.dgvPrices);
			this.scrollPanel.PanelContainer.Size = new System.Drawing.Size(586, 330);
			this.scrollPanel.Size = new System.Drawing.Size(605, 349);
			this.scrollPanel.TabIndex = 35;
			this.scrollPanel.Text = "radScrollablePanel1";
			this.scrollPanel.ThemeName = "VisualStudio2012Dark";
			// 
			// tlpCopyright
			// 
			this.tlpCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.tlpCopyright.ColumnCount = 2;
			this.tlpCopyright.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 137F));
			this.tlpCopyright.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 164F));
			this.tlpCopyright.Controls.Add(this.pictureBox1, 0, 0);
			this.tlpCopyright.Controls.Add(this.pictureBox2, 1, 0);
			this.tlpCopyright.Location = new System.Drawing.Point(3, 355);
			this.tlpCopyright.Name = "tlpCopyright";
			this.tlpCopyright.RowCount = 1;
			this.tlpCopyright.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpCopyright.Size = new System.Drawing.Size(310, 29);
			this.tlpCopyright.TabIndex = 36;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(137, 29);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox2.Location = new System.Drawing.Point(137, 0);
			this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(173, 29);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox2.TabIndex = 1;
			this.pictureBox2.TabStop = false;
			// 
			// ctlWatch
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Gray;
			this.Controls.Add(this.tlpCopyright);
			this.Controls.Add(this.scrollPanel);
			this.Name = "ctlWatch";
			this.Size = new System.Drawing.Size(605, 390);
			this.Load += new System.EventHandler(this.ctlWatch_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgvPrices.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgvPrices)).EndInit();
			this.dgvPrices.ResumeLayout(false);
			this.dgvPrices.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtEditSymbol)).EndInit();
			this.scrollPanel.PanelContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.scrollPanel)).EndInit();
			this.scrollPanel.ResumeLayout(false);
			this.tlpCopyright.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
