/*
 * Copies a chart's title, basket, plot type, chart selection and plotted benchmarks into a
 * serializable object. When the chart sits directly in a popout form, it also records that form's
 * location and size. Every value is read once, in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using M4.JALVANEX.Baskets.Forms;
using M4.JALVANEX.Base.Helpers;
using CommonObjects;
using static M4.frmMain;

namespace M4.JALVANEX
{
    /// <summary>
    /// Snapshot of an JALVANEXChart taken at construction. Later changes to the chart are not reflected.
    /// </summary>
    [Serializable]
    public class JALVANEXChartSettings
    {
        public string Title { get; set; }
        public ItemWrapper Basket{ get; set; }
        public JALVANEXPlotType PlotType{ get; set; }
        public JALVANEXChartSelection ChartSelection{ get; set; }
        public List<StructuredSymbol> PlottedBenchmarks { get; set; }
        public bool IsPopout { get; set; }
        public Point PopoutLocation { get; set; }
        public Size PopoutSize { get; set; }

        public JALVANEXChartSettings(JALVANEXChart jalvanexChart)
        {
            this.Title = jalvanexChart.Title;
            this.Basket = jalvanexChart.GetBasket();
            this.PlotType = jalvanexChart.GetPlotType();
            this.ChartSelection = jalvanexChart.GetChartSelection();
            this.PlottedBenchmarks = jalvanexChart.GetPlottedBenchmarks();
            // Only a direct parent of type frmPopoutChart counts. A chart nested deeper inside
            // such a form gives false, and PopoutLocation and PopoutSize then keep their default
            // zero values.
            this.IsPopout = jalvanexChart.Parent is frmPopoutChart;
            if (IsPopout)
            {
                var popoutForm = jalvanexChart.Parent as frmPopoutChart;
                this.PopoutLocation = popoutForm.Location;
                this.PopoutSize = popoutForm.Size;
            }
        }
    }
}
