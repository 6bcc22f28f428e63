/*
 * Shows a colour as a bordered swatch that the user can click to pick a new one. The click opens
 * the standard colour dialog, starting from the current Value, and OK writes the choice back
 * through Value, so the swatch repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CutomUI
{
    /// <summary>
    /// A small swatch that shows a colour (Value); a click opens a colour dialog to change it.
    /// </summary>
    public class ctlColorSelector : UserControl
    {
        private Color _value = Color.White;

        public ctlColorSelector()
        {
            BorderStyle = BorderStyle.FixedSingle;
            // BackColor starts from _value, so the swatch matches Value before any setter call.
            BackColor = _value;
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// The colour shown; the swatch's BackColor follows it.
        /// </summary>
        public Color Value
        {
            get { return _value; }
            set
            {
                _value = value;
                BackColor = value;
            }
        }

        [DefaultValue(true)]
        public bool ShowBasicColors { get; set; } = true;

        [DefaultValue(true)]
        public bool ShowCustomColors { get; set; } = true;

        [DefaultValue(true)]
        public bool ShowProfessionalColors { get; set; } = true;

        [DefaultValue(true)]
        public bool ShowSystemColors { get; set; } = true;

        [DefaultValue(true)]
        public bool ShowWebColors { get; set; } = true;

        protected override void OnClick(EventArgs e)
        {
            // The base call runs first, so Click handlers fire before the modal dialog opens.
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = Value;
                // ShowCustomColors decides whether the user may expand the dialog to define custom
                // colours, and FullOpen false keeps it collapsed at first.
                dialog.AllowFullOpen = ShowCustomColors;
                dialog.FullOpen = false;
                // FindForm makes the containing form the dialog's owner; on Cancel, Value stays as
                // it was.
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    Value = dialog.Color;
                }
            }
        }
    }
}
