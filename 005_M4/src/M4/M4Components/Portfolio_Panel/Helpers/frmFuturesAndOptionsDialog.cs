/*
 * Sets up a dark-themed dialog with a Futures tab and an Options tab, then gives it the shared
 * program icon.
 */
using System.Drawing;
using System.Windows.Forms;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    public partial class frmFuturesAndOptionsDialog : Telerik.WinControls.UI.RadForm
    {

        // Constructors
        public frmFuturesAndOptionsDialog()
        {
            InitializeComponent();

            
            // Set after InitializeComponent, which builds the form's controls first.
            this.Icon = IconHelper.ProgramIcon;
        }


    }
}
