/*
 * Shows a single trading chart on a Telerik form: the constructor builds and places the chart
 * through InitializeComponent, and Dispose releases it with the form's other resources.
 */
using System.Drawing;
using System.Windows.Forms;
using LightningChartLib.WinForms;
using LightningChartLib.WinForms.Charting;
using LightningChartLib.WinForms.Charting.Axes;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;

namespace M4.M4Components.Portfolio_Panel
{
    public class Form1 : RadForm
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Null until InitializeComponent assigns it, so code in the constructor must run after
        /// that call to use the chart.
        /// </summary>
        LightningChartLib.WinForms.Trader.TradingChart tradingChart1;
        public Form1()
        {
            // Creates the chart and adds it to Controls.
            InitializeComponent();

        }

        protected override void Dispose(bool disposing)
        {
            // The chart is a child control, so base.Dispose releases it even when components is
            // null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The chart spans y 9 to 709, past the 683-pixel client height, so its bottom 26 pixels
        /// fall outside the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.tradingChart1 = new LightningChartLib.WinForms.Trader.TradingChart();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tradingChart1
            // 
            this.tradingChart1.Location = new System.Drawing.Point(-1, 9);
            this.tradingChart1.Margin = new System.Windows.Forms.Padding(0);
            this.tradingChart1.Name = "tradingChart1";
            this.tradingChart1.Size = new System.Drawing.Size(1200, 700);
            this.tradingChart1.TabIndex = 0;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1205, 683);
            this.Controls.Add(this.tradingChart1);
            this.Name = "Form1";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
