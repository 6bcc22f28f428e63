/*
 * Lets the user build or edit a CompositeLocalData from an expression, an instrument name and a
 * set of symbols. The symbols are picked in a tree panel placed in the left layout column.
 * Clicking the tree's arrow appends each checked symbol as a grid row: path, symbol, and an
 * editable Name. The row's Tag keeps the StructuredSymbol itself. OK checks the input, fills
 * Instrument and closes with DialogResult.OK. Cancel clears Instrument. The edit constructor first
 * runs the create constructor, then restores the saved symbols, their names, the instrument name
 * and the expression.
 */
using System;
using System.Collections.Generic;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using CommonObjects;
using NCalc;

namespace M4
{
    public partial class frmCreateCompositeLocalData : RadForm
    {
        /// <summary>
        /// Only this period is offered in the tree, and it is copied into Instrument.TimePeriod.
        /// </summary>
        private readonly TimePeriod _frame;
        private ctlSymbolsPanel symbolsTree;
        public CompositeLocalData Instrument;
        private System.ComponentModel.IContainer components;
        internal RadButton cmdCancel;
        internal RadButton cmdOK;
        private TableLayoutPanel tlpMain;
        private Panel pnlOkCancel;
        public CutomUI.Line _Line1_1;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private TableLayoutPanel tlpContent;
        private TableLayoutPanel tableLayoutPanel1;
        private RadLabel radLabel1;
        private RadTextBoxControl txtInstrument;
        private RadGridView gridSymbols;
        private RadTextBoxControl txtInstrumentName;
        private RadLabel lblNodePath;
        private ToolTip toolTip1;
        /// <summary>
        /// The new name must not be in this list. When the caller passes a list, that same list
        /// object is used.
        /// </summary>
        private readonly List<string> _uniqueNames = new List<string>();

        public frmCreateCompositeLocalData(string path, TimePeriod frame, List<string> uniqueNames)
        {
            _frame = frame;

            if (uniqueNames != null)
            {
                _uniqueNames = uniqueNames;
            }

            // Must run before the label text and InitTreeView, because both use controls created
            // here.
            InitializeComponent();

            lblNodePath.Text = "Path: " + path;

            InitTreeView(frame);

            this.FormElement.TitleBar.TitlePrimitive.ForeColor = System.Drawing.Color.White;
            this.Icon = IconHelper.ProgramIcon;
        }

        public frmCreateCompositeLocalData(string path, CompositeLocalData composite, List<string> uniqueNames)
            :this(path, composite.TimePeriod, uniqueNames)
        {
            List<CommonObjects.StructuredSymbol> symbols = new List<CommonObjects.StructuredSymbol>();
            foreach (var cs in composite.Symbols)
                symbols.Add(cs.Item2);

            symbolsTree.LoadSymbols(symbols);
            // Saved names are written starting at the first row LoadSymbols appends, in the order
            // of composite.Symbols. For example, with an empty grid and two saved tuples, rows 0
            // and 1 get Item1 of the first and second tuple.
            int firstRow = gridSymbols.Rows.Count;
            LoadSymbols(symbols);

            int rowIndex = firstRow;
            foreach (var cs in composite.Symbols)
                gridSymbols.Rows[rowIndex++].Cells[2].Value = cs.Item1;

            txtInstrumentName.Text = composite.Name;
            txtInstrument.Text = composite.Expression;
        }

