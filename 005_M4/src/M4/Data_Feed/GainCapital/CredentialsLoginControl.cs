using System.Drawing;
using System.Windows.Forms;
using M4.Trading.Base.Helpers;
using Telerik.WinControls.UI;

namespace M4.Data_Feed.GainCapital
{
    /// <summary>
    /// Login panel of a feed that logs in with credentials: the feed's logo (the program resource
    /// of the given name) above a property grid in which the credentials are edited in place.
    /// </summary>
    public class CredentialsLoginControl : UserControl
    {
        private PictureBox picLogo;
        private RadPropertyGrid prpCredentials;

        public CredentialsLoginControl(ILoginCredentials credentials, string logoName)
        {
            InitializeComponent();
            picLogo.Image = Properties.Resources.ResourceManager.GetObject(logoName ?? "") as Image;
            prpCredentials.SelectedObject = credentials;
        }

        private void InitializeComponent()
        {
            this.picLogo = new PictureBox();
            this.prpCredentials = new RadPropertyGrid();
            this.SuspendLayout();
            // 
            // picLogo
            // 
            this.picLogo.Dock = DockStyle.Top;
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new Size(260, 64);
            this.picLogo.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // prpCredentials
            // 
            this.prpCredentials.AllowDefaultContextMenu = false;
            this.prpCredentials.Dock = DockStyle.Fill;
            this.prpCredentials.EnableSorting = false;
            this.prpCredentials.HelpVisible = false;
            this.prpCredentials.Name = "prpCredentials";
            this.prpCredentials.ThemeName = "VisualStudio2012Dark";
            // 
            // CredentialsLoginControl
            // 
            this.Controls.Add(this.prpCredentials);
            this.Controls.Add(this.picLogo);
            this.Name = "CredentialsLoginControl";
            this.Size = new Size(260, 190);
            this.ResumeLayout(false);
        }
    }
}
