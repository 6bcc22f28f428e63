/*
 * Read-only grid column that gives data rows DataGridViewTextBoxScannerColorCell and all other
 * rows the base cell type, and tracks the largest cell value as a long.
 */
using System;
using Telerik.WinControls.UI;
using System.Windows.Forms;

namespace M4
{
	public class DataGridViewTextBoxScannerColorColumn : GridViewDataColumn
	{
		/// <summary>
		/// 
		/// </summary>
		public RadGridView GridView
		{
			get; private set;
		}

		public long MaxValue = 0;

		public DataGridViewTextBoxScannerColorColumn(RadGridView gridView)
		{
			GridView = gridView;
			this.ReadOnly = true;
		}

		/// <summary>
		/// Convert.ToInt64 rounds fractions to the nearest integer, with ties going to even, so 2.5
		/// becomes 2. MaxValue is never reset, so earlier results act as a floor.
		/// </summary>
		public void CalcMaxValue()
		{
			int index = this.Index;
			foreach (GridViewRowInfo row in GridView.Rows)
			{
				MaxValue = Math.Max(MaxValue, System.Convert.ToInt64(row.Cells[index].Value));
			}
		}
		public override System.Type GetCellType(GridViewRowInfo row)
		{
			if (row is GridViewDataRowInfo)
				return typeof(DataGridViewTextBoxScannerColorCell);
			else
				return base.GetCellType(row);
		}
	}
}
