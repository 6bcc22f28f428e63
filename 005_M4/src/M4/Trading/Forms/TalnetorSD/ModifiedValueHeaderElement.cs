/*
 * Places a text box in a grid header cell and passes its key-up events to a static event that all
 * these headers share.
 */
using System;

using Telerik.WinControls.UI;
using Telerik.WinControls.Layouts;
using System.Drawing;
using System.Windows.Forms;

namespace M4.Trading.Forms.TalnetorSD
{
    public class ModifiedValueHeaderElement : GridHeaderCellElement
    {
        public static RadTextBoxElement txtOperator;

        public static event KeyEventHandler ModifiedValueChanged;

        public ModifiedValueHeaderElement(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
            this.TextAlignment = ContentAlignment.TopCenter;
        }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            // The static field keeps only the box from the most recently built header.
            txtOperator = new RadTextBoxElement();
            txtOperator.Name = "clmnOperator";
            txtOperator.KeyUp += ModifiedValueChanged;
            this.Children.Add(txtOperator);
        }

        protected override Type ThemeEffectiveType
        {
            get
            {
                // Lets the theme style this cell as a plain header cell.
                return typeof(GridHeaderCellElement);
            }
        }
    }
}