        private void InitTreeView(TimePeriod frame)
        {
            try
            {
                var things = new List<TimePeriod>() { frame };

                const bool showFiles = false;
                const bool showManagerSymbols = true;
                const bool showMetaStock = true;
                const bool showTimeFrames = false;

                // The callback treeArrow_Click is how checked symbols reach the grid.
                symbolsTree = new ctlSymbolsPanel(showFiles, showManagerSymbols, showMetaStock, showTimeFrames, things, treeArrow_Click, null);
                symbolsTree.AllowCheckFolders = true;

                symbolsTree.Dock = DockStyle.Fill;
                symbolsTree.MinimumSize = new System.Drawing.Size(380, 0);
                tlpContent.Controls.Add(symbolsTree, 0, 0);

                symbolsTree.LoadPortfolios(false, false);
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.ToString());
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Cleared first, so any failed check below leaves Instrument null.
                Instrument = null;

                if (string.IsNullOrWhiteSpace(txtInstrument.Text))
                {
                    RadMessageBox.Show("Expression cannot be empty!");
                    return;
                }

                if (string.IsNullOrWhiteSpace(txtInstrumentName.Text))
                {
                    RadMessageBox.Show("Instrument name cannot be empty!");
                    return;
                }

                // Contains does an exact, case-sensitive match on the name.
                if (_uniqueNames.Contains(txtInstrumentName.Text))
                {
                    RadMessageBox.Show("Instrument with such name already exist!");
                    return;
                }

                // Two checks run in turn: first the shared text test, then the NCalc parse, whose
                // error message is shown.
                if (!CommonObjects.CommonUtils.IsTextIsExpression(txtInstrument.Text))
                {
                    RadMessageBox.Show("Expression error!");
                    return;
                }

                var expression = new Expression(txtInstrument.Text);

                if (expression.HasErrors())
                {
                    RadMessageBox.Show("Expression error - " + expression.Error + "!");
                    return;
                }

                // Gets the parameter names used in the expression, for example AAPL from [AAPL].
                var paramList = CommonObjects.CommonUtils.GetExpressionParameters(expression);
                
                bool hasDuplicate = false;
                List<string> symbolsList = new List<string>();

                List<Tuple<string, StructuredSymbol>> symbols = new List<Tuple<string, StructuredSymbol>>();
                //load symbols
                for (int i = 0; i < gridSymbols.Rows.Count; i++)
                {
                    // Cell 2 is the editable Name column. Every row is kept in symbols, even rows
                    // whose names are repeats; repeats only set hasDuplicate.
                    var symbol = gridSymbols.Rows[i].Cells[2].Value.ToString();
                    if (!symbolsList.Contains(symbol))
                    {
                        symbolsList.Add(symbol);
                    }
                    else
                    {
                        hasDuplicate = true;
                    }

                    symbols.Add(new Tuple<string, StructuredSymbol>(symbol, gridSymbols.Rows[i].Tag as StructuredSymbol));
                }

                foreach (var p in paramList)
                {
                    // Each expression parameter must match some row's Name exactly, so [AAPL]
                    // needs a row named AAPL.
                    if (!symbolsList.Contains(p))
                    {
                        RadMessageBox.Show("Expression error - symbol name '" + p + "' does not exist in symbols list!");
                        return;
                    }
                }

                // With duplicate names the user must confirm to go on. Answering No returns and
                // leaves Instrument null.
                if (hasDuplicate && RadMessageBox.Show("There are some symbols with the same names,do you want to continue?" +
                    " (for expression calculation will be used first occurance of the symbol name)", "Duplicate symbol name", MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.No)
                    return;

                Instrument = new CompositeLocalData();
                Instrument.Symbols = symbols;
                Instrument.Expression = txtInstrument.Text;
                Instrument.TimePeriod = _frame;
                Instrument.Name = txtInstrumentName.Text;

                // The caller reads Instrument once ShowDialog returns OK.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.ToString());
            }
        }

        private void treeArrow_Click(ctlSymbolsTreePanel sender)
        {
            try
            {
                var symbols = sender.GetCheckedStructuredSymbolsSymbols();

                LoadSymbols(symbols);
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.ToString());
            }
        }

        private void LoadSymbols(List<StructuredSymbol> symbols)
        {
            // Each symbol becomes a new row. Nothing stops the same symbol being appended twice,
            // and the Name column starts as the symbol's own name.
            foreach (var symbol in symbols)
            {
                var so = symbol as StructuredSymbol; //should be StructuredSymbol
                GridViewRowInfo row = gridSymbols.Rows.AddNew();

                row.Cells[0].Value = so.FullPath;
                row.Cells[1].Value = so.Name;
                row.Cells[2].Value = so.Name;
                row.Tag = so;
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Instrument = null;

            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void frmCreateLocalDataCharts_Load(object sender, EventArgs e)
        {
            
        }

        private void gridSymbols_CellEditorInitialized(object sender, GridViewCellEventArgs e)
        {
            // Names typed in the grid are upper-cased, matching the upper-cased expression box, so
            // parameters and names can match.
            if (e.ActiveEditor is Telerik.WinControls.UI.RadTextBoxEditor editor)
                editor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        }

        private void gridSymbols_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
        {
            // Edits are cancelled for every column other than Name (index 2).
            if (e.ColumnIndex != 2)//allow editing only Name column
            {
                e.Cancel = true;
                return;
            }

            if (e.ActiveEditor is Telerik.WinControls.UI.RadTextBoxEditor editor)
                editor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        }

        private void gridSymbols_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.Row is GridViewDataRowInfo && e.ColumnIndex < gridSymbols.ColumnCount)
                e.CellElement.ToolTipText = e.CellElement.Text;
        }
    }
}
