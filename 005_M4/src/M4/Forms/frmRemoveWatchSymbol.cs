/*
 * Declares the three radio buttons whose toggle handlers choose the suffix that OK appends to the
 * symbol text, and disposes the component container.
 */
using System.ComponentModel;
using System.Windows.Forms;
using M4;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace M4.Forms
{
    public partial class frmRemoveWatchSymbol : frmSymbol
    {
        private IContainer components;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        /// <summary>
        /// This button starts checked, so the suffix starts empty. Choosing the group button sets
        /// ",ALLGR" and choosing the all-symbols button sets ",ALL".
        /// </summary>
        private Telerik.WinControls.UI.RadRadioButton radioSymbol;
        private Telerik.WinControls.UI.RadRadioButton radioAllFromGroup;
        private Telerik.WinControls.UI.RadRadioButton radioAllSymbols;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
