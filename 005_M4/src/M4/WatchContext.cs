using CommonObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace M4
{
    /// <summary>
    /// Watch Context which holds all neccessary info to save and load a watch from Disk
    /// </summary>
    [Serializable]
    public class WatchContext
    {
        /// <summary>
        /// the initial list of stocks which need to be reloaded on load
        /// </summary>
        public List<Tuple<ManagerSymbol, string>> Symbols;
        /// <summary>
        /// list of column configurations.
        /// </summary>
        public List<DataGridViewColumnContext> Columns = new List<DataGridViewColumnContext>();
        /// <summary>
        /// theme color of the watch.
        /// </summary>
        public Color Color;

        /// <summary>
        /// Unique index of the column
        /// </summary>
        public Dictionary<string, DataColumnSelection> DataColumnSelections;
        /// <summary>
        /// Does this portfolio watch contain ixretia
        /// </summary>
        public bool IsIxreTia;

        /// <summary>
        /// Unique name of the watch, copied at save time.
        /// </summary>
        public string UniqueName;

        /// <summary>
        /// Saved FeedKey of a chart if chart is part of a portfolio module. This information is neccessary to set again feedkey to a portfolio. 
        /// Remember we have currently 4 types of data feeds
        /// </summary>
        public string FeedKey;

        /// <summary>
        /// Grid style captured from the watch so its look is restored on load.
        /// </summary>
        public GridStyle GridStyle;

        /// <summary>
        /// Constructor with initialization of all properties
        /// </summary>
        /// <param name="watch"></param>
        public WatchContext(ctlWatch watch)
        {
            // Symbols, DataColumnSelections and the like are stored as returned and not copied
            // here, so they are shared with the live watch until serialized.
            Symbols = watch.GetRecordsSymbols();
            Color = watch.LinkColor;
            DataColumnSelections = watch.DataColumnSelections;
            IsIxreTia = watch.IsIxreTia;
            UniqueName = watch.UniqueName;
            FeedKey = watch.SelectedFeedKey;
            GridStyle = watch.GetGridStyle();

            foreach (Telerik.WinControls.UI.GridViewDataColumn column in watch.Columns)
            {
                // column.Index is the position in the columns collection and is stored as
                // DisplayIndex. A column counts as feed-additional only when its Name appears in
                // DataFeedAdditionalFields.
                DataGridViewColumnContext col = new DataGridViewColumnContext(watch.DataFeedAdditionalFields.Contains(column.Name), column.Index, column.HeaderText, column.IsVisible, column.Width, column.Name);
                Columns.Add(col);
            }
            
        }
    }
}
