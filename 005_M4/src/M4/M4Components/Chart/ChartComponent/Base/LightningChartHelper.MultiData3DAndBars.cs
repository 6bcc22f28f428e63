/*
 * Pushes new data into the 3D point/line and surface views and the 2D zoom-bar and cursor charts,
 * shows a hover label in the 3D view, and forwards OHLC data to the trading chart.
 * UpdateMultiData3D takes each symbol's X, Y, Z and dot-size lists, overwrites the last plotted
 * point of its line and points series, and appends any samples the series has not yet shown. It
 * works through shared fields (ListX, ListY, ListZ, ListDotSize, _minI, _maxI, the current series,
 * mesh and grid), so those fields always hold the state of the last symbol processed. AddBars
 * clears and refills both 2D charts, then calls AddBar for the final bar, which appends one point
 * to each of them.
 */
using CommonObjects;
using LightningChartLib.WinForms.Charting;
using LightningChartLib.WinForms.Charting.Series3D;
using LightningChartLib.WinForms.Trader;
using M4.Chart;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace M4.M4Components.Chart.ChartComponent.Base
{
    using ChartTools = LightningChartLib.WinForms.Charting.ChartTools;
    public partial class LightningChartHelper:ILightningChartUIHelper
    {
        /// <summary>
        /// Runs under _lightningChartLock and inside one BeginUpdate/EndUpdate pair, so every
        /// symbol's changes are drawn in a single refresh.
        /// </summary>
        public void UpdateMultiData3D()
        {
            lock (_lightningChartLock)
            {
                _lightningChart.BeginUpdate();

                foreach (string key in this.DictionaryValueX.Keys)
                {
                    // With ShowingOnlyMainSymbol set, only SymbolsManager.MainSymbol is refreshed.
                    // Symbols with no X values or no dates are skipped.
                    if (ShowingOnlyMainSymbol == true)
                    {
                        if (key != SymbolsManager.MainSymbol)
                        {
                            continue;
                        }
                    }
                    if (DictionaryValueX[key].List.Count == 0)
                    {
                        continue;
                    }

                    List<DateTime> dates = SymbolsManager.GetDate(key);
                    if (dates.Count == 0)
                    {
                        continue;
                    }

                    // Resets the index window before ChangeMinMaxI recomputes it from the dates. A
                    // _minI of -1 after the call means this symbol has nothing in range.
                    _minI = 0;
                    _maxI = ListX.Count();
                    ChangeMinMaxI(dates);
                    if (_minI == -1)
                    {
                        continue;
                    }

                    // Each symbol needs two PointLineSeries3D titled with its key. The one with a
                    // visible line is the line series and the other holds the points.
                    // Enumerable.First throws if neither exists.
                    IEnumerable<PointLineSeries3D> pls = _lightningChart.View3D.PointLineSeries3D.Where(x => x.Title.Text == key);
                    if (pls.First().LineVisible)
                    {
                        _lineSeries3DLine = pls.First();
                        _lineSeries3DPoints = pls.Last();
                    }
                    else
                    {
                        _lineSeries3DLine = pls.Last();
                        _lineSeries3DPoints = pls.First();
                    }

                    // An empty points series has no last point to overwrite, so the symbol is
                    // skipped.
                    if (_lineSeries3DPoints.PointCount == 0)
                    {
                        continue;
                    }

                    // The shared lists are switched to this symbol here. GetTrueColor,
                    // UpdateNumberColors and GetListDotSizeMath all read these fields.
                    ListX = DictionaryValueX[key].List;
                    ListY = DictionaryValueY[key].List;
                    ListZ = DictionaryValueZ[key].List;
                    ListDotSize = DictionaryDotSize[key].List;

                    _mesh = _lightningChart.View3D.SurfaceMeshSeries3D.FirstOrDefault(x => x.Title.Text == key);
                    _grid = _lightningChart.View3D.SurfaceGridSeries3D.FirstOrDefault(x => x.Title.Text == key);

                    // The axis bounds only ever widen across symbols and calls. They never shrink
                    // back to the current data.
                    if (ListX.Min() < _minX) { _minX = ListX.Min(); }
                    if (ListY.Min() < _minY) { _minY = ListY.Min(); }
                    if (ListZ.Min() < _minZ) { _minZ = ListZ.Min(); }

                    if (ListX.Max() > _maxX) { _maxX = ListX.Max(); }
                    if (ListY.Max() > _maxY) { _maxY = ListY.Max(); }
                    if (ListZ.Max() > _maxZ) { _maxZ = ListZ.Max(); }

                    UpdateNumberColors();

                    // A _minDate of DateTime.MinValue takes the append path. Any other value takes
                    // the else branch, which only refreshes the point at the end of the date
                    // window.
                    if (this._minDate == DateTime.MinValue)
                    {
                        // Uses the shortest of the four lists, so a list that has grown further
                        // than the others adds no points yet.
                        int count = Math.Min(Math.Min(ListX.Count, ListZ.Count), Math.Min(ListY.Count, ListDotSize.Count));
                        int diff = count - _lineSeries3DPoints.PointCount;
                        if (ShowingOnlyLastData && _minDate == DateTime.MinValue)
                        {
                            diff = 0;
                        }

                        // ind is the data index of the point currently plotted last. With count 12
                        // and PointCount 10, diff is 2 and ind is 9: point 9 is rewritten and
                        // points 10 and 11 are appended. With ShowingOnlyLastData, diff is 0 and
                        // ind is 11, so the last plotted point just takes the newest sample.
                        int ind = count - 1 - diff;
                        (Color color, Color colorz) = GetTrueColor(ind, true);
                        _lineSeries3DLine.Points[_lineSeries3DLine.PointCount - 1].X = ListX[ind];
                        _lineSeries3DLine.Points[_lineSeries3DLine.PointCount - 1].Y = ListY[ind];
                        _lineSeries3DLine.Points[_lineSeries3DLine.PointCount - 1].Z = ListZ[ind];
                        _lineSeries3DLine.Points[_lineSeries3DLine.PointCount - 1].Color = color;
                        // The "symbol;date" tag is split on ';' by _lightningChart_MouseMove to
                        // build the hover label.
                        _lineSeries3DLine.Points[_lineSeries3DLine.PointCount - 1].Tag = key + ";" + dates[ind].ToString();

                        _lineSeries3DPoints.Points[_lineSeries3DPoints.PointCount - 1].X = ListX[ind];
                        _lineSeries3DPoints.Points[_lineSeries3DPoints.PointCount - 1].Y = ListY[ind];
                        _lineSeries3DPoints.Points[_lineSeries3DPoints.PointCount - 1].Z = ListZ[ind];
                        _lineSeries3DPoints.Points[_lineSeries3DPoints.PointCount - 1].Color = colorz;
                        _lineSeries3DPoints.Points[_lineSeries3DPoints.PointCount - 1].Tag = key + ";" + dates[ind].ToString();

                        // The mesh and grid are resized only when new samples arrive. Each has one
                        // row per X value and 100 columns.
                        if (diff != 0)
                        {
                            this._maxI = ListX.Count;
                            _mesh.SetSize(ListX.Count, 100);
                            _grid.SetSize(ListX.Count, 100);
                            if (!(ShowingOnlyLastData && _minDate == DateTime.MinValue))
                            {
                                // Appends each new sample to both series, with its own dot size
                                // and tag. The line series uses the first colour from GetTrueColor
                                // and the points series uses the second.
                                for (int i = ind + 1; i < count; i++)
                                {
                                    (Color colorZ, Color colorZ2) = GetTrueColor(i, true);
                                    _lineSeries3DLine.AddPoints(new SeriesPoint3D[] { new SeriesPoint3D(ListX[i], ListY[i], ListZ[i], colorZ, (float)ListDotSize[i], (key + ";" + dates[i].ToString())) }, true);
                                    _lineSeries3DPoints.AddPoints(new SeriesPoint3D[] { new SeriesPoint3D(ListX[i], ListY[i], ListZ[i], colorZ2, (float)ListDotSize[i], (key + ";" + dates[i].ToString())) }, true);

                                    // Each mesh column takes its X and Z from the grid. Its height
                                    // and colour value come from the list named by
                                    // ColorScheme.ColorObject ("X", "Y" or "Z"), with the dot
                                    // sizes used for any other value. The data is read at i +
                                    // _minI.
                                    for (int j = 0; j < _mesh.SizeZ; j++)
                                    {
                                        _mesh.Data[i, j].X = _grid.Data[i, j].X;
                                        _mesh.Data[i, j].Z = _grid.Data[i, j].Z;
                                        _mesh.Data[i, j].Y = _grid.Data[i, j].Y = ColorScheme.ColorObject == "X" ? ListX[i + _minI] : ColorScheme.ColorObject == "Y" ? ListY[i + _minI] : ColorScheme.ColorObject == "Z" ? ListZ[i + _minI] : ListDotSize[i + _minI];
                                        _mesh.Data[i, j].Value = ColorScheme.ColorObject == "X" ? ListX[i + _minI] : ColorScheme.ColorObject == "Y" ? ListY[i + _minI] : ColorScheme.ColorObject == "Z" ? ListZ[i + _minI] : ListDotSize[i + _minI];
                                    }
                                }
                                // Runs after the appends so the dot-size statistics include the
                                // new samples. The mesh and grid are then invalidated to redraw
                                // their changed data.
                                GetListDotSizeMath(ListDotSize, true, true);
                                _mesh.InvalidateData();
                                _grid.InvalidateData();
                            }
                        }
                    }
                    else
                    {
                        // Recomputes the window for the current lists. Only the last point's
                        // position and colours change, and its tag is left as it was.
                        ChangeMinMaxI(dates);

                        int ind = _maxI - 1;
                        (Color color, Color colorz) = GetTrueColor(ind, true);
                        _lineSeries3DLine.Points[_lineSeries3DLine.PointCount - 1].X = ListX[ind];
                        _lineSeries3DLine.Points[_lineSeries3DLine.PointCount - 1].Y = ListY[ind];
                        _lineSeries3DLine.Points[_lineSeries3DLine.PointCount - 1].Z = ListZ[ind];
                        _lineSeries3DLine.Points[_lineSeries3DLine.PointCount - 1].Color = color;

                        _lineSeries3DPoints.Points[_lineSeries3DPoints.PointCount - 1].X = ListX[ind];
                        _lineSeries3DPoints.Points[_lineSeries3DPoints.PointCount - 1].Y = ListY[ind];
                        _lineSeries3DPoints.Points[_lineSeries3DPoints.PointCount - 1].Z = ListZ[ind];
                        _lineSeries3DPoints.Points[_lineSeries3DPoints.PointCount - 1].Color = colorz;
                    }
                }

                // The series fields refer to the last symbol processed, so only that symbol's
                // series are invalidated here.
                if (ShowPoints3D == true)
                {
                    UpdatePrimaryMulti3D();
                }

                this._lineSeries3DLine.InvalidateData();
                this._lineSeries3DPoints.InvalidateData();

                _lightningChart.EndUpdate();
            }
        }

        /// <summary>
        /// Hides the first 3D annotation on every move. It is shown again only when the cursor is
        /// over a point/line series or a surface mesh.
        /// </summary>
        private void _lightningChart_MouseMove(object sender, MouseEventArgs e)
        {
            _lightningChart.BeginUpdate();
            LightningChartLib.WinForms.Charting.Annotations.Annotation3D annotation3D = _lightningChart.View3D.Annotations[0];
            annotation3D.Visible = false;
            object activeUserObject = _lightningChart.GetActiveUserInteractiveDeviceOverObject();
            if (activeUserObject != null)
            {
                if (activeUserObject is PointLineSeries3D)
                {
                    PointLineSeries3D activeSeries = activeUserObject as PointLineSeries3D;
                    int pointIndex = activeSeries.LastHitTestIndex;
                    // Lightens the hovered point halfway to white and stores its index in the
                    // series Tag.
                    activeSeries.Points[pointIndex].Color = ChartTools.CalcGradient(activeSeries.Title.Color, Color.White, 50);
                    activeSeries.Tag = pointIndex;

                    SeriesPoint3D point = activeSeries.Points[pointIndex];
                    annotation3D.TargetAxisValues.SetValues(point.X, point.Y, point.Z);
                    if (point.Tag != null)
                    {
                        // A tagged point shows its symbol and date. Its size is read from that
                        // symbol's dot-size list at the series point index, which assumes series
                        // points and list entries line up.
                        string[] tagParts = point.Tag.ToString().Split(';');
                        annotation3D.Text = tagParts[0] + "\n" + tagParts[1] + "\nX = " + point.X.ToString("0.#####") + " \n Y = " + point.Y.ToString("0.#####") + " \n Z = " + point.Z.ToString("0.#####") + " \n  Size = " + DictionaryDotSize[tagParts[0]].List[pointIndex].ToString("0.#####");
                    }
                    else
                    {
                        // An untagged point reads its size from the shared ListDotSize, which
                        // belongs to the last symbol UpdateMultiData3D processed. "0.#####" prints
                        // at most five decimals.
                        annotation3D.Text = "X = " + point.X.ToString("0.#####") + " ; Y = " + point.Y.ToString("0.#####") + " ; Z = " + point.Z.ToString("0.#####") + " ;  Size = " + ListDotSize[pointIndex].ToString("0.#####");
                    }
                    annotation3D.Fill.Color = ChartTools.CalcGradient(activeSeries.Title.Color, Color.White, 90);
                    annotation3D.Fill.GradientColor = ChartTools.CalcGradient(activeSeries.Title.Color, Color.White, 50);

                    annotation3D.Visible = true;
                }
                else if (activeUserObject is SurfaceMeshSeries3D)
                {
                    SurfaceMeshSeries3D activeSeries = activeUserObject as SurfaceMeshSeries3D;


                    // A mesh has no single hovered point, so the label is placed at the axis
                    // origin and shows only the series title.
                    annotation3D.TargetAxisValues.SetValues(0, 0, 0);
                    annotation3D.Text = activeSeries.Title.Text;
                    annotation3D.Fill.Color = ChartTools.CalcGradient(activeSeries.Title.Color, Color.White, 90);
                    annotation3D.Fill.GradientColor = ChartTools.CalcGradient(activeSeries.Title.Color, Color.White, 50);
                    annotation3D.Visible = true;
                }
            }
            _lightningChart.EndUpdate();

        }


        /// <summary>
        /// Appends one close to the zoom-bar series and to the cursor chart's first freeform
        /// series. The value -987654321 marks a missing price, and then the previous point's Y is
        /// repeated. That case needs at least one existing point.
        /// </summary>
        public void AddBar(string symbol, BarData bar, bool canAddVolume)
        {
            _lightningChartZoomBar.BeginUpdate();
            if (bar.ClosePrice != -987654321)
            {
                this._lineSeries2DZoomBar.AddPoints(new SeriesPoint[] { new SeriesPoint((_lightningChartZoomBar.ViewXY.XAxes[0].DateTimeToAxisValue(bar.TradeDate)), bar.ClosePrice) }, true);
            }
            else
            {
                this._lineSeries2DZoomBar.AddPoints(new SeriesPoint[] { new SeriesPoint((_lightningChartZoomBar.ViewXY.XAxes[0].DateTimeToAxisValue(bar.TradeDate)), this._lineSeries2DZoomBar.Points[this._lineSeries2DZoomBar.Points.Length - 1].Y) }, true);
            }
            _lightningChartZoomBar.EndUpdate();
            this.Zoombar.BeginUpdate();
            this.Zoombar.Invalidate(LightningChartLib.WinForms.Charting.CustomControls.InvalidateSeries.All);
            this.Zoombar.EndUpdate();

            _lightningChartCursor.BeginUpdate();
            if (bar.ClosePrice != -987654321)
            {
                _lightningChartCursor.ViewXY.FreeformPointLineSeries[0].AddPoints(new SeriesPoint[] { new SeriesPoint((_lightningChartCursor.ViewXY.XAxes[0].DateTimeToAxisValue(bar.TradeDate)), bar.ClosePrice) }, true);
            }
            else
            {
                _lightningChartCursor.ViewXY.FreeformPointLineSeries[0].AddPoints(new SeriesPoint[] { new SeriesPoint((_lightningChartCursor.ViewXY.XAxes[0].DateTimeToAxisValue(bar.TradeDate)), _lightningChartCursor.ViewXY.FreeformPointLineSeries[0].Points[_lightningChartCursor.ViewXY.FreeformPointLineSeries[0].Points.Length - 1].Y) }, true);
            }

            // Copies the zoom bar's inner X and Y ranges to the cursor chart so both charts show
            // the same window.
            LightningChartLib.WinForms.Charting.LightningChart lc = this.Zoombar.GetInnerChart();
            this._lightningChartCursor.ViewXY.XAxes[0].SetRange(lc.ViewXY.XAxes[0].Minimum, lc.ViewXY.XAxes[0].Maximum);
            this._lightningChartCursor.ViewXY.YAxes[0].SetRange(lc.ViewXY.YAxes[0].Minimum, lc.ViewXY.YAxes[0].Maximum);
            _lightningChartCursor.EndUpdate();
        }

        /// <summary>
        /// Edit value (not add new)
        /// </summary>
        public void EditValue(string symbol, OhlcType seriesType, BarData bar)
        {
            // Replaces the trading chart's last data point instead of adding one.
            OhlcData data = BarDataToOhlcData(bar);
            this._tradingChart.UpdateLastDataPoint(data);

        }


        /// <summary>
        /// bars must not be empty, because Min and Max throw on an empty sequence. The zoom-bar and
        /// cursor series are rebuilt from scratch.
        /// </summary>
        public void AddBars(string symbol, List<BarData> bars)
        {
            _lightningChartZoomBar.BeginUpdate();

            LightningChartLib.WinForms.Charting.Axes.AxisX axisX = this._lightningChartZoomBar.ViewXY.XAxes[0];

            DateTime _from = bars.Select(x => x.TradeDate).Min();
            DateTime _to = bars.Select(x => x.TradeDate).Max();

            List<SeriesPoint> points1 = new List<SeriesPoint>();

            for (int i = 0; i < bars.Count; i++)
            {
                if (bars[i].ClosePrice != -987654321)
                {
                    points1.Add(new SeriesPoint((axisX.DateTimeToAxisValue(bars[i].TradeDate)), bars[i].ClosePrice));
                }
                else
                {
                    // A missing first price has no earlier bar to copy, so 0 is used. Later gaps
                    // take the last plotted value.
                    if (i == 0)
                    {
                        points1.Add(new SeriesPoint((axisX.DateTimeToAxisValue(bars[i].TradeDate)), 0));
                    }
                    else
                    {
                        points1.Add(new SeriesPoint((axisX.DateTimeToAxisValue(bars[i].TradeDate)), points1[points1.Count - 1].Y));
                    }
                }

            }
            this._lightningChartZoomBar.ViewXY.FreeformPointLineSeries[0].Clear();

            // The last bar's point is dropped because AddBar at the end appends that bar to both
            // charts. Without this, the final point would appear twice.
            points1.Remove(points1[points1.Count - 1]);
            this._lightningChartZoomBar.ViewXY.FreeformPointLineSeries[0].AddPoints(points1.ToArray(), true);

            // If every close is the missing-price marker, DefaultIfEmpty makes the Y range 0 to 0.
            axisX.SetDateTimeRange(_from, _to);
            // The Y range uses the closes that are not missing-price markers.
            this._lightningChartZoomBar.ViewXY.YAxes[0].SetRange(bars.Select(x => x.ClosePrice).Where(p => p != -987654321).DefaultIfEmpty(0).Min(), bars.Select(x => x.ClosePrice).Where(p => p != -987654321).DefaultIfEmpty(0).Max());
            this._lightningChartZoomBar.Invalidate();

            _lightningChartZoomBar.EndUpdate();

            this.Zoombar.BeginUpdate();
            this.Zoombar.Invalidate(LightningChartLib.WinForms.Charting.CustomControls.InvalidateSeries.All);
            this.Zoombar.InvalidateYAxis();
            this.Zoombar.EndUpdate();

            _lightningChartCursor.BeginUpdate();

            // The cursor chart gets the same points and X range as the zoom bar.
            _lightningChartCursor.ViewXY.FreeformPointLineSeries[0].Clear();
            _lightningChartCursor.ViewXY.FreeformPointLineSeries[0].AddPoints(points1.ToArray(), true);

            _lightningChartCursor.ViewXY.XAxes[0].SetDateTimeRange(_from, _to);
            this._lightningChartCursor.ViewXY.YAxes[0].SetRange(bars.Select(x => x.ClosePrice).Where(p => p != -987654321).DefaultIfEmpty(0).Min(), bars.Select(x => x.ClosePrice).Where(p => p != -987654321).DefaultIfEmpty(0).Max());
            this._lightningChartCursor.Invalidate();

            _lightningChartCursor.EndUpdate();

            this.AddBar(null, bars[bars.Count - 1], true);

        }


        /// <summary>
        /// Copies prices and date one to one. Volume is cast to ulong.
        /// </summary>
        private OhlcData BarDataToOhlcData(BarData bar)
        {
            return new OhlcData()
            {
                Close = bar.ClosePrice,
                DateTime = bar.TradeDate,
                High = bar.HighPrice,
                Low = bar.LowPrice,
                Open = bar.OpenPrice,
                Volume = (ulong)bar.Volume
            };
        }

        /// <summary>
        /// Clear data
        /// </summary>
        public void ClearValues(string seriesName)
        {

            // Clears the trading chart's data, with both flags of ClearData passed as false.
            this._tradingChart.ClearData(false, false);
        }
        #region Over data


        /// <summary>
        /// Add range of value
        /// </summary>
        public void AddRange(string seriesName, IEnumerable<DateTime> dates, double[] values)
        {
            // Materializes the dates and delegates to the array overload.
            AddRange(seriesName, dates.ToArray(), values);
        }

        /// <summary>
        /// Builds close-only OhlcData, so open, high, low and volume stay at their defaults. Dates
        /// must have at least values.Length entries. The chart is zoomed to fit after adding.
        /// </summary>
        public void AddRange(string seriesName, DateTime[] Dates, double[] values)
        {
            List<OhlcData> datas = new List<OhlcData>();

            for (int i = 0; i < values.Length; i++)
            {
                OhlcData foo = new OhlcData();
                foo.Close = values[i];
                foo.DateTime = Dates[i];
                datas.Add(foo);

            }
            this._tradingChart.AddData(datas.ToArray(), "", seriesName, true);
            this._tradingChart.ZoomToFit();

        }
        #endregion

        /// <summary>
        /// Passes the mouse pixel position to CreateProjections.
        /// </summary>
        public void _chart_MouseMove(object sender, MouseEventArgs e)
        {
            this.CreateProjections(e.X, e.Y);
        }
    }
}
