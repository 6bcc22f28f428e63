/*
 * Exercises two WinForms controls through their public surface and their rendered output.
 * RelativeRotationGraph is filled with weekly points inside a date window and then either drawn to
 * a bitmap or zoomed. M4Component is watched while it loads inside a parent panel. Every control
 * and bitmap is disposed by its using block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CustomUi.Components;
using CustomUi.JALVANEX;
using CustomUi.JALVANEX.Helpers;
using Telerik.WinControls.UI;
using Xunit;

namespace M4.Tests
{
    public class CustomUiTests
    {
        [Fact]
        public void RotationGraphDrawsEachSeriesInItsColour()
        {
            using (var graph = new RelativeRotationGraph { Size = new Size(400, 300) })
            using (var bmp = new Bitmap(400, 300))
            {
                var points = new List<DataPoint>();
                // Five points a week apart, at days 0 to 28, all inside the window set below. Per
                // step the first value rises by 0.5 and the second falls by 0.3, for example 99
                // then 99.5, and 100 then 99.7.
                for (int i = 0; i < 5; i++) points.Add(new DataPoint(new DateTime(2024, 1, 1).AddDays(7 * i), 99 + i * 0.5f, 100 - i * 0.3f));
                graph.StartDate = new DateTime(2024, 1, 1);
                graph.EndDate = new DateTime(2024, 2, 1);
                graph.AddSeries(new[] { new SeriesData("MSFT", Color.FromArgb(0, 0, 255), points) { IsVisible = true } });
                graph.DrawToBitmap(bmp, new Rectangle(0, 0, 400, 300));

                // Scans every pixel for the exact series colour, and the early stop in both loops
                // ends the scan at the first match.
                bool found = false;
                for (int x = 0; x < bmp.Width && !found; x++)
                    for (int y = 0; y < bmp.Height && !found; y++)
                        found = bmp.GetPixel(x, y).ToArgb() == Color.FromArgb(0, 0, 255).ToArgb();
                Assert.True(found);
            }
        }

        [Fact]
        public void ComponentWaitsBehindABarUntilLoaded()
        {
            using (var parent = new Panel())
            using (var component = new M4Component())
            {
                var other = new Label();
                parent.Controls.Add(other);
                int loaded = 0;
                component.OnLoaded += c => loaded++;

                // Between InitComponent and OnComponentLoaded, the parent's other controls are
                // hidden and a waiting bar is added to the parent.
                component.InitComponent(parent);
                Assert.False(other.Visible);
                Assert.Contains(parent.Controls.Cast<Control>(), c => c is RadWaitingBar);

                // The second call checks that OnLoaded fires only once. Afterwards the bar is gone
                // and the component itself sits in the parent.
                component.OnComponentLoaded();
                component.OnComponentLoaded();
                Assert.Equal(1, loaded);
                Assert.DoesNotContain(parent.Controls.Cast<Control>(), c => c is RadWaitingBar);
                Assert.True(parent.Controls.Contains(component));
            }
        }

        [Fact]
        public void ZoomToCenterIgnoresASeriesWithNoPointsInRange()
        {
            List<DataPoint> Points(DateTime start) => Enumerable.Range(0, 5).Select(i => new DataPoint(start.AddDays(7 * i), 99 + i * 0.5f, 100 - i * 0.3f)).ToList();
            using (var alone = new RelativeRotationGraph { Size = new Size(400, 300) })
            using (var both = new RelativeRotationGraph { Size = new Size(400, 300) })
            {
                foreach (var graph in new[] { alone, both })
                {
                    graph.StartDate = new DateTime(2024, 1, 1);
                    graph.EndDate = new DateTime(2024, 2, 1);
                    graph.AddSeries(new[] { new SeriesData("MSFT", Color.Blue, Points(new DateTime(2024, 1, 1))) { IsVisible = true } });
                }
                // Same shape of points, but starting a year earlier, so none of them falls in the
                // window. Equal scales on both graphs show that zooming left this series out.
                both.AddSeries(new[] { new SeriesData("AAPL", Color.Red, Points(new DateTime(2023, 1, 1))) { IsVisible = true } });

                alone.ZoomToCenter(true);
                both.ZoomToCenter(true);

                Assert.Equal(alone.XScale, both.XScale);
                Assert.Equal(alone.YScale, both.YScale);
            }
        }
    }
}
