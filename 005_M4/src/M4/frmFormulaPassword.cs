using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Asks for the password of a protected item (study, expert advisor, system, scanner, basket);
    /// after OK, Password holds what was typed and the caller checks it.
    /// </summary>
    public class frmFormulaPassword : frmInputText
    {
        private readonly RadTextBox txtPassword;

        public frmFormulaPassword()
            : this(new RadTextBox { Name = "txtPassword", PasswordChar = '*' })
        {
        }

        private frmFormulaPassword(RadTextBox password)
            : base(password)
        {
            txtPassword = password;
            SetCaption("Password", "Password");
        }

        public string Password => txtPassword.Text;
    }
}
