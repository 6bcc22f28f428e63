using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4.Trading.Forms
{
    public partial class ExecutionGroupsAndProfilesDialog
    {
        /// <summary>
        /// Builds the controls the pieces declare: the pages (named as the handlers look them up)
        /// hold the Profiles and Groups managers above the tools in two rows, the search row grid
        /// and the accounts grid, which every page works on. The grids' columns come from
        /// AddColumns and AddColumnsSearch.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            rpwTabs = new RadPageView { Dock = DockStyle.Top, Height = 220 };
            Accounts = new RadPageViewPage { Text = "Accounts", Name = "Accounts" };
            Profiles = new RadPageViewPage { Text = "Profiles", Name = "Profiles" };
            Groups = new RadPageViewPage { Text = "Groups", Name = "Groups" };
            gpaManagerProfiles = new M4.User_Controls.GroupsProfilesAccountsManager { Dock = DockStyle.Fill };
            gpaManagerGroups = new M4.User_Controls.GroupsProfilesAccountsManager { Dock = DockStyle.Fill };
            grdInstruments = new RadGridView { Dock = DockStyle.Fill, Name = "grdInstruments" };
            grdSearch = new RadGridView { Dock = DockStyle.Top, Height = 60, Name = "grdSearch" };
            btnConnect = new RadButton { Text = "Connect", Width = 80 };
            picLogo = new PictureBox { Size = new Size(24, 24), SizeMode = PictureBoxSizeMode.Zoom };
            txtName = new RadTextBox { Width = 120, NullText = "Name" };
            cmbGroupOrProfile = NewDropDown(90, "Profile", "Group");
            cmbMethod = NewDropDown(110, "AvailableEquity", "NetLiq", "Equal");
            procentCheckbox = new RadCheckBox { Text = "Percent" };
            radioCheckbox = new RadCheckBox { Text = "Ratio" };
            amountCheckbox = new RadCheckBox { Text = "Amount" };
            unitsCheckbox = new RadCheckBox { Text = "Units" };
            syncCheckbox = new RadCheckBox { Text = "Sync" };
            cmbFeeds = NewDropDown(100);
            txtSymbol = new RadTextBox { Width = 80, NullText = "Symbol" };
            picLogoSymbol = new PictureBox { Size = new Size(24, 24), SizeMode = PictureBoxSizeMode.Zoom };
            lblSymbol = new RadLabel { Text = "0" };
            radDropDownList1 = NewDropDown(100, "Alias", "Currency");
            radDropDownList2 = NewDropDown(90, "Account", "Alias");
            ddlInformation = NewDropDown(80, "Local", "Server");
            btnSave = new RadButton { Text = "Save", Width = 70 };
            btnSaveProfiles = new RadButton { Text = "Save To File", Width = 90 };
            btnImport = new RadButton { Text = "Import", Width = 70 };
            cmbSearch = NewDropDown(130);
            txtSearch = new SearchTextBox { Width = 120 };
            btnRefresh = new RadButton { Text = "Refresh", Width = 70 };
            btnExportExcel = new RadButton { Text = "Export", Width = 70 };
            label1 = new RadLabel { Text = "File:" };
            txtpath = new RadTextBox { Width = 160 };
            btnSelectPath = new RadButton { Text = "...", Width = 30 };
            btnDeletePath = new RadButton { Text = "X", Width = 30 };
            radCheckBox1 = new RadCheckBox { Text = "Use file" };
            radLabel1 = new RadLabel { Text = "Separator:" };
            ddlSeparator = NewDropDown(50, ",", ";", "|");
            chkbxMerge = new RadCheckBox();
            radLabel2 = new RadLabel { Text = "Merge" };

            var tools = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            tools.Controls.AddRange(new Control[] { btnConnect, picLogo, txtName, cmbGroupOrProfile, cmbMethod, procentCheckbox, radioCheckbox, amountCheckbox, unitsCheckbox, syncCheckbox, cmbFeeds, txtSymbol, picLogoSymbol, lblSymbol, radDropDownList1, radDropDownList2, ddlInformation, btnSave, btnSaveProfiles, btnImport });
            var files = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            files.Controls.AddRange(new Control[] { cmbSearch, txtSearch, btnRefresh, btnExportExcel, label1, txtpath, btnSelectPath, btnDeletePath, radCheckBox1, radLabel1, ddlSeparator, chkbxMerge, radLabel2 });
            Controls.AddRange(new Control[] { grdInstruments, grdSearch, files, tools });
            Profiles.Controls.Add(gpaManagerProfiles);
            Groups.Controls.Add(gpaManagerGroups);
            rpwTabs.Pages.AddRange(new[] { Accounts, Profiles, Groups });

            btnConnect.Click += btnConnect_Click;
            btnSave.Click += btnSave_Click;
            btnSaveProfiles.Click += btnSaveProfiles_Click;
            btnImport.Click += btnImport_Click;
            btnRefresh.Click += btnRefresh_Click;
            btnExportExcel.Click += btnExportExcel_Click;
            btnSelectPath.Click += btnSelectPath_Click;
            btnDeletePath.Click += btnDeletePath_Click;
            txtName.TextChanged += txtName_TextChanged;
            txtSymbol.KeyUp += txtSymbol_KeyUp;
            txtSearch.KeyUp += txtSearch_KeyUp;
            txtSearch.Search += txtSearch_Search;
            procentCheckbox.ToggleStateChanged += procentCheckbox_ToggleStateChanged;
            radioCheckbox.ToggleStateChanged += radioCheckbox_ToggleStateChanged;
            amountCheckbox.ToggleStateChanged += amountCheckbox_ToggleStateChanged;
            unitsCheckbox.ToggleStateChanged += unitsCheckbox_ToggleStateChanged;
            syncCheckbox.ToggleStateChanged += syncCheckbox_ToggleStateChanged;
            radCheckBox1.ToggleStateChanged += radCheckBox1_ToggleStateChanged;
            cmbFeeds.SelectedValueChanged += cmbFeeds_SelectedValueChanged;
            cmbSearch.SelectedValueChanged += cmbSearch_SelectedValueChanged;
            radDropDownList1.SelectedIndexChanged += radDropDownList1_SelectedIndexChanged;
            radDropDownList2.SelectedIndexChanged += radDropDownList2_SelectedIndexChanged;
            rpwTabs.SelectedPageChanged += rpwTabs_SelectedPageChanged;
            grdInstruments.CellFormatting += grdInstruments_CellFormatting;
            grdInstruments.ViewCellFormatting += grdInstruments_ViewCellFormatting;
            grdSearch.CellValueNeeded += grdSearch_CellValueNeeded;
            grdSearch.CellValuePushed += grdSearch_CellValuePushed;
            grdSearch.ViewCellFormatting += grdSearch_ViewCellFormatting;
            SizeChanged += ExecutionGroupsAndProfilesDialog_SizeChanged;

            Controls.Add(rpwTabs);
            ClientSize = new Size(1100, 650);
            Text = "Execution Groups and Profiles";
            ThemeName = "VisualStudio2012Dark";
        }

        private static RadDropDownList NewDropDown(int width, params string[] items)
        {
            var list = new RadDropDownList { Width = width, DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList };
            foreach (var item in items)
                list.Items.Add(item);
            return list;
        }

        /// <summary>
        /// Spin editors of the decimal columns take the column's decimal places.
        /// </summary>
        private void GrdInstruments_CellEditorInitialized(object sender, GridViewCellEventArgs e)
        {
            if (e.ActiveEditor is GridSpinEditor spin && e.Column is GridViewDecimalColumn column)
                spin.DecimalPlaces = column.DecimalPlaces;
        }
    }
}
