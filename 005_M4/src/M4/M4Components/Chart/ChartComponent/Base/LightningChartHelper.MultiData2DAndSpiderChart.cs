/*
 * Refreshes two chart modes: a 2D scatter of per-symbol X/Y pairs, drawn as freeform point-line
 * series with one event marker per point, and a polar spider chart with one axis per indicator key
 * and one area series per asset. UpdateMultiData2D moves each series' last point and marker to the
 * newest data, or to the index that ChangeMinMaxI picks when a minimum date is set, and it appends
 * points for new bars. AddSpiderChart builds the polar axes, the area series and the instrument
 * grid, then sets each axis range from the selected values. It then calls UpdateGrid, which draws
 * the web rings scaled onto the first axis, and UpdateDataPoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using M4.M4Components.Chart.ChartComponent.MultiSymbol;
using M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol;

using LightningChartLib.WinForms.Charting.EventMarkers;
using LightningChartLib.WinForms.Charting.SeriesXY;
using  LightningChartLib.WinForms.Charting;
using LightningChartLib.WinForms.Charting.Axes;
using LightningChartLib.WinForms.Charting.SeriesPolar;
using LightningChartLib.WinForms.Charting.Views.ViewPolar;


namespace M4.M4Components.Chart.ChartComponent.Base
{
    public partial class LightningChartHelper : ILightningChartUIHelper
    {
        /// <summary>
        /// Runs inside one BeginUpdate/EndUpdate pair, so the chart redraws once after all symbols
        /// are processed. It skips symbols with no X values, symbols other than the main one when
        /// only the main symbol is shown, and symbols with no dates. It changes only series that
        /// already hold points.
        /// </summary>
        public void UpdateMultiData2D()
        {
            _lightningChart.BeginUpdate();
            foreach (var symbol in DictionaryValueX.Keys)
            {
                if (DictionaryValueX[symbol].List.Count == 0)
                    continue;

                // The bitwise & on bools evaluates both sides but gives the same result as &&.
                if (ShowingOnlyMainSymbol & symbol != SymbolsManager.MainSymbol)
                    continue;

                var symbolDateTime = SymbolsManager.GetDate(symbol);
                if (symbolDateTime.Count == 0)
                    continue;

                // Series are looked up by title, so each symbol's series title must equal the
                // symbol string.
                _lineSeries2D = _lightningChart.ViewXY.FreeformPointLineSeries.FirstOrDefault(x => x.Title.Text == symbol);
                if (_lineSeries2D.PointCount != 0)
                {
                    // These shared fields are set to this symbol's lists before UpdateNumberColors
                    // and GetTrueColor are called for it.
                    ListX = DictionaryValueX[symbol].List;
                    ListY = DictionaryValueY[symbol].List;
                    ListDotSize = DictionaryDotSize[symbol].List;
                    UpdateNumberColors();

                    // A _minDate of DateTime.MinValue means no date filter, so the latest data
                    // drives the chart.
                    if (_minDate == DateTime.MinValue)
                    {
                        // This counts the data values that have no marker yet. For example, 105
                        // values and 100 markers give 5 new bars.
                        var lastBarsCount = DictionaryValueX[symbol].List.Count - _lineSeries2D.SeriesEventMarkers.Count;
                        // When only the last data is shown, nothing is appended. The existing last
                        // point just moves to the newest value.
                        if (ShowingOnlyLastData & _minDate == DateTime.MinValue)
                        {
                            lastBarsCount = 0;
                        }
                        // i is the last value already shown by a marker. With 105 values and 5 new
                        // bars, i = 99; with lastBarsCount 0, i is the newest index, 104.
                        var i = ListX.Count - 1 - lastBarsCount;
                        // The last point and marker are rewritten from value i, so the previously
                        // newest bar takes up any change before new bars are added.
                        _lineSeries2D.Points[_lineSeries2D.PointCount - 1].X = ListX[i];
                        _lineSeries2D.Points[_lineSeries2D.PointCount - 1].Y = ListY[i];
                        var marker = _lineSeries2D.SeriesEventMarkers[_lineSeries2D.SeriesEventMarkers.Count - 1];
                        marker.XValue = ListX[i];
                        marker.YValue = ListY[i];
                        marker.Label.Text = symbol + " \n " + symbolDateTime[i].ToString() +
                            "\n X = " + ListX[i].ToString("0.#####") +
                            " \n Y = " + ListY[i].ToString("0.#####") +
                            " \n Size = " + ListDotSize[i].ToString("0.#####");
                        // GetTrueColor returns a pair: Item1 colours the series point and Item2
                        // colours the marker symbol.
                        var color = GetTrueColor(i, true);
                        _lineSeries2D.Points[_lineSeries2D.PointCount - 1].PointColor = color.Item1;
                        marker.Symbol.Color1 = color.Item2;
                        
                        if (lastBarsCount != 0)
                        {
                            // _maxI is capped by the shortest of the three lists, so indexing any
                            // of them stays in range.
                            _maxI = Math.Min(ListX.Count, Math.Min(ListY.Count, ListDotSize.Count));
                            if (!ShowingOnlyLastData | _minDate != DateTime.MinValue)
                            {
                                // Adds one point and one marker per new bar, from i + 1 to _maxI -
                                // 1. This keeps the marker count in step with the data, so the
                                // next call computes lastBarsCount correctly.
                                for (int j = i + 1; j < _maxI; j++)
                                {
                                    marker = new SeriesEventMarker(_lineSeries2D);
                                    marker.AllowDragging = false;
                                    color = GetTrueColor(j, true);
                                    // _points keeps its own record of every appended point
                                    // alongside the series.
                                    _points.Add(new SeriesPoint(ListX[j], ListY[j], color));
                                    _lineSeries2D.AddPoints(new SeriesPoint[] { new SeriesPoint(ListX[j], ListY[j], color.Item1) }, true);
                                    marker.Symbol.Color1 = color.Item2;
                                    marker.Visible = ShowPoints2D;
                                    // These two settings tie the marker's position to the series
                                    // data.
                                    marker.HorizontalPosition = SeriesEventMarkerHorizontalPosition.SnapToPoints;
                                    marker.VerticalPosition = SeriesEventMarkerVerticalPosition.TrackSeries;
                                    marker.XValue = ListX[j];
                                    marker.YValue = ListY[j];
                                    marker.Symbol.Shape = (SeriesMarkerPointShape)9;
                                    marker.Symbol.Width = ValueDotSize;
                                    marker.Symbol.Height = ValueDotSize;
                                    marker.Label.Text = symbol + " \n " + symbolDateTime[j].ToString() +
                                "\n X = " + ListX[j].ToString("0.#####") +
                                " \n Y = " + ListY[j].ToString("0.#####") +
                                " \n Size = " + ListDotSize[j].ToString("0.#####");
                                    marker.Label.HorizontalAlign = AlignmentHorizontal.Right;
                                    marker.Label.Font = new System.Drawing.Font("Segoe UI", 11f, FontStyle.Bold);
                                    marker.Label.Shadow.Style = TextShadowStyle.HighContrast;
                                    marker.Label.Shadow.ContrastColor = Color.Black;
                                    marker.Label.VerticalAlign = (AlignmentVertical)3;
                                    // Labels start hidden, and the hover handlers are attached to
                                    // each new marker.
                                    marker.Label.Visible = false;
                                    marker.MouseOverOn += new MouseEventHandler(marker_MouseOverOn);
                                    marker.MouseOverOff += new MouseEventHandler(marker_MouseOverOff);
                                    _lineSeries2D.SeriesEventMarkers.Add(marker);

                                    // GetListDotSizeMath and InvalidateData run once per appended
                                    // bar, inside the loop.
                                    GetListDotSizeMath(ListDotSize, true, false);
                                    _lineSeries2D.InvalidateData();
                                }
                            }
                        }
                    }
                    else
                    {
                        // With a date filter, ChangeMinMaxI sets _maxI from the symbol's dates,
                        // and the last point and marker move to index _maxI - 1 instead of the
                        // newest value. For example, _maxI = 50 selects index 49. This path
                        // appends nothing.
                        ChangeMinMaxI(symbolDateTime);
                        var i = _maxI - 1;
                        _lineSeries2D.Points[_lineSeries2D.PointCount - 1].X = ListX[i];
                        _lineSeries2D.Points[_lineSeries2D.PointCount - 1].Y = ListY[i];
                        var marker = _lineSeries2D.SeriesEventMarkers[_lineSeries2D.SeriesEventMarkers.Count - 1];
                        marker.XValue = ListX[i];
                        marker.YValue = ListY[i];
                        marker.Label.Text = symbol + " \n" + symbolDateTime[i].ToString() +
                            "\n X = " + ListX[i].ToString("0.#####") +
                            " \n Y = " + ListY[i].ToString("0.#####") +
                            " \n Size = " + ListDotSize[i].ToString("0.#####");
                        var color = GetTrueColor(i, true);
                        _lineSeries2D.Points[_lineSeries2D.PointCount - 1].PointColor = color.Item1;
                        marker.Symbol.Color1 = color.Item2;

                    }
                }
            }
            _lightningChart.EndUpdate();
        }

        /// <summary>
        /// isUpdate forces the axes and the grid to be rebuilt from DictionarySpiderChart even when
        /// they already exist. A single existing axis is also cleared and replaced.
        /// </summary>
        public void AddSpiderChart(bool isUpdate = false)
        {
            lock (DictionarySpiderChart)
            {
            }


            _lightningChart.BeginUpdate();
            _lightningChart.ActiveView = ActiveView.ViewPolar;
            _lightningChart.Name = "SpiderRadarChart";
            ViewPolar viewPolar = _lightningChart.ViewPolar;
            viewPolar.GraphBackground.Style = RectFillStyle.None;
            _lightningChart.Background.GradientFill = GradientFill.Radial;
            if (viewPolar.Axes.Count == 1 | isUpdate)
            {
                viewPolar.Axes.Clear();
            }

            // Axes, their styling and the area series are built only when the axis list is empty.
            // A plain refresh keeps them and only updates ranges and values.
            if (viewPolar.Axes.Count == 0)
            {
                // Creates one axis per key, in dictionary order. Later loops rely on axis index i
                // matching the i-th key.
                foreach (var key in DictionarySpiderChart.Keys)
                {
                    AxisPolar axisPolar = new AxisPolar(viewPolar);
                    axisPolar.Units.Text = key;
                    viewPolar.Axes.Add(axisPolar);
                }
                // This is the angular spacing of the axis labels. With 5 keys, angle is 72
                // degrees.
                var angle = 360d / DictionarySpiderChart.Count;
                for (int i = 0; i < DictionarySpiderChart.Count; i++)
                {
                    AxisPolar axisPolar = viewPolar.Axes[i];
                    axisPolar.AngleOrigin = 90d;
                    axisPolar.AllowScaling = false;
                    axisPolar.GridAngular.Visible = false;

                    axisPolar.AngularLabelsVisible = false;
                    axisPolar.AngularAxisCircleVisible = false;
                    axisPolar.UsePreviousAxisDiameter = true;
                    axisPolar.MajorGrid.Visible = false;
                    axisPolar.AxisThickness = 1;
                    axisPolar.MinorDivTickStyle.Visible = false;
                    axisPolar.AngularLabelsVisible = false;
                    axisPolar.MajorDiv = (axisPolar.MaxAmplitude - axisPolar.MinAmplitude) / axisPolar.MinorDivCount;
                    axisPolar.AxisColor = Color.Gold;
                    axisPolar.Title.Visible = false;
                    axisPolar.Units.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
                    // Unit labels go at 270 - angle * i degrees. With 5 axes, that puts them at
                    // 270, 198, 126, 54 and -18, and the amplitude labels use the same angle.
                    axisPolar.Units.Angle = 270 - angle * i;
                    axisPolar.Units.RadialOffsetPercentage = 100;
                    axisPolar.Units.RadialOffsetPixels = 80;
                    axisPolar.MajorDivTickStyle.Alignment = Alignment.Far;
                    axisPolar.AngularTicksVisible = false;
                    axisPolar.AmplitudeLabelsAngle = axisPolar.Units.Angle;
                    axisPolar.RangeChanged += new AxisPolarBase.RangeChangedEventHandler(axis_RangeChanged);
                }

                viewPolar.ZoomScale = 0.800000011920929;
                int colorIndex = 0;
                // Every area series is bound to the first axis, which is also the master axis that
                // UpdateGrid scales its rings onto.
                AxisPolar masterAxis = viewPolar.Axes[0];
                viewPolar.AreaSeries.Clear();
                // Assets come from the first key only, so every key is expected to hold the same
                // asset set. Each asset gets one area series.
                foreach (string asset in DictionarySpiderChart[DictionarySpiderChart.Keys.First()].Keys)
                {
                    // Colours cycle through the ColorScheme rows. With 3 rows, the fourth asset
                    // reuses row 0.
                    if (colorIndex == ColorScheme.Rows.Count)
                    {
                        colorIndex = 0;
                    }
                    AreaSeriesPolar item = new AreaSeriesPolar(viewPolar, masterAxis);
                    item.PointsVisible = true;
                    item.Title.Text = asset;
                    item.ClipInsideGraph = false;
                    item.LineStyle.Color = ColorScheme.Rows[colorIndex].ColorPoint;
                    item.PointStyle.Color1 = ColorScheme.Rows[colorIndex].ColorPoint;
                    item.PointStyle.Height = item.PointStyle.Width = 15d;
                    // The fill uses the point colour at alpha 50 of 255, so areas that overlap
                    // remain distinguishable.
                    item.FillColor = Color.FromArgb(50, ColorScheme.Rows[colorIndex].ColorPoint);
                    viewPolar.AreaSeries.Add(item);
                    colorIndex++;
                }

            }

            int axisIndex = 0;
            // Without a date filter, each axis range spans the last value of every asset under
            // that key, padded by 0.1 on each side. For example, values 1.2, 3.4 and 2.0 give a
            // range of 1.1 to 3.5.
            if (_minDate == DateTime.MinValue)
            {
                foreach (var key in DictionarySpiderChart.Keys)
                {
                    // Starting from the extreme doubles makes the first value replace both bounds.
                    double minY = double.MaxValue;
                    double maxY = double.MinValue;

                    foreach (var asset in DictionarySpiderChart[key].Keys)
                    {
                        double valueY = DictionarySpiderChart[key][asset].List.Last();
                        minY = valueY < minY ? valueY : minY;
                        maxY = valueY > maxY ? valueY : maxY;
                    }
                    viewPolar.Axes[axisIndex].SetRange(minY - 0.1, maxY + 0.1);
                    axisIndex++;
                }
            }
            else
            {
                // With a date filter, each asset's value comes from the index that ChangeMinMaxI
                // picks from its dates. _SPIndexes is refilled only while the last key is
                // processed, so it ends with one entry per asset.
                _SPIndexes.Clear();
                foreach (var key in DictionarySpiderChart.Keys)
                {
                    double minY = double.MaxValue;
                    double maxY = double.MinValue;

                    foreach (var asset in DictionarySpiderChart[key].Keys)
                    {
                        var symbolDateTime = SymbolsManager.GetDate(asset);
                        ChangeMinMaxI(symbolDateTime);
                        if (key == DictionarySpiderChart.Keys.Last())
                        {
                            _SPIndexes.Add(_minI);
                        }
                        // A _minI of -1 means the asset has no matching date. The asset is left
                        // out of the range but is still recorded in _SPIndexes.
                        if (_minI != -1)
                        {
                            double valueY = DictionarySpiderChart[key][asset].List[_minI];
                            minY = valueY < minY ? valueY : minY;
                            maxY = valueY > maxY ? valueY : maxY;
                        }

                    }
                    viewPolar.Axes[axisIndex].SetRange(minY - 0.1, maxY + 0.1);
                    axisIndex++;
                }
            }

            // The chart update is closed before the separate Telerik grid is changed.
            _lightningChart.EndUpdate();


            // The grid is built once, or again on isUpdate. It has one read-only text column for
            // indicator names, one read-only decimal column per asset showing three decimals, and
            // one row per key.
            if (_grdInstruments.MasterTemplate.Columns.Count == 0 | isUpdate)
            {
                _grdInstruments.MasterTemplate.Columns.Clear();
                _grdInstruments.MasterTemplate.Rows.Clear();

                //Name column
                GridViewTextBoxColumn colInstrument = new GridViewTextBoxColumn("Indicator");
                colInstrument.HeaderText = "Indicator";
                colInstrument.Name = "clmnIndicator";
                colInstrument.Width = 50;
                colInstrument.ReadOnly = true;
                _grdInstruments.MasterTemplate.Columns.Add(colInstrument);

                foreach (var asset in DictionarySpiderChart[DictionarySpiderChart.Keys.First()].Keys)
                {
                    GridViewDecimalColumn clmn = new GridViewDecimalColumn(asset);
                    clmn.HeaderText = asset;
                    clmn.Name = "clmn" + asset;
                    clmn.Width = 30;
                    clmn.ReadOnly = true;
                    clmn.DecimalPlaces = 3;
                    clmn.ThousandsSeparator = true;
                    _grdInstruments.MasterTemplate.Columns.Add(clmn);


                }


                foreach (var key in DictionarySpiderChart.Keys)
                {
                    _grdInstruments.MasterTemplate.Rows.Add(key);
                }
            }
            // Both calls run on every invocation, after the axis ranges are set, because
            // UpdateGrid reads those ranges.
            UpdateGrid();
            UpdateDataPoints();
        }

        private void axis_RangeChanged(object sender, RangeChangedPolarEventArgs e)
        {

        }

        /// <summary>
        /// Draws the web rings: one closed polar line per major division of the first axis, each
        /// joining the same fraction of every axis' range. Existing PointLineSeries are cleared
        /// first, so repeated calls don't stack up rings.
        /// </summary>
        private void UpdateGrid()
        {

            _lightningChart.BeginUpdate();
            ViewPolar viewPolar = _lightningChart.ViewPolar;
            AxisPolar axis = viewPolar.Axes[0];
            int divCount = axis.MajorDivCount;
            viewPolar.PointLineSeries.Clear();


            for (int i = 0; i < divCount; i++)
            {
                PointLineSeriesPolar item = new PointLineSeriesPolar(viewPolar, axis);
                item.LineStyle.Pattern = (LinePattern)252645135;
                item.LineStyle.Width = 1.0;
                item.LineStyle.Color = Color.FromArgb(100, 255, 255, 255);
                item.PointsVisible = false;
                item.ShowInLegendBox = false;
                item.AllowUserInteraction = false;
                // Holds one point per key plus one extra that repeats the first point to close the
                // ring.
                PolarSeriesPoint[] Points = new PolarSeriesPoint[DictionarySpiderChart.Count + 1];

                for (int j = 0; j < DictionarySpiderChart.Keys.Count; j++)
                {
                    AxisPolar tempAxis = viewPolar.Axes[j];
                    // For an axis spanning 0 to 10 with 5 divisions, div is 2. Rings i = 0 to 4
                    // then sit at 2, 4, 6, 8 and 10, so the outermost ring lies on MaxAmplitude.
                    double div = (tempAxis.MaxAmplitude - tempAxis.MinAmplitude) / divCount;
                    double value = tempAxis.MinAmplitude + (i + 1) * div;
                    // The value on axis j goes through ScaleToMasterAxis together with the first
                    // axis, because the ring series is bound to that first axis.
                    PointPolar point = ScaleToMasterAxis(tempAxis, axis, value);
                    // Points[j] is an array element, so its fields are set directly on the stored
                    // struct.
                    Points[j].Amplitude = point.Amplitude;
                    Points[j].Angle = point.Angle;
                }
                // The closing point copies the first point's angle and amplitude, so the line
                // returns to its start.
                Points[Points.Length-1] = new PolarSeriesPoint(Points[0].Angle, Points[0].Amplitude);
                item.Points = Points;
                viewPolar.PointLineSeries.Add(item);
            }
            _lightningChart.EndUpdate();
        }



    }
}
