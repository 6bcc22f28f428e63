/*
 * Builds and refreshes a 3D chart with one point-line pair, one value-coloured surface mesh and
 * one hidden grid per symbol. AddMultiData3D rebuilds everything, and UpdateData3D appends or
 * overwrites only the newest sample. The two share state through ListX, ListY, ListZ and
 * ListDotSize, and through _lineSeries3DLine, _lineSeries3DPoints, _mesh and _grid. AddMultiData3D
 * leaves all of these holding the last symbol that passed its first two filters, so UpdateData3D
 * edits that symbol. Both methods wrap their changes in BeginUpdate and EndUpdate so the chart
 * redraws once.
 */
using M4.M4Components.Chart.Base;
using M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using M4.M4Components.Chart.ChartComponent.MultiSymbol;
using LightningChartLib.WinForms.Charting;
using LightningChartLib.WinForms.Charting.Axes;
using LightningChartLib.WinForms.Charting.Series3D;
using LightningChartLib.WinForms.Charting.Views.View3D;
using LightningChartLib.WinForms.Charting.Titles;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Telerik.WinControls;
using Color = System.Drawing.Color;
using LightningChartLib.WinForms.Charting.Annotations;

namespace M4.M4Components.Chart.ChartComponent.Base
{
    public partial class LightningChartHelper : ILightningChartUIHelper
    {
        /// <summary>
        /// When isNew is true a sample is appended to the lists and both series; otherwise the last
        /// sample is overwritten in place. An overwrite changes a point's position and colour but
        /// not its size, which is set only on append.
        /// </summary>
        public void UpdateData3D(bool isNew)
        {
            var valueX = ValueX;
            var valueY = ValueY;
            var valueZ = ValueZ;
            var valueDotSize = ValueDotSize;

            var dates = DictionaryDateTime[SymbolsManager.MainSymbol];

            _lightningChart.BeginUpdate();

            UpdateNumberColors();
            if (isNew)
            {
                ListX.Add(valueX);
                ListY.Add(valueY);
                ListZ.Add(ValueZ);
                ListDotSize.Add(valueDotSize);

                // A _maxDate of DateTime.MinValue means no upper date limit, so every new sample
                // is drawn. With a limit, a sample dated at or before it widens the window by one
                // (_maxI++), and a later sample is stored in the lists but not drawn.
                bool updatePoints3D = true;
                if (_maxDate != DateTime.MinValue)
                {
                    if (Dates[Dates.Count - 1] <= _maxDate)
                        _maxI++;
                    else
                        updatePoints3D = false;
                }

                if (updatePoints3D)
                {
                    // GetTrueColor returns a pair: Item1 colours the line series and Item2 the
                    // sphere series, the same split AddMultiData3D uses.
                    var colorTuple = GetTrueColor(-1, false);
                    _lineSeries3DLine.AddPoints(new SeriesPoint3D[] { new SeriesPoint3D(valueX, valueY, valueZ, colorTuple.Item1, (float)valueDotSize) }, true);
                    _lineSeries3DPoints.AddPoints(new SeriesPoint3D[] { new SeriesPoint3D(valueX, valueY, valueZ, colorTuple.Item2, (float)valueDotSize) }, true);

                    // UpdatePrimary3D runs after an append only in point mode. In surface mode the
                    // mesh is not extended by this method at all.
                    if (ShowPoints3D)
                        UpdatePrimary3D();
                }
            }
            else
            {
                ListX[ListX.Count - 1] = valueX;
                ListY[ListY.Count - 1] = valueY;
                ListZ[ListZ.Count - 1] = ValueZ;
                ListDotSize[ListDotSize.Count - 1] = valueDotSize;
                // This is the same date rule as the append branch, but _maxI does not move. The
                // last drawn point is rewritten only when the newest sample lies inside the
                // window.
                if (_maxDate == DateTime.MinValue || Dates[Dates.Count - 1] <= _maxDate)
                {
                    var colorTuple = GetTrueColor(-1, false);
                    // The series' last point is taken to be the newest sample, so its X, Y, Z and
                    // colour are replaced in both series.
                    _lineSeries3DLine.Points[_lineSeries3DLine.PointCount - 1].X = valueX;
                    _lineSeries3DLine.Points[_lineSeries3DLine.PointCount - 1].Y = valueY;
                    _lineSeries3DLine.Points[_lineSeries3DLine.PointCount - 1].Z = valueZ;
                    _lineSeries3DLine.Points[_lineSeries3DLine.PointCount - 1].Color = colorTuple.Item1;

                    _lineSeries3DPoints.Points[_lineSeries3DPoints.PointCount - 1].X = valueX;
                    _lineSeries3DPoints.Points[_lineSeries3DPoints.PointCount - 1].Y = valueY;
                    _lineSeries3DPoints.Points[_lineSeries3DPoints.PointCount - 1].Z = valueZ;
                    _lineSeries3DPoints.Points[_lineSeries3DPoints.PointCount - 1].Color = colorTuple.Item2;
                }
            }

            // GetListDotSizeMath runs over the whole ListDotSize after each append or overwrite,
            // before the series are invalidated.
            GetListDotSizeMath(ListDotSize, true, true);

            _lineSeries3DLine.InvalidateData();
            _lineSeries3DPoints.InvalidateData();

            _lightningChart.EndUpdate();
        }

