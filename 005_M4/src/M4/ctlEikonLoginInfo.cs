/*
 * Shows a logo and a reminder to run the connector. SetBranding replaces the logo unless its first
 * flag is set.
 */
using System.Windows.Forms;

namespace M4
{
    public partial class ctlEikonLoginInfo : UserControl
    {
        public ctlEikonLoginInfo()
        {
            InitializeComponent();
        }

        public void SetBranding(bool isRefinitive, bool isMetastock)
        {
            if (isRefinitive) return;

            imgLogo.Image = Properties.Resources.eikon_metastock_xenithModule;
        }
    }
}
