using System;

namespace M4
{
    /// <summary>
    /// A call-out: a text pointing at a bar.
    /// </summary>
    [Serializable]
    public class CallOutPropsSelection : LevelLinePropsSelection, ITextContainer
    {
        public string Text { get; set; }
    }
}
