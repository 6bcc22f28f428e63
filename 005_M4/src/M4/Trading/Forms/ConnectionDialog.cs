/*
 * Shows a themed dialog whose property grid edits the given credentials object directly; OK and
 * Cancel close it with matching results, and a non-blank caption replaces the default title.
 */
using M4.Trading.Base.Helpers;
using System.Windows.Forms;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace M4.Trading.Forms
{
    public partial class ConnectionDialog : RadForm
    {
        public ConnectionDialog(ILoginCredentials target, string caption)
        {
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;

            prpBrokerCredentials.SelectedObject = target;
            if (!string.IsNullOrWhiteSpace(caption))
            {
                Text = caption;
            }
        }
    }
}
