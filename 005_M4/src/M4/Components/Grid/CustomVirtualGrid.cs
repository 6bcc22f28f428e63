/*
 * Supplies a Telerik virtual grid whose element can be asked for one cell's value on demand, by
 * raising its own CellValueNeeded event.
 */
namespace M4.Components.Grid
{
    using CommonObjects;


    using Telerik.WinControls;
    using Telerik.WinControls.UI;

    public class CustomVirtualGrid : RadVirtualGrid
    {
        /// <summary>
        /// Returns the base grid's type name so that the themes defined for RadVirtualGrid still
        /// style this subclass.
        /// </summary>
        public override string ThemeClassName
        {
            get
            {
                return typeof (RadVirtualGrid).FullName;
            }
        }

        /// <summary>
        /// Makes the grid host the custom element below in place of the standard one.
        /// </summary>
        protected override RadVirtualGridElement CreateElement()
        {
            return new CustomRadVirtualGridElement();
        }
    }

    public class CustomRadVirtualGridElement : RadVirtualGridElement
    {
        /// <summary>
        /// Builds the event arguments and raises CellValueNeeded synchronously, then returns
        /// whatever value the handlers stored. It returns null when no handler sets one.
        /// </summary>
        public object GetCellValue(
            object value,
            int rowIndex,
            int columnIndex,
            VirtualGridViewInfo viewInfo)
        {
            VirtualGridCellValueNeededEventArgs args =
                new VirtualGridCellValueNeededEventArgs(rowIndex, columnIndex, viewInfo);
            OnCellValueNeeded(args);

            return args.Value;
        }

    }
}
