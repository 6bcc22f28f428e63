/*
 * Collects a workbook path, a destination folder and a cash-or-futures choice, then hands them to
 * Generate, which picks the matching XMLFileGenerator routine. The Generate button checks the
 * inputs first and shows a wait cursor while the generator runs. It then logs the result to the
 * main window's output when that window exists, and reports success or the exception message in a
 * message box. Generate is static, so it can run without showing the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// My Custom Lists utility: turns a symbols workbook into XML symbol lists. The user picks the
    /// workbook, the folder the lists go to (the custom lists folder by default) and whether the
    /// workbook lists cash instruments or futures; XMLFileGenerator's Cash.Process or
    /// Futures.Process then writes one folder per worksheet.
    /// </summary>
    public class frmXMLGenerator : RadForm
    {
        private IContainer components;
        private RadLabel lblWorkbook;
        private RadTextBox txtWorkbook;
        private RadButton btnWorkbook;
        private RadLabel lblFolder;
        private RadTextBox txtFolder;
        private RadButton btnFolder;
        private RadRadioButton rdoCash;
        private RadRadioButton rdoFutures;
        private RadButton btnGenerate;
        private RadButton btnClose;

        public frmXMLGenerator()
        {
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;
            // Preset so a user who only picks a workbook writes into the Portfolios folder under
            // MyDocuments; typing or browsing replaces it.
            txtFolder.Text = Path.Combine(PathConstants.MyDocuments, "Portfolios");
        }

        /// <summary>
        /// Runs the generator for the workbook into the folder (created when missing).
        /// </summary>
        public static void Generate(string workbook, string folder, bool futures)
        {
            // The generators join folder and sheet names by plain concatenation.
            if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                folder += Path.DirectorySeparatorChar;
            // The futures flag alone chooses the routine; both routines get the same workbook path
            // and the separator-terminated folder, so C:\Lists arrives as C:\Lists\.
            if (futures)
                XMLFileGenerator.Futures.Process(workbook, folder);
            else
                XMLFileGenerator.Cash.Process(workbook, folder);
        }

        private void btnWorkbook_Click(object sender, EventArgs e)
        {
            // CheckFileExists keeps the dialog from returning a name that is not on disk, and the
            // filter lists only .xlsx files; cancelling leaves the text unchanged.
            using (var dialog = new OpenFileDialog { Filter = "Excel workbooks|*.xlsx", CheckFileExists = true })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtWorkbook.Text = dialog.FileName;
            }
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            // Opens at whatever the text box holds, so the default or typed folder is the starting
            // point.
            using (var dialog = new FolderBrowserDialog { SelectedPath = txtFolder.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtFolder.Text = dialog.SelectedPath;
            }
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // The workbook must exist, but the folder text is only checked for being non-blank.
            if (!File.Exists(txtWorkbook.Text) || string.IsNullOrWhiteSpace(txtFolder.Text))
            {
                RadMessageBox.Show(this, "Please choose an existing workbook and a destination folder.", Text, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }
            try
            {
                // Set inside the try so the finally restores the default cursor even when
                // generation throws.
                Cursor = Cursors.WaitCursor;
                Generate(txtWorkbook.Text, txtFolder.Text, rdoFutures.IsChecked);
                // The null-conditional skips logging when no main form instance is set; the
                // success box still shows.
                frmMain.GInstance?.WriteOutput("Symbol lists of " + Path.GetFileName(txtWorkbook.Text) + " written to " + txtFolder.Text, OutputIcon.Info, OutputType.Messages);
                RadMessageBox.Show(this, "The symbol lists were created.", Text, MessageBoxButtons.OK, RadMessageIcon.Info);
            }
            catch (Exception ex)
            {
                // Any exception, from the generator or from logging, lands here, and the form
                // stays open so the user can correct the inputs and retry.
                RadMessageBox.Show(this, "The symbol lists could not be created: " + ex.Message, Text, MessageBoxButtons.OK, RadMessageIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            components = new Container();
            lblWorkbook = new RadLabel();
            txtWorkbook = new RadTextBox();
            btnWorkbook = new RadButton();
            lblFolder = new RadLabel();
            txtFolder = new RadTextBox();
            btnFolder = new RadButton();
            rdoCash = new RadRadioButton();
            rdoFutures = new RadRadioButton();
            btnGenerate = new RadButton();
            btnClose = new RadButton();
            SuspendLayout();
            // 
            // lblWorkbook
            // 
            lblWorkbook.Location = new Point(12, 12);
            lblWorkbook.Name = "lblWorkbook";
            lblWorkbook.Size = new Size(400, 18);
            lblWorkbook.Text = "Workbook";
            // 
            // txtWorkbook
            // 
            txtWorkbook.Location = new Point(12, 34);
            txtWorkbook.Name = "txtWorkbook";
            txtWorkbook.Size = new Size(366, 20);
            // 
            // btnWorkbook
            // 
            btnWorkbook.Location = new Point(384, 32);
            btnWorkbook.Name = "btnWorkbook";
            btnWorkbook.Size = new Size(28, 24);
            btnWorkbook.Text = "...";
            btnWorkbook.Click += new EventHandler(btnWorkbook_Click);
            // 
            // lblFolder
            // 
            lblFolder.Location = new Point(12, 64);
            lblFolder.Name = "lblFolder";
            lblFolder.Size = new Size(400, 18);
            lblFolder.Text = "Destination folder";
            // 
            // txtFolder
            // 
            txtFolder.Location = new Point(12, 86);
            txtFolder.Name = "txtFolder";
            txtFolder.Size = new Size(366, 20);
            // 
            // btnFolder
            // 
            btnFolder.Location = new Point(384, 84);
            btnFolder.Name = "btnFolder";
            btnFolder.Size = new Size(28, 24);
            btnFolder.Text = "...";
            btnFolder.Click += new EventHandler(btnFolder_Click);
            // 
            // rdoCash
            // 
            rdoCash.Location = new Point(12, 118);
            rdoCash.Name = "rdoCash";
            rdoCash.Size = new Size(120, 18);
            rdoCash.Text = "Cash instruments";
            rdoCash.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // rdoFutures
            // 
            rdoFutures.Location = new Point(140, 118);
            rdoFutures.Name = "rdoFutures";
            rdoFutures.Size = new Size(120, 18);
            rdoFutures.Text = "Futures";
            // 
            // btnGenerate
            // 
            btnGenerate.Location = new Point(256, 150);
            btnGenerate.Name = "btnGenerate";
            btnGenerate.Size = new Size(75, 24);
            btnGenerate.Text = "Generate";
            btnGenerate.Click += new EventHandler(btnGenerate_Click);
            // 
            // btnClose
            // 
            btnClose.Location = new Point(337, 150);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 24);
            btnClose.Text = "Close";
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // frmXMLGenerator
            // 
            CancelButton = btnClose;
            ClientSize = new Size(424, 186);
            Controls.Add(lblWorkbook);
            Controls.Add(txtWorkbook);
            Controls.Add(btnWorkbook);
            Controls.Add(lblFolder);
            Controls.Add(txtFolder);
            Controls.Add(btnFolder);
            Controls.Add(rdoCash);
            Controls.Add(rdoFutures);
            Controls.Add(btnGenerate);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmXMLGenerator";
            StartPosition = FormStartPosition.CenterParent;
            Text = "My Custom Lists";
            ResumeLayout(false);
        }

        /// <summary>
        /// components holds the designer-created components and is disposed only on an explicit
        /// Dispose, not on the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
