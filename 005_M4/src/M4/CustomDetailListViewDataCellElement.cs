/*
 * A list-view detail cell that shows only an image and acts as a button. A click on the image
 * label or on the cell raises ButtonClick with the column's action type and the cell's row. The
 * owning view can then tell apart which action column was clicked.
 */
using System;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls;
using System.Drawing;
using Telerik.WinControls.Layouts;
using System.Windows.Forms;
using CommonObjects;
using System.Diagnostics.Eventing.Reader;

namespace M4
{
    public class CustomDetailListViewDataCellElement : DetailListViewDataCellElement
    {
        public event Action<EAActionType, ListViewDataItem> ButtonClick;

        private RadLabelElement _button;
        /// <summary>
        /// Holds the action this cell reports on click. It also decides which column the cell may
        /// be reused for in IsCompatible.
        /// </summary>
        private EAActionType _columnActionType;

        public CustomDetailListViewDataCellElement(DetailListViewVisualItem owner, ListViewDetailColumn column, EAActionType columnName, Image image)
            : base(owner, column)
        {
            _columnActionType = columnName;
            _button = new RadLabelElement { AutoSizeMode = RadAutoSizeMode.FitToAvailableSize, Image = image, TextImageRelation = TextImageRelation.Overlay, ImageAlignment = ContentAlignment.MiddleCenter };
            _button.Click += Button_Click;
            Click += Button_Click;

            this.Children.Add(_button);
        }


        private void Button_Click(object sender, EventArgs e)
        {
            // The cell is disabled while handlers run and enabled again afterwards. A handler that
            // throws leaves it disabled.
            this.Enabled = false; //prevent double click on button

            ButtonClick?.Invoke(_columnActionType, this.Row);

            this.Enabled = true;
        }

        /// <summary>
        /// The cell takes its theme styling from the header cell type, not from a data cell.
        /// </summary>
        protected override Type ThemeEffectiveType => typeof(DetailListViewHeaderCellElement);

        public override void Synchronize()
        {
            base.Synchronize();

            // Text is cleared after every base sync so the bound value never draws over the image.
            this.Text = "";
            _button.Text = "";
        }

        public override bool IsCompatible(ListViewDetailColumn data, object context)
        {
            // The cell is reused only for a column whose Name equals the action type's enum name,
            // for example a column named "Delete" for EAActionType.Delete.
            return (data?.Name == _columnActionType.ToString() && base.IsCompatible(data, context));
        }
    }
}
