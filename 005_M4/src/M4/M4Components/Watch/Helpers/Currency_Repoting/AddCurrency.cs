using System;
using CommonObjects;
using M4.Forms;

namespace M4.M4Components.Watch.Helpers.Currency_Repoting
{
    /// <summary>
    /// Asks which currency to add to the portfolio watch's currency reporting.
    /// </summary>
    public class AddCurrency
    {
        /// <summary>
        /// The chosen currency's name, or null when the choice is cancelled.
        /// </summary>
        public string GetSelectCurrency()
        {
            using (var form = new frmSelectFromComboBox(Enum.GetNames(typeof(CurrencyType)), "Add Currency", "Currency", false))
                return form.GetSelectedText();
        }
    }
}
