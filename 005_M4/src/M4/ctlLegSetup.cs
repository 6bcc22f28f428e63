/*
 * Edits one leg or stop of a step in a LoopSystem through a chain of dropdowns. SetSystem stores
 * the system and runs ResetStepsInfo. That picks which loop sides are offered and fills cmbStep.
 * ResetStepInfo then fills cmbLeg with the step's legs followed by its stops, and ResetLegInfo
 * loads the chosen entry into the description, image, trade size, condition rows, forward links
 * and the two risk levels. Each dropdown's change handler reruns the stage below it, so choosing a
 * new step or side always clears the leg editor first. btnSave_Click validates the controls,
 * writes them back into _currentLeg, reports each condition change through UpdateTreeView, and
 * then raises SaveSystem.
 */
using M4.User_Controls.IxreTia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;
using Telerik.WinControls;
using Humanizer;

namespace M4
{
    public partial class ctlLegSetup : UserControl
    {
        /// <summary>
        /// Set only by SetSystem; the step and leg lookups read BuySteps or SellSteps from it,
        /// depending on the side chosen in cmbLoopType.
        /// </summary>
        LoopSystem _system;
        /// <summary>
        /// Step picked in cmbStep, set by ResetStepInfo; btnSave_Click reads its Side for the tree
        /// view updates.
        /// </summary>
        IxreTiaStep _currentStep;
        /// <summary>
        /// Leg or stop being edited, set by ResetLegInfo; while it is null, changes to
        /// numConditions and clicks on Confirm write nothing.
        /// </summary>
        LoopSystemLeg _currentLeg;
        public event Action<SaveSystemMessage> SaveSystem;
        /// <summary>
        /// Arguments are the operation, the step's side, the cmbStep index, the cmbLeg index (legs
        /// counted before stops), the condition index and a text.
        /// </summary>
        public event Action<Operations, LoopSide, int, int, int, string> UpdateTreeView;
        /// <summary>
        /// Raised with the condition count when a leg is loaded or cleared and when numConditions
        /// changes for a loaded leg.
        /// </summary>
        public event Action<int> SetConditionsCount;

        /// <summary>
        /// Set by ResetLegInfo when the loaded leg is not a stop loss and later steps exist;
        /// Confirm then requires at least one forward link to be selected.
        /// </summary>
        private bool needForwardLinks = false;

        public ctlLegSetup()
        {
            InitializeComponent();
            // The two loop types are Buy then Sell, so image 0 and image 1 of the image list go on
            // them in that order.
            cmbLoopType.Items[0].Image = imgLstBuySell.Images[0];
            cmbLoopType.Items[1].Image = imgLstBuySell.Images[1];

            // Items are added in the enumeration order of _legImages, and the code later maps
            // between the two by position, so both must keep the same order. The key is kept in
            // Tag, and the shown text is the key humanized, e.g. "ActiveBuy" gives a title-cased
            // phrase.
            foreach (var img in _legImages)
            {
                cmbLegImage.Items.Add(new Telerik.WinControls.UI.RadListDataItem() { Text = img.Key.Humanize(LetterCasing.Title), Image = img.Value, Tag = img.Key });
            }
        }

        private void ctlLegSetup_Load(object sender, EventArgs e)
        {
            // Without a main instance, no formulas are loaded and no reload handler is attached,
            // but the leg editor is still cleared.
            if (frmMain.GInstance != null)
            {
                if (frmMain.GInstance.AllFormulas == null)
                {
                    frmMain.GInstance.LoadCustomIndicators();
                }
                ctlLegRiskLevel1.LoadFormulas(frmMain.GInstance.AllFormulas);
                // Only the first risk-level control is subscribed here; condition rows subscribe
                // as they are created.
                frmMain.GInstance.CustomIndicatorsReloaded += ctlLegRiskLevel1.LoadFormulas;

                ctlLegRiskLevel2.DefaultIndicator = true;
            }
            // No step or leg is selected yet, so this clears every field to its defaults.
            ResetLegInfo();
        }

        /// <summary>
        /// Setting a system rebuilds the whole cascade, from loop side down to the leg editor.
        /// </summary>
        public void SetSystem(LoopSystem system)
        {
            this._system = system;
            ResetStepsInfo();
        }

