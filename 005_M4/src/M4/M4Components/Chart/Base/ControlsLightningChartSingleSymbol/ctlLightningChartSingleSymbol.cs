/*
 * Hosts a dark-themed LightningChart view with a zoom bar below it and a toolbar of symbol,
 * colour-scheme, template, interval and scatter-plot selectors. The constructor builds the
 * designer layout first, then binds a ZoomBar to the chart and fills the interval list. The chart,
 * zoom bar and zoom bar's colour strip all start hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LightningChartLib.WinForms.Charting.CustomControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol
{
    public partial class ctlLightningChartSingleSymbol : RadForm
    {
        private ZoomBar _zoomBar;

        public bool LoadingBars { get; private set; }
        public string SelectedFeedKey { get; private set; }
        public ManagerPeriodicity Periodicity { get; private set; }
        public int BarInterval { get; private set; }
        public int BarsCount { get; private set; }
        public bool AllData { get; }

        public DateTime? TakeStartDate { get; }

        public PriceField PriceField { get; private set; }

        public bool IsClosing { get; private set; }


        public ctlLightningChartSingleSymbol()
        {
            // Must run first, because AddZoombar needs lightningChart1 and panelZoomBar to exist.
            InitializeComponent();

            AddZoombar();
            AddLinkPrimitives();

            lightningChart1.Visible = false;
            _zoomBar.Visible = false;
            pnlZoomBarLinkColor.Visible = false;
        }
        public void AddZoombar()
        {
            // The zoom bar is tied to lightningChart1 but draws its own inner chart, which is
            // styled separately below.
            _zoomBar = new ZoomBar(ref lightningChart1);
            _zoomBar.Parent = panelZoomBar;
            _zoomBar.Dock = DockStyle.Fill;
            _zoomBar.overrideThemeChanges = true;
            _zoomBar.ThemeForced = ZoomBar.ForcedTheme.Dark;
            _zoomBar.GetInnerChart().Title.Visible = false;
            _zoomBar.GetInnerChart().Background.Color = Color.Blue;
            _zoomBar.GetInnerChart().ViewXY.GraphBackground.Color = Color.BlueViolet;
            _zoomBar.GetInnerChart().ViewXY.DataCursor.Visible = false;
            // Indexing Bands[0] requires the inner chart to already hold at least one band.
            _zoomBar.GetInnerChart().ViewXY.Bands[0].Fill.Color = Color.LightGreen;
        }

        private void AddLinkPrimitives()
        {
            // Items follow the dictionary's key order.
            foreach (var key in TimeFramesExtensions.CommonTimeFrames.Keys)
            {
                cmbInterval.Items.Add(key);
            }

            // "Custom" is added last, so its index equals the number of common time frames: with 6
            // keys, "Custom" sits at index 6.
            cmbInterval.Items.Add("Custom");
        }


        private void cmbColorScheme_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
         
        }
        private void cmbTemplate_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {

        }

        private void cmbInterval_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
        
        }

        private void cmbScatterPlot_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
        }

        private void panelZoomBar_Paint(object sender, PaintEventArgs e)
        {
        }

        private void lblViewTemplates_Click(object sender, EventArgs e)
        {
        }
    }
}
