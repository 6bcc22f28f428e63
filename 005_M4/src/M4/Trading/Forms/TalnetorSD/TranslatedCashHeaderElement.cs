/*
 * Embeds a text box in a grid header cell, sending its key-up events to one static event shared by
 * every such header.
 */
using System;

using Telerik.WinControls.UI;
using Telerik.WinControls.Layouts;
using System.Drawing;
using System.Windows.Forms;

namespace M4.Trading.Forms.TalnetorSD
{
    public class TranslatedCashHeaderElement : GridHeaderCellElement
    {
        public static RadTextBoxElement txtOperator;

        public static event KeyEventHandler TranslatedCashValueChanged;

        public TranslatedCashHeaderElement(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
            this.TextAlignment = ContentAlignment.TopCenter;
        }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            // Each new header replaces this static reference.
            txtOperator = new RadTextBoxElement();
            txtOperator.Name = "clmnOperator";
            // Binds the handler list as it stands now; subscribe before the grid creates the
            // header, or the box gets none.
            txtOperator.KeyUp += TranslatedCashValueChanged;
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
