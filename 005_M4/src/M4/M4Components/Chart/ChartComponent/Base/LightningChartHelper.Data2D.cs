/*
 * Draws a 2D chart in which each point is an (X, Y) pair with a dot-size value, drawn as a line
 * series plus one circular hover marker per point. AddMultiData2D rebuilds everything: it clears
 * the freeform series, creates one series per symbol key that has data, fills points and markers
 * for the index window [_minI, _maxI) set by ChangeMinMaxI, and fits both axes. UpdateData2D then
 * handles live ticks, either appending a point and marker or overwriting the last ones. It writes
 * into whatever _lineSeries2D and ListX/ListY/ListDotSize currently hold; AddMultiData2D leaves
 * these pointing at the last symbol it plotted. Both methods wrap their chart changes in
 * BeginUpdate/EndUpdate.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LightningChartLib.WinForms.Charting;
using LightningChartLib.WinForms.Charting.EventMarkers;
using LightningChartLib.WinForms.Charting.SeriesXY;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;

#endregion

namespace M4.M4Components.Chart.ChartComponent.Base
{
public partial class LightningChartHelper : ILightningChartUIHelper
    {
        /// <summary>
        /// With isNew true, appends the current ValueX/ValueY/ValueDotSize to the stored lists and
        /// adds a matching point and marker; otherwise the last stored values, point and marker are
        /// overwritten in place.
        /// </summary>
        public void UpdateData2D(bool isNew)
        {
            // Takes a snapshot of the values once, so the list entries, chart point and marker
            // built below all use the same numbers.
            var tempValueX = ValueX;
            var tempValueY = ValueY;
            var tempValueSize = ValueDotSize;
            // The main symbol's last date is checked against _maxDate below, so this list must not
            // be empty, or LINQ Last() throws.
            List<DateTime> tempDates = this.DictionaryDateTime[SymbolsManager.MainSymbol];

            _lightningChart.BeginUpdate();
            

            this.UpdateNumberColors();

            if (isNew)
            {
                this.ListX.Add(tempValueX);
                this.ListY.Add(tempValueY);
                this.ListDotSize.Add(tempValueSize);

                // The stored lists always grow, but the chart only gets the point when no upper
                // date bound is set (_maxDate still MinValue) or the newest date lies within it.
                if (_maxDate == DateTime.MinValue || tempDates.Last() <= _maxDate)
                {
                    // When a bound is active, _maxI moves up by one so the index window covers the
                    // new point: with _maxI at 10, it becomes 11.
                    if (_maxDate != DateTime.MinValue)
                        _maxI++;

                    var marker = new SeriesEventMarker(_lineSeries2D);
                    marker.AllowDragging = false;
                    if (this.ColorScheme != null)
                    {
                        // Item1 of the returned pair colors the line point and Item2 colors the
                        // marker symbol.
                        var actualColor = this.GetTrueColor(-1, false);
                        _points.Add(new SeriesPoint(tempValueX, tempValueY, actualColor));
                        _lineSeries2D.AddPoints(new[] { new SeriesPoint(tempValueX, tempValueY, actualColor.Item1) }, true);
                        marker.Symbol.Color1 = actualColor.Item2;
                    }
                    else
                    {
                        _points.Add(new SeriesPoint(tempValueX, tempValueY));
                        _lineSeries2D.AddPoints(new[] { new SeriesPoint(tempValueX, tempValueY) }, true);
                    }
                    marker.Visible = this.ShowPoints2D;
                    marker.HorizontalPosition = SeriesEventMarkerHorizontalPosition.SnapToPoints;
                    marker.VerticalPosition = SeriesEventMarkerVerticalPosition.TrackSeries;
                    marker.XValue = tempValueX;
                    marker.YValue = tempValueY;
                    marker.Symbol.Shape = SeriesMarkerPointShape.Circle;
                    marker.Symbol.Width = ValueDotSize;
                    marker.Symbol.Height = ValueDotSize;
                    // The "0.#####" format keeps up to five decimals and drops trailing zeros:
                    // 1.234567 becomes "1.23457" and 2.0 becomes "2".
                    marker.Label.Text = "X = " + tempValueX.ToString("0.#####") + " ; Y = " + tempValueY.ToString("0.#####") + " ; Size = " + tempValueSize.ToString("0.#####");
                    marker.Label.HorizontalAlign = AlignmentHorizontal.Right;
                    marker.Label.Font = new Font("Segoe UI", 11, FontStyle.Bold);
                    marker.Label.Shadow.Style = TextShadowStyle.Sharp;
                    marker.Label.Shadow.ContrastColor = Color.Black;
                    marker.Label.VerticalAlign = AlignmentVertical.Top;
                    // The label starts hidden; the mouse-over handlers attached below are wired to
                    // the marker for hovering.
                    marker.Label.Visible = false;
                    marker.MouseOverOn += this.marker_MouseOverOn;
                    marker.MouseOverOff += this.marker_MouseOverOff;
                    _lineSeries2D.SeriesEventMarkers.Add(marker);
                }

            }
            else
            {
                // Replaces the last element of each list, so a previous isNew call must already
                // have added an entry to overwrite.
                this.ListX[this.ListX.Count - 1] = tempValueX;
                this.ListY[this.ListY.Count - 1] = tempValueY;
                this.ListDotSize[this.ListDotSize.Count - 1] = tempValueSize;
                if (_maxDate == DateTime.MinValue || tempDates.Last() <= _maxDate)
                {
                    // Uses the same date-bound check as the append branch, so an edit only reaches
                    // the chart when the append would have.
                    _lineSeries2D.Points[_lineSeries2D.PointCount - 1].X = tempValueX;
                    _lineSeries2D.Points[_lineSeries2D.PointCount - 1].Y = tempValueY;

                    // Assumes the last marker belongs to the last point, which holds while the
                    // point and its marker are always added together.
                    var marker = _lineSeries2D.SeriesEventMarkers[_lineSeries2D.SeriesEventMarkers.Count - 1];
                    marker.XValue = tempValueX;
                    marker.YValue = tempValueY;
                    marker.Label.Text = "X = " + this.ValueX.ToString("0.#####") + " ; Y = " + this.ValueY.ToString("0.#####") + " ; Size = " + this.ValueDotSize.ToString("0.#####");

                    if (this.ColorScheme != null)
                    {
                        var actualColor = this.GetTrueColor(-1, false);
                        _lineSeries2D.Points[_lineSeries2D.PointCount - 1].PointColor = actualColor.Item1;
                        marker.Symbol.Color1 = actualColor.Item2;
                    }
                }

                
            }
            // Passes the full dot-size list with the first flag true; AddMultiData2D passes false
            // and keeps the returned sizes.
            GetListDotSizeMath(ListDotSize, true, false);
            _lightningChart.EndUpdate();
            // Marks the series data as changed after EndUpdate, so the edited or added point is
            // redrawn.
            _lineSeries2D.InvalidateData();
        }


        /// <summary>
        /// Rebuilds the whole chart from the per-symbol dictionaries. Every later UpdateData2D call
        /// works on the series and lists left from the last key plotted here.
        /// </summary>
        public void AddMultiData2D()
        {
            // Min values start at MaxValue and max values at MinValue, so the first plotted list
            // replaces them.
            double minValueX = double.MaxValue, minValueY = double.MaxValue, maxValueX = double.MinValue, maxValueY = double.MinValue;

            _lightningChart.BeginUpdate();
            _points = new List<SeriesPoint>();
            _markers = new SeriesEventMarkerList();
            var xAxis = _lightningChart.ViewXY.XAxes[0];
            // The X axis shows plain numbers, not dates, because X is a data value.
            xAxis.ValueType = AxisValueType.Number;

            // Removes every earlier series so a rebuild never stacks duplicates.
            _lightningChart.ViewXY.FreeformPointLineSeries.Clear();

            foreach (var key in DictionaryValueX.Keys)
            {
                // Skips keys with no data, which also keeps Min() and Max() below from throwing on
                // an empty list.
                if (DictionaryValueX[key].List.Count != 0)
                {
                    if (ShowingOnlyMainSymbol && key != SymbolsManager.MainSymbol)
                    {
                        continue;
                    }

                    _lineSeries2D = new FreeformPointLineSeries(_lightningChart.ViewXY, xAxis, _lightningChart.ViewXY.YAxes[0])
                    {
                        Title = { Text = key },
                    };
                    _lightningChart.ViewXY.FreeformPointLineSeries.Add(_lineSeries2D);
                    _lineSeries2D.LineVisible = true;
                    this.ListX = DictionaryValueX[key].List;
                    this.ListY = DictionaryValueY[key].List;
                    this.ListDotSize = DictionaryDotSize[key].List;

                    // Axis bounds cover every value of every plotted symbol, including points
                    // outside the date window.
                    if (ListX.Min() < minValueX)
                        minValueX = ListX.Min();
                    if (ListY.Min() < minValueY)
                        minValueY = ListY.Min();
                    if (ListX.Max() > maxValueX)
                        maxValueX = ListX.Max();
                    if (ListY.Max() > maxValueY)
                        maxValueY = ListY.Max();


                    // The returned sizes are read by the same index i as ListX below, so the lists
                    // must have matching lengths.
                    var helperListDotSize = GetListDotSizeMath(ListDotSize, false, false);

                    if (ColorScheme != null)
                    {
                        this.UpdateNumberColors();
                        _lineSeries2D.CustomLinePointColoringAndShaping += lineSeriesGradient_CustomLinePointColoringAndShaping;
                    }

                    // The series' own point glyphs are hidden; the event markers draw the visible
                    // dots.
                    _lineSeries2D.PointsVisible = false;
                    _lineSeries2D.PointStyle.GradientFill = GradientFillPoint.Solid;

                    // The window starts as the full list, and ChangeMinMaxI then narrows it by
                    // date. A _minI of -1 means no point falls in range, so the series stays
                    // empty.
                    _minI = 0;
                    _maxI = ListX.Count();


                    var tempListDate = SymbolsManager.GetDate(key);
                    ChangeMinMaxI(tempListDate);

                    if (_minI != -1)
                    {

                        // With no lower date bound, only the last point is drawn: for 50 values
                        // and _maxI at 50, the loop runs for i = 49 alone.
                        if (this.ShowingOnlyLastData && _minDate == DateTime.MinValue)
                        {
                            _minI = ListX.Count() - 1;
                        }
                        for (int i = _minI; i < _maxI; i++)
                        {
                            var marker = new SeriesEventMarker(_lineSeries2D);
                            marker.AllowDragging = false;
                            if (this.ColorScheme != null)
                            {
                                var actualColor = this.GetTrueColor(i, true);
                                _points.Add(new SeriesPoint(ListX[i], ListY[i], actualColor));
                                _lineSeries2D.AddPoints(new[] { new SeriesPoint(ListX[i], ListY[i], actualColor.Item1) }, true);
                                marker.Symbol.Color1 = actualColor.Item2;
                            }
                            else
                            {
                                _points.Add(new SeriesPoint(ListX[i], ListY[i]));
                                _lineSeries2D.AddPoints(new[] { new SeriesPoint(ListX[i], ListY[i]) }, true);
                            }
                            marker.Visible = this.ShowPoints2D;

                            marker.HorizontalPosition = SeriesEventMarkerHorizontalPosition.SnapToPoints;
                            marker.VerticalPosition = SeriesEventMarkerVerticalPosition.TrackSeries;
                            marker.XValue = ListX[i];
                            marker.YValue = ListY[i];
                            marker.Symbol.Shape = SeriesMarkerPointShape.Circle;
                            marker.Symbol.Width = helperListDotSize[i];
                            marker.Symbol.Height = helperListDotSize[i];
                            // Unlike UpdateData2D, the label here spans several lines and includes
                            // the symbol key and that point's date.
                            marker.Label.Text = key + " \n " + tempListDate[i].ToString() + "\n X = " + ListX[i].ToString("0.#####") + " \n Y = " + ListY[i].ToString("0.#####") + " \n Size = " + ListDotSize[i].ToString("0.#####");
                            marker.Label.HorizontalAlign = AlignmentHorizontal.Right;
                            marker.Label.Font = new Font("Segoe UI", 11, FontStyle.Bold);
                            marker.Label.Shadow.Style = TextShadowStyle.Sharp;
                            marker.Label.Shadow.ContrastColor = Color.Black;
                            marker.Label.VerticalAlign = AlignmentVertical.Top;
                            marker.Label.Visible = false;
                            marker.MouseOverOn += this.marker_MouseOverOn;
                            marker.MouseOverOff += this.marker_MouseOverOff;
                            // Each marker is kept both in _markers and on its series.
                            _markers.Add(marker);
                            _lineSeries2D.SeriesEventMarkers.Add(marker);
                        }

                        _lineSeries2D.InvalidateData();
                    }
                }
                
            }

            // Pads each axis by 0.1 on both sides: an X span of 2 to 5 becomes 1.9 to 5.1.
            xAxis.SetRange(minValueX - 0.1, maxValueX + 0.1);
            _lightningChart.ViewXY.YAxes[0].SetRange(minValueY - 0.1, maxValueY + 0.1);
            _lightningChart.EndUpdate();
          

        }

    }
}
