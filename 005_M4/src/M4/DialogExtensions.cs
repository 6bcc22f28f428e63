/*
 * Adds a shorthand that tells whether a dialog closed with the OK result.
 */
using System.Windows.Forms;

namespace M4
{
    public static class DialogExtensions
    {
        public static bool IsOk(this DialogResult dialogResult)
        {
            return dialogResult == DialogResult.OK;
        }
    }
}
