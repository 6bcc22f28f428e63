/*
 * Lets the user edit the symbols under each peg name in a grid with one column per name: a label
 * row in tlpNames above a scrollable table of uppercase text boxes in tlpPegSymbols. On load,
 * AddRows fills each column from the manager and pads every column with empty boxes to the same
 * height. Add New appends one blank row across all columns. Save reads each column top to bottom,
 * hands each list to the manager's Update under its label's name, then calls Save once.
 * UpdateFormSize resizes the form after each grid change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4.Trading.Forms
{
    public partial class PegSymbolsDialog : RadForm
    {
        /// <summary>
        /// Per-cell width and per-row height used only by UpdateFormSize to estimate the grid's
        /// size.
        /// </summary>
        private const int ControlWidth = 270;
        private const int ControlHeight = 30;

        private Base.PegManager _manager;
        private List<string> _names = new List<string>();

        public PegSymbolsDialog(List<string> names, Base.PegManager manager)
        {
            InitializeComponent();
            this.Icon = IconHelper.ProgramIcon;

            // Keeps the caller's list reference; it is not copied.
            _names = names;
            _manager = manager;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            AddRows(_names);
        }

        private void AddRows(List<string> names)
        {
            SuspendLayout();
            tlpNames.SuspendLayout();
            pnlPegSymbols.SuspendUpdate();
            tlpPegSymbols.SuspendLayout();
            // Collect peg name-symbol data
            List<Base.Helpers.PegSymbols> results = _manager.PegSymbols;
            // One row more than the longest symbol list among all of the manager's pegs, not only
            // the listed names, leaves a spare empty row; for example, lists of 3 and 1 symbols
            // give 4 rows, and no pegs gives 1.
            int maxSymbols = results.Count == 0 ? 1 : results.Max(m => m.Symbols.Count) + 1;
            int columns = names.Count;

            // Resize layout
            tlpNames.ColumnCount = columns;
            // Counts are set before any control is placed, so the explicit column and row
            // positions passed below are inside the table.
            tlpPegSymbols.ColumnCount = columns;
            tlpPegSymbols.RowCount = maxSymbols;

            for (var col = 0; col < columns; col++)
            {
                string name = names[col];
                AddLabel(col, name);
                List<string> symbols = _manager.Get(name);

                // Populate textboxes for each peg name
                for (var symbolId = 0; symbolId < symbols.Count; symbolId++)
                {
                    string symbol = symbols[symbolId];
                    AddTextBox(symbol, col, symbolId);
                }

                // Add empty textboxes for new symbols
                for (int row = symbols.Count; row < maxSymbols; row++)
                {
                    AddTextBox("", col, row);
                }

                tlpNames.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                tlpPegSymbols.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            }

            // Resume layout
            tlpPegSymbols.ResumeLayout(false);
            pnlPegSymbols.ResumeUpdate(false);
            tlpNames.ResumeLayout(false);
            ResumeLayout(false);

            // Limit max size to screen size
            Rectangle screen = Screen.GetWorkingArea(this);
            // Caps the form at the screen's working area, so the sizes set by UpdateFormSize
            // cannot push it off screen.
            MaximumSize = new Size(screen.Width, screen.Height);

            // Rerun layout with new sizes
            PerformLayout();
            // Layout runs first so the last text box's Bottom and margins, which UpdateFormSize
            // reads, are current.
            UpdateFormSize();
            CenterToParent();
        }

        private void btnAddNew_Click(object sender, EventArgs e)
        {
            AddNewRow();
            UpdateFormSize();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            UpdatePeg();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void UpdatePeg()
        {
            int rows = tlpPegSymbols.RowCount;
            // Columns come from tlpNames and rows from tlpPegSymbols; AddRows gives both tables
            // the same column count.
            int columns = tlpNames.ColumnCount;

            for (int col = 0; col < columns; col++)
            {
                // The row 0 label's text is the peg name AddLabel put in that column.
                string group = tlpNames.GetControlFromPosition(col, 0).Text;
                List<string> symbols = new List<string>();

                // Get table layout textboxes column data
                for (int row = 0; row < rows; row++)
                {
                    Control control = tlpPegSymbols.GetControlFromPosition(col, row);

                    // Empty cells are skipped, but blank text boxes still add an empty string to
                    // the list.
                    if (control != null)
                    {
                        string symbol = control.Text;
                        symbols.Add(symbol);
                    }
                }

                // Add / Update pegs
                _manager.Update(group, symbols);
            }

            // Save pegs
            _manager.Save();
        }

        private void AddNewRow()
        {
            pnlPegSymbols.SuspendUpdate();
            tlpPegSymbols.SuspendLayout();
            int columns = tlpNames.ColumnCount;


            // Add textbox to each column
            for (var col = 0; col < columns; col++)
            {
                // With no position given, each box goes into the next free cell, so the boxes fill
                // a new row from left to right.
                AddTextBox("");
            }

            // Incr row count
            tlpPegSymbols.RowCount++;

            // Resize
            tlpPegSymbols.ResumeLayout(false);
            tlpPegSymbols.PerformLayout();
            pnlPegSymbols.ResumeUpdate(false);
        }

        private void AddLabel(int column, string name)
        {
            // Add label to names group
            Label labelName = new Label
            {
                Name = name,
                Dock = DockStyle.Fill,
                Location = new Point(0, 0),
                Visible = true,
                Text = name
            };

            tlpNames.Controls.Add(labelName, column, 0);
        }

        /// <summary>
        /// A column and row of -1 let the table choose the next free cell.
        /// </summary>
        private void AddTextBox(string text = "", int column = -1, int row = -1)
        {
            var tbSymbol = new RadTextBox
            {
                Dock = DockStyle.Fill,
                Location = new Point(0, 0),
                Visible = true,
                Text = text,
                ThemeName = "Office2010Black",
                CharacterCasing = CharacterCasing.Upper
            };

            // Add textbox to symbols group
            tlpPegSymbols.Controls.Add(tbSymbol, column, row);
        }

        private void UpdateFormSize()
        {
            // Resize dialog to show all rows
            int lastAdded = tlpPegSymbols.Controls.Count;
            // Returns early when there are no text boxes, because the sizing below needs a last
            // control.
            if (lastAdded == 0)
                return;
            Control last = tlpPegSymbols.Controls[lastAdded - 1];

            // Calculate required height
            int bottomPadding = Height - pnlPegSymbols.Bottom;
            // Rows times 30 plus the panel's top plus the space below the panel; for example, 4
            // rows with the panel at 45 start from 120 + 45 = 165.
            int height = (tlpPegSymbols.RowCount * ControlHeight) + pnlPegSymbols.Top + bottomPadding + last.Margin.Vertical;
            Height = height;

            // Calculate required width
            int contentWidth = (tlpPegSymbols.ColumnCount * (ControlWidth + last.Margin.Horizontal));
            // Each column counts 270 plus the box's horizontal margin, then the vertical
            // scrollbar's width and margin and the offsets of both containers are added.
            int width = contentWidth + pnlPegSymbols.VerticalScrollbar.Size.Width + pnlPegSymbols.VerticalScrollbar.Margin.Horizontal + (pnlPegSymbols.Left + tlpPegSymbols.Left) + (pnlPegSymbols.Right - pnlPegSymbols.Width + tlpPegSymbols.Right - tlpPegSymbols.Width);
            Width = width;

            // Align label width to tlpPegSymbols
            width = Width - (tlpNames.Left + 6) * 2;
            // Both tables get the same width so each label stays above its column of text boxes.
            tlpNames.Width = width;
            tlpPegSymbols.Width = width;

            // Ensure height is shrunk (visible after scroll bar removal)
            tlpPegSymbols.Height = last.Bottom;

        }
    }
}