        private void ResetValues()
        {
            //Buy loop
            cmbLoopType.Filter = (item) => true;
            // An empty-string tag marks a side the system has; a null tag marks one it lacks. With
            // no system, both tags are null.
            cmbLoopType.Items[0].Tag = _system != null && _system.IsBuyLoop ? "" : null;
            cmbLoopType.Items[1].Tag = _system != null && _system.IsSellLoop ? "" : null;
            // The filter is first opened to every item so both tags can be set, then narrowed so
            // only sides with a non-null tag are offered.
            cmbLoopType.Filter = (item) => item.Tag != null;
            if (cmbLoopType.Items.Count > 0)
            {
                cmbLoopType.SelectedIndex = 0;
            }
        }

        public void ResetStepsInfo()
        {
            ResetStepsInfo(true);
        }

        /// <summary>
        /// cmbLoopType's own change handler passes false, so the side filter and the selection are
        /// not applied again from inside that handler.
        /// </summary>
        private void ResetStepsInfo(bool resetValues)
        {
            if (resetValues)
            {
                ResetValues();
            }

            cmbStep.Items.Clear();

            if (_system != null && cmbLoopType.SelectedItem != null)
            {
                // Buy steps are the default; the text "Sell" switches to SellSteps, e.g. three
                // sell steps give "Step1", "Step2", "Step3".
                int count = _system.BuySteps.Count;
                if (cmbLoopType.SelectedItem.Text == "Sell") count = _system.SellSteps.Count;

                // Generate Each step item based on selected loop type
                for (int i = 0; i < count; i++)
                {
                    cmbStep.Items.Add("Step" + (i + 1));
                }
            }
            // Called with no index, so cmbLeg is emptied and the leg editor is cleared until a
            // step is chosen.
            ResetStepInfo();
        }

