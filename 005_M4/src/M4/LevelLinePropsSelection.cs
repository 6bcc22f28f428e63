using System;

namespace M4
{
    /// <summary>
    /// A drawn line with a text: the font of its text, and whether the settings go to every line
    /// of the object.
    /// </summary>
    [Serializable]
    public class LevelLinePropsSelection : LinePropsSelection
    {
        public string Font { get; set; }
        public int FontSize { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool UseForAllLines { get; set; }
    }
}
