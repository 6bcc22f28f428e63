/*
 * Holds reusable error messages and shows them either as a Telerik message box or as a warning
 * line in the main form's alerts output. Each Error keeps fixed text, buttons and icon, and extra
 * lines are joined on for each call.
 */
using System.Windows.Forms;
using NLog;
using Telerik.WinControls;

namespace M4
{
    public class ExceptionsHelper
    {
        /// <summary>
        /// A message template. Caption is settable, and the shared static instances below keep any
        /// caption set on them for later callers.
        /// </summary>
        public class Error
        {
            public string Text { get; }

            public string Caption { get; set; } = string.Empty;

            public MessageBoxButtons Buttons { get; }

            public RadMessageIcon Icon { get; }

            public Error(string text)
            {
                Text = text;
                Buttons = MessageBoxButtons.OK;
            }

            /// <summary>
            /// Buttons is not set here and keeps the enum's default value.
            /// </summary>
            public Error(string text, RadMessageIcon icon)
            {
                Text = text;
                Icon = icon;
            }

            /// <summary>
            /// Each extra line is appended after " \r\n ", so "Error" with "a" gives "Error \r\n
            /// a".
            /// </summary>
            public void Show(params string[] additionalLines)
            {
                var errorMessage = Text;
                foreach (var item in additionalLines)
                {
                    errorMessage = errorMessage + " \r\n " + item;
                }
                RadMessageBox.Show(errorMessage, this.Caption, Buttons, Icon);
            }

            public void Write(params string[] additionalLines)
            {
               var errorMessage = Text;
                foreach (var item in additionalLines)
                {
                    errorMessage = errorMessage + " \r\n " + item;
                }
                // Sends the message to the main form's output as a warning in the Alerts list
                // instead of showing a dialog.
                frmMain.GInstance.WriteOutput(errorMessage,OutputIcon.Warning,OutputType.Alerts);
                
            }

            /// <summary>
            /// A stand-alone dialog with an OK button and an exclamation icon, owned by parent; it
            /// uses none of an Error's fields.
            /// </summary>
            public static void Show(IWin32Window parent, string text, string caption = "")
            {
                RadMessageBox.Show(parent, text, caption, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
            }
        }
        public static Error FileLocked = new Error("Can't save changes! File locked by another process!");
        public static Error Serialization = new Error("Serialization error!");
        public static Error NotEntitled = new Error("You are currently not entitled to this service. Please contact customer support.", RadMessageIcon.Exclamation);
    }
}
