/*
 * Column whose data rows use RsSchedulerManageCellElement, while all other row kinds keep the
 * default cell type.
 */
using Telerik.WinControls.UI;

namespace M4
{
    public class RsSchedulerManageColumn : GridViewDataColumn
    {
        public RsSchedulerManageColumn()
        {
        }

        public RsSchedulerManageColumn(string fieldName) : base(fieldName)
        {
        }

        public override System.Type GetCellType(GridViewRowInfo row)
        {
            if (row is GridViewDataRowInfo)
            {
                return typeof(RsSchedulerManageCellElement);
            }
            return base.GetCellType(row);
        }
    }
}
