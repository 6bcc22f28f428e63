/*
 * Provides a script editor for back tests. The user picks an indicator group, then a formula from
 * that group, and Add writes that formula's script, or a {name} placeholder, into the text box.
 * Group membership comes from frmCustomIndicators and the formula list from frmMain.GInstance.
 * Both are loaded in the constructor and reloaded when those sources raise their reload events.
 * GetScript later expands every {name} placeholder left in the text into the matching formula's
 * script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using M4;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace M4
{
    public partial class ctlBackTestScript : UserControl
    {
        /// <summary>
        /// Maps each group name to the formula names it contains. Its keys fill the group list, and
        /// the entry for the selected group filters the formula list.
        /// </summary>
        Dictionary<string, List<string>> GroupsRelations = new Dictionary<string, List<string>>();
        /// <summary>
        /// The last full formula list passed to LoadFormulas, kept so a change of group can
        /// refilter it without fetching again.
        /// </summary>
        List<ItemWrapper> Formulas = new List<ItemWrapper>();

        public ctlBackTestScript()
        {
            InitializeComponent();

            cmbIndicator.ImageScalingSize = new System.Drawing.Size(16, 16);
            cmbIndicator.FitItemsToSize = true;
            cmbIndicator.AutoSizeItems = true;

            // Groups must load before formulas, because LoadFormulas returns early while no group
            // is selected.
            LoadGroups();

            frmCustomIndicators.CustomIndicatorsGroupsReloaded += FrmCustomIndicators_CustomIndicatorsGroupsReloaded;

            var formulas = new List<ItemWrapper>();
            formulas.AddRange(frmMain.GInstance.DefaultFormulas);
            formulas.AddRange(frmMain.GInstance.GetCustomIndicators());
            LoadFormulas(formulas);

            // Later reloads replace the cached list and rebuild the indicator list through the
            // same method.
            frmMain.GInstance.CustomIndicatorsReloaded += LoadFormulas;
        }

        private void FrmCustomIndicators_CustomIndicatorsGroupsReloaded(Dictionary<string, List<string>> obj)
        {
            LoadGroups();
        }

        void LoadGroups()
        {
            // Remembered so the same group stays selected after a reload, provided its name still
            // exists.
            string selectedText = (cmbIndicatorGroups.SelectedItem != null) ? cmbIndicatorGroups.SelectedItem.Text : "";

            GroupsRelations = frmCustomIndicators.GetGroupsRelations();

            cmbIndicatorGroups.Items.Clear();
            cmbIndicatorGroups.Items.AddRange(GroupsRelations.Keys);

            // Index 0 is selected first so a valid selection exists even if the remembered name is
            // gone. Each index change raises SelectedIndexChanged, which refilters the formulas.
            cmbIndicatorGroups.SelectedIndex = 0;

            var item = cmbIndicatorGroups.Items.FirstOrDefault(i=> i.Text == selectedText);
            cmbIndicatorGroups.SelectedIndex = (item != null) ? item.Index : 0;
        }

        public void LoadFormulas(List<ItemWrapper> formulas)
        {
            Formulas = formulas;

            // With no group selected there is no filter to apply. The list is still cached for the
            // next group change.
            if (cmbIndicatorGroups.SelectedItem == null)
                return;

            string selectedText = (cmbIndicator.SelectedItem != null) ? cmbIndicator.SelectedItem.Text : "";

            // Only formulas whose names appear in the selected group's list are added below.
            var groupItems = GroupsRelations[cmbIndicatorGroups.SelectedItem.Text];

            this.cmbIndicator.Items.Clear();
            // Entry 0 is a placeholder with no Tag; AddFormulaToText treats index 0 as no
            // selection.
            this.cmbIndicator.Items.Add("Custom study/indicator");

            formulas.ForEach(f =>
            {
                if (groupItems.Contains(f.Name))
                {
                    RadListDataItem item = new RadListDataItem()
                    {
                        Text = f.Name,
                        Tag = f,
                        TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText
                    };

                    // The icon shows the formula kind and whether it has a password; other kinds
                    // get no image.
                    switch (f.Type)
                    {
                        case StoreItemType.CustomStudie:
                            item.Image = (f.HasPassword ? Properties.Resources.CHECKORANGE_18X18 : Properties.Resources.CHECKGREEN_18X18);
                            break;
                        case StoreItemType.CustomServerStudie:
                            item.Image = Properties.Resources.WARNING18X18;
                            break;
                        case StoreItemType.CustomWizardStudie:
                            item.Image = (f.HasPassword ? Properties.Resources.CHECKPURPLE_18X18 : Properties.Resources.CHECKBLUE_18X18);
                            break;
                    }

                    this.cmbIndicator.Items.Add(item);
                }
            });

            // Restores the previous formula by its text if it is still in the group; otherwise the
            // selection falls back to the placeholder at index 0.
            var selectedItem = cmbIndicator.Items.FirstOrDefault(i => i.Text == selectedText);
            cmbIndicator.SelectedIndex = (selectedItem != null) ? selectedItem.Index : 0;
        }

        /// <summary>
        /// Replaces the whole editor text with the selected formula's script. When the formula or
        /// its wrapper has a password, the user must enter it. On cancel or a wrong password, a
        /// {name} placeholder is inserted instead, and GetScriptFromTextBox expands it later.
        /// </summary>
        private async void AddFormulaToText(RadDropDownList list, RadTextBoxControl textBox)
        {
            if (list.SelectedIndex > 0)
            {
                textBox.Clear();

                var item = list.SelectedItem.Tag;

                if (item is ItemWrapper formulaItem)
                {
                    var formula = StoreSecurity.GetWrappedObject<RelativeStrengthFormula>(formulaItem);

                    if (formula != null)
                    {
                        var script = await formula.GetFormula();
                        string insetText = ScriptHelper.Normalize(script);

                        if (!string.IsNullOrWhiteSpace(formula.Password) || formulaItem.HasPassword)
                        {

                            frmFormulaPassword formulaPasswordDialog = new frmFormulaPassword();

                            if (formulaPasswordDialog.ShowDialog().IsOk())
                            {

                                bool isInvalid = false;

                                if (!string.IsNullOrWhiteSpace(formula.Password))
                                {

                                    var enteredPassword = formulaPasswordDialog.Password;
                                    var password = await formula.GetPassword();

                                    // This is a plain string comparison, and a mismatch marks the
                                    // entry invalid even if the wrapper check below would pass.
                                    isInvalid = enteredPassword != password;
                                }

                                // Either check failing is enough: the formula's own password, or
                                // StoreSecurity.CheckPassword on the serialized data when the
                                // wrapper is protected.
                                if (isInvalid || (formulaItem.HasPassword && !StoreSecurity.CheckPassword(formulaItem.SerializedData, formulaPasswordDialog.Password)))
                                {
                                    // For item text RSI the inserted text is {RSI}; the tripled
                                    // braces in the interpolation produce one literal pair around
                                    // the name.
                                    insetText = ($"{{{list.SelectedItem.Text}}}");
                                    MessageBox.Show("Invalid formula password", "Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else
                                insetText = ($"{{{list.SelectedItem.Text}}}");
                        }

                        textBox.Insert(insetText);
                    }
                }
            }
        }

        private void btnAddScript_Click(object sender, EventArgs e)
        {
            AddFormulaToText(cmbIndicator, txtScript);
        }

        private async Task<string> GetScriptFromTextBox(RadTextBoxControl textBox)
        {
            // Placeholders are matched only against entries currently in the indicator list, which
            // means formulas of the selected group. Any other {name} stays as text.
            string result = ScriptHelper.Normalize(textBox.Text);

            foreach (RadListDataItem ind in cmbIndicator.Items)
            {

                string formulaName = $"{{{ind.Text}}}";

                if (result.Contains(formulaName))
                {

                    // The leading placeholder entry has no ItemWrapper tag, so it is never
                    // expanded.
                    if (ind.Tag is ItemWrapper item)
                    {
                        var formula = StoreSecurity.GetWrappedObject<RelativeStrengthFormula>(item);

                        if (formula != null)
                        {

                            var script = ScriptHelper.Normalize(await formula.GetFormula());

                            // Every occurrence of the placeholder is replaced; "{A} + {A}" with
                            // A's script "x" becomes "x + x".
                            result = result.Replace(formulaName, script);

                        }
                    }
                }

            }

            return result;
        }

        public async Task<string> GetScript()
        {
            return await GetScriptFromTextBox(txtScript);
        }

        private void numFontSize_ValueChanged(object sender, EventArgs e)
        {
            // A new Font is built because the size of an existing Font cannot be changed. Family
            // and style are kept.
            txtScript.Font = new System.Drawing.Font(txtScript.Font.FontFamily, (float)numFontSize.Value, txtScript.Font.Style);
        }

        private void cmbIndicatorGroups_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // Refilters the cached formula list for the new group rather than fetching the
            // formulas again.
            LoadFormulas(Formulas);
        }
    }
}
