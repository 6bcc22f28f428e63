using System;

namespace M4
{
    /// <summary>
    /// Context which holds all neccessary info to save and load a DataGridViewColumn
    /// </summary>
    [Serializable]
    public class DataGridViewColumnContext
    {
        /// <summary>
        /// Constructor which initializes all needed properties with parameters passed
        /// </summary>
        /// <param name="isDataFeedAdditional">is Column additional to DataFeed Source (some fields use datafeed source some not)</param>
        /// <param name="displayIndex"> order of the column appearance on screen</param>
        /// <param name="headerText">full header text (not Name)</param>
        /// <param name="visible">is column visible on screen</param>
        /// <param name="width">width of the column</param>
        /// <param name="name">column's unique index in order to better identify it</param>
        public DataGridViewColumnContext(bool isDataFeedAdditional, int displayIndex, string headerText, bool visible, int width, string name)
        {
            // Plain value holder; no range checks, so a negative width or display index is kept as
            // given.
            IsDataFeedAdditional = isDataFeedAdditional;
            DisplayIndex = displayIndex;
            HeaderText = headerText;
            Visible = visible;
            Width = width;
            // Name, not HeaderText, is what identifies the column when it is restored; the header
            // text can repeat.
            Name = name;
        }

        public int DisplayIndex { get; set; }
        public string HeaderText { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
        public bool IsDataFeedAdditional { get; set; }
    }
}
