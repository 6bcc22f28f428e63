using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    /// <summary>
    /// The cell of the CheckBox column of the custodial data grid: shows whether the row is ticked
    /// for import. The grid sets Checked from the row on every formatting pass.
    /// </summary>
    public class MyVirtualGridCheckBoxCellElement : VirtualGridCellElement
    {
        private readonly int _checkBoxColumnIndex;
        private bool _checked;

        public MyVirtualGridCheckBoxCellElement(int checkBoxColumnIndex, bool isChecked)
        {
            _checkBoxColumnIndex = checkBoxColumnIndex;
            Checked = isChecked;
        }

        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                // An element reused for another column keeps the text it was given there.
                if (ColumnIndex == _checkBoxColumnIndex || ColumnIndex == 0)
                    Text = value ? "\u2611" : "\u2610";
            }
        }
    }
}
