/*
 * Login panel for the Rithmic feed that prefills user name, password and connection point from
 * saved settings. It checks that all three are given and returns them as a credentials object.
 * Each dropdown item carries the connection point object itself, and GetLoginData reads that
 * object back to get the point's Id.
 */
namespace M4
{
    using System;
    using System.Windows.Forms;
    using M4.Data_Feed.Feeds.Rithmic;
    using M4.Properties;
    using M4.Trading.RithmicTrading.Helpers;
    using Telerik.WinControls.UI;

    public partial class ctlRithmicLoginInfo : UserControl
    {
        public ctlRithmicLoginInfo()
        {
            InitializeComponent();
            pictureBox1.Image = imgLstLogos.Images["rithmic.png"];

            // Selecting all on focus lets the user replace a saved value just by typing.
            txtUsername.GotFocus += (sender, e) => txtUsername.SelectAll();
            txtPassword.GotFocus += (sender, e) => txtPassword.SelectAll();

            txtUsername.Text = RithmicSettings.Default.UserName;
            txtPassword.Text = RithmicSettings.Default.Password;

            var points = RithmicConnectionPointsManager.GetPointsList();
            foreach (var point in points)
            {
                ddlPoints.Items.Add(new RadListDataItem(point.Name, point));
            }

            // For any stored value outside this range, including 0, the first point is selected.
            if (RithmicSettings.Default.ConnectionPointId > 0 && RithmicSettings.Default.ConnectionPointId < points.Count)
            {
                ddlPoints.SelectedIndex = RithmicSettings.Default.ConnectionPointId;
                return;
            }
            ddlPoints.SelectedIndex = 0;
        }

        private void ctlDataServerLoginInfo_Load(object sender, EventArgs e)
        {
        }

        public void ValidateSettings()
        {
            // Checks run in this order and stop at the first failure, which names the missing
            // field in the exception.
            if (string.IsNullOrWhiteSpace(txtUsername.Text))
            {
                throw new ArgumentNullException("Username");
            }
            if (ddlPoints.SelectedIndex < 0)
            {
                throw new ArgumentNullException("ConnectPoint");
            }
            if (string.IsNullOrWhiteSpace(txtPassword.Text))
            {
                throw new ArgumentNullException("Password");
            }
        }

        public RithmicLoginCredentials GetLoginData()
        {
            // The Id stays 0 when no point is selected.
            var pointId = 0;
            if (ddlPoints.SelectedValue != null)
            {
                pointId = ((RithmicConnectPointInfo)ddlPoints.SelectedValue).Id;
            }
            return new RithmicLoginCredentials
            {
                User = txtUsername.Text,
                Password = txtPassword.Text,
                ConnectPointId = pointId
            };
        }
    }
}
