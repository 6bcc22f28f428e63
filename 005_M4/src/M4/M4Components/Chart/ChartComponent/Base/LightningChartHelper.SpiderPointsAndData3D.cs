/*
 * Feeds data into a LightningChart control in two modes: a polar spider chart and a 3D view.
 * UpdateDataPoints draws one closed polygon per attribute, with one vertex per symbol, rescales
 * each vertex from that symbol's axis onto the first axis, and copies the values into the
 * instrument grid. AddData3D trims the X, Y, Z and dot-size lists to a common length. It then
 * builds a line series, a point series and a surface mesh over the index window from _minI to
 * _maxI, which ChangeMinMaxI picks. The axis-range helpers read the _minI, _maxMinusMin and
 * ArrayCopy state that AddData3D leaves behind.
 */
using LightningChartLib.WinForms.Charting;
using LightningChartLib.WinForms.Charting.Annotations;
using LightningChartLib.WinForms.Charting.Axes;
using LightningChartLib.WinForms.Charting.Series3D;
using LightningChartLib.WinForms.Charting.Views.View3D;
using M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using M4.M4Components.Chart.ChartComponent.MultiSymbol;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4.M4Components.Chart.ChartComponent.Base
{
    public partial class LightningChartHelper : ILightningChartUIHelper
    {
        /// <summary>
        /// Refreshes the spider-chart area series in place, matching them by position. The n-th
        /// attribute key of the first symbol goes to AreaSeries[n], and the n-th symbol goes to
        /// polar axis n and grid row n. The chart must already hold that many area series and axes.
        /// </summary>
        private void UpdateDataPoints()
        {
            // BeginUpdate and EndUpdate enclose the whole refresh, so the chart redraws once
            // instead of after each series.
            _lightningChart.BeginUpdate();
            var viewPolar = _lightningChart.ViewPolar;

            // The first axis is the shared scale that every vertex is converted onto.
            var masterAxis = viewPolar.Axes[0];

            var seriesIndex = 0;
            // While no date is set (_minDate is still DateTime.MinValue), each vertex takes the
            // symbol's latest value. Otherwise it takes the value at the index chosen by date.
            if (_minDate == DateTime.MinValue && DictionarySpiderChart.Keys.Count > 0)
            {
                foreach (var attribute in DictionarySpiderChart[DictionarySpiderChart.Keys.First()].Keys)
                {
                    var serie = _lightningChart.ViewPolar.AreaSeries[seriesIndex];

                    // There is one slot more than there are symbols, because the last point
                    // repeats the first to close the polygon.
                    var points = new PolarSeriesPoint[DictionarySpiderChart.Keys.Count + 1];

                    var axisIndex = 0;
                    foreach (var symbol in DictionarySpiderChart.Keys)
                    {
                        var attributeValue = DictionarySpiderChart[symbol][attribute].List.Last();
                        // The value is placed on the symbol's own axis and then read back on the
                        // master axis, so axes with different ranges share one radius scale.
                        var point = ScaleToMasterAxis(viewPolar.Axes[axisIndex], masterAxis, attributeValue);
                        points[axisIndex].Amplitude = point.Amplitude;
                        points[axisIndex].Angle = point.Angle;
                        // Writes into the grid only when it has rows. Attribute columns start at
                        // index 1, and values are rounded to 5 decimals.
                        if (_grdInstruments.MasterTemplate.Rows.Count > 0)
                            _grdInstruments.MasterTemplate.Rows[axisIndex].Cells[seriesIndex + 1].Value = Math.Round(attributeValue, 5);

                        axisIndex++;
                    }
                    // DictionarySpiderChart.Count equals Keys.Count, so this fills the extra slot.
                    // For example, with 3 symbols, points[3] = points[0].
                    points[DictionarySpiderChart.Count] = points[0];
                    serie.Points = points;
                    seriesIndex++;
                }
            }
            else
            {
                if (DictionarySpiderChart.Keys.Count > 0)
                {
                    foreach (var attribute in DictionarySpiderChart[DictionarySpiderChart.Keys.First()].Keys)
                    {
                        var serie = _lightningChart.ViewPolar.AreaSeries[seriesIndex];

                        var points = new PolarSeriesPoint[DictionarySpiderChart.Keys.Count + 1];

                        var axisIndex = 0;
                        foreach (var symbol in DictionarySpiderChart.Keys)
                        {
                            var attributeValue = 0.0;
                            // The dates are fetched and ChangeMinMaxI is rerun for every symbol,
                            // so _minI is refreshed before each value is read.
                            var listDateTime = SymbolsManager.GetDate(attribute);
                            ChangeMinMaxI(listDateTime);
                            // A _minI of -1 means there is no matching index, so the vertex is
                            // drawn at 0 and the grid cell shows 0.
                            if (_minI != -1)
                            {
                                attributeValue = DictionarySpiderChart[symbol][attribute].List[_minI];
                            }
                            var point = ScaleToMasterAxis(viewPolar.Axes[axisIndex], masterAxis, attributeValue);
                            points[axisIndex].Amplitude = point.Amplitude;
                            points[axisIndex].Angle = point.Angle;
                            if (_grdInstruments.MasterTemplate.Rows.Count > 0)
                                _grdInstruments.MasterTemplate.Rows[axisIndex].Cells[seriesIndex + 1].Value = Math.Round(attributeValue, 5);

                            axisIndex++;
                        }
                        points[DictionarySpiderChart.Count] = points[0];
                        serie.Points = points;
                        seriesIndex++;
                    }
                }
            }
            _lightningChart.EndUpdate();
        }
        /// <summary>
        /// Turns value into a coordinate along attributeAxis, then turns that coordinate back into
        /// a polar point on masterAxis. The same position therefore stands for the value on the
        /// master axis's scale.
        /// </summary>
        PointPolar ScaleToMasterAxis(AxisPolar attributeAxis, AxisPolar masterAxis, double value)
        {
            var point = attributeAxis.ValueToCoordDouble(0, value, false);
            return masterAxis.CoordToValue(point, false);
        }
        /// <summary>
        /// Builds a uniform value-range palette from _numberColors, with white at 0 followed by the
        /// colors of the non-negative entries.
        /// </summary>
        ValueRangePalette CreatePalette(SeriesBase3D ownerSeries)
        {
            var palette = new ValueRangePalette(ownerSeries);

            // MinValue comes from the lowest Value1, negative entries included, although only
            // non-negative entries become steps.
            palette.MinValue = _numberColors.Select(x => x.Value1).Min();
            palette.Steps.Clear();
            palette.Steps.Add(new PaletteStep(palette, Color.White, 0));

            var listCols = _numberColors.Where(x => x.Value1 >= 0).ToList();
            // Each entry's color is placed at the next entry's Value1. For example, Value1 values
            // 0, 10 and 20 with colors A, B and C give White@0, A@10, B@20, and then C@20 from the
            // maximum.
            for (var i = 0; i < listCols.Count - 1; i++)
            {
                palette.Steps.Add(new PaletteStep(palette, listCols[i].Color, listCols[i + 1].Value1));
            }
            // The last non-negative entry's color is anchored at the largest Value1 overall.
            palette.Steps.Add(new PaletteStep(palette, listCols[listCols.Count - 1].Color, _numberColors.Select(x => x.Value1).Max()));
            palette.Type = PaletteType.Uniform;
            return palette;

        }
        /// <summary>
        /// Fits each primary axis to its list with a 0.1 margin on both sides. For example, X
        /// values from 2 to 5 give an axis from 1.9 to 5.1.
        /// </summary>
        void UpdatePrimary3D()
        {
            ((AxisBase)(_lightningChart.View3D.XAxisPrimary3D)).SetRange(ListX.Min() - 0.1, ListX.Max() + 0.1);
            ((AxisBase)(_lightningChart.View3D.YAxisPrimary3D)).SetRange(ListY.Min() - 0.1, ListY.Max() + 0.1);
            ((AxisBase)(_lightningChart.View3D.ZAxisPrimary3D)).SetRange(ListZ.Min() - 0.1, ListZ.Max() + 0.1);

        }
        /// <summary>
        /// Uses the same 0.1 margin, but takes the stored extremes _minX through _maxZ instead of
        /// scanning the lists.
        /// </summary>
        void UpdatePrimaryMulti3D()
        {
            ((AxisBase)(_lightningChart.View3D.XAxisPrimary3D)).SetRange(_minX - 0.1, _maxX + 0.1);
            ((AxisBase)(_lightningChart.View3D.YAxisPrimary3D)).SetRange(_minY - 0.1, _maxY + 0.1);
            ((AxisBase)(_lightningChart.View3D.ZAxisPrimary3D)).SetRange(_minZ - 0.1, _maxZ + 0.1);

        }
        /// <summary>
        /// Sets the axes for surface mode: X spans the window's columns, Z spans the mesh's 100
        /// rows, and Y spans the shown values plus a margin.
        /// </summary>
        void UpdatePrimary3DSurface()
        {
            var list = new List<double>();
            // ColorScheme.ColorObject picks the list used as surface height, and any value other
            // than "X", "Y" or "Z" selects ListDotSize. The new list on the line above is replaced
            // at once.
            list = ColorScheme.ColorObject == "X" ? ListX : ColorScheme.ColorObject == "Y" ? ListY : ColorScheme.ColorObject == "Z" ? ListZ : ListDotSize;

            int max = list.Count < _maxMinusMin ? list.Count : _maxMinusMin;

            // ArrayCopy is reused and reallocated only when the window length changes.
            if (ArrayCopy == null || ArrayCopy.Length != max)
            {
                ArrayCopy = new double[max];
            }

            // A window that starts at ListX's last index is moved back by one so two values are
            // available. For example, with a count of 10 and _minI of 9, copying starts at 8.
            int index = _minI;
            if(_minI == ListX.Count - 1 && index > 0)
            {
                index--;
            }
            // The copy never reads past the list end. Slots it does not reach keep their earlier
            // contents, or zero when the array is new.
            list.CopyTo(index, ArrayCopy, 0, Math.Min(max, list.Count - index));
            ((AxisBase)(_lightningChart.View3D.XAxisPrimary3D)).SetRange(0, max);
            ((AxisBase)(_lightningChart.View3D.ZAxisPrimary3D)).SetRange(0, 100);
            // The Y margin shrinks with the zeros after the decimal point of the data range. A
            // range of 0.00345 gives "0.00345;", DigitCount returns 2, and the margin becomes 0.5
            // × 0.1² = 0.005. A whole-number range like 12 returns 0 and keeps the margin at 0.5.
            int leadingZeroCount;

            leadingZeroCount = DigitCount((ArrayCopy.Max() - ArrayCopy.Min()).ToString() + ";");
            var additionalDigit = 0.5;
            for (int i = 0; i < leadingZeroCount; i++)
            {
                additionalDigit *= 0.1;
            }
            ((AxisBase)(_lightningChart.View3D.YAxisPrimary3D)).SetRange(ArrayCopy.Min() - additionalDigit, ArrayCopy.Max() + additionalDigit);
        }
        /// <summary>
        /// Works like UpdatePrimary3DSurface, except the axes only widen across calls. X is reset
        /// only when it must grow or the window is 2 wide, and Y becomes the union of the current
        /// axis range and the padded data range.
        /// </summary>
        void UpdatePrimary3DSurfaceMulti()
        {
            var list = new List<double>();
            list = ColorScheme.ColorObject == "X" ? ListX : ColorScheme.ColorObject == "Y" ? ListY : ColorScheme.ColorObject == "Z" ? ListZ : ListDotSize;

            int max = list.Count < _maxMinusMin ? list.Count : _maxMinusMin;

            // A single-value window is widened to 2, the same minimum AddData3D gives
            // _maxMinusMin.
            if (max == 1)
            {
                max = 2;
            }
            if(ArrayCopy == null || ArrayCopy.Length != max)
            {
                ArrayCopy = new double[max];
            }

            int index = _minI;
            if (_minI == ListX.Count - 1 && index > 0)
            {
                index--;
            }
            list.CopyTo(index, ArrayCopy, 0, Math.Min(max, list.Count - index));

            // A two-column window always resets X to the range 0 to 2, even when the axis was
            // wider.
            if (((AxisBase)(_lightningChart.View3D.XAxisPrimary3D)).Maximum < max || max == 2)
            {
                ((AxisBase)(_lightningChart.View3D.XAxisPrimary3D)).SetRange(0, max);
            }
            ((AxisBase)(_lightningChart.View3D.ZAxisPrimary3D)).SetRange(0, 100);
            int leadingZeroCount;

            leadingZeroCount = DigitCount((ArrayCopy.Max() - ArrayCopy.Min()).ToString() + ";");
            var additionalDigit = 0.5;
            for (int i = 0; i < leadingZeroCount; i++)
            {
                additionalDigit *= 0.1;
            }
            // The new limits, kept in _minSurface and _maxSurface, never lie inside the current Y
            // range.
            _minSurface = ArrayCopy.Min() - additionalDigit < ((AxisBase)(_lightningChart.View3D.YAxisPrimary3D)).Minimum ? ArrayCopy.Min() - additionalDigit : ((AxisBase)(_lightningChart.View3D.YAxisPrimary3D)).Minimum;
            _maxSurface = ArrayCopy.Max() + additionalDigit > ((AxisBase)(_lightningChart.View3D.YAxisPrimary3D)).Maximum ? ArrayCopy.Max() + additionalDigit : ((AxisBase)(_lightningChart.View3D.YAxisPrimary3D)).Maximum;
            ((AxisBase)(_lightningChart.View3D.YAxisPrimary3D)).SetRange(_minSurface, _maxSurface);
        }
        /// <summary>
        /// Reapplies the Y range last stored by UpdatePrimary3DSurfaceMulti without recomputing it.
        /// </summary>
        void GetPrimary3DSurfaceMulti()
        {
            ((AxisBase)(_lightningChart.View3D.YAxisPrimary3D)).SetRange(_minSurface, _maxSurface);
        }
        /// <summary>
        /// Takes the text between the first '.' and the first ';', finds the first run of zeros in
        /// it, and counts matchChar in that run. "1.05;" gives 1. "120;" has no '.', so "120" is
        /// searched whole and also gives 1. The input needs a ';' after any '.'.
        /// </summary>
        public int DigitCount(string input, char matchChar = '0')
        {
            int firstIndex = 0;
            int lastIndex = 0;
            firstIndex = input.IndexOf(".") + 1;
            lastIndex = input.IndexOf(";");

            string capture = Regex.Match(input.Substring(firstIndex, lastIndex - firstIndex), @"0+").Value;
            return capture.Count(x => x == matchChar);
        }
        /// <summary>
        /// Lists every indicator whose values are all zero in the chart title, or hides the title
        /// when there are none. An empty list also counts as all zero, and only ListZ is checked
        /// for null.
        /// </summary>
        void CheckAllZros()
        {
            var text = "";
            if (ListX.All(x => x == 0))
            {
                text += "Indicator X has all numbers zero. ";
            }
            if (ListY.All(x => x == 0))
            {
                text += "Indicator Y has all numbers zero. ";
            }
            if (ListZ != null)
            {
                if (ListZ.All(x => x == 0))
                {
                    text += "Indicator Z has all numbers zero. ";
                }
            }
            if (ListDotSize.All(x => x == 0))
            {
                text += "Indicator DotSize has all numbers zero. ";
            }
            if (!string.IsNullOrEmpty(text))
            {
                _lightningChart.Title.Text = text;
                _lightningChart.Title.Visible = true;
            }
            else
            {
                _lightningChart.Title.Visible = false;
            }
        }
        public void AddData3D()
        {
            // Returns before touching the chart when any list is missing or empty, so the previous
            // content stays on screen.
            if (ListX == null || ListX.Count == 0 ||
                ListY == null || ListY.Count == 0 ||
                ListZ == null || ListZ.Count == 0 ||
                ListDotSize == null || ListDotSize.Count == 0)
            {
                return;
            }

            _numericDigit = 1;
            CheckAllZros();

            var listDateTime = DictionaryDateTime[SymbolsManager.MainSymbol];

            // Trims every list to the shortest, so any index is valid in all four. For example,
            // counts of 10, 9, 12 and 9 are all cut to 9.
            var smallestCount = Math.Min(Math.Min(ListX.Count, ListZ.Count), Math.Min(ListY.Count, ListDotSize.Count));
            if (ListX.Count - smallestCount > 0)
            {
                ListX.RemoveRange(smallestCount, ListX.Count - smallestCount);
            }
            if (ListY.Count - smallestCount > 0)
            {
                ListY.RemoveRange(smallestCount, ListY.Count - smallestCount);
            }
            if (ListZ.Count - smallestCount > 0)
            {
                ListZ.RemoveRange(smallestCount, ListZ.Count - smallestCount);
            }
            if (ListDotSize.Count - smallestCount > 0)
            {
                ListDotSize.RemoveRange(smallestCount, ListDotSize.Count - smallestCount);
            }


            // These per-index values become the point sizes, indexed like the lists.
            var listNumberMath = GetListDotSizeMath(ListDotSize, false, true);
            _lightningChart.BeginUpdate();
            _lightningChart.ActiveView = ActiveView.View3D;
            var view3D = (View3D)(_lightningChart.View3D);

            // Removing the handler before adding it keeps a single subscription when AddData3D
            // runs repeatedly.
            _lightningChart.MouseMove -= _lightningChart_MouseMove;
            _lightningChart.MouseMove += _lightningChart_MouseMove;


            UpdateNumberColors();

            // Two series carry the same points: a line-only series colored by GetTrueColor's first
            // color, and a points-only series colored by its second.
            _lineSeries3DLine = new PointLineSeries3D(view3D, Axis3DBinding.Primary, Axis3DBinding.Primary, Axis3DBinding.Primary);
            _lineSeries3DLine.IndividualPointColors = true;
            _lineSeries3DLine.IndividualPointSizes = true;
            _lineSeries3DLine.LineVisible = true;
            ((UserInteractiveObject)(_lineSeries3DLine)).AllowUserInteraction = true;
            _lineSeries3DLine.PointsVisible = false;
            _lineSeries3DLine.PointStyle.Shape3D = PointShape3D.Sphere;
            _lineSeries3DLine.PointStyle.Size3D.SetValues(3, 3, 3);
            _lineSeries3DLine.MultiColorLine = true;
            _lineSeries3DLine.LineStyle.LineOptimization = LineOptimization.Quality;
            _lineSeries3DLine.LineStyle.Width = 0.1;

            _lineSeries3DPoints = new PointLineSeries3D(view3D, Axis3DBinding.Primary, Axis3DBinding.Primary, Axis3DBinding.Primary);
            _lineSeries3DPoints.IndividualPointColors = true;
            _lineSeries3DPoints.IndividualPointSizes = true;
            _lineSeries3DPoints.LineVisible = false;
            ((UserInteractiveObject)(_lineSeries3DPoints)).AllowUserInteraction = true;
            _lineSeries3DPoints.PointsVisible = true;
            _lineSeries3DPoints.PointStyle.Shape3D = PointShape3D.Sphere;
            _lineSeries3DPoints.PointStyle.Size3D.SetValues(3, 3, 3);
            _lineSeries3DPoints.MultiColorLine = true;
            _lineSeries3DPoints.LineStyle.LineOptimization = LineOptimization.Quality;
            _lineSeries3DPoints.LineStyle.Width = 0.1;


            // The surface mesh gets its Y-based coloring from the palette built out of
            // _numberColors.
            _mesh = new SurfaceMeshSeries3D(_lightningChart.View3D, Axis3DBinding.Primary, Axis3DBinding.Primary, Axis3DBinding.Primary);
            _mesh.WireframeType = SurfaceWireframeType3D.WireframeSourcePointColored;
            _mesh.InitialValue = 30;
            _mesh.FadeAway = 0;
            _mesh.DrawWireframeThrough = true;
            _mesh.Fill = SurfaceFillStyle.PalettedByY;
            _mesh.ContourPalette = CreatePalette(_mesh);



            // The window starts as all the trimmed data, and ChangeMinMaxI may narrow it using the
            // main symbol's dates.
            _minI = 0;
            _maxI = smallestCount;
            ChangeMinMaxI(listDateTime);
            // A _minI of -1 means no date falls in the window, so no point is added.
            if (_minI == -1)
                _minI = _maxI;

            // A surface needs at least two columns, so a window of 0 or 1 is widened to 2.
            _maxMinusMin = _maxI - _minI;
            if (_maxMinusMin <= 1)
            {
                _maxMinusMin = 2;
            }

            #region surface
            _mesh.SetSize(_maxMinusMin, 100);

            // The grid is sized and ranged like the mesh but is not added to the chart here. Its
            // node X and Z positions are copied into the mesh below.
            _grid = new SurfaceGridSeries3D(_lightningChart.View3D, Axis3DBinding.Primary, Axis3DBinding.Primary, Axis3DBinding.Primary);
            _grid.RangeMinX = 0;
            _grid.RangeMaxX = _maxMinusMin;
            _grid.RangeMinZ = 0;
            _grid.RangeMaxZ = 100;
            _grid.WireframeType = SurfaceWireframeType3D.Wireframe;
            _grid.InitialValue = 30;
            _grid.FadeAway = 0;
            _grid.DrawWireframeThrough = true;
            _grid.Fill = SurfaceFillStyle.PalettedByY;
            _grid.ContourPalette = CreatePalette(_grid);
            _grid.SetSize(_maxMinusMin, 100);

            #endregion

            #region line series and surface
            // Adds one point per index in the window to each series, then invalidates both so they
            // redraw.
            for (int i = _minI; i < _maxI; i++)
            {
                var (trueColor, falseColor) = GetTrueColor(i, true);
                SeriesPoint3D LinePoint = new SeriesPoint3D(
                    ListX[i],
                    ListY[i],
                    ListZ[i],
                    trueColor,
                    (float)listNumberMath[i]);
                SeriesPoint3D PointsPoint = new SeriesPoint3D(
                    ListX[i],
                    ListY[i],
                    ListZ[i],
                    falseColor,
                    (float)listNumberMath[i]);
                _lineSeries3DLine.AddPoints(new SeriesPoint3D[] { LinePoint }, true);
                _lineSeries3DPoints.AddPoints(new SeriesPoint3D[] { PointsPoint }, true);
            }

            _lineSeries3DLine.InvalidateData();
            _lineSeries3DPoints.InvalidateData();

            #endregion
            // Uses the same one-step move back as UpdatePrimary3DSurface, but without the index >
            // 0 guard.
            int index = _minI;
            if (_minI == ListX.Count - 1)
            {
                index--;
            }
            // Each mesh column x takes the selected list's value at x + index, shared by all 100 Z
            // rows, so the surface is the curve stretched along Z. An out-of-range read lands in
            // the empty catch and skips both InvalidateData calls. For example, a single data
            // point gives index -1.
            try
            {
                for (int z = 0; z < _mesh.SizeZ; z++)
                {
                    for (int x = 0; x < _mesh.SizeX; x++)
                    {
                        _mesh.Data[x, z].X = _grid.Data[x, z].X;
                        _mesh.Data[x, z].Z = _grid.Data[x, z].Z;
                        _mesh.Data[x, z].Y = _grid.Data[x, z].Y = ColorScheme.ColorObject == "X" ? ListX[x + index] : ColorScheme.ColorObject == "Y" ? ListY[x + index] : ColorScheme.ColorObject == "Z" ? ListZ[x + index] : ListDotSize[x + index];
                        _mesh.Data[x, z].Value = ColorScheme.ColorObject == "X" ? ListX[x + index] : ColorScheme.ColorObject == "Y" ? ListY[x + index] : ColorScheme.ColorObject == "Z" ? ListZ[x + index] : ListDotSize[x + index];
                    }
                }
                _mesh.InvalidateData();
                _grid.InvalidateData();
            }
            catch (Exception)
            {
            }
            // Replaces the series from any previous call with the line, points and mesh series.
            // The grid is not added.
            _lightningChart.View3D.PointLineSeries3D.Clear();
            _lightningChart.View3D.SurfaceMeshSeries3D.Clear();
            _lightningChart.View3D.PointLineSeries3D.Add(_lineSeries3DLine);
            _lightningChart.View3D.PointLineSeries3D.Add(_lineSeries3DPoints);
            _lightningChart.View3D.SurfaceMeshSeries3D.Add(_mesh);

            // ShowPoints3D picks the mode. The other mode's series stay in the chart but are
            // hidden.
            if (ShowPoints3D)
            {
                _mesh.Visible = false;
                UpdatePrimary3D();
            }
            else
            {
                _lineSeries3DLine.Visible = false;
                _lineSeries3DPoints.Visible = false;
                UpdatePrimary3DSurface();
                // Tilts the camera for the surface view.
                _lightningChart.View3D.Camera.RotationX = 38;
            }

            #region annotation
            // A single hidden, non-interactive callout in screen coordinates replaces any earlier
            // annotations.
            Annotation3D annotation3D = new Annotation3D(view3D,
                    Axis3DBinding.Primary,
                    Axis3DBinding.Primary,
                    Axis3DBinding.Primary);

            annotation3D.TargetCoordinateSystem = AnnotationTargetCoordinates.ScreenCoordinates;
            annotation3D.LocationCoordinateSystem = CoordinateSystem.RelativeCoordinatesToTarget;
            annotation3D.Visible = false;
            annotation3D.AllowUserInteraction = false;
            annotation3D.Style = AnnotationStyle.RoundedCallout;
            annotation3D.Shadow.Visible = false;
            _lightningChart.View3D.Annotations.Clear();
            _lightningChart.View3D.Annotations.Add(annotation3D);
            #endregion


            // The chart redraws once, after every series, axis and annotation is in place.
            _lightningChart.EndUpdate();
        }

    }
}
