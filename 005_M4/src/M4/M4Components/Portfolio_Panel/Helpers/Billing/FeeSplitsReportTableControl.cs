/*
 * Provides an empty, fixed-size user control and a grid subclass that accepts transparent
 * background colours. Nothing shown places the grid on the control.
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing{
     class RadGridViewSupportsTransparentBackColor : RadGridView
     {
            public RadGridViewSupportsTransparentBackColor()
            {
            // Without this style flag, WinForms throws when a transparent BackColor is assigned to
            // the grid.
            SetStyle(ControlStyles.SupportsTransparentBackColor,true);
            }
    }

    public class FeeSplitsReportTableControl : System.Windows.Forms.UserControl
    {
        public FeeSplitsReportTableControl()
        {
            InitializeComponent();
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FeeSplitsReportTableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FeeSplitsReportTableControl";
            this.Size = new System.Drawing.Size(663, 346);
            this.ResumeLayout(false);
        }
    }
}
