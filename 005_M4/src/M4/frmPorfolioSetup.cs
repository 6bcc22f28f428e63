/*
 * Collects the settings of a relative strength portfolio and, on OK, turns them into a new
 * RelativeStrengthSelection. The constructor lays out the fields beside a symbols panel, fills the
 * feed, study, operator and price-field lists, and picks defaults. When a selection is passed, it
 * then overwrites the fields with that selection's values. Accept reads the fields back, validates
 * them and builds Result. From the edited selection it carries over the symbols when none are
 * checked, plus the last calculated date and the data files. Operator and price-field items are
 * enum names, so their values round-trip through ToString and Enum.Parse.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonObjects;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// Sets up a portfolio of the Portfolio Trading System (a relative strength selection): its
    /// name and feed, the symbols whose pairs are ranked, the study applied to each pair, how a
    /// pair's two prices are combined (left factor, operator, right factor, price field) and how
    /// the bars are lined up. After OK, Result holds the selection and NewPassword the password
    /// typed (null when none was).
    /// </summary>
    public class frmPorfolioSetup : RadForm
    {
        /// <summary>
        /// This is the selection being edited, or null for a new portfolio. Accept reads it for
        /// values the dialog does not show.
        /// </summary>
        private readonly RelativeStrengthSelection _selection;
        private readonly TextBox txtName = new TextBox();
        private readonly ComboBox cmbFeed = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbFormula = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// Factors are whole numbers from -1000 to 1000, and Accept converts the decimal value to
        /// int. A stored factor outside this range makes the constructor's Value assignment throw.
        /// </summary>
        private readonly NumericUpDown numLeftFactor = new NumericUpDown { Minimum = -1000, Maximum = 1000, Value = 1 };
        private readonly ComboBox cmbOperator = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown numRightFactor = new NumericUpDown { Minimum = -1000, Maximum = 1000, Value = 1 };
        private readonly ComboBox cmbPriceField = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox chbFillGaps = new CheckBox { Text = "Fill gaps", AutoSize = true };
        /// <summary>
        /// A new portfolio seeks common dates by default.
        /// </summary>
        private readonly CheckBox chbSeekCommonDates = new CheckBox { Text = "Seek common dates", AutoSize = true, Checked = true };
        private readonly CheckBox chbApplyStudyOnRatio = new CheckBox { Text = "Apply study on ratio", AutoSize = true };
        private readonly CheckBox chbBuildRatioOfStudies = new CheckBox { Text = "Build ratio of studies", AutoSize = true };
        private readonly TextBox txtPassword = new TextBox { PasswordChar = '*' };
        private readonly ctlSymbolsPanel symbolsPanel;

        public frmPorfolioSetup(IDataManager dataManager, frmMain mainForm, RelativeStrengthSelection selection = null, bool hasPassword = false)
        {
            _selection = selection;
            Text = selection == null ? "New Portfolio" : "Edit Portfolio";
            Icon = IconHelper.ProgramIcon;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(880, 460);

            symbolsPanel = new ctlSymbolsPanel(true, true, true, true, null) { Dock = DockStyle.Fill };
            var fields = new TableLayoutPanel { Dock = DockStyle.Left, Width = 330, ColumnCount = 2, AutoScroll = true };
            AddField(fields, "Name", txtName);
            AddField(fields, "Data feed", cmbFeed);
            AddField(fields, "Study", cmbFormula);
            AddField(fields, "Left factor", numLeftFactor);
            AddField(fields, "Operator", cmbOperator);
            AddField(fields, "Right factor", numRightFactor);
            AddField(fields, "Price field", cmbPriceField);
            AddField(fields, "", chbFillGaps);
            AddField(fields, "", chbSeekCommonDates);
            AddField(fields, "", chbApplyStudyOnRatio);
            AddField(fields, "", chbBuildRatioOfStudies);
            // Only the caption depends on hasPassword; the field works the same either way.
            AddField(fields, hasPassword ? "New password" : "Password", txtPassword);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new RadButton { Text = "Cancel", Size = new Size(75, 24) };
            var btnOk = new RadButton { Text = "OK", Size = new Size(75, 24) };
            btnOk.Click += (s, e) => Accept();
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            // The fill panel is added before the left and bottom panels so that those two dock
            // first. The symbols panel then takes only the space left over.
            Controls.Add(symbolsPanel);
            Controls.Add(fields);
            Controls.Add(buttons);
            CancelButton = btnCancel;

            foreach (var feed in dataManager?.GetFeedsKeys() ?? new List<Tuple<string, FeedStatus>>())
                cmbFeed.Items.Add(feed.Item1);
            var formulas = new List<ItemWrapper>();
            // Without the main form the study list stays empty, and Accept then refuses every
            // portfolio.
            if (mainForm != null)
            {
                formulas.AddRange(mainForm.DefaultFormulas);
                formulas.AddRange(mainForm.GetCustomIndicators());
            }
            foreach (var formula in formulas)
                cmbFormula.Items.Add(new FormulaItem(formula));
            cmbOperator.Items.AddRange(Enum.GetNames(typeof(MathOperator)));
            cmbPriceField.Items.AddRange(Enum.GetNames(typeof(PriceField)));
            // A new portfolio starts with the divide operator, the close price, the first feed and
            // the first study.
            cmbOperator.SelectedItem = MathOperator.Devide.ToString();
            cmbPriceField.SelectedItem = PriceField.Close.ToString();
            if (cmbFeed.Items.Count > 0) cmbFeed.SelectedIndex = 0;
            if (cmbFormula.Items.Count > 0) cmbFormula.SelectedIndex = 0;
            symbolsPanel.LoadPortfolios(false, false);

            if (selection != null)
            {
                txtName.Text = selection.Name;
                // A stored feed that is no longer listed leaves the first feed selected. Likewise,
                // a study whose name matches no item's Wrapper.Name leaves the first study
                // selected.
                if (selection.FeedKey != null && cmbFeed.Items.Contains(selection.FeedKey))
                    cmbFeed.SelectedItem = selection.FeedKey;
                var formulaItem = cmbFormula.Items.Cast<FormulaItem>().FirstOrDefault(f => f.Wrapper.Name == selection.Formula?.Name);
                if (formulaItem != null) cmbFormula.SelectedItem = formulaItem;
                numLeftFactor.Value = selection.LeftFactor;
                numRightFactor.Value = selection.RightFactor;
                cmbOperator.SelectedItem = selection.MathOperator.ToString();
                cmbPriceField.SelectedItem = selection.PriceField.ToString();
                chbFillGaps.Checked = selection.FillGaps;
                chbSeekCommonDates.Checked = selection.SeekCommonDates;
                chbApplyStudyOnRatio.Checked = selection.ApplyStudyOnRatio;
                chbBuildRatioOfStudies.Checked = selection.BuildRatioOfStudies;
                symbolsPanel.LoadSymbols(selection.Symbols);
            }
        }

        /// <summary>
        /// The portfolio as set up, null until OK.
        /// </summary>
        public RelativeStrengthSelection Result { get; private set; }

        /// <summary>
        /// The password typed, null when the field was left empty.
        /// </summary>
        public string NewPassword { get; private set; }

        private void Accept()
        {
            // When editing with nothing checked, the stored symbols are kept, so a portfolio
            // opened only to rename it keeps its symbols.
            var symbols = symbolsPanel.GetCheckedStructuredSymbolsSymbols() ?? new List<StructuredSymbol>();
            if (_selection != null && symbols.Count == 0)
                symbols = _selection.Symbols;
            // Ranking pairs needs two symbols, so fewer than two is refused and the dialog stays
            // open for correction.
            if (string.IsNullOrWhiteSpace(txtName.Text) || cmbFormula.SelectedItem == null || symbols.Count < 2)
            {
                RadMessageBox.Show(this, "A portfolio needs a name, a study and at least two symbols.", Text, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }
            // A new object is built, and this method never writes to the selection that was passed
            // in.
            Result = new RelativeStrengthSelection
            {
                Name = txtName.Text.Trim(),
                FeedKey = cmbFeed.SelectedItem as string,
                Formula = ((FormulaItem)cmbFormula.SelectedItem).Wrapper,
                LeftFactor = (int)numLeftFactor.Value,
                MathOperator = (MathOperator)Enum.Parse(typeof(MathOperator), (string)cmbOperator.SelectedItem),
                RightFactor = (int)numRightFactor.Value,
                PriceField = (PriceField)Enum.Parse(typeof(PriceField), (string)cmbPriceField.SelectedItem),
                FillGaps = chbFillGaps.Checked,
                SeekCommonDates = chbSeekCommonDates.Checked,
                ApplyStudyOnRatio = chbApplyStudyOnRatio.Checked,
                BuildRatioOfStudies = chbBuildRatioOfStudies.Checked,
                Symbols = symbols,
                LastCalculatedDate = _selection?.LastCalculatedDate ?? DateTime.MinValue,
                DataFilesByTimeFrame = _selection?.DataFilesByTimeFrame ?? new Dictionary<TimeFrame, Dictionary<string, string>>()
            };
            // An empty field gives null rather than an empty password.
            NewPassword = string.IsNullOrEmpty(txtPassword.Text) ? null : txtPassword.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The panel has two columns, so each call fills one row: the caption on the left and the
        /// field stretched on the right. An empty caption keeps checkboxes in the field column.
        /// </summary>
        private static void AddField(TableLayoutPanel panel, string caption, Control field)
        {
            field.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            panel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(field);
        }

        /// <summary>
        /// Lets the combo box show the study's name through ToString, while Accept gets the wrapper
        /// back from SelectedItem.
        /// </summary>
        private class FormulaItem
        {
            public FormulaItem(ItemWrapper wrapper)
            {
                Wrapper = wrapper;
            }

            public ItemWrapper Wrapper { get; }

            public override string ToString() => Wrapper.Name;
        }
    }
}
