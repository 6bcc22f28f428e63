/*
 * Saves the program's documents folder, together with a fresh dump of the user settings, into a
 * zip file the user chooses. The dialog proposes a time-stamped file on the desktop. Save
 * normalizes the name, calls SaveBackup, and closes with OK and a summary, or with Abort and the
 * error message. SaveBackup writes the settings file first through BackUpSettingsDate, so the
 * folder listing includes it. It then adds every file under a forward-slash path relative to the
 * folder.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Saves a backup of the user's data: every file of the program's documents folder, with the
    /// settings written there first (BackUpSettingsDate), into one zip file whose entries are paths
    /// relative to that folder, as Restore from Backup reads them. DataOutput tells what was saved,
    /// or stays null when nothing was.
    /// </summary>
    public class frmSaveBackup : RadForm
    {
        public const string SettingsBackupFile = "SettingsBackup.xml";

        private IContainer components;
        private RadLabel lblFile;
        private RadTextBox txtFile;
        private RadButton btnBrowse;
        private RadButton btnSave;
        private RadButton btnCancel;

        public frmSaveBackup()
        {
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;
            // The default name is the app name, "_Backup_", the local time to the minute, and
            // ".zip".
            txtFile.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                PathConstants.AppName + "_Backup_" + DateTime.Now.ToString("yyyyMMdd_HHmm") + ".zip");
        }

        /// <summary>
        /// The message for the Status Panel after a save, null when nothing was saved.
        /// </summary>
        public string DataOutput { get; private set; }

        /// <summary>
        /// Writes the user's settings into the documents folder (SettingsBackup.xml), so that a
        /// backup of that folder holds them.
        /// </summary>
        public static void BackUpSettingsDate()
        {
            Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);
            var settings = new XElement("Settings");
            // Each property becomes one Setting element, with its name as an attribute and its
            // value as text. A null value is written as an empty string, and the file is
            // overwritten on each call.
            foreach (SettingsProperty property in Properties.Settings.Default.Properties)
            {
                settings.Add(new XElement("Setting", new XAttribute("Name", property.Name), Convert.ToString(Properties.Settings.Default[property.Name])));
            }
            settings.Save(Path.Combine(PathConstants.MyDocuments, SettingsBackupFile));
        }

        /// <summary>
        /// Zips the documents folder into the file; returns the number of files saved.
        /// </summary>
        public static int SaveBackup(string zipFile)
        {
            BackUpSettingsDate();
            var baseDirectory = Path.GetFullPath(PathConstants.MyDocuments);
            // The zip itself is left out when it lies inside the documents folder, compared on
            // full paths ignoring case. Otherwise the archive would try to add the file it is
            // writing.
            var files = Directory.GetFiles(baseDirectory, "*", SearchOption.AllDirectories)
                .Where(f => !string.Equals(Path.GetFullPath(f), Path.GetFullPath(zipFile), StringComparison.OrdinalIgnoreCase)).ToList();
            // ZipFile.Open in Create mode fails on an existing file, so an old backup with the
            // same name is deleted first.
            if (File.Exists(zipFile))
                File.Delete(zipFile);
            using (var archive = ZipFile.Open(zipFile, ZipArchiveMode.Create))
            {
                foreach (var file in files)
                {
                    // A file at Charts\a.xml under the base folder becomes the entry
                    // "Charts/a.xml". Leading separators are trimmed so that no entry starts with
                    // a slash.
                    var entryName = file.Substring(baseDirectory.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                    archive.CreateEntryFromFile(file, entryName.Replace(Path.DirectorySeparatorChar, '/'));
                }
            }
            // The count includes the settings file written above.
            return files.Count;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "Zip files|*.zip", DefaultExt = ".zip", AddExtension = true, FileName = txtFile.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    txtFile.Text = dialog.FileName;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            var zipFile = txtFile.Text.Trim();
            if (string.IsNullOrWhiteSpace(zipFile))
                return;
            // A name without the zip extension gets it appended, so "backup" becomes "backup.zip".
            if (!zipFile.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                zipFile += ".zip";
            try
            {
                var count = SaveBackup(zipFile);
                DataOutput = "Backup of " + count + " files saved to " + zipFile;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                DataOutput = "Backup failed: " + ex.Message;
                DialogResult = DialogResult.Abort;
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            components = new Container();
            lblFile = new RadLabel();
            txtFile = new RadTextBox();
            btnBrowse = new RadButton();
            btnSave = new RadButton();
            btnCancel = new RadButton();
            SuspendLayout();
            // 
            // lblFile
            // 
            lblFile.Location = new Point(12, 12);
            lblFile.Name = "lblFile";
            lblFile.Size = new Size(360, 18);
            lblFile.Text = "Backup file";
            // 
            // txtFile
            // 
            txtFile.Location = new Point(12, 36);
            txtFile.Name = "txtFile";
            txtFile.Size = new Size(330, 20);
            // 
            // btnBrowse
            // 
            btnBrowse.Location = new Point(348, 34);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(28, 24);
            btnBrowse.Text = "...";
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            // 
            // btnSave
            // 
            btnSave.Location = new Point(220, 72);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 24);
            btnSave.Text = "Save";
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(301, 72);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 24);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // frmSaveBackup
            // 
            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(388, 108);
            Controls.Add(lblFile);
            Controls.Add(txtFile);
            Controls.Add(btnBrowse);
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSaveBackup";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Save BackUp";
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
