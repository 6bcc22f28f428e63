/*
 * Makes Ctrl+A select all text and swallows that keystroke; every other key goes to the base
 * handler.
 */
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4
{
	public class CtrlATextBox : TextBox
	{
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			if (e.Control && (e.KeyCode == System.Windows.Forms.Keys.A))
			{
				this.SelectAll();
				e.SuppressKeyPress = true;
				e.Handled = true;
			}
			else
				base.OnKeyDown(e); // Call the base class
		}
	}
}
