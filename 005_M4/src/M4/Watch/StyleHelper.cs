/*
 * Resolves which style each watch-grid cell gets, using several layers. A RowInfoStyle on each
 * record holds an optional row-wide style plus per-column overrides. WatchStyleHelper adds a
 * grid-wide style, per-column styles and the styles kept on its group list, and falls back to
 * shared defaults for cells and groups. GetGridStyle captures rows by Symbol, together with the
 * grid, column and group styles, in a GridStyle, and SetGridStyle applies such a snapshot back, so
 * both must use the same keys. The static defaults are saved to a binary file in the documents
 * folder and loaded back from it, and templates are loaded from a second file whenever a helper is
 * constructed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using M4.Forms;
using M4.Forms.Styling;

namespace M4.Watch
{
    /// <summary>
    /// Serializable so a binary serializer can write a row style together with its column
    /// dictionary. The GridElementStyle values it holds must also be serializable for that to work.
    /// </summary>
    [Serializable]
    public class RowInfoStyle
    {
        #region public Properties

        public GridElementStyle Style { get; set; }

        /// <summary>
        /// True if either layer has content: a row-wide style, or at least one column entry. A
        /// column entry holding a null style still counts.
        /// </summary>
        public bool HasStyle => Style != null ||
                                (_columnStyle != null && _columnStyle.Count > 0);

        #endregion public Properties
        
        #region public Methods

        public GridElementStyle GetCellStyle(string columnName)
        {
            // TryGetValue leaves style null when the column has no entry. A null result therefore
            // means there is no per-cell override.
            _columnStyle.TryGetValue(columnName, out var style);
            return style;
        }

        public void UpdateCellStyle(string columnName, GridElementStyle newStyle)
        {
            // Blank names are ignored here and in RemoveCellStyle, so the dictionary never holds a
            // blank key.
            if (string.IsNullOrWhiteSpace(columnName)) return;
            _columnStyle[columnName] = newStyle;
        }

        public void RemoveCellStyle(string columnName)
        {
            if (string.IsNullOrWhiteSpace(columnName)) return;
            _columnStyle.Remove(columnName);
        }

        public void ClearStyles()
        {
            Style = null;
            _columnStyle.Clear();
        }

        /// <summary>
        /// Makes this row's styles match rowStyle's. Clearing first ensures that no earlier column
        /// override survives, and a null rowStyle leaves the row unstyled.
        /// </summary>
        public void SetStyle(RowInfoStyle rowStyle)
        {
            ClearStyles();

            if (rowStyle == null) return;

            Style = rowStyle.Style;

            var columnStyles = rowStyle._columnStyle;

            if (columnStyles == null || columnStyles.Count <= 0) return;

            foreach (var columnName in columnStyles.Keys)
            {
                var columnStyle = columnStyles[columnName];
                // Going through UpdateCellStyle drops blank keys, and the entries are placed in
                // this instance's own dictionary rather than the source's.
                UpdateCellStyle(columnName, columnStyle);
            }

        }

        #endregion

        #region private Properties

        private Dictionary<string, GridElementStyle> _columnStyle = new Dictionary<string, GridElementStyle>();

        #endregion
    }

    public class WatchStyleHelper
    {
        #region Static props
        /// <summary>
        /// Static initializers run in textual order, so these colours must stay above
        /// DefaultGroupTextProperties and the default styles that read them. If they were moved
        /// below, those styles would be built from Color.Empty.
        /// </summary>
        public static Color DefaultBorderColor = ColorTranslator.FromHtml("#333333");

        public static Color DefaultHeaderForeColor = ColorTranslator.FromHtml("#999999");

        public static Color DefaultTextForeColor = ColorTranslator.FromHtml("#FFFFFF");
        public static Color DefaultTextBackColor = ColorTranslator.FromHtml("#252526");

        public static Color DefaultGroupForeColor = ColorTranslator.FromHtml("#888888");
        public static Color DefaultGroupBackColor = ColorTranslator.FromHtml("#000000");

        private static TextProperties DefaultGroupTextProperties = new TextProperties(
            "Segoe UI", 12f, true, false, false, DefaultGroupForeColor, DefaultGroupBackColor);

        /// <summary>
        /// Built once when the class is initialised. SaveDefaultStyle and LoadWatchStyles can later
        /// replace these references.
        /// </summary>
        public static GridElementStyle DefaultCellStyle { get; private set; } = new GridElementStyle(GetDefaultTextProperties(false), GetDefaultBorderStyle());
        public static GridElementStyle DefaultGroupStyle { get; private set; } = new GridElementStyle(DefaultGroupTextProperties, GetDefaultBorderStyle());


        public const string WATCH_DEFAULT_CELL_STYLES_FILE = "WatchDefaultCellStyles.gstl";
        public const string WATCH_TEMPLATES_STYLES_FILE = "WatchCellTemapltesStyles.wtmpl";
        #endregion

        #region private Properties

        /// <summary>
        /// Copies the DefaultCellStyle reference at construction. A default loaded or saved later
        /// does not reach an existing helper until SetStyle or SetGridStyle replaces this field.
        /// </summary>
        private GridElementStyle _gridStyle = DefaultCellStyle;

        private Dictionary<string, GridElementStyle> _columnStyle { get; } = new Dictionary<string, GridElementStyle>();

        private readonly WatchGroupsList _groups;

        #endregion

        public WatchStyleHelper(WatchGroupsList groups)
        {
            _groups = groups;

            TemplatesManager = new GridCellTemplatesManager(
                new FileManager(Path.Combine(PathConstants.MyDocuments, WATCH_TEMPLATES_STYLES_FILE)));

            // The templates file is read once per helper, during construction.
            TemplatesManager.Load();
        }

        /// <summary>
        /// isLast swaps the fore colour to DefaultGroupBackColor. Every call shown passes false,
        /// which gives DefaultTextForeColor on DefaultTextBackColor.
        /// </summary>
        private static TextProperties GetDefaultTextProperties(bool isLast)
        {
            var foreColor = isLast ? DefaultGroupBackColor : DefaultTextForeColor;
            var backColor = DefaultTextBackColor;
            return new TextProperties("Segoe UI", 12f, true, false, false, foreColor, backColor);
        }

        private static BorderStyleSelection GetDefaultBorderStyle()
        {
            return new BorderStyleSelection()
            {
                DrawBorder = true,
                RightColor = WatchStyleHelper.DefaultBorderColor,
                LeftColor = WatchStyleHelper.DefaultBorderColor,
                BotColor = WatchStyleHelper.DefaultBorderColor,
                TopColor = WatchStyleHelper.DefaultBorderColor,
                RightWidth = 1,
                LeftWidth = 1,
                BotWidth = 1,
                TopWidth = 1
            };
        }

        public static GridElementStyle GetDefaultCellStyle()
        {
            return new GridElementStyle(GetDefaultTextProperties(false), GetDefaultBorderStyle());
        }

        /// <summary>
        /// The in-memory default is changed before writing. If the save throws, the new default
        /// still applies for this run, and the error goes only to the main form's output.
        /// </summary>
        public static void SaveDefaultStyle(GridElementStyle style, bool isGroup)
        {
            try
            {
                if (isGroup)
                {
                    DefaultGroupStyle = style;
                }
                else
                {
                    DefaultCellStyle = style;
                }

                SaveWatchStyles();
            }
            catch (Exception e)
            {
                frmMain.GInstance.WriteOutput(e);
            }
        }

        private static void SaveWatchStyles()
        {
            var dic = new Dictionary<string, GridElementStyle>();
            // The keys "group" and "cell" must match the ones LoadWatchStyles looks up.
            dic.Add("group", DefaultGroupStyle);
            dic.Add("cell", DefaultCellStyle);

            Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            // FileMode.Create truncates any existing file, so each save replaces both defaults
            // together.
            using (FileStream fileStream = new FileStream(Path.Combine(PathConstants.MyDocuments, WATCH_DEFAULT_CELL_STYLES_FILE), FileMode.Create, FileAccess.Write, FileShare.None))
            {
                binaryFormatter.Serialize(fileStream, dic);
            }
        }

        public static void LoadWatchStyles()
        {
            Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);
            // The search pattern is the exact file name, so this returns that file or null. With
            // no file, the defaults built at startup stay in place.
            var filePath = Directory.GetFiles(PathConstants.MyDocuments, WATCH_DEFAULT_CELL_STYLES_FILE).FirstOrDefault();
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            if (filePath != null)
            {
                try
                {
                    using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // The as-cast turns content of any other type into null, which is then
                        // ignored instead of raising an error.
                        var data = binaryFormatter.Deserialize(fileStream) as Dictionary<string, GridElementStyle>;

                        if (data != null)
                        {
                            // Each key is applied separately, so a file without a non-null "cell"
                            // entry updates only the group default.
                            if (data.ContainsKey("group") && data["group"] != null)
                            {
                                DefaultGroupStyle = data["group"];
                            }
                            if (data.ContainsKey("cell") && data["cell"] != null)
                            {
                                DefaultCellStyle = data["cell"];
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    frmMain.GInstance.WriteOutput(e);
                }                
            }
        }

        public GridElementStyle GetColumnStyle(string columnName)
        {
            _columnStyle.TryGetValue(columnName, out var style);
            return style;
        }

        public void UpdateColumnStyle(string columnName, GridElementStyle newStyle)
        {
            if (string.IsNullOrWhiteSpace(columnName)) return;
            _columnStyle[columnName] = newStyle;
        }

        public void RemoveColumnStyle(string columnName)
        {
            if (string.IsNullOrWhiteSpace(columnName)) return;
            _columnStyle.Remove(columnName);
        }

        public void ClearColumnStyles()
        {
            _columnStyle.Clear();
        }

        public GridCellTemplatesManager TemplatesManager { get; private set; }

        /// <summary>
        /// Resolution order is the record's per-cell style, then this helper's column style, then
        /// the row-wide style, then the grid style, then DefaultCellStyle. For example, a record
        /// with a row-wide style but no cell entry for "Last" still gets the helper's "Last" column
        /// style. record.RowStyle is used without a null check, so every record must have one.
        /// </summary>
        public GridElementStyle GetCellStyle(string columnName, DataGridRecord record)
        {
            var rowInfoStyle = record.RowStyle;
            var style = rowInfoStyle.GetCellStyle(columnName);

            if (style == null)
            {
                var columnStyle = GetColumnStyle(columnName);

                if (columnStyle != null)
                {
                    style = columnStyle;
                }

                else if (rowInfoStyle.Style != null)
                {
                    style = rowInfoStyle.Style;
                }
                else if (_gridStyle != null)
                {
                    style = _gridStyle;
                }
                else
                {
                    style = DefaultCellStyle;
                }
            }

            return style;
        }

        public void SetStyle(GridElementStyle style)
        {
            // Null is accepted, in which case GetCellStyle falls through to DefaultCellStyle.
            _gridStyle = style;
        }

        public GridStyle GetGridStyle(IList<DataGridRecord> records)
        {
            // A null list gives no snapshot at all. An empty list still gives one holding the
            // grid, column and group styles.
            if (records == null) return null;

            var rowStyles = new Dictionary<string, RowInfoStyle>();
            for (int index = 0; index < records.Count; index++)
            {
                var record = records[index];

                if (!string.IsNullOrWhiteSpace(record.Symbol) && record.RowStyle != null &&
                    record.RowStyle.HasStyle)
                {
                    // Rows are keyed by Symbol, so two styled records with the same symbol make
                    // Dictionary.Add throw. Rows without a style or with a blank symbol are left
                    // out, and they come back cleared when the snapshot is applied.
                    rowStyles.Add(record.Symbol, record.RowStyle);
                }
            }

            var groupStyles = new Dictionary<string, GridElementStyle>();

            for (var i = 0; i < _groups.Count; i++)
            {
                var group = _groups[i];

                if (group.Style != null)
                {
                    // Keyed by group name, so a duplicate name would also throw here.
                    groupStyles.Add(group.Name, group.Style);
                }
            }

            return new GridStyle(_gridStyle, rowStyles, _columnStyle, groupStyles);
        }

        public void SetGridStyle(GridStyle gridStyle, IList<DataGridRecord> records)
        {
            //Row styles

            if (records != null && records.Count > 0)
            {
                for (var index = 0; index < records.Count; index++)
                {
                    var record = records[index];

                    if (gridStyle?.RowStyles != null && record.Symbol != null && gridStyle.RowStyles.TryGetValue(record.Symbol, out var rowStyle))
                    {
                        // Only rows whose Symbol appears in the snapshot get a style. Every other
                        // row is cleared so that styles from the grid applied earlier do not
                        // linger.
                        record.RowStyle.SetStyle(rowStyle);
                    }
                    else
                    {
                        //Important
                        record.RowStyle.ClearStyles();
                    }
                }
            }

            //Grid style
            SetStyle(gridStyle?.Style);

            // Clearing before reapplying makes the column styles match the snapshot instead of
            // merging with the old ones.
            ClearColumnStyles();

            var groupStyles = gridStyle?.GroupStyles;
            if (groupStyles != null && groupStyles.Count > 0)
            {

                foreach (var groupKey in groupStyles.Keys)
                {
                    var groupName = groupKey;

                    //Update name if it's stored with the hash
                    if (WatchGroupInfo.TryParse(groupName, out var wgi))
                    {
                        // Stored keys may include a hash part. TryParse recovers the plain name
                        // that _groups is indexed by, and keys that do not parse are used as they
                        // are.
                        groupName = wgi.Name;
                    }

                    // Styles for groups not in the list are skipped. Groups missing from the
                    // snapshot keep their current style.
                    if (_groups.ContainsName(groupName))
                    {
                        _groups[groupName].Style = groupStyles[groupKey];
                    }
                }
            }

            //column style

            var columnStyles = gridStyle?.ColumnStyles;

            // Returning here leaves the column styles empty after the clear above.
            if (columnStyles == null || columnStyles.Count <= 0) return;

            foreach (var columnName in columnStyles.Keys)
            {
                var columnStyle = columnStyles[columnName];
                UpdateColumnStyle(columnName, columnStyle);
            }
        }

        public GridElementStyle GetGroupStyle(string groupName)
        {
            GridElementStyle style = null;
            // A blank name skips the lookup and gets DefaultGroupStyle.
            if (!string.IsNullOrWhiteSpace(groupName))
            {

                //Historical with hash, split and update
                if (groupName.Contains(WatchGroupComparer.GroupIdSplitChar))
                {
                    if (WatchGroupInfo.TryParse(groupName, out var groupInfo))
                        groupName = groupInfo.Name;
                }

                var group = _groups[groupName];
                // A missing group, or a group without a style, falls back to DefaultGroupStyle in
                // the return below.
                style = group?.Style;
            }
            return style ?? DefaultGroupStyle;
        }

        public void SetGroupStyle(string groupName, GridElementStyle groupStyle, bool applyToAll)
        {
            // With applyToAll, every group is styled and groupName is ignored. Otherwise only the
            // named group changes, and a blank name then changes nothing.
            WatchGroupsList groups = null;
            if (applyToAll)
            {
                groups = _groups;
            }
            else if (!string.IsNullOrWhiteSpace(groupName))
            {
                
                //Historical with hash, split and update
                if (groupName.Contains(WatchGroupComparer.GroupIdSplitChar))
                {
                    if (WatchGroupInfo.TryParse(groupName, out var groupInfo))
                        groupName = groupInfo.Name;                    
                }

                // Wrapping the single lookup in a list lets both cases share the loop. A null
                // result is skipped there.
                groups = new WatchGroupsList { _groups[groupName] };                
            }

            if (groups != null && groups.Count > 0)
            {
                for (var i = 0; i < groups.Count; i++)
                {
                    var group = groups[i];

                    if (group != null) { group.Style = groupStyle; }
                }
            }
        }
    }
}
