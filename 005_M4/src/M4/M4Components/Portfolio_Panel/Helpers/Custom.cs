/*
 * Declares serializable data records for templates, types, properties and file-type definitions,
 * plus a WinForms user control that lists rows of per-column values in a Telerik RadGridView
 * running in virtual mode. After construction, InitialStructure must be called: it stores the row
 * list, builds the columns, sets up grouping by the FileName column and sets RowCount. The grid
 * then reads values through CellValueNeeded and writes edits back through CellValuePushed into the
 * same dictionaries. When the group-column cell of the last row is requested, column minimum
 * widths are recomputed from measured text and the columns are shrunk to fit. Formatting events
 * style header, group and data cells from WatchStyleHelper styles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    /// <summary>
    /// Serializable record holding an id, type and property names, a date template string, a
    /// talnetor name and property, an offset and length, a verification flag and a format string.
    /// </summary>
    [Serializable]
    public class TemplateDefinitionResult
    {
        public int templateDefinitionID { get; set; }
        public string typeName { get; set; }
        public string typeProperty { get; set; }
        public string TypeDateTemplate { get; set; }
        public string talnetorName { get; set; }
        public string talnetorProperty { get; set; }
        public int Offset { get; set; }
        public int Length { get; set; }
        public bool VerificationCriteria { get; set; }
        public string Format { get; set; }
    }

    /// <summary>
    /// Properties has no initializer, so it stays null until a caller assigns a list.
    /// </summary>
    public class CustomType
    {
        public int Id { get; set; }
        public List<CustomDefinition> Properties { get; set; }
    }

    public class CustomDefinition
    {
        public int Id;
        public string Name;
    }

    /// <summary>
    /// Serializable template entry with an id, a name and a FilterGroup_ID.
    /// </summary>
    [Serializable]
    public class Template
    {
        public int Id;
        public string Name;
        public int FilterGroup_ID;
    }

    /// <summary>
    /// Serializable link between a property and a type, carrying both ids, both names and the
    /// LocalConnectPoint flag.
    /// </summary>
    [Serializable]
    public class FileTypeDefinition
    {
        public int PropertyId;
        public int TypeId;

        public string Type;
        public string Property;

        public bool LocalConnectPoint;
    }
}    

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    public class CustodialDataWatch : UserControl
    {
        /// <summary>
        /// One dictionary per grid row, keyed by column name; grid row i reads and writes
        /// _filedata[i]. It is null until InitialStructure runs.
        /// </summary>
        private List<Dictionary<string, ValueAndTalnetorProperty>> _filedata;


        private Telerik.WinControls.UI.GridViewTextBoxColumn _clmnGroup;
        /// <summary>
        /// Serves as the group column's name, the group descriptor's key and the summary item name
        /// tested in grdInstruments_GroupSummaryEvaluate.
        /// </summary>
        private const string _groupName = "FileName";

        private System.ComponentModel.IContainer components;
        internal Telerik.WinControls.UI.RadGridView grdInstruments;

        public CustodialDataWatch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Bold 10-point font in the grid's font family, created in InitialStructure and applied to
        /// header cells by FormatTableHeaders.
        /// </summary>
        public Font HeaderFont { get; private set; }

        /// <summary>
        /// Each call adds the property columns, the group column and both value handlers again.
        /// Every column name, including CheckBox and FileName, must be a key in every row
        /// dictionary, or the value handlers throw KeyNotFoundException.
        /// </summary>
        public void InitialStructure(List<Dictionary<string, ValueAndTalnetorProperty>> filedata, List<string> properties)
        {
            _filedata = filedata;

            HeaderFont = new Font(this.grdInstruments.Font.FontFamily, 10, FontStyle.Bold);
            AddColumns(properties);
            this.InitializeGroups();
            grdInstruments.EnablePaging = false;
            grdInstruments.EnableSorting = false;
            grdInstruments.EnableFiltering = false;
            // In virtual mode the grid stores no cell values; each value is fetched from _filedata
            // by the CellValueNeeded handler.
            grdInstruments.VirtualMode = true;
            this.grdInstruments.EnableHotTracking = true;
            this.grdInstruments.CellValueNeeded += grdInstruments_CellValueNeeded;
            this.grdInstruments.CellValuePushed += GrdInstruments_CellValuePushed;
            // Raising and then lowering ColumnCount leaves the column count unchanged.
            this.grdInstruments.ColumnCount++;
            this.grdInstruments.ColumnCount--;
            // One grid row per dictionary; an empty list gives a grid with no data rows.
            grdInstruments.RowCount = _filedata.Count();
            // Invalidating each row makes it request its cell values again through
            // CellValueNeeded.
            foreach (var row in grdInstruments.Rows)
            {
                row.InvalidateRow();
            }
        }

        /// <summary>
        /// Columns are added in this order: one read-only text column per property name, with name,
        /// header and tag all equal to that name, then a CheckBox column that is not marked
        /// read-only. InitializeGroups later appends the FileName column, which therefore ends up
        /// last.
        /// </summary>
        private void AddColumns(List<string> properties)
        {
            foreach (string f in properties)
            {
                var column = new Telerik.WinControls.UI.GridViewTextBoxColumn
                {
                    AutoSizeMode = Telerik.WinControls.UI.BestFitColumnMode.AllCells | Telerik.WinControls.UI.BestFitColumnMode.DisplayedCells,
                    Name = f,
                    HeaderText = f,
                    MinWidth = 80,
                    AllowResize = true,
                    TextAlignment = ContentAlignment.MiddleCenter,
                    Tag = f,
                    IsVisible = true,
                    ReadOnly = true
                };
                grdInstruments.MasterTemplate.Columns.Add(column);
            }
            var columnCheckBox = new Telerik.WinControls.UI.GridViewCheckBoxColumn
            {
                Name = "CheckBox",
                HeaderText = "CheckBox",
                MinWidth = 80,
                AllowResize = true,
                TextAlignment = ContentAlignment.MiddleCenter,
                Tag = "CheckBox",
                IsVisible = true,
            };
            grdInstruments.MasterTemplate.Columns.Add(columnCheckBox);
        }

        private void InitializeGroups()
        {
           
           // BeginUpdate and EndUpdate wrap the column, descriptor and behavior changes so the
           // table element applies them in one batch.
           grdInstruments.TableElement.BeginUpdate();

            //
            // Enable grouping by setting the Group descriptors
            //
            this.grdInstruments.MasterTemplate.AutoExpandGroups = true;
            this._clmnGroup = new Telerik.WinControls.UI.GridViewTextBoxColumn(_groupName);
            this._clmnGroup.Name = _groupName;
            this.grdInstruments.MasterTemplate.Columns.Add(this._clmnGroup);

            var gd = new Telerik.WinControls.Data.GroupDescriptor();
            // Rows are grouped by their FileName value in descending order, and AutoExpandGroups
            // shows each group opened.
            gd.GroupNames.Add(_groupName, System.ComponentModel.ListSortDirection.Descending);
            this.grdInstruments.GroupDescriptors.Add(gd);


            
            var svc = this.grdInstruments.GridViewElement.GetService<Telerik.WinControls.RadDragDropService>();

            // Set grid rows selection behavior
            var gridBehavior = (Telerik.WinControls.UI.BaseGridBehavior)this.grdInstruments.GridBehavior;
            // The default row behaviors are unregistered before registration so that data rows and
            // group rows each use the Watch selection behavior.
            gridBehavior.UnregisterBehavior(typeof(Telerik.WinControls.UI.GridViewDataRowInfo));
            gridBehavior.RegisterBehavior(typeof(Telerik.WinControls.UI.GridViewDataRowInfo), new WatchRowSelectionGridBehavior());

            // Set grid rows selection behavior
            gridBehavior.UnregisterBehavior(typeof(Telerik.WinControls.UI.GridViewGroupRowInfo));
            gridBehavior.RegisterBehavior(typeof(Telerik.WinControls.UI.GridViewGroupRowInfo), new WatchGridGroupRowBehavior());
            this.grdInstruments.TableElement.EndUpdate();
        }

        /// <summary>
        /// Recomputes every column's MinWidth, then calls BestFitColumns. Fixed-width columns
        /// (MaxWidth equal to a nonzero MinWidth) and the group column keep their settings.
        /// </summary>
        private void UpdateColumnsMinWidth()
        {

            grdInstruments.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            var defaultStyle = M4.Watch.WatchStyleHelper.GetDefaultCellStyle();
            // Both side border widths of the returned default style are set to zero before the
            // header text is measured with that style.
            defaultStyle.BorderStyle.LeftWidth = defaultStyle.BorderStyle.RightWidth = 0;
            const int extraPadding = 3; // 2(whitespace)+1(border)

            for (int index = 0; index < grdInstruments.ColumnCount; index++)
            {
                var col = grdInstruments.Columns[index];
                if (col.MaxWidth == col.MinWidth && col.MinWidth != 0)
                    continue;

                if (col == _clmnGroup)
                    continue;

                // The starting width is the header text measured with the default style. Cell
                // texts are measured with DefaultCellStyle, and the widest of all is kept.
                float iColWidth = MeasureTextWidth(col.HeaderText, defaultStyle);

                if (_filedata != null)
                {
                    if (_filedata.Count > 0)
                    {
                        for (int j = 0; j < _filedata.Count; j++)
                        {
                            // Cells are read through the grid rows, so each value comes from the
                            // virtual-mode CellValueNeeded handler. Null and empty texts are
                            // skipped.
                            var txt = grdInstruments.Rows[j].Cells[index].Value?.ToString();
                            if (!string.IsNullOrEmpty(txt))
                            {
                                var colStyle = M4.Watch.WatchStyleHelper.DefaultCellStyle;
                                float entryWidth = MeasureTextWidth(txt, colStyle);
                                if (entryWidth > iColWidth)
                                {
                                    iColWidth = entryWidth;
                                }
                            }
                        }
                    }
                }
                // Worked example: header 41.2 px and longest cell 57.6 px give Ceiling(57.6) = 58,
                // plus 3 padding, for a MinWidth of 61.
                col.MinWidth = (int)Math.Ceiling(iColWidth) + extraPadding;
            }
            BestFitColumns();
        }

        /// <summary>
        /// Sums the current widths and the minimum widths over the visible non-group columns. Only
        /// when the current total is larger is every such column set to its MinWidth. For widths
        /// 100 and 120 (total 220) against minimums 61 and 80 (total 141), the columns become 61
        /// and 80; if the current total is at or below 141, nothing changes.
        /// </summary>
        private void BestFitColumns()
        {
            List<Telerik.WinControls.UI.GridViewDataColumn> fittableColumns = new List<Telerik.WinControls.UI.GridViewDataColumn>();


            foreach (Telerik.WinControls.UI.GridViewDataColumn col in this.grdInstruments.Columns)
            {
                if (!col.IsVisible)
                    continue;

                if (col == _clmnGroup)
                    continue;

                fittableColumns.Add(col);
            }

            //fit columns to min width first
            int minWidth = 0;
            foreach (Telerik.WinControls.UI.GridViewDataColumn col in this.grdInstruments.Columns)
            {
                if (!col.IsVisible)
                    continue;

                if (col == _clmnGroup)
                    continue;
                minWidth += col.MinWidth;
            }

            int availableWidth = 0;
            foreach (Telerik.WinControls.UI.GridViewDataColumn col in fittableColumns)
                availableWidth += col.Width;

            if (availableWidth > minWidth)
            {
                foreach(Telerik.WinControls.UI.GridViewDataColumn col in fittableColumns)
                {
                    Telerik.WinControls.UI.GridViewColumn c = col as Telerik.WinControls.UI.GridViewColumn;
                    c.Width = c.MinWidth;
                }
            }
        }

        /// <summary>
        /// TextRenderer measures in whole pixels, so the returned float has no fractional part.
        /// </summary>
        private static float MeasureTextWidth(string text, GridElementStyle style)
        {
            return TextRenderer.MeasureText(text, style.TextProperties.Font).Width;
        }

        /// <summary>
        /// The style is chosen from the cell's value through GetStyleByValue. Font, colors and
        /// gradient are assigned only when they differ from the current ones, and a null style font
        /// leaves the cell font unchanged.
        /// </summary>
        private void FormatDefaultColumn(Telerik.WinControls.UI.GridCellElement cellElement)
        {
            var style = M4.Watch.WatchStyleHelper.DefaultCellStyle.GetStyleByValue(cellElement.Value);
            var txtProps = style.TextProperties;
            if (txtProps != null)
            {
                if (!object.Equals(cellElement.Font, txtProps.Font))
                {
                    if(txtProps.Font != null)
                        cellElement.Font = txtProps.Font;
                }
                if (cellElement.ForeColor != txtProps.FontColor)
                    cellElement.ForeColor = txtProps.FontColor;

                if (cellElement.BackColor != txtProps.BackColor)
                    cellElement.BackColor = txtProps.BackColor;

                if (cellElement.GradientStyle != Telerik.WinControls.GradientStyles.Solid)
                    cellElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            }

            var border = style.BorderStyle;
            if (border != null)
            {
                cellElement.DrawBorder = border.DrawBorder;
                cellElement.BorderBoxStyle = Telerik.WinControls.BorderBoxStyle.FourBorders;
                cellElement.BorderBottomColor = border.BotColor;
                cellElement.BorderTopColor = border.TopColor;
                cellElement.BorderRightColor = border.RightColor;
                cellElement.BorderLeftColor = border.LeftColor;
                cellElement.BorderBottomWidth = border.BotWidth;
                cellElement.BorderTopWidth = border.TopWidth;
                cellElement.BorderRightWidth = border.RightWidth;
                cellElement.BorderLeftWidth = border.LeftWidth;
                // For data cells, grdInstruments_ViewCellFormatting sets DrawBorder to false right
                // after this method returns.
                cellElement.BorderWidth = 2;
            }
        }

        private void FormatGroupRow(Telerik.WinControls.UI.GridCellElement cellElement)
        {
            var groupStyle = M4.Watch.WatchStyleHelper.DefaultGroupStyle;

            // With no group style, the cell's local style settings are reset and no group styling
            // is applied.
            if (groupStyle == null)
            {
                cellElement.ResetStyleSettings(false);
                return;
            }

            var ts = groupStyle.TextProperties;
            if (ts != null)
            {
                cellElement.DrawFill = true;

                cellElement.BackColor = ts.BackColor;
                // The foreground uses the shared header color rather than the group text color;
                // only the back color and font come from the group style.
                cellElement.ForeColor = M4.Watch.WatchStyleHelper.DefaultHeaderForeColor;
                cellElement.Font = ts.Font;
            }

            BorderStyleSelection border = groupStyle.BorderStyle;
            if (border != null)
            {
                cellElement.DrawBorder = border.DrawBorder;

                cellElement.BorderBoxStyle = Telerik.WinControls.BorderBoxStyle.FourBorders;
                cellElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
                cellElement.BorderBottomColor = border.BotColor;
                cellElement.BorderTopColor = border.TopColor;
                cellElement.BorderRightColor = border.RightColor;
                cellElement.BorderLeftColor = border.LeftColor;
                cellElement.BorderBottomWidth = border.BotWidth;
                cellElement.BorderTopWidth = border.TopWidth;
                cellElement.BorderRightWidth = border.RightWidth;
                cellElement.BorderLeftWidth = border.LeftWidth;
            }
        }

        /// <summary>
        /// Header cells take the header font and header color, and all four border sides use the
        /// shared border color. The border argument sets all four side widths, while BorderWidth is
        /// fixed at 2.
        /// </summary>
        private void FormatTableHeaders(Telerik.WinControls.UI.GridCellElement cellElement, int border)
        {
            BorderStyleSelection style = M4.Watch.WatchStyleHelper.DefaultCellStyle.BorderStyle;
            cellElement.Font = this.HeaderFont;
            cellElement.ForeColor = M4.Watch.WatchStyleHelper.DefaultHeaderForeColor;
            cellElement.DrawBorder = style.DrawBorder;
            cellElement.GradientStyle = Telerik.WinControls.GradientStyles.Solid;
            cellElement.BorderBoxStyle = Telerik.WinControls.BorderBoxStyle.FourBorders;
            cellElement.BorderDrawMode = Telerik.WinControls.BorderDrawModes.HorizontalOverVertical;
            cellElement.BorderRightColor =
                cellElement.BorderLeftColor =
                    cellElement.BorderBottomColor = cellElement.BorderTopColor = M4.Watch.WatchStyleHelper.DefaultBorderColor;
            cellElement.BorderWidth = 2;
            cellElement.BorderRightWidth =
                cellElement.BorderTopWidth =
                    cellElement.BorderBottomWidth = cellElement.BorderLeftWidth = border;
        }

        /// <summary>
        /// The row's position in grdInstruments.Rows selects the dictionary, and the column name
        /// selects the entry whose Value is shown.
        /// </summary>
        void grdInstruments_CellValueNeeded(object sender, Telerik.WinControls.UI.GridViewCellValueEventArgs e)
        {
            int index = grdInstruments.Rows.IndexOf(e.RowInfo);

            if (index < 0 || index > _filedata.Count)
                return;

            if (e.ColumnIndex < 0)
                return;

            Dictionary<string, ValueAndTalnetorProperty> data = _filedata[index];

            e.Value = data[e.Column.Name].Value;

            // The last column is FileName, so column widths are recomputed once the last row's
            // FileName value is requested, after the other cells of that row are loaded.
            if(e.Column == grdInstruments.Columns.Last())
                if(e.RowInfo == grdInstruments.Rows.Last())
                UpdateColumnsMinWidth();
        }

        /// <summary>
        /// The grid's new value is stored as its ToString() text in the same entry that
        /// CellValueNeeded reads.
        /// </summary>
        void GrdInstruments_CellValuePushed(object sender, Telerik.WinControls.UI.GridViewCellValueEventArgs e)
        {
            int index = grdInstruments.Rows.IndexOf(e.RowInfo);

            if (index < 0 || index > _filedata.Count)
                return;

            if (e.ColumnIndex < 0)
                return;

            _filedata[index][e.Column.Name].Value = e.Value.ToString();
            
        }
        private void grdInstruments_CellFormatting(object sender, Telerik.WinControls.UI.CellFormattingEventArgs e)
        {

        }

        private void grdInstruments_RowFormatting(object sender, Telerik.WinControls.UI.RowFormattingEventArgs e)
        {
        }

        /// <summary>
        /// Header rows are checked first because their row index does not address _filedata. Group
        /// rows, which have a negative column index, get group styling; other cells get value-based
        /// styling with borders off. Any exception, such as an out-of-range row index, is swallowed
        /// and leaves the cell as it is.
        /// </summary>
        private void grdInstruments_ViewCellFormatting(object sender, Telerik.WinControls.UI.CellFormattingEventArgs e)
        {
            try
            {
                if (e.CellElement.RowInfo is Telerik.WinControls.UI.GridViewTableHeaderRowInfo)
                {
                    FormatTableHeaders(e.CellElement, 1);
                    return;
                }

                var data = _filedata[e.RowIndex];
                var cellElement = e.CellElement;
                // Cells that are neither loaded nor just constructed are left unstyled.
                if (cellElement == null ||
                    (
                    cellElement.ElementState != Telerik.WinControls.ElementState.Loaded &&
                    cellElement.ElementState != Telerik.WinControls.ElementState.Constructed))
                {
                    return;
                }
                if (e != null && e.ColumnIndex < 0)
                {
                    FormatGroupRow(cellElement);
                    return;
                }

                if (data == null)
                    return;

                FormatDefaultColumn(cellElement);
                cellElement.DrawBorder = false;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// For the FileName summary, a string value that WatchGroupInfo.TryParse accepts is shown
        /// by its parsed Name. Other strings are shown as they are, and a non-string value shows an
        /// empty caption.
        /// </summary>
        private void grdInstruments_GroupSummaryEvaluate(object sender, Telerik.WinControls.UI.GroupSummaryEvaluationEventArgs e)
        {
            if (e.SummaryItem.Name == _groupName)
            {
                var s = e.Value as string;
                if (s != null)
                {
                    WatchGroupInfo groupInfo;
                    if (WatchGroupInfo.TryParse(s, out groupInfo))
                    {
                        e.FormatString = groupInfo.Name;
                    }
                    else
                    {
                        e.FormatString = s;
                    }
                }
                else
                {
                    e.FormatString = "";
                }
            }
        }

        /// <summary>
        /// Disposes the designer container only when called with disposing true, then lets the base
        /// control release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // grdInstruments
            // 
            this.grdInstruments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdInstruments.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.grdInstruments.Location = new System.Drawing.Point(0, 0);
            this.grdInstruments.Margin = new System.Windows.Forms.Padding(0);
            // 
            // 
            // 
            this.grdInstruments.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
            this.grdInstruments.MasterTemplate.AllowAddNewRow = false;
            this.grdInstruments.MasterTemplate.AllowCellContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowColumnReorder = false;
            this.grdInstruments.MasterTemplate.AllowDeleteRow = false;
            this.grdInstruments.MasterTemplate.AllowRowReorder = true;
            this.grdInstruments.MasterTemplate.AllowRowResize = false;
            this.grdInstruments.MasterTemplate.AutoGenerateColumns = false;
            this.grdInstruments.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.Disable;
            this.grdInstruments.MasterTemplate.ShowRowHeaderColumn = false;
            this.grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdInstruments.Name = "grdInstruments";
            this.grdInstruments.ShowGroupPanel = false;
            this.grdInstruments.Size = new System.Drawing.Size(761, 377);
            this.grdInstruments.TabIndex = 33;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            this.grdInstruments.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.grdInstruments_RowFormatting);
            this.grdInstruments.CellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.grdInstruments_CellFormatting);
            this.grdInstruments.ViewCellFormatting += new Telerik.WinControls.UI.CellFormattingEventHandler(this.grdInstruments_ViewCellFormatting);
            this.grdInstruments.GroupSummaryEvaluate += new Telerik.WinControls.UI.GroupSummaryEvaluateEventHandler(this.grdInstruments_GroupSummaryEvaluate);
            // 
            // CustodialDataWatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdInstruments);
            this.Name = "CustodialDataWatch";
            this.Size = new System.Drawing.Size(761, 377);
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
