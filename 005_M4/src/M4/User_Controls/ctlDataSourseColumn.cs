/*
 * Shows a panel for defining a column: a name box, a script box and a dropdown of conditional
 * formatting templates. The dropdown lists the keys of a GridCellTemplatesManager stored in
 * ColumnTemplates.dat under the documents folder. The constructor subscribes to TemplateChanged
 * before calling Load and then fills the dropdown itself, so later changes the manager reports
 * refill it. The manager's changes include those made through the Cell Properties dialog opened by
 * the + button.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using M4.Forms;
using M4.Forms.Styling;

namespace M4.User_Controls
{
    public partial class ctlDataSourseColumn : UserControl
    {
        private GridCellTemplatesManager _templatesManager;

        private static string TemplatesPath => Path.Combine(PathConstants.MyDocuments, "ColumnTemplates.dat");
        public ctlDataSourseColumn()
        {
            InitializeComponent();
            _templatesManager = new GridCellTemplatesManager(new FileManager(TemplatesPath));
            _templatesManager.TemplateChanged += _templatesManager_TemplateChanged;
            _templatesManager.Load();

            UpdateTemplates();
        }

        /// <summary>
        /// Looks up the style under the dropdown's selected text; with nothing selected the key
        /// passed to Get is null.
        /// </summary>
        public GridElementStyle GetSelectedSyle()
        {
            var key = DropDownTemplate.SelectedItem?.Text;
            return _templatesManager.Get(key);
        }

        private void _templatesManager_TemplateChanged(string templateName, GridElementStyle style)
        {
            UpdateTemplates();
        }
        public string GetTextScriptColumn()
        {
            return txtName.Text;
        }

        public event Action<string, TextProperties> TemplateChanged;


        private void btnCellTemplate_Click(object sender, EventArgs e)
        {
            LoadProperties();
        }


        private void LoadProperties()
        {
            var p = new frmTextProperties(null);
            p.Text = "Cell Properties";
            p.Height += 30;
            p.ShowApplyColumn = false;
            p.ShowApplyRow = false;
            p.ShowApplyList = false;
            p.ShowSaveDefault = false;
            p.LoadTemplates(_templatesManager);
            p.ShowDialog();
        }

        private void UpdateTemplates()
        {
            // Clearing first keeps repeated change notifications from duplicating keys in the
            // dropdown.
            DropDownTemplate.Items.Clear();
            DropDownTemplate.Items.AddRange(_templatesManager.TemplatesKeys);
        }
    }
}