        /// <summary>
        /// Rebuilds the whole 3D view under _lightningChartLock, one set of series per symbol in
        /// DictionaryValueX. A symbol gets no series added if its X list is empty, if
        /// ShowingOnlyMainSymbol is set and it is not the main symbol, or if ChangeMinMaxI sets
        /// _minI to -1 for it.
        /// </summary>
        public void AddMultiData3D()
        {
            // The bounds start at the opposite extremes so the first symbol's Min and Max always
            // replace them. They end up spanning every symbol that passes the first two filters,
            // including any later skipped because _minI is -1.
            _numericDigit = 1;
            _minX = double.MaxValue;
            _minY = double.MaxValue;
            _minZ = double.MaxValue;
            _maxX = double.MinValue;
            _maxY = double.MinValue;
            _maxZ = double.MinValue;

            lock (_lightningChartLock)
            {
                // Clearing all three series collections first keeps repeated rebuilds from
                // stacking old series.
                _lightningChart.View3D.PointLineSeries3D.Clear();
                _lightningChart.View3D.SurfaceMeshSeries3D.Clear();
                _lightningChart.View3D.SurfaceGridSeries3D.Clear();

                _lightningChart.BeginUpdate();

                _lightningChart.ActiveView = ActiveView.View3D;

                View3D view3D = _lightningChart.View3D;

                // Removing the handler before adding it keeps exactly one MouseMove subscription
                // however often the view is rebuilt.
                _lightningChart.MouseMove -= _lightningChart_MouseMove;
                _lightningChart.MouseMove += _lightningChart_MouseMove;

                foreach (var symbol in DictionaryValueX.Keys)
                {
                    if (DictionaryValueX[symbol].List.Count == 0) continue;
                    if (ShowingOnlyMainSymbol && symbol != SymbolsManager.MainSymbol) continue;

                    // The shared list fields are pointed at this symbol's lists. After the loop
                    // they stay on the last symbol that got this far, which is the data
                    // UpdateData3D later appends to.
                    ListX = DictionaryValueX[symbol].List;
                    ListY = DictionaryValueY[symbol].List;
                    ListZ = DictionaryValueZ[symbol].List;
                    ListDotSize = DictionaryDotSize[symbol].List;

                    // Bounds are taken over each list in full, before the trimming below.
                    if (ListX.Min() < _minX) _minX = ListX.Min();
                    if (ListY.Min() < _minY) _minY = ListY.Min();
                    if (ListZ.Min() < _minZ) _minZ = ListZ.Min();
                    if (ListX.Max() > _maxX) _maxX = ListX.Max();
                    if (ListY.Max() > _maxY) _maxY = ListY.Max();
                    if (ListZ.Max() > _maxZ) _maxZ = ListZ.Max();

                    // The four lists are cut to their shortest length so every index has an X, a
                    // Y, a Z and a size. For example, X, Y and sizes with 12 items and Z with 11
                    // give size 11, and the last item of the other three lists is removed.
                    int size = Math.Min(Math.Min(ListX.Count, ListZ.Count), Math.Min(ListY.Count, ListDotSize.Count));
                    if (ListX.Count - size > 0) ListX.RemoveRange(size, ListX.Count - size);
                    if (ListY.Count - size > 0) ListY.RemoveRange(size, ListY.Count - size);
                    if (ListZ.Count - size > 0) ListZ.RemoveRange(size, ListZ.Count - size);
                    if (ListDotSize.Count - size > 0) ListDotSize.RemoveRange(size, ListDotSize.Count - size);

                    // colorPointMath is indexed with the same i as the lists in the point loop
                    // below and supplies each point's size.
                    var colorPointMath = GetListDotSizeMath(ListDotSize, false, true);
                    UpdateNumberColors();

                    // There is this constructor that uses View3D instance as an input: PointLineSeries3D(LightningChartLib.WinForms.Charting.Views.View3D.View3D view, Axis3DBinding xAxisBinding, Axis3DBinding yAxisBinding, Axis3DBinding zAxisBinding)
                    _lineSeries3DLine = new PointLineSeries3D(view3D, Axis3DBinding.Primary, Axis3DBinding.Primary, Axis3DBinding.Primary);
                    // Both point-line series get the same points. This one draws only the
                    // multicoloured connecting line, and the next draws only spheres, so each can
                    // take its own colour from GetTrueColor's pair.
                    _lineSeries3DLine.IndividualPointColors = true;
                    _lineSeries3DLine.IndividualPointSizes = true;
                    _lineSeries3DLine.LineVisible = true;
                    _lineSeries3DLine.AllowUserInteraction = true;
                    _lineSeries3DLine.PointsVisible = false;
                    _lineSeries3DLine.PointStyle.Shape3D = PointShape3D.Sphere;
                    _lineSeries3DLine.PointStyle.Size3D.SetValues(3.0, 3.0, 3.0);
                    _lineSeries3DLine.MultiColorLine = true;
                    _lineSeries3DLine.LineStyle.LineOptimization = LineOptimization.NormalWithShapes;
                    _lineSeries3DLine.LineStyle.Width = 0.1;
                    _lineSeries3DLine.Title.Text = symbol;

                    _lineSeries3DPoints = new PointLineSeries3D(view3D, Axis3DBinding.Primary, Axis3DBinding.Primary, Axis3DBinding.Primary);
                    _lineSeries3DPoints.IndividualPointColors = true;
                    _lineSeries3DPoints.IndividualPointSizes = true;
                    _lineSeries3DPoints.LineVisible = false;
                    _lineSeries3DPoints.AllowUserInteraction = true;
                    _lineSeries3DPoints.PointsVisible = true;
                    _lineSeries3DPoints.PointStyle.Shape3D = PointShape3D.Sphere;
                    _lineSeries3DPoints.PointStyle.Size3D.SetValues(3.0, 3.0, 3.0);
                    _lineSeries3DPoints.MultiColorLine = true;
                    _lineSeries3DPoints.LineStyle.LineOptimization = LineOptimization.NormalWithShapes;
                    _lineSeries3DPoints.LineStyle.Width = 0.1;
                    _lineSeries3DPoints.Title.Text = symbol;

                    // The mesh is the surface-mode display, and its palette colours the surface by
                    // each data point's Value.
                    _mesh = new SurfaceMeshSeries3D(_lightningChart.View3D, Axis3DBinding.Primary, Axis3DBinding.Primary, Axis3DBinding.Primary);
                    _mesh.WireframeType = SurfaceWireframeType3D.WireframeSourcePointColored;
                    _mesh.InitialValue = 30;
                    _mesh.FadeAway = 0;
                    _mesh.DrawWireframeThrough = true;
                    _mesh.Fill = SurfaceFillStyle.PalettedByValue;
                    _mesh.ContourPalette = CreatePalette(_mesh);

                    // _minI and _maxI bound the half-open window [_minI, _maxI) that gets drawn.
                    // They start as the whole list, and ChangeMinMaxI narrows them from the
                    // symbol's dates. If _minI comes back as -1 the symbol is skipped, but the
                    // series already built for it stay in the shared fields.
                    _minI = 0;

                    _maxI = ListX.Count;
                    var dates = SymbolsManager.GetDate(symbol);
                    ChangeMinMaxI(dates);

                    if (_minI == -1)
                    {
                        continue;
                    }
                    // With ShowingOnlyLastData set and no start date, only the newest point is
                    // kept, so the window becomes [Count - 1, _maxI).
                    if (ShowingOnlyLastData && _minDate == DateTime.MinValue)
                    {
                        _minI = ListX.Count() - 1;
                    }

                    _maxMinusMin = _maxI - _minI;

                    // A surface needs at least two columns, so a window of zero or one point is
                    // widened to 2. This is why columnOffset can step back above.
                    if (_maxMinusMin <= 1) _maxMinusMin = 2;
                    // Mesh columns follow the window's points, and the rows are fixed at 100.
                    _mesh.SetSize(_maxMinusMin, 100);
                    _mesh.Title.Text = symbol;
                    _mesh.MouseClick += _mesh_MouseClick;

                    // The grid has the mesh's size, with an X range of 0 to _maxMinusMin and a Z
                    // range of 0 to 100. The mesh copies its X and Z from the grid's data.
                    _grid = new SurfaceGridSeries3D(_lightningChart.View3D, Axis3DBinding.Primary, Axis3DBinding.Primary, Axis3DBinding.Primary);
                    _grid.RangeMinX = 0;
                    _grid.RangeMaxX = _maxMinusMin;
                    _grid.RangeMinZ = 0;
                    _grid.RangeMaxZ = 100;
                    _grid.WireframeType = SurfaceWireframeType3D.Wireframe;
                    _grid.InitialValue = 30.0;
                    _grid.FadeAway = 0.0;
                    _grid.DrawWireframeThrough = true;
                    _grid.Fill = SurfaceFillStyle.PalettedByValue;
                    _grid.ContourPalette = CreatePalette(_grid);
                    _grid.SetSize(_maxMinusMin, 100);
                    _grid.Title.Text = symbol;
                    _grid.Visible = false; // It should not be visible, so as to not clutter the graph.
                    // Each point carries a tag made of the symbol and its date joined by a
                    // semicolon. For example, with _minI of 9 and _maxI of 10, only the point at
                    // index 9 is added.
                    for (int i = _minI; i < _maxI; i++)
                    {
                        var colorTuple = GetTrueColor(i, true);

                        _lineSeries3DLine.AddPoints(
                            new SeriesPoint3D[] { new SeriesPoint3D(ListX[i], ListY[i], ListZ[i], colorTuple.Item1, (float)colorPointMath[i], $"{symbol};{dates[i]}") }, true);

                        _lineSeries3DPoints.AddPoints(
                            new SeriesPoint3D[] { new SeriesPoint3D(ListX[i], ListY[i], ListZ[i], colorTuple.Item2, (float)colorPointMath[i], $"{symbol};{dates[i]}") }, true);
                    }

                    _lineSeries3DLine.InvalidateData();
                    _lineSeries3DPoints.InvalidateData();

                    var columnOffset = _minI;
                    // When the window starts at the last point, the mesh still has two columns, so
                    // columnOffset steps back one to keep j + columnOffset inside the lists. For example, with 10
                    // points, _minI is 9 and the size is forced to 2, so columnOffset is 8 and columns read
                    // indices 8 and 9.
                    if (_minI == ListX.Count - 1) columnOffset--;
                    // Any exception while filling the surface is caught and dropped, so the series
                    // are still added below with whatever data was written.
                    try
                    {
                        // All 100 rows get the same value for a given column, so the surface is
                        // that column's profile stretched along Z.
                        for (int i = 0; i < _mesh.SizeZ; i++)
                            for (int j = 0; j < _mesh.SizeX; j++)
                            {
                                // Each mesh column j takes list index j + columnOffset. X and Z come from
                                // the hidden grid. Y and the palette Value both take whichever
                                // list ColorScheme.ColorObject names, and any name other than "X",
                                // "Y" or "Z" falls back to the dot sizes.
                                _mesh.Data[j, i].X = _grid.Data[j, i].X;
                                _mesh.Data[j, i].Z = _grid.Data[j, i].Z;
                                _mesh.Data[j, i].Y = _grid.Data[j, i].Y = ColorScheme.ColorObject == "X" ? ListX[j + columnOffset] : (ColorScheme.ColorObject == "Y" ? ListY[j + columnOffset] : (ColorScheme.ColorObject == "Z" ? ListZ[j + columnOffset] : ListDotSize[j + columnOffset]));
                                _mesh.Data[j, i].Value = ColorScheme.ColorObject == "X" ? ListX[j + columnOffset] : (ColorScheme.ColorObject == "Y" ? ListY[j + columnOffset] : (ColorScheme.ColorObject == "Z" ? ListZ[j + columnOffset] : ListDotSize[j + columnOffset]));
                            }

                        _mesh.InvalidateData();
                        _grid.InvalidateData();
                    }
                    catch (Exception)
                    {

                    }

                    // All four series are added whichever mode is active, and the visibility
                    // settings below choose what shows.
                    _lightningChart.View3D.PointLineSeries3D.Add(_lineSeries3DLine);
                    _lightningChart.View3D.PointLineSeries3D.Add(_lineSeries3DPoints);
                    _lightningChart.View3D.SurfaceMeshSeries3D.Add(_mesh);
                    _lightningChart.View3D.SurfaceGridSeries3D.Add(_grid);


                    UpdatePrimary3DSurfaceMulti();

                    // In point mode the mesh is hidden. In surface mode both point-line series are
                    // hidden and the camera is tilted to RotationX 38. The grid stays hidden in
                    // both modes.
                    if (ShowPoints3D)
                        _mesh.Visible = false;
                    else
                    {
                        _lineSeries3DLine.Visible = false;
                        _lineSeries3DPoints.Visible = false;
                        _lightningChart.View3D.Camera.RotationX = 38;
                    }
                }

                // A single hidden, non-interactive annotation is placed in screen coordinates.
                // Annotations is cleared first, so repeated rebuilds keep just one.
                var annotation = new Annotation3D(view3D, Axis3DBinding.Primary, Axis3DBinding.Primary, Axis3DBinding.Primary);
                annotation.TargetCoordinateSystem = AnnotationTargetCoordinates.ScreenCoordinates;
                annotation.LocationCoordinateSystem = CoordinateSystem.ScreenCoordinates;
                annotation.Visible = false;
                annotation.AllowUserInteraction = false;
                annotation.Style = AnnotationStyle.Rectangle;
                annotation.Shadow.Visible = false;
                _lightningChart.View3D.Annotations.Clear();
                _lightningChart.View3D.Annotations.Add(annotation);

                _lightningChart.EndUpdate();

                // This runs after EndUpdate but still inside the lock. Surface mode finishes with
                // GetPrimary3DSurfaceMulti, and point mode with UpdatePrimaryMulti3D.
                if (!ShowPoints3D)
                {
                    GetPrimary3DSurfaceMulti();
                }
                else
                {
                    UpdatePrimaryMulti3D();
                }
            }

        }

        /// <summary>
        /// Every mesh built in AddMultiData3D is hooked to this handler. A click shows the mesh
        /// title, which was set to its symbol.
        /// </summary>
        private void _mesh_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            RadMessageBox.Show((sender as SurfaceMeshSeries3D).Title.Text, "Info dialog", System.Windows.Forms.MessageBoxButtons.OK, RadMessageIcon.Info);
        }
    }
}
