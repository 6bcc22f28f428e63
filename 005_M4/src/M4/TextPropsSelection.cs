using System;

namespace M4
{
    /// <summary>
    /// A text drawn on the chart.
    /// </summary>
    [Serializable]
    public class TextPropsSelection : LevelLinePropsSelection, ITextContainer
    {
        public string Text { get; set; }
    }
}
