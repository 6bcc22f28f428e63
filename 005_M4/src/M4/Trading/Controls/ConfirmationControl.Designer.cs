using Telerik.WinControls.UI;
namespace M4.Trading.Controls
{
    partial class ConfirmationControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private Telerik.WinControls.UI.RadLabel lblPopup;
        private Telerik.WinControls.UI.RadLabel lblSoundConfirmation;
        private Telerik.WinControls.UI.RadToggleSwitch chkPopup;
        private Telerik.WinControls.UI.RadToggleSwitch chkSound;
        private Telerik.WinControls.UI.RadDropDownList cmbSoundFolders;
        private Telerik.WinControls.UI.RadDropDownList cmbSoundFiles;
        private Telerik.WinControls.UI.RadButton btnPlaySound;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmationControl));
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.lblPopup = new Telerik.WinControls.UI.RadLabel();
            this.lblSoundConfirmation = new Telerik.WinControls.UI.RadLabel();
            this.chkPopup = new Telerik.WinControls.UI.RadToggleSwitch();
            this.chkSound = new Telerik.WinControls.UI.RadToggleSwitch();
            this.cmbSoundFolders = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbSoundFiles = new Telerik.WinControls.UI.RadDropDownList();
            this.btnPlaySound = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.lblPopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSoundConfirmation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSoundFolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSoundFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPlaySound)).BeginInit();
            this.SuspendLayout();

            // 
            // lblPopup
            // 
            this.lblPopup.Location = new System.Drawing.Point(3, 3);
            this.lblPopup.Name = "lblPopup";
            this.lblPopup.Size = new System.Drawing.Size(107, 18);
            this.lblPopup.TabIndex = 2;
            this.lblPopup.Text = "Popup Confirmation";
            this.lblPopup.ThemeName = "VisualStudio2012Dark";

            // 
            // lblSoundConfirmation
            // 
            this.lblSoundConfirmation.Location = new System.Drawing.Point(3, 32);
            this.lblSoundConfirmation.Name = "lblSoundConfirmation";
            this.lblSoundConfirmation.Size = new System.Drawing.Size(107, 18);
            this.lblSoundConfirmation.TabIndex = 3;
            this.lblSoundConfirmation.Text = "Sound Confirmation";
            this.lblSoundConfirmation.ThemeName = "VisualStudio2012Dark";

            // 
            // chkPopup
            // 
            this.chkPopup.AllowAnimation = false;
            this.chkPopup.Location = new System.Drawing.Point(129, 2);
            this.chkPopup.Name = "chkPopup";
            this.chkPopup.Size = new System.Drawing.Size(50, 20);
            this.chkPopup.TabIndex = 4;
            this.chkPopup.ThemeName = "VisualStudio2012Dark";
            this.chkPopup.ThumbTickness = 15;

            // 
            // chkSound
            // 
            this.chkSound.AllowAnimation = false;
            this.chkSound.Location = new System.Drawing.Point(129, 31);
            this.chkSound.Name = "chkSound";
            this.chkSound.Size = new System.Drawing.Size(50, 20);
            this.chkSound.TabIndex = 5;
            this.chkSound.ThemeName = "VisualStudio2012Dark";
            this.chkSound.ThumbTickness = 15;

            // 
            // cmbSoundFolders
            // 
            this.cmbSoundFolders.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbSoundFolders.Location = new System.Drawing.Point(200, 29);
            this.cmbSoundFolders.Name = "cmbSoundFolders";
            this.cmbSoundFolders.NullText = "Select Directory";
            this.cmbSoundFolders.Size = new System.Drawing.Size(125, 24);
            this.cmbSoundFolders.TabIndex = 6;
            this.cmbSoundFolders.Text = "Select Directory";
            this.cmbSoundFolders.ThemeName = "VisualStudio2012Dark";
            this.cmbSoundFolders.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbSoundFolders_SelectedIndexChanged);

            // 
            // cmbSoundFiles
            // 
            this.cmbSoundFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSoundFiles.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbSoundFiles.Location = new System.Drawing.Point(331, 29);
            this.cmbSoundFiles.Name = "cmbSoundFiles";
            this.cmbSoundFiles.NullText = "Select File";
            this.cmbSoundFiles.Size = new System.Drawing.Size(125, 24);
            this.cmbSoundFiles.TabIndex = 7;
            this.cmbSoundFiles.Text = "Select File";
            this.cmbSoundFiles.ThemeName = "VisualStudio2012Dark";

            // 
            // btnPlaySound
            // 
            this.btnPlaySound.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlaySound.BackColor = System.Drawing.Color.Transparent;
            this.btnPlaySound.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPlaySound.BackgroundImage")));
            this.btnPlaySound.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPlaySound.DisplayStyle = Telerik.WinControls.DisplayStyle.None;
            this.btnPlaySound.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPlaySound.Location = new System.Drawing.Point(462, 29);
            this.btnPlaySound.Name = "btnPlaySound";
            this.btnPlaySound.Size = new System.Drawing.Size(25, 24);
            this.btnPlaySound.TabIndex = 8;
            this.btnPlaySound.ThemeName = "VisualStudio2012Dark";
            this.btnPlaySound.Click += new System.EventHandler(this.btnPlaySound_Click);

            // 
            // ConfirmationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(45, 45, 48);
            this.Controls.Add(this.btnPlaySound);
            this.Controls.Add(this.cmbSoundFiles);
            this.Controls.Add(this.cmbSoundFolders);
            this.Controls.Add(this.chkSound);
            this.Controls.Add(this.chkPopup);
            this.Controls.Add(this.lblSoundConfirmation);
            this.Controls.Add(this.lblPopup);
            this.Name = "ConfirmationControl";
            this.Size = new System.Drawing.Size(492, 69);
            ((System.ComponentModel.ISupportInitialize)(this.lblPopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSoundConfirmation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSoundFolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSoundFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPlaySound)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
