/*
 * Paints a grid cell as a horizontal gradient bar sized by the cell's value relative to the column
 * maximum, with the value text right-aligned over it. On each paint the owning
 * DataGridViewBarGraphColumn recomputes its maximum, the value is scaled to the cell width, and
 * then the bar and the text are drawn.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls.UI;
using Telerik.WinControls.Paint;
using Telerik.WinControls.Primitives;

namespace M4
{
	public class DataGridViewBarGraphCell : GridDataCellElement
	{
		public DataGridViewBarGraphCell(GridViewColumn column, GridRowElement row)
			: base(column, row)
		{

		}

		protected override void PaintOverride(IGraphics graphics, Rectangle cellBounds, float angle, SizeF scale, bool useRelativeTransformation)
		{
			base.PaintOverride(graphics, cellBounds, angle, scale, useRelativeTransformation);

			// A DB-null value counts as 0, and 0 is then raised to 1 before scaling.
			int value = this.Value.IsDBNull() ? 0 : Value.FromLocalInteger();

			if (value == 0)
				value = 1;

			var info = ColumnInfo as DataGridViewBarGraphColumn;
			if (info != null)
			{
				info.CalcMaxValue();
				var maxValue = info.MaxValue;

				Font font = info.GridView.Font;
				var width = BoundingRectangle.Width;	// Bitmap width
				// Scales the value to pixels: value 50, maxValue 200 and width 100 give (int)(0.25
				// × 100) = 25.
				if (maxValue != 0)
					value = (int)((value / (float)maxValue) * width);

				// The bitmap is placed one pixel inside the cell at its own width and height.
				Image gradBmp = ctlScanner.GradientBar(value, BoundingRectangle.Height - 3);
				graphics.DrawImage(new Rectangle(BoundingRectangle.X + 1, BoundingRectangle.Y + 1, gradBmp.Width, gradBmp.Height), gradBmp, ContentAlignment.MiddleCenter, true);

				string text = (this.Value != null) ? this.Value.ToString() : "";
				var drawFormat = StringFormat.GenericTypographic;
				SizeF textSize = graphics.MeasureString(text, font, drawFormat);

				PointF textLocation = new PointF(1, (BoundingRectangle.Height - textSize.Height) / 2);

				var textColor = info.GridView.ForeColor;
				if (IsSelected)
					textColor = Color.Yellow;

				// Text is drawn only while the scaled width stays above zero: value 1, maxValue
				// 200 and width 100 give (int)0.5 = 0, so no text.
				if (value > 0)	
					graphics.DrawString(text, new RectangleF(BoundingRectangle.X + BoundingRectangle.Width -
							textSize.Width, BoundingRectangle.Y + textLocation.Y, textSize.Width, textSize.Height), font, textColor, drawFormat, Orientation.Horizontal, false);

			}
		}

		/// <summary>
		/// Reports the base data-cell type so that themes style this cell like an ordinary data
		/// cell.
		/// </summary>
		protected override Type ThemeEffectiveType
		{
			get { return typeof(GridDataCellElement); }
		}
	}
}
