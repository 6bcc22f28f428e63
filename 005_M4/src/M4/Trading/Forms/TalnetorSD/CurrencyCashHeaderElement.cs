/*
 * Adds a text box to a grid header cell and routes its key-up events to a static event shared by
 * all such headers.
 */
using System;

using Telerik.WinControls.UI;
using Telerik.WinControls.Layouts;
using System.Drawing;
using System.Windows.Forms;


namespace M4.Trading.Forms.TalnetorSD
{
    public class CurrencyCashHeaderElement : GridHeaderCellElement
    {
        public static RadTextBoxElement txtOperator;

        public static event KeyEventHandler CurrencyCashValueChanged;

        public CurrencyCashHeaderElement(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
            this.TextAlignment = ContentAlignment.TopCenter;
        }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            // Static, so each new header cell overwrites it with its own box.
            txtOperator = new RadTextBoxElement();
            txtOperator.Name = "clmnOperator";
            // Copies the handlers subscribed at this moment; ones added later never reach this
            // box.
            txtOperator.KeyUp += CurrencyCashValueChanged;
            this.Children.Add(txtOperator);
        }

        protected override Type ThemeEffectiveType
        {
            get
            {
                return typeof(GridHeaderCellElement);
            }
        }


    }


}
