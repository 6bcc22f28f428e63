/*
 * Read-only grid column whose data rows are drawn by DataGridViewBarGraphCell. It keeps the
 * largest numeric value in its cells, which those cells use as the full-width scale.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4
{
	public class DataGridViewBarGraphColumn : GridViewDataColumn
	{
		/// <summary>
		/// 
		/// </summary>
		public RadGridView GridView
		{
			get; private set;
		}

		public long MaxValue = 0;

		public DataGridViewBarGraphColumn(RadGridView gridView)
		{
			GridView = gridView;
			this.ReadOnly = true;
		}

		/// <summary>
		/// Skips DB-null cells and truncates each maximum to long, so 3.7 becomes 3. MaxValue is
		/// compared with its earlier value and is never reset, so it can only grow.
		/// </summary>
		public void CalcMaxValue()
		{
			int index = this.Index;
			foreach (GridViewRowInfo row in GridView.Rows)
			{
				if (!System.Convert.IsDBNull(row.Cells[index].Value))
					MaxValue = (long)Math.Max(MaxValue, System.Convert.ToDouble(row.Cells[index].Value));
			}
		}
		public override System.Type GetCellType(GridViewRowInfo row)
		{
			if (row is GridViewDataRowInfo)
				return typeof(DataGridViewBarGraphCell);
			else
				return base.GetCellType(row);
		}
	}
}
