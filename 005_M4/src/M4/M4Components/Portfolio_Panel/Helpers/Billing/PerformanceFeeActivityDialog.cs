/*
 * Shows a caller-supplied list of performance fee activities in a grid, binding the list after its
 * columns are built.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public partial class PerformanceFeeActivityDialog : RadForm
    {
        public PerformanceFeeActivityDialog(BindingList<PerformanceFeeDialog.ViewActivity> Activites) {
            _results = Activites;
            this.InitializeComponent();
            // Must follow InitializeComponent, which creates the grid; column auto-generation is
            // off, so without this the bound rows show no columns.
            AddColumns();
            this.grdInstruments.DataSource = _results;
        }
    }
}
