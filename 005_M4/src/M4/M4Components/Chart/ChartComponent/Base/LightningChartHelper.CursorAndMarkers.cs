/*
 * Handles the pointer over the cursor chart by snapping it to the nearest point of the first
 * freeform series and labelling that point with custom ticks on the secondary X and Y axes. The
 * main view is then redrawn for the snapped time in whichever chart mode is active. Marker
 * handlers show a series event marker's label while the mouse is over it, and small name/value
 * holder types follow.
 */
using LightningChartLib.WinForms.Charting;
using LightningChartLib.WinForms.Charting.Axes;
using LightningChartLib.WinForms.Charting.EventMarkers;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using System.Collections.Generic;
using System.Windows.Forms;

namespace M4.M4Components.Chart.ChartComponent.Base
{
    public partial class LightningChartHelper : ILightningChartUIHelper
    {
        void CreateProjections(int pX, int pY)
        {
            double valueX;
            double valueY;
            int count = 0;
            // The cursor labels live on the second X and Y axes, index 1.
            var _axisXCursor = _lightningChartCursor.ViewXY.XAxes[1];
            var _axisYCursor = _lightningChartCursor.ViewXY.YAxes[1];

            // Pointer pixels are converted to device-independent units before the hit test, which
            // also returns the snapped X and Y values.
            if (_lightningChartCursor.ViewXY.FreeformPointLineSeries[0].SolveNearestDataPointByCoord((int)DpiHelper.PxToDip((float)pX, true), (int)DpiHelper.PxToDip((float)pY, true), out valueX, out valueY, out count))
            {

                _lightningChartCursor.BeginUpdate();
                // Recreate custom tick on X-axis to show the time coordinate
                _axisXCursor.CustomTicks.Clear();
                _axisXCursor.CustomTicks.Add(new CustomAxisTick(_axisXCursor, valueX, _axisXCursor.AxisValueToDateTime(valueX).ToString("dd-MM-yyyy HH:mm.ss.fff")));
                _axisXCursor.InvalidateCustomTicks();

                // Recreate custom tick on Y-axis to show the value coordinate
                _axisYCursor.CustomTicks.Clear();
                _axisYCursor.CustomTicks.Add(new CustomAxisTick(_axisYCursor, valueY, valueY.ToString("0." + Decimals)));
                _axisYCursor.InvalidateCustomTicks();
                _lightningChartCursor.EndUpdate();

                // If the snapped time equals _minDate the cursor is still on the same point, so
                // the labels are refreshed but no data is redrawn.
                if (_minDate == _axisXCursor.AxisValueToDateTime(valueX))
                    return;

                // Min and max are set to the same time, so the redraw below covers the single
                // snapped instant; any mode other than the four listed falls to
                // AddSpiderChart(false).
                _minDate = _maxDate = _axisXCursor.AxisValueToDateTime(valueX);

                if (_chart2D3D == Chart2D3D.Single2D)
                    AddData2D();
                else if (_chart2D3D == Chart2D3D.Single3D)
                    AddData3D();
                else if (_chart2D3D == Chart2D3D.Multi2D)
                    AddMultiData2D();
                else if (_chart2D3D == Chart2D3D.Multi3D)
                    AddMultiData3D();
                else
                    AddSpiderChart(false);
            }
            else
            {
                // With no nearest point both axes lose their custom ticks, and _minDate keeps its
                // value.
                _lightningChartCursor.BeginUpdate();
                _axisXCursor.CustomTicks.Clear();
                _axisXCursor.InvalidateCustomTicks();
                _axisYCursor.CustomTicks.Clear();
                _axisYCursor.InvalidateCustomTicks();
                _lightningChartCursor.EndUpdate();
            }
        }

        private void marker_MouseOverOff(object sender,
                                              MouseEventArgs e)
        {
            // The sender is cast directly, so these handlers must be attached only to
            // SeriesEventMarker instances.
            SeriesEventMarker marker = (SeriesEventMarker)sender;
            marker.Label.Visible = false;
        }

        private void marker_MouseOverOn(object sender,
                                              MouseEventArgs e)
        {
            SeriesEventMarker marker = (SeriesEventMarker)sender;
            marker.Label.Visible = true;
        }
    }

    public class NameWithListDoubleAndDecimals : NameWithListDouble
    {
        public int Decimals { get; set; }
    }

    public class NameWithListDouble
    {
        public string Name { get; set; }
        public List<double> List { get; set; }
    }

    public class NameWithDouble
    {
        public string Name { get; set; }
        public double Number { get; set; }
    }
}
