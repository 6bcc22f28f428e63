/*
 * Describes one named, colored line of DataPoints and whether it is shown.
 */
using System.Linq;
using System.Collections.Generic;
using System.Drawing;


namespace CustomUi.JALVANEX.Helpers
{
    public class SeriesData
    {
        public string Name { get; set; }
        public Color LineColor { get; set; }
        public bool IsVisible { get; set; }
        public List<DataPoint> Data { get; set; }

        public SeriesData(string name, Color color, List<DataPoint> data)
        {
            // A series starts hidden when its list is empty, and a null list throws here.
            IsVisible = data.Count > 0;
            LineColor = color;
            Name = name;
            Data = data;
        }

        public SeriesData Clone()
        {
            var dataCopy = Data.Select(x => x.Clone()).ToList();
            // Clones every point, so changes to the copy's data leave this series untouched;
            // IsVisible is copied rather than recomputed from the count.
            return new SeriesData(Name, LineColor, dataCopy) { IsVisible = IsVisible };
        }
    }
}
