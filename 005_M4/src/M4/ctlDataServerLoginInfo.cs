namespace M4
{
    using System;
    using System.Configuration;
    using System.Windows.Forms;
    using M4.Properties;

    /// <summary>
    /// User name and password of a feed that logs in with just these two (Data Server, BarChart,
    /// eSignal). They start from the feed's settings; the feed saves them after a login.
    /// </summary>
    public partial class ctlDataServerLoginInfo : UserControl
    {
        public ctlDataServerLoginInfo(ApplicationSettingsBase settings)
        {
            InitializeComponent();
            // The logo follows the feed whose settings were passed in.
            if (settings is BarChartSettings)
                pictureBox1.Image = Resources.barchart;
            else if (settings is EsignalSettings)
                pictureBox1.Image = Resources.e_signal;
            else
                pictureBox1.Image = Resources.DataServer;

            txtUsername.GotFocus += (sender, e) => txtUsername.SelectAll();
            txtPassword.GotFocus += (sender, e) => txtPassword.SelectAll();

            txtUsername.Text = settings["UserName"] as string;
            txtPassword.Text = SettingsPassword.Unprotect(settings["Password"] as string);
        }

        private void ctlDataServerLoginInfo_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The user name and the password as typed.
        /// </summary>
        public Tuple<string, string> GetLoginData()
        {
            return new Tuple<string, string>(txtUsername.Text, txtPassword.Text);
        }
    }
}
