/*
 * A modal picker built in code. The constructor loads the symbols panel and fills the template
 * list; GetSymbols shows the dialog and returns the ticked symbols; GetTemplatePath is then read
 * for the template chosen. Call them in that order, because before the dialog is shown
 * GetTemplatePath only reports the preselected None entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonObjects;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Create Local Data Charts: the local data instruments (primary and composite, as registered
    /// in My Local Data) to tick, and the chart template to open them with; GetSymbols returns the
    /// ticked ones, one chart is opened for each, and GetTemplatePath the chosen template.
    /// </summary>
    public class frmCreateLocalDataCharts : RadForm
    {
        private IContainer components;
        private ctlSymbolsPanel symbolsPanel;
        private RadLabel lblTemplate;
        private RadDropDownList cmbTemplates;
        private RadButton btnOk;
        private RadButton btnCancel;

        public frmCreateLocalDataCharts()
        {
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;
            symbolsPanel.LoadPortfolios(false, false);
            // The first entry carries a null value, which GetTemplatePath passes on as no
            // template; it is also the default selection.
            cmbTemplates.Items.Add(new RadListDataItem("None", null));
            // Each template is a name and path pair: the name is shown and the path is kept as the
            // item's value.
            foreach (var (name, path) in PathConstants.GetChartTemplates(true))
                cmbTemplates.Items.Add(new RadListDataItem(name, path));
            cmbTemplates.SelectedIndex = 0;
        }

        /// <summary>
        /// The path of the chosen chart template, null for none.
        /// </summary>
        public string GetTemplatePath()
        {
            // The null-conditional covers having no selection, and a value that is not a string
            // also gives null.
            return cmbTemplates.SelectedItem?.Value as string;
        }

        /// <summary>
        /// Shows the dialog; the ticked symbols after OK, none after Cancel.
        /// </summary>
        public List<ManagerSymbol> GetSymbols()
        {
            // This call opens the dialog itself and blocks until it closes. Closing by any way
            // other than Create counts as not OK and gives an empty list.
            if (ShowDialog() != DialogResult.OK)
                return new List<ManagerSymbol>();
            // Callers always get a list, never null, even when the panel returns null.
            return symbolsPanel.GetCheckedSymbols() ?? new List<ManagerSymbol>();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            components = new Container();
            symbolsPanel = new ctlSymbolsPanel(false, true, false, true, null);
            lblTemplate = new RadLabel();
            cmbTemplates = new RadDropDownList();
            btnOk = new RadButton();
            btnCancel = new RadButton();
            SuspendLayout();
            // 
            // symbolsPanel
            // 
            symbolsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            symbolsPanel.Location = new Point(12, 12);
            symbolsPanel.Name = "symbolsPanel";
            symbolsPanel.Size = new Size(360, 370);
            // 
            // lblTemplate
            // 
            lblTemplate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblTemplate.Location = new Point(12, 392);
            lblTemplate.Name = "lblTemplate";
            lblTemplate.Size = new Size(100, 18);
            lblTemplate.Text = "Chart template";
            // 
            // cmbTemplates
            // 
            cmbTemplates.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            cmbTemplates.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            cmbTemplates.Location = new Point(118, 390);
            cmbTemplates.Name = "cmbTemplates";
            cmbTemplates.Size = new Size(254, 20);
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Location = new Point(216, 424);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 24);
            btnOk.Text = "Create";
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new Point(297, 424);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 24);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // frmCreateLocalDataCharts
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(384, 460);
            Controls.Add(symbolsPanel);
            Controls.Add(lblTemplate);
            Controls.Add(cmbTemplates);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Name = "frmCreateLocalDataCharts";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Create Local Data Charts";
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
