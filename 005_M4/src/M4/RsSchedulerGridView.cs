/*
 * Grid that replaces the cells needing RsSchedulerManageCellElement with cells it builds itself,
 * subscribing to each one so that a button click in any row comes out as a single grid-level
 * ManageCellButtonClick event. It reports the stock grid's theme class name so that the stock grid
 * styles apply.
 */
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    public class RsSchedulerGridView : RadGridView
    {
        public event ManageCellButtonClickDelegate ManageCellButtonClick;
        
        /// <summary>
        /// The subscription is made here, when the cell is created, so each new manage cell is
        /// connected before it appears.
        /// </summary>
        protected override void OnCreateCell(object sender, GridViewCreateCellEventArgs e)
        {
            if (e.CellType == typeof(RsSchedulerManageCellElement))
            {
                RsSchedulerManageCellElement cell = new RsSchedulerManageCellElement(e.Column, e.Row);
                cell.ManageButtonClick += Cell_ManageButtonClick;
                e.CellElement = cell;
            }
            base.OnCreateCell(sender, e);
        }

        private void Cell_ManageButtonClick(ManageButtonType buttonType, GridDataCellElement cell)
        {
            if (this.ManageCellButtonClick != null)
            {
                this.ManageCellButtonClick(buttonType, cell);
            }
        }

        /// <summary>
        /// Returning RadGridView's name lets this subclass use the theme styles defined for the
        /// standard grid.
        /// </summary>
        public override string ThemeClassName
        {
            get
            {
                return typeof(RadGridView).FullName;
            }
        }

        public delegate void ManageCellButtonClickDelegate(ManageButtonType buttonType, GridDataCellElement cell);
    }
}