        /// <summary>
        /// index is the cmbLeg position, or -1 to only clear. Every field is reset first, so an
        /// earlier leg's rows, links or radio states never carry over.
        /// </summary>
        private void ResetLegInfo(int index = -1)
        {
            string description = "";
            int conditionsCount = 0;
            int tradeSize = 0;
            _currentLeg = null;
            lstForwardLink.Items.Clear();

            TelerikUtils.ResetDropDownListSelectedItem(cmbLegImage);

            SetConditionsCount?.Invoke(conditionsCount);
            tlpConditions.Controls.Clear();

            ctlLegRiskLevel1.ResetControl();
            ctlLegRiskLevel2.ResetControl();

            needForwardLinks = false;

            // Each local-toggle flag is raised around its assignment because the
            // ToggleStateChanging handler cancels any change made while its flag is down.
            _rb1LocalToggle = true;
            radioRiskLvl1.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            _rb1LocalToggle = false;
            _rb2LocalToggle = true;
            radioRiskLvl2.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
            _rb2LocalToggle = false;

            int stepIndex = cmbStep.SelectedIndex;
            // The step comes from cmbStep's current selection, not from a parameter, so both a
            // step and a leg must be selected to load anything.
            if (stepIndex >= 0 && index >= 0 && cmbLoopType.SelectedItem != null)
            {
                var steps = _system.BuySteps;
                if (cmbLoopType.SelectedItem.Text == "Sell") steps = _system.SellSteps;

                IxreTiaStep step = steps[stepIndex];
                // cmbLeg lists legs and then stops. With 2 legs and 1 stop, index 2 gives 3 > 2,
                // so it maps to Stops[2 - 2] = Stops[0].
                if (index + 1 > step.Legs.Count)
                {
                    _currentLeg = step.Stops[index - step.Legs.Count];
                }
                else
                {
                    _currentLeg = step.Legs[index];
                }

                if (_currentLeg != null)
                {
                    if (!string.IsNullOrWhiteSpace(_currentLeg.LegImage))
                    {
                        // Stored names without a side suffix are tried again with "Buy" added,
                        // e.g. "Active" becomes "ActiveBuy". A name still not found leaves no
                        // image selected.
                        string img = _currentLeg.LegImage.Trim();
                        if (!_legImages.ContainsKey(img))
                        {
                            img = img + "Buy";
                        }

                        if (_legImages.ContainsKey(img))
                        {
                            cmbLegImage.SelectedIndex = _legImages.Keys.ToList().IndexOf(img);
                        }
                    }

                    //need forward links
                    if (stepIndex < steps.Count - 1 && !_currentLeg.IsStopLoss)
                    {
                        needForwardLinks = true;
                        for (int i = stepIndex + 1; i < steps.Count; i++)
                        {
                            var stepSide = steps[i].Side;
                            // There is one group per later step. For side Buy and i = 2 the group
                            // is "Buy_Step_3", and the first leg item is "BuySide_Step_3_Leg_1".
                            var group = new Telerik.WinControls.UI.ListViewDataItemGroup(string.Format("{0}_Step_{1}", stepSide, i + 1));

                            lstForwardLink.Groups.Add(group);

                            for (int j = 0; j < steps[i].Legs.Count; j++)
                            {
                                var item = new Telerik.WinControls.UI.ListViewDataItem();
                                item.Text = string.Format("{2}Side_Step_{0}_Leg_{1}", i + 1, j + 1, stepSide);
                                var info = new LegLinkInfo() { IsStopLoss = false, Side = stepSide, StepIndex = i, LegIndex = j };
                                item.Tag = info;
                                item.Group = group;
                                lstForwardLink.Items.Add(item);

                                //selected items
                                if (_currentLeg.ForwardLinks.Contains(info))
                                {
                                    lstForwardLink.Select(item);
                                }
                            }

                            for (int j = 0; j < steps[i].Stops.Count; j++)
                            {
                                var item = new Telerik.WinControls.UI.ListViewDataItem();
                                item.Text = string.Format("{2}Side_Step_{0}_Stop_{1}", i + 1, j + 1, stepSide);
                                // For stops, LegIndex holds the position within Stops; IsStopLoss
                                // tells it apart from a leg at the same position.
                                var info = new LegLinkInfo() { IsStopLoss = true, Side = stepSide, StepIndex = i, LegIndex = j };
                                item.Tag = info;
                                item.Group = group;
                                lstForwardLink.Items.Add(item);

                                //selected items
                                if (_currentLeg.ForwardLinks.Contains(info))
                                {
                                    lstForwardLink.Select(item);
                                }
                            }
                        }
                    }

                    tradeSize = _currentLeg.TradeSize;
                    description = _currentLeg.Description;
                    conditionsCount = _currentLeg.Conditions.Count;
                    // Raised a second time, with the loaded count replacing the zero sent during
                    // the reset above.
                    SetConditionsCount?.Invoke(conditionsCount);

                    if (frmMain.GInstance.AllFormulas == null)
                    {
                        frmMain.GInstance.LoadCustomIndicators();
                    }

                    int rowIndex = 0;
                    foreach (var condition in _currentLeg.Conditions)
                    {
                        // Each saved condition gets its own row control, built from that condition
                        // and the current formulas. Each control subscribes to formula reloads.
                        M4.User_Controls.IxreTia.ctlLegCondition condUI = new M4.User_Controls.IxreTia.ctlLegCondition(condition, frmMain.GInstance.AllFormulas);
                        condUI.Dock = DockStyle.Fill;
                        frmMain.GInstance.CustomIndicatorsReloaded += condUI.LoadFormulas;
                        tlpConditions.Controls.Add(condUI, 0, rowIndex);
                        tlpConditions.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                        tlpConditions.RowStyles[rowIndex].SizeType = SizeType.AutoSize;
                        rowIndex++;
                    }

                    // A missing risk level leaves the control as ResetControl left it; the radio
                    // state comes from the enabled flag alone.
                    if (_currentLeg.RiskLevel1 != null)
                    {
                        ctlLegRiskLevel1.LoadConditionIntoControls(_currentLeg.RiskLevel1);
                    }
                    _rb1LocalToggle = true;
                    radioRiskLvl1.ToggleState = _currentLeg.RiskLevel1Enabled ? Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;
                    _rb1LocalToggle = false;

                    if (_currentLeg.RiskLevel2 != null)
                    {
                        ctlLegRiskLevel2.LoadConditionIntoControls(_currentLeg.RiskLevel2);
                    }
                    _rb2LocalToggle = true;
                    radioRiskLvl2.ToggleState = _currentLeg.RiskLevel2Enabled ? Telerik.WinControls.Enumerations.ToggleState.On : Telerik.WinControls.Enumerations.ToggleState.Off;
                    _rb2LocalToggle = false;
                }
            }

            // These are written last so that when no leg loads, they fall back to an empty
            // description and zero counts. When a leg is loaded, the row controls already match
            // the count, so numConditions' change handler adds or removes no rows.
            txtDescription.Text = description;
            numConditions.Value = conditionsCount;
            numTradeSize.Value = tradeSize;
        }

