/*
 * Lets the user turn popup and sound confirmations on or off and pick a .wav sound. The sound is
 * chosen from the subfolders of a base folder. Nothing is listed until ChangeBaseFolder supplies
 * that base folder. Choosing a folder reloads the file list, and FileName maps between a full path
 * and the two drop-down selections.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.UI.Data;

namespace M4.Trading.Controls
{
    public partial class ConfirmationControl : UserControl
    {
        public ConfirmationControl()
        {
            InitializeComponent();
            // BaseFolder is still null here, so this returns without listing anything.
            InitializeChildren();
        }

        public string BaseFolder { get; private set; }

        public string FolderName
        {
            get
            {
                string seleciton = cmbSoundFolders.SelectedItem?.Text;
                string folderName = BaseFolder;

                // With no folder selected, the base folder itself is searched. For example, base
                // "C:\Sounds" with "Alerts" selected gives "C:\Sounds\Alerts".
                if(!string.IsNullOrEmpty(seleciton))
                {
                    folderName = Path.Combine(BaseFolder, seleciton);
                }
                return folderName;
            }
        }

        public string FileName
        {
            get
            {
                string fullFilename = string.Empty;

                string folderName = FolderName;
                string filename = cmbSoundFiles.SelectedItem?.Text;

                if(!string.IsNullOrEmpty(filename))
                {
                    // The file entries hold names without extension. Selecting "beep" in that
                    // folder gives "C:\Sounds\Alerts\beep".
                    fullFilename = Path.Combine(folderName, filename);
                }

                return fullFilename;
            }
            set
            {
                string filename = value;
                // A blank path, or no base folder yet, clears both selections.
                if(string.IsNullOrWhiteSpace(filename) || string.IsNullOrWhiteSpace(BaseFolder))
                {
                    cmbSoundFolders.SelectedItem = null;
                    cmbSoundFiles.SelectedItem = null;
                    return;
                }

                // For "C:\Sounds\Alerts\beep.wav", folder is "Alerts" and name is "beep". Only the
                // last directory segment is matched, not the full path.
                string name = Path.GetFileNameWithoutExtension(filename);
                string folder = Path.GetFileName(Path.GetDirectoryName(filename));

                // Selecting the folder first triggers RefreshFiles, so the file list is
                // repopulated before the file name is looked up.
                cmbSoundFolders.SelectedItem = cmbSoundFolders.FindItemExact(folder, true);
                cmbSoundFiles.SelectedItem = cmbSoundFiles.FindItemExact(name, true);
            }
        }

        public bool IsPopupEnabled
        {
            get { return chkPopup.Value; }
            set { chkPopup.Value = value; }
        }

        public bool IsSoundEnabled
        {
            get { return chkSound.Value; }
            set { chkSound.Value = value; }
        }

        public void ChangeBaseFolder(string folderName)
        {
            BaseFolder = folderName;
            InitializeChildren();
        }

        private void InitializeChildren()
        {
            if(string.IsNullOrEmpty(BaseFolder))
            {
                return;
            }
            RefreshDirectories();
            RefreshFiles();
        }

        private void cmbSoundFolders_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            RefreshFiles();
        }

        private void RefreshDirectories()
        {
            cmbSoundFolders.Items.Clear();
            // Only the immediate subfolder names are listed, not their full paths.
            string[] folders = Directory.GetDirectories(BaseFolder);
            if(folders.Length > 0)
            {
                for (int i = 0; i < folders.Length; i++)
                {
                    string folderName = Path.GetFileName(folders[i]);
                    cmbSoundFolders.Items.Add(folderName);
                }
            }
        }

        private void RefreshFiles()
        {
            cmbSoundFiles.Items.Clear();
            string[] files = Directory.GetFiles(FolderName, "*.wav");
            if(files.Length > 0)
            {
                for (int i = 0; i < files.Length; i++)
                {
                    string filename = Path.GetFileNameWithoutExtension(files[i]);
                    cmbSoundFiles.Items.Add(filename);
                }
            }
        }

        private void btnPlaySound_Click(object sender, EventArgs e)
        {
            // FileName is an empty string when no file is selected.
            AlertManager.PlaySound(FileName);
        }
    }
}
