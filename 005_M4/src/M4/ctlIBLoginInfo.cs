/*
 * Login panel that collects a host IP and port. The fields are prefilled from the "IP" and "Port"
 * settings, and the logo is picked from an image list by the "Logo" setting plus ".png".
 * GetLoginData validates the fields before returning them as a string and int pair.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using System.Drawing;

namespace M4
{
    public partial class ctlIBLoginInfo : System.Windows.Forms.UserControl
    {
        ApplicationSettingsBase _settings;
        public ctlIBLoginInfo(ApplicationSettingsBase settings)
        {
            InitializeComponent();
            _settings = settings;

            // With null settings or no Logo value the key is ".png", which matches no image, so no
            // logo is shown.
            picLogo.Image = imgLstLogos.Images[settings?["Logo"]?.ToString()+".png"];

            txtIP.GotFocus += (sender, e) => { txtIP.SelectAll(); };
            txtPort.GotFocus += (sender, e) => { txtPort.SelectAll(); };

            if (_settings != null)
            {
                txtIP.Text = _settings["IP"].ToString();
                txtPort.Text = _settings["Port"].ToString();
            }
            
        }

        public void ValidateSettings()
        {
            if (string.IsNullOrEmpty(txtIP.Text))
                throw new ArgumentNullException("Ip");

            if (string.IsNullOrEmpty(txtPort.Text))
                throw new ArgumentNullException("Port");

            // Non-numeric text throws from int.Parse. Only zero is rejected by this check.
            if(int.Parse(txtPort.Text) == 0)
            {
                throw new Exception("Port must be more then zero.");
            }
        }
        public Tuple<string, int>GetLoginData()
        {
            ValidateSettings();
            // The port is parsed again here after validation has passed.
            return new Tuple<string, int>(txtIP.Text, int.Parse(txtPort.Text));
        }
        
    }
}
