using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4.Forms
{
    /// <summary>
    /// Asks the user to pick one of a list of choices. GetSelectedIndex and GetSelectedText show
    /// the dialog and return the choice, or -1 / null when it is cancelled.
    /// </summary>
    public class frmSelectFromComboBox : frmInputText
    {
        private readonly RadDropDownList cmbItems;

        public frmSelectFromComboBox(IEnumerable<string> items, string title)
            : this(items, title, title, false)
        {
        }

        /// <summary>
        /// With allowNewText the user may also type a text that is not in the list.
        /// </summary>
        public frmSelectFromComboBox(IEnumerable<string> items, string title, string caption, bool allowNewText)
            : this(new RadDropDownList { Name = "cmbItems" })
        {
            SetCaption(title, caption);
            cmbItems.DropDownStyle = allowNewText ? Telerik.WinControls.RadDropDownStyle.DropDown : Telerik.WinControls.RadDropDownStyle.DropDownList;
            foreach (string item in items ?? Enumerable.Empty<string>())
            {
                cmbItems.Items.Add(new RadListDataItem(item, item));
            }
            if (cmbItems.Items.Count > 0)
                cmbItems.SelectedIndex = 0;
        }

        private frmSelectFromComboBox(RadDropDownList items)
            : base(items)
        {
            cmbItems = items;
        }

        /// <summary>
        /// The index of the chosen item, or -1 when the dialog is cancelled or a new text was typed.
        /// </summary>
        public int GetSelectedIndex()
        {
            return ShowDialog() == DialogResult.OK ? cmbItems.FindStringExact(cmbItems.Text) : -1;
        }

        /// <summary>
        /// The chosen or typed text, or null when the dialog is cancelled or the text is blank.
        /// </summary>
        public string GetSelectedText()
        {
            if (ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(cmbItems.Text))
                return null;
            return cmbItems.Text.Trim();
        }
    }
}
