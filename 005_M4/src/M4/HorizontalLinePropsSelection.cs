using System;
using STOCKCHARTXLib;

namespace M4
{
    /// <summary>
    /// A horizontal line: its price, or its place as a percentage of the price range, and where
    /// its value is shown.
    /// </summary>
    [Serializable]
    public class HorizontalLinePropsSelection : LevelLinePropsSelection
    {
        public bool ShowValue { get; set; }
        public double Value { get; set; }
        public double Percentage { get; set; }
        public LineStudyTextPositionType Position { get; set; }
    }
}