        /// <summary>
        /// index is cmbStep's position, or -1 to clear. The step itself is read through
        /// cmbStep.SelectedIndex.
        /// </summary>
        private void ResetStepInfo(int index = -1)
        {
            cmbLeg.Items.Clear();
            _currentStep = null;
            if (index >= 0 && cmbLoopType.SelectedItem != null)
            {
                var steps = _system.BuySteps;
                if (cmbLoopType.SelectedItem.Text == "Sell") steps = _system.SellSteps;

                if (steps != null && steps.Count > 0)
                {
                    _currentStep = steps[cmbStep.SelectedIndex];
                    // Leg labels come before stop labels, e.g. 2 legs and 1 stop give "Leg1",
                    // "Leg2", "Stop1". ResetLegInfo depends on this order.
                    for (int i = 0; i < _currentStep.Legs.Count; i++)
                    {
                        cmbLeg.Items.Add("Leg" + (i + 1));
                    }
                    for (int i = 0; i < _currentStep.Stops.Count; i++)
                    {
                        cmbLeg.Items.Add("Stop" + (i + 1));
                    }
                }
            }

            // The new step's leg list is shown with no leg chosen, so the leg editor is cleared.
            ResetLegInfo();
        }

        private void cmbLoopType_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (cmbLoopType.SelectedItem != null)
            {
                // The button's image shows the chosen side: green for Buy, red otherwise.
                btnChangeStepType.BackgroundImage = cmbLoopType.SelectedItem.Text == "Buy" ? Properties.Resources._1A_Bgreen : Properties.Resources._1B_Sred;
            }
            // Changing side rebuilds the step list without touching the side filter.
            ResetStepsInfo(false);
        }

        /// <summary>
        /// Counts the condition rows currently on screen, which can differ from the saved leg until
        /// Confirm is pressed.
        /// </summary>
        public int ConditionsCount
        {
            get
            {
                return tlpConditions.Controls.Count;
            }
        }

        private void btnChangeStepType_Click(object sender, EventArgs e)
        {
            // The small button covers the side dropdown, so clicking it opens the dropdown's list.
            cmbLoopType.ShowDropDown();
        }

