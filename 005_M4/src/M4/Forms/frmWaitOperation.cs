/*
 * Holds the borderless wait form's single picture box and disposes the component container.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;



namespace M4.Forms
{
    public partial class frmWaitOperation : RadForm
    {
        private IContainer components;
        /// <summary>
        /// Docked to fill the form, it zooms an image loaded from the form's resources.
        /// </summary>
        private PictureBox pictureBox1;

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