        private void cmbStep_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            ResetStepInfo(cmbStep.SelectedIndex);
        }

        private void cmbLeg_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            ResetLegInfo(cmbLeg.SelectedIndex);
        }

        private void numConditions_MouseLeave(object sender, EventArgs e)
        {
            numConditions.CallBaseOnLostFocus(e);
        }

        /// <summary>
        /// Keeps the number of condition rows equal to the spinner value. From 2 rows to 4, empty
        /// rows are added at indexes 2 and 3. From 3 to 1, the last two controls and their row
        /// styles are removed.
        /// </summary>
        private void numConditions_ValueChanged(object sender, EventArgs e)
        {
            if (_currentLeg == null)
            {
                return;
            }
            SetConditionsCount?.Invoke((int)numConditions.Value);

            if (numConditions.Value > tlpConditions.Controls.Count)
            {
                if (frmMain.GInstance.AllFormulas == null)
                {
                    frmMain.GInstance.LoadCustomIndicators();
                }
                for (int i = tlpConditions.Controls.Count; i < numConditions.Value; i++)
                {
                    M4.User_Controls.IxreTia.ctlLegCondition condUI = new M4.User_Controls.IxreTia.ctlLegCondition();
                    condUI.Dock = DockStyle.Fill;
                    condUI.LoadFormulas(frmMain.GInstance.AllFormulas);
                    frmMain.GInstance.CustomIndicatorsReloaded += condUI.LoadFormulas;
                    tlpConditions.Controls.Add(condUI, 0, i);
                    tlpConditions.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                    tlpConditions.RowStyles[i].SizeType = SizeType.AutoSize;
                }
            }
            else if (tlpConditions.Controls.Count > 0)
            {
                int max = tlpConditions.Controls.Count,
                value = (int)numConditions.Value;
                // Rows are removed from the end, so the remaining rows keep their order and
                // indexes.
                for (int i = max; i > value; i--)
                {
                    tlpConditions.Controls.RemoveAt(tlpConditions.Controls.Count - 1);
                    tlpConditions.RowStyles.RemoveAt(tlpConditions.RowStyles.Count - 1);
                }
            }
        }

        /// <summary>
        /// Checks run in a fixed order: at least one row, forward links when needed, each condition
        /// row, then each enabled risk level. The first failure shows a warning and nothing is
        /// saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (tlpConditions.Controls.Count == 0)
            {
                RadMessageBox.Show("Leg must have at least one condition!", "Warning", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }

            if (needForwardLinks && lstForwardLink.SelectedItems.Count == 0)
            {
                RadMessageBox.Show("You need to select forward links!", "Warning", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }

            for (int i = 0; i < tlpConditions.Controls.Count; i++)
            {
                if (tlpConditions.Controls[i] is M4.User_Controls.IxreTia.ctlLegCondition conditionControl)
                {
                    var validation = conditionControl.ValidateCondition();
                    if (!validation.Item1)
                    {
                        // Conditions are numbered from 1 in the message, e.g. the row at index 0
                        // is reported as condition №1.
                        RadMessageBox.Show("You need to set '" + validation.Item2 + "' field of condition №" + (i + 1) + " properly!", "Warning", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                        return;
                    }
                }
            }

            //Risk Level 1
            if (radioRiskLvl1.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On)
            {
                var validation = ctlLegRiskLevel1.ValidateCondition();
                if (!validation.Item1)
                {
                    RadMessageBox.Show("You need to set field " + validation.Item2 + " of risk level condition properly!", "Warning", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                    return;
                }
            }

            //Risk Level 2
            if (radioRiskLvl2.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On)
            {
                var validation = ctlLegRiskLevel2.ValidateCondition();
                if (!validation.Item1)
                {
                    RadMessageBox.Show("You need to set field " + validation.Item2 + " of risk level condition properly!", "Warning", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                    return;
                }
            }

            if (_currentLeg != null)
            {
                if (cmbLegImage.SelectedIndex >= 0)
                {
                    // The image key is found by position in _legImages, relying on the combo items
                    // having been added in key order.
                    _currentLeg.LegImage = _legImages.Keys.ElementAt(cmbLegImage.SelectedIndex);
                }
                else
                {
                    _currentLeg.LegImage = "";
                }

                // Brings the saved condition list to the spinner value and reports each step to
                // the tree view. Adds send index -1 and "C". Deletes send the index that was
                // removed: from 3 to 1 they report 2 and then 1.
                if (numConditions.Value > _currentLeg.Conditions.Count)
                {
                    for (int i = _currentLeg.Conditions.Count; i < numConditions.Value; i++)
                    {
                        _currentLeg.Conditions.Add(new LoopSystemLegCondition());
                        UpdateTreeView(Operations.Add, _currentStep.Side, cmbStep.SelectedIndex, cmbLeg.SelectedIndex, -1, "C");
                    }
                }
                else if (tlpConditions.Controls.Count > 0)
                {
                    int max = _currentLeg.Conditions.Count;
                    for (int i = (int)numConditions.Value; i < max; i++)
                    {
                        _currentLeg.Conditions.RemoveAt(_currentLeg.Conditions.Count - 1);
                        UpdateTreeView(Operations.Delete, _currentStep.Side, cmbStep.SelectedIndex, cmbLeg.SelectedIndex, _currentLeg.Conditions.Count, null);
                    }
                }

                // After the sync above, the saved list and the row controls have the same count,
                // so condition i is rebuilt from row control i and its text is sent as an edit.
                for (int i = 0; i < _currentLeg.Conditions.Count; i++)
                {
                    _currentLeg.Conditions[i] = (tlpConditions.Controls[i] as M4.User_Controls.IxreTia.ctlLegCondition).GetCondition();
                    UpdateTreeView(Operations.Edit, _currentStep.Side, cmbStep.SelectedIndex, cmbLeg.SelectedIndex, i, _currentLeg.Conditions[i].ToString());
                }

                _currentLeg.TradeSize = (int)numTradeSize.Value;
                _currentLeg.Description = txtDescription.Text;
                // The links are replaced, not merged. Each selected item's Tag is the LegLinkInfo
                // that was built when the list was filled.
                _currentLeg.ForwardLinks.Clear();
                foreach (var select in lstForwardLink.SelectedItems)
                {
                    _currentLeg.ForwardLinks.Add(select.Tag as LegLinkInfo);
                }

                // A disabled risk level is saved as null, so its settings are dropped even if the
                // control still shows them.
                _currentLeg.RiskLevel1Enabled = radioRiskLvl1.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On;
                if (_currentLeg.RiskLevel1Enabled)
                    _currentLeg.RiskLevel1 = ctlLegRiskLevel1.GetCondition();
                else _currentLeg.RiskLevel1 = null;

                _currentLeg.RiskLevel2Enabled = radioRiskLvl2.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On;
                if (_currentLeg.RiskLevel2Enabled)
                    _currentLeg.RiskLevel2 = ctlLegRiskLevel2.GetCondition();
                else _currentLeg.RiskLevel2 = null;

                SaveSystem?.Invoke(SaveSystemMessage.Leg);
            }
        }

        private void lstForwardLink_SelectedItemsChanged(object sender, EventArgs e)
        {
            // Keeps the selected links within one step. If the first and last selected items come
            // from different steps, only the last one stays selected.
            if (lstForwardLink.SelectedItems.Count < 2) return;

            int first = (lstForwardLink.SelectedItems[0].Tag as LegLinkInfo).StepIndex;
            int last = (lstForwardLink.SelectedItems.Last().Tag as LegLinkInfo).StepIndex;

            if (first != last)
            {
                // The handler is detached while the selection is rebuilt, so clearing and
                // reselecting do not re-enter it.
                lstForwardLink.SelectedItemsChanged -= lstForwardLink_SelectedItemsChanged;
                var item = lstForwardLink.SelectedItems.Last();
                lstForwardLink.SelectedItems.Clear();
                lstForwardLink.Select(item);
                lstForwardLink.SelectedItemsChanged += lstForwardLink_SelectedItemsChanged;
            }
        }

        // Prevents moving the scroll position when switching between tabpages.
        protected override Point ScrollToControl(Control activeControl)
        {
            return Point.Empty;
        }

        /// <summary>
        /// While a flag is false, its radio button's ToggleStateChanging cancels every change. Only
        /// code that raises the flag can switch the button.
        /// </summary>
        bool _rb1LocalToggle = false, _rb2LocalToggle = false;

        /// <summary>
        /// The control's own click toggle is cancelled by the changing handler, so the switch is
        /// done here under the flag. Clicking a button that is On therefore turns it Off, and both
        /// levels can be off.
        /// </summary>
        private void radioRiskLvl1_MouseClick(object sender, MouseEventArgs e)
        {
            _rb1LocalToggle = true;
            radioRiskLvl1.ToggleState = radioRiskLvl1.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On ? Telerik.WinControls.Enumerations.ToggleState.Off : Telerik.WinControls.Enumerations.ToggleState.On;
            _rb1LocalToggle = false;
        }

        private void radioRiskLvl2_MouseClick(object sender, MouseEventArgs e)
        {
            _rb2LocalToggle = true;
            radioRiskLvl2.ToggleState = radioRiskLvl2.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On ? Telerik.WinControls.Enumerations.ToggleState.Off : Telerik.WinControls.Enumerations.ToggleState.On;
            _rb2LocalToggle = false;
        }

        private void radioRiskLvl1_ToggleStateChanging(object sender, Telerik.WinControls.UI.StateChangingEventArgs e)
        {
            if (_rb1LocalToggle)
            {
                // Turning one level on enables its condition control and switches the other button
                // Off under the other flag. The other handler then runs its Off branch and
                // disables its own control, so at most one level is on.
                if (e.NewValue == Telerik.WinControls.Enumerations.ToggleState.On)
                {
                    //uncheck the other one
                    _rb2LocalToggle = true;
                    ctlLegRiskLevel1.Enabled = true;
                    if (radioRiskLvl2.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On)
                    {
                        radioRiskLvl2.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
                    }
                    _rb2LocalToggle = false;
                }
                else
                {
                    ctlLegRiskLevel1.Enabled = false;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void radioRiskLvl2_ToggleStateChanging(object sender, Telerik.WinControls.UI.StateChangingEventArgs e)
        {
            // Mirrors the level 1 handler with the roles swapped: turning this level on switches
            // level 1 off.
            if (_rb2LocalToggle)
            {
                if (e.NewValue == Telerik.WinControls.Enumerations.ToggleState.On)
                {
                    //uncheck the other one
                    _rb1LocalToggle = true;
                    ctlLegRiskLevel2.Enabled = true;
                    if (radioRiskLvl1.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On)
                    {
                        radioRiskLvl1.ToggleState = Telerik.WinControls.Enumerations.ToggleState.Off;
                    }
                    _rb1LocalToggle = false;
                }
                else
                {
                    ctlLegRiskLevel2.Enabled = false;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Maps each image key to its picture: fifteen Buy keys, fifteen Sell keys and five
        /// milestones. A leg stores the key, and the enumeration order fixes the positions of the
        /// items in cmbLegImage.
        /// </summary>
        private readonly Dictionary<string, Image> _legImages = new Dictionary<string, Image>()
        {
            { "PreActiveBuy", Properties.Resources._1B_PreActive_Buy },
            { "DismissedBuy", Properties.Resources._2B_Dismissed_Buy },
            { "ActiveBuy", Properties.Resources._3B_Active_Buy },
            { "HalfClosureBuy", Properties.Resources._4B_HalfClosure_Buy },
            { "ThirdClosureBuy", Properties.Resources._5B_ThirdClosure_Buy },
            { "TwoThirdsClosureBuy", Properties.Resources._6B_TwoThirdsClosure_Buy },
            { "FullClosureBuy", Properties.Resources._7B_FullClosure_Buy },
            { "StopEllectedBuy", Properties.Resources._8B_StopEllected_Buy },
            { "PendingPreActiveBuy", Properties.Resources._9B_PendingPreActive_Buy },
            { "PendingActiveBuy", Properties.Resources._10B_PendingActive_Buy },
            { "PendingHalfClosureBuy", Properties.Resources._11B_PendingHalfClosure_Buy },
            { "PendingThirdClosureBuy", Properties.Resources._12B_PendingThirdClosure_Buy },
            { "PendingTwoThirdsClosureBuy", Properties.Resources._13B_PendingTwoThirdsClosure_Buy },
            { "PendingFull_ClosureBuy", Properties.Resources._14B_PendingFull_Closure_Buy },
            { "PendingStopBuy", Properties.Resources._15B_PendingStop_Buy },

            { "PreActiveSell", Properties.Resources._1A_PreActive_Sell },
            { "DismissedSell", Properties.Resources._2A_Dismissed_Sell },
            { "ActiveSell", Properties.Resources._3A_Active_Sell },
            { "HalfClosureSell", Properties.Resources._4A_HalfClosure_Sell },
            { "ThirdClosureSell", Properties.Resources._5A_ThirdClosure_Sell },
            { "TwoThirdsClosureSell", Properties.Resources._6A_TwoThirdsClosure_Sell },
            { "FullClosureSell", Properties.Resources._7A_FullClosure_Sell },
            { "StopEllectedSell", Properties.Resources._8A_StopEllected_Sell },
            { "PendingPreActiveSell", Properties.Resources._9A_PendingPreActive_Sell },
            { "PendingActiveSell", Properties.Resources._10A_PendingActive_Sell },
            { "PendingHalfClosureSell", Properties.Resources._11A_PendingHalfClosure_Sell },
            { "PendingThirdClosureSell", Properties.Resources._12A_PendingThirdClosure_Sell },
            { "PendingTwoThirdsClosureSell", Properties.Resources._13A_PendingTwoThirdsClosure_Sell },
            { "PendingFull_ClosureSell", Properties.Resources._14A_PendingFull_Closure_Sell },
            { "PendingStopSell", Properties.Resources._15A_PendingStop_Sell },
            
            { "Milestone1", Properties.Resources._16_Milestone_1  },
            { "Milestone2", Properties.Resources._17_Milestone_2  },
            { "Milestone3", Properties.Resources._18_Milestone_3  },
            { "Milestone4", Properties.Resources._19_Milestone_4  },
            { "Milestone5", Properties.Resources._20_Milestone_5  },
        };

        private void cmbLegImage_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // The preview is looked up by the same position as the combo item, and cleared when
            // nothing is selected.
            if (cmbLegImage.SelectedIndex >= 0)
            {
                picLegImage.Image = _legImages.Values.ElementAt(cmbLegImage.SelectedIndex);
            }
            else
            {
                picLegImage.Image = null;
            }
        }
    } 
}
