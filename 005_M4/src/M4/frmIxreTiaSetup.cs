/*
 * Creates or edits a loop system in a dialog. It works on a copy of the stored system and shows
 * its buy and sell steps, legs, stops and conditions in a tree. On Save it wraps that copy into an
 * encrypted store item, exposed through Result. The constructor fills the tree through
 * UpdateTreeView and passes the same working system object to the step and leg setup controls,
 * which report later edits back through the SaveSystem, UpdateTreeView and SetConditionsCount
 * events. The confirm button applies the side checkboxes and step count, and Save checks the name,
 * settles the password and sets DialogResult.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using CutomUI;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace M4
{
    public partial class frmIxreTiaSetup : RadForm
    {
        /// <summary>
        /// The wrapper passed in for editing, or null when a new system is being created; Save
        /// reads its HasPassword and SerializedData to decide how the new item is encrypted.
        /// </summary>
        private ItemWrapper _originalSystem;
        /// <summary>
        /// The other stored systems; Save searches them by Name so that a new or renamed system
        /// cannot take a name already in use.
        /// </summary>
        public List<ItemWrapper> IxreTia { get; private set; }
        /// <summary>
        /// Set only by a successful Save, just before DialogResult becomes OK; it stays null after
        /// Cancel or a rejected save.
        /// </summary>
        public ItemWrapper Result;
        /// <summary>
        /// Working system edited by every page; for a new system it starts as a buy-only loop, and
        /// for an existing one the constructor replaces it with a copy, so the stored object is
        /// untouched until Save.
        /// </summary>
        private LoopSystem _currentSystem = new LoopSystem() { IsBuyLoop = true };
        /// <summary>
        /// Condition count last announced by the leg setup control; ResetConditionsHeight resizes
        /// only once the table holds exactly this many controls.
        /// </summary>
        private int _conditionsCount;
        private int _conditionsCountDifference;
        /// <summary>
        /// Height last applied to the conditions area, used to adjust the leg setup control by the
        /// change rather than setting an absolute height.
        /// </summary>
        private int _lastHeight = -1;
        /// <summary>
        /// Mask shown in the password box when the edited item already has a password; Save
        /// compares the box against it to tell "left unchanged" from "typed a new value".
        /// </summary>
        private string filledPasswordText = "******";

        /// <summary>
        /// systems may be null and becomes an empty list; system is null for a new item.
        /// </summary>
        public frmIxreTiaSetup(List<ItemWrapper> systems, ItemWrapper system = null)
        {
            InitializeComponent();

            this.FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
            this.Icon = IconHelper.ProgramIcon;
            if (system != null)
            {
                if (system.HasPassword)
                {
                    // The real password is not available here, so the mask only signals that one
                    // exists.
                    txtPassword.Text = filledPasswordText;
                }
                _originalSystem = system;
                var loopSystem = StoreSecurity.GetWrappedObject<LoopSystem>(system);
                if (loopSystem != null)
                    _currentSystem = loopSystem.Copy();
            }

            this.IxreTia = systems ?? new List<ItemWrapper>();



            // Seed the baseline before any condition rows are added, so the first resize subtracts
            // the table's real starting height.
            _lastHeight = ctlLegSetup1.tlpConditions.Height;
            ctlLegSetup1.tlpConditions.ControlAdded += tlpConditions_ControlAdded;
            ctlLegSetup1.tlpConditions.ControlRemoved += tlpConditions_ControlRemoved;

            ctlLegSetup1.SaveSystem += SaveSystem;
            ctlStepSetup1.SaveSystem += SaveSystem;
            ctlStepSetup1.UpdateTreeView += UpdateTreeView;
            ctlLegSetup1.UpdateTreeView += UpdateTreeView;
            ctlLegSetup1.SetConditionsCount += SetConditionsCount;

            // Remove child nodes under both roots before rebuilding the tree from the working
            // system.
            trvSystemStructure.Nodes[0].Nodes.Clear();
            trvSystemStructure.Nodes[1].Nodes.Clear();

            trvSystemStructure.Nodes[0].Visible = _currentSystem.IsBuyLoop;
            trvSystemStructure.Nodes[1].Visible = _currentSystem.IsSellLoop;

            if (_currentSystem.IsBuyLoop)
                for (int i = 0; i < _currentSystem.BuySteps.Count; i++)
                {
                    var _step = _currentSystem.BuySteps[i];
                    // stepIndex -1 appends a top-level step node, so step node i matches
                    // BuySteps[i].
                    UpdateTreeView(Operations.Add, LoopSide.Buy, -1, -1, -1, $"Step {i + 1}");
                    for (int j = 0; j < _step.Legs.Count; j++)
                    {
                        var _leg = _step.Legs[j];
                        UpdateTreeView(Operations.Add, LoopSide.Buy, i, -1, -1, $"Leg {j + 1}");

                        foreach (var condition in _leg.Conditions)
                        {
                            // Condition text is added under child j of the step, which is the j-th
                            // leg because legs are inserted ahead of stops.
                            UpdateTreeView(Operations.Add, LoopSide.Buy, i, j, -1, condition.ToString());
                        }
                    }
                    for (int j = 0; j < _step.Stops.Count; j++)
                    {
                        var _leg = _step.Stops[j];
                        // Passing stepIndex with legIndex -1 and text containing "Stop" makes
                        // UpdateTreeView append the node after all legs.
                        UpdateTreeView(Operations.Add, LoopSide.Buy, i, -1, -1, $"Stop {j + 1}");

                        foreach (var condition in _leg.Conditions)
                        {
                            // Stops follow legs among a step's children. For example, with 2 legs,
                            // Stop 1 sits at child index 2, so its conditions go to Legs.Count +
                            // j.
                            UpdateTreeView(Operations.Add, LoopSide.Buy, i, _step.Legs.Count + j, -1, condition.ToString());
                        }
                    }
                }
            if (_currentSystem.IsSellLoop)
                for (int i = 0; i < _currentSystem.SellSteps.Count; i++)
                {
                    var _step = _currentSystem.SellSteps[i];
                    UpdateTreeView(Operations.Add, LoopSide.Sell, -1, -1, -1, $"Step {i + 1}");
                    for (int j = 0; j < _step.Legs.Count; j++)
                    {
                        var _leg = _step.Legs[j];
                        UpdateTreeView(Operations.Add, LoopSide.Sell, i, -1, -1, $"Leg {j + 1}");

                        foreach (var condition in _leg.Conditions)
                        {
                            UpdateTreeView(Operations.Add, LoopSide.Sell, i, j, -1, condition.ToString());
                        }
                    }
                    for (int j = 0; j < _step.Stops.Count; j++)
                    {
                        var _leg = _step.Stops[j];
                        UpdateTreeView(Operations.Add, LoopSide.Sell, i, -1, -1, $"Stop {j + 1}");

                        foreach (var condition in _leg.Conditions)
                        {
                            UpdateTreeView(Operations.Add, LoopSide.Sell, i, _step.Legs.Count + j, -1, condition.ToString());
                        }
                    }
                }

            // The spinner shows the buy step count unless only the sell side is active; both sides
            // are kept at the same count by the confirm button.
            numSteps.Value = _currentSystem.IsBuyLoop ? _currentSystem.BuySteps.Count : _currentSystem.SellSteps.Count;
            // Setting these fires the CheckStateChanged handlers, which re-check the other box
            // whenever both would be unchecked.
            chbBuyLoop.Checked = _currentSystem.IsBuyLoop;
            chbSellLoop.Checked = _currentSystem.IsSellLoop;
            txtSystemName.Text = _currentSystem.Name;
            // Both controls receive the same working object, so their edits change _currentSystem
            // directly.
            ctlStepSetup1.SetSystem(_currentSystem);
            ctlLegSetup1.SetSystem(_currentSystem);

        }

        private void tlpConditions_ControlRemoved(object sender, ControlEventArgs e)
        {
            ResetConditionsHeight();
        }

        private void tlpConditions_ControlAdded(object sender, ControlEventArgs e)
        {
            ResetConditionsHeight();
        }

        /// <summary>
        /// Called by the leg setup control before it changes its rows; the difference is stored as
        /// an absolute value whether rows are being added or removed.
        /// </summary>
        private void SetConditionsCount(int count)
        {
            _conditionsCount = count;
            _conditionsCountDifference = ctlLegSetup1.tlpConditions.Controls.Count - count;
            if (_conditionsCountDifference < 0)
                _conditionsCountDifference *= -1;


        }

        /// <summary>
        /// Runs on every added or removed row, but acts only when the row count has reached the
        /// announced count, so the control is resized once per batch.
        /// </summary>
        private void ResetConditionsHeight()
        {
            if (_conditionsCount == ctlLegSetup1.tlpConditions.Controls.Count)
            {
                // Each row is given 37 pixels; an empty table keeps 25. For example, 3 rows give
                // 111, and if the last height was 25 the control grows by 86.
                int newHeight = ctlLegSetup1.tlpConditions.Controls.Count * 37;
                if (newHeight == 0)
                    newHeight = 25;
                ctlLegSetup1.Height = ctlLegSetup1.Height - _lastHeight + newHeight;
                _lastHeight = newHeight;
                _conditionsCountDifference = 0;
            }
        }

        private void ResetInfo()
        {
            ctlStepSetup1.ResetStepsInfo();
            ctlLegSetup1.ResetStepsInfo();
        }

        /// <summary>
        /// Together with the sell handler, this keeps at least one side checked: unchecking the
        /// only checked box checks the other one.
        /// </summary>
        private void chbBuyLoop_CheckStateChanged(object sender, EventArgs e)
        {
            if (!chbSellLoop.Checked && !chbBuyLoop.Checked)
                chbSellLoop.Checked = true;
        }

        private void chbSellLoop_CheckStateChanged(object sender, EventArgs e)
        {
            if (!chbSellLoop.Checked && !chbBuyLoop.Checked)
                chbBuyLoop.Checked = true;
        }

        private void numSteps_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// DialogResult.None on a failed check keeps the dialog open so the user can correct the
        /// input.
        /// </summary>
        private void btnSaveSystem_Click(object sender, EventArgs e)
        {

            if (_currentSystem != null)
            {
                if (string.IsNullOrWhiteSpace(txtSystemName.Text))
                {
                    RadMessageBox.Show("System Name cannot be empty!", "Warning", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                    DialogResult = DialogResult.None;
                    return;
                }

                // Accepts the typed name when the system has no name yet or the name was changed,
                // provided no other system uses it. For example, editing "A" and keeping "A" skips
                // both branches and saves as is.
                if (string.IsNullOrWhiteSpace(_currentSystem.Name) && this.IxreTia.FirstOrDefault(s => s.Name == txtSystemName.Text) == null
                    || _currentSystem.Name != txtSystemName.Text &&
                    this.IxreTia.FirstOrDefault(s => s.Name == txtSystemName.Text) == null)
                {
                    _currentSystem.Name = txtSystemName.Text;

                }
                else if (string.IsNullOrWhiteSpace(_currentSystem.Name) || !string.IsNullOrWhiteSpace(_currentSystem.Name)
                    && _currentSystem.Name != txtSystemName.Text)
                {
                    RadMessageBox.Show("System with such Name already exists!", "Warning", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                    DialogResult = DialogResult.None;
                    return;
                }




                bool isPasswordResolved = false;
                // The box no longer holds the mask on an item that had a password. Yes means the
                // typed value, even a blank one, becomes the password. No keeps the old
                // protection, and Cancel aborts the save.
                if (_originalSystem != null && _originalSystem.HasPassword && txtPassword.Text != filledPasswordText)
                {

                    var dialogResult = RadMessageBox.Show(string.IsNullOrWhiteSpace(txtPassword.Text) ? "Save item without password?" : "Apply new password to item?", "Password protection", MessageBoxButtons.YesNoCancel, RadMessageIcon.Question);

                    if (dialogResult == DialogResult.Yes)
                    {
                        isPasswordResolved = true;
                    }
                    else if (dialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                else if (_originalSystem != null && !_originalSystem.HasPassword && !string.IsNullOrEmpty(txtPassword.Text))
                {
                    var dialogResult = RadMessageBox.Show("Apply password to item?", "Password protection", MessageBoxButtons.YesNoCancel, RadMessageIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        isPasswordResolved = true;
                    }
                    else if (dialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                // The wrapper carries both the live working object and its encrypted serialized
                // form.
                ItemWrapper loopSystem = new ItemWrapper();
                loopSystem.DeserializedData = _currentSystem;
                loopSystem.Name = _currentSystem.Name;

                loopSystem.Type = StoreItemType.LoopSystem;
                var data = _currentSystem.ProtoSerialize();
                // A new item, or an accepted password change, is encrypted with the text in the
                // box. Otherwise the overload taking the original item's SerializedData is used,
                // so an unchanged mask keeps the existing protection.
                loopSystem.SerializedData = _originalSystem == null || isPasswordResolved ? StoreSecurity.EncryptStoreData(data, txtPassword.Text) :
                    StoreSecurity.EncryptStoreData(data, _originalSystem.SerializedData);
                Result = loopSystem;

                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// After the step control changes the step count, the leg setup control reloads its step
        /// information so it does not point at removed steps.
        /// </summary>
        private void SaveSystem(SaveSystemMessage message)
        {
            if (message == SaveSystemMessage.StepCount)
                ctlLegSetup1.ResetStepsInfo();
        }

        private void numSteps_MouseLeave(object sender, EventArgs e)
        {
            numSteps.CallBaseOnLostFocus(e);
        }

        private void tlpMain_Click(object sender, EventArgs e)
        {
            numSteps.CallBaseOnLostFocus(e);
        }

        /// <summary>
        /// Negative indexes mark the depth being addressed: no step means a new step, a step only
        /// means a leg or stop of that step, and step plus leg means a condition. Calls from other
        /// threads are re-sent to the UI thread, and any exception from that Invoke is caught and
        /// the update is dropped.
        /// </summary>
        private void UpdateTreeView(Operations operation, LoopSide side, int stepIndex = -1, int legIndex = -1, int conditionIndex = -1, string text = null)
        {

            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new Action<Operations, LoopSide, int, int, int, string>(UpdateTreeView), operation, side, stepIndex, legIndex, conditionIndex, text);
                }
                catch (Exception)
                { }
            }
            else
            {
                // An empty text is ignored for Add and Edit; Delete needs no text.
                if (string.IsNullOrWhiteSpace(text) && operation != Operations.Delete)
                    return;

                // Root 0 holds buy steps and root 1 holds sell steps, matching the order set in
                // InitializeComponent.
                int index = side == LoopSide.Buy ? 0 : 1;
                lock (trvSystemStructure)
                {
                    RadTreeNode _ruleForPanelTW = trvSystemStructure.Nodes[index];
                    if (operation == Operations.Add)
                    {
                        if (stepIndex < 0)
                        {
                            _ruleForPanelTW.Nodes.Add(text);
                            return;
                        }
                        if (stepIndex >= 0 && legIndex < 0)
                        {
                            // Stops are appended at the end of the step's children.
                            if (text.Contains("Stop"))
                            {
                                _ruleForPanelTW.Nodes[stepIndex].Nodes.Add(text);
                                return;
                            }
                            else
                            {
                                // Legs are inserted after the existing children whose text
                                // contains "Leg". For example, with Leg 1 and Stop 1 present, "Leg
                                // 2" goes to index 1, giving Leg 1, Leg 2, Stop 1.
                                var count = _ruleForPanelTW.Nodes[stepIndex].Nodes.Count(n => n.Text.Contains("Leg"));
                                _ruleForPanelTW.Nodes[stepIndex].Nodes.Insert(count, new RadTreeNode(text));

                                return;
                            }

                        }
                        if (stepIndex >= 0 && legIndex >= 0 && conditionIndex < 0)
                        {
                            // legIndex counts legs and stops together, so a stop's conditions use
                            // Legs.Count plus its stop index.
                            _ruleForPanelTW.Nodes[stepIndex].Nodes[legIndex].Nodes.Add(text);
                            return;
                        }

                    }

                    // Deletes use the same depth rules. A negative stepIndex removes nothing, and
                    // removing a step also removes its legs, stops and conditions from the tree.
                    if (operation == Operations.Delete)
                    {
                        if (legIndex < 0 && stepIndex >= 0)
                        {
                            _ruleForPanelTW.Nodes.RemoveAt(stepIndex);
                            return;
                        }
                        if (legIndex >= 0 && conditionIndex < 0 && stepIndex >= 0)
                        {
                            _ruleForPanelTW.Nodes[stepIndex].Nodes.RemoveAt(legIndex);
                            return;
                        }
                        if (legIndex >= 0 && conditionIndex >= 0 && stepIndex >= 0)
                        {
                            _ruleForPanelTW.Nodes[stepIndex].Nodes[legIndex].Nodes.RemoveAt(conditionIndex);
                            return;
                        }


                    }

                    if (operation == Operations.Edit)
                    {
                        if (legIndex < 0 && stepIndex >= 0)
                        {
                            _ruleForPanelTW.Nodes[stepIndex].Text = text;
                            return;
                        }
                        if (legIndex >= 0 && conditionIndex < 0 && stepIndex >= 0)
                        {
                            _ruleForPanelTW.Nodes[stepIndex].Nodes[legIndex].Text = text;
                            return;
                        }
                        if (legIndex >= 0 && conditionIndex >= 0 && stepIndex >= 0)
                        {
                            _ruleForPanelTW.Nodes[stepIndex].Nodes[legIndex].Nodes[conditionIndex].Text = text;
                            return;
                        }


                    }

                }
            }
        }

        protected override Point ScrollToControl(Control activeControl)
        {
            // Returning an empty point prevents scrolling to the active control
            // when focus is lost and regained
            return Point.Empty;
        }

        /// <summary>
        /// Applies the checkboxes and spinner to the working system and tree: unchecked sides lose
        /// all steps, checked sides grow or shrink to the spinner value, and when both are checked
        /// each step pair is padded to equal leg and stop counts.
        /// </summary>
        private void btnConfirmStepsCount_Click(object sender, EventArgs e)
        {
            if (_currentSystem != null)
            {

                trvSystemStructure.Nodes[0].Visible = chbBuyLoop.Checked;
                trvSystemStructure.Nodes[1].Visible = chbSellLoop.Checked;
                _currentSystem.IsBuyLoop = chbBuyLoop.Checked;
                _currentSystem.IsSellLoop = chbSellLoop.Checked;
                int i;

                if (!chbBuyLoop.Checked)
                {
                    _currentSystem.BuySteps.Clear();
                    trvSystemStructure.Nodes[0].Nodes.Clear();
                }
                else
                {
                    i = _currentSystem.BuySteps.Count;
                    // Each pass moves i one step toward the target, adding at the end or removing
                    // from the end. For example, 3 steps with a target of 1 removes index 2, then
                    // index 1, deleting the matching tree nodes.
                    while (i != numSteps.Value)
                    {
                        if (numSteps.Value > i)
                        {
                            _currentSystem.BuySteps.Add(new IxreTiaStep(LoopSide.Buy));
                            UpdateTreeView(Operations.Add, LoopSide.Buy, -1, -1, -1, $"Step {i + 1}");
                            i++;
                        }

                        if (numSteps.Value < i)
                        {
                            i--;
                            _currentSystem.BuySteps.RemoveAt(i);
                            UpdateTreeView(Operations.Delete, LoopSide.Buy, i, -1, -1);
                        }
                    }
                }

                if (!chbSellLoop.Checked)
                {
                    _currentSystem.SellSteps.Clear();
                    trvSystemStructure.Nodes[1].Nodes.Clear();
                }
                else
                {
                    i = _currentSystem.SellSteps.Count;
                    while (i != numSteps.Value)
                    {
                        if (numSteps.Value > i)
                        {
                            _currentSystem.SellSteps.Add(new IxreTiaStep(LoopSide.Sell));
                            UpdateTreeView(Operations.Add, LoopSide.Sell, -1, -1, -1, $"Step {i + 1}");
                            i++;
                        }

                        if (numSteps.Value < i)
                        {
                            i--;
                            _currentSystem.SellSteps.RemoveAt(i);
                            UpdateTreeView(Operations.Delete, LoopSide.Sell, i, -1, -1);
                        }
                    }
                }
                // At this point both lists hold exactly numSteps.Value steps, so BuySteps[i] and
                // SellSteps[i] exist for every i below it.
                if (chbSellLoop.Checked && chbBuyLoop.Checked)
                {
                    i = 0;


                    // Captures i, so each padded node lands under the step currently being
                    // aligned.
                    void AddToTree(LoopSide side, string text)
                    {
                        UpdateTreeView(Operations.Add, side, i, -1, -1, text);
                    }
                    while (i < numSteps.Value)
                    {
                        var buyStep = _currentSystem.BuySteps[i];
                        var sellStep = _currentSystem.SellSteps[i];
                        if (buyStep.Legs.Count < sellStep.Legs.Count)
                        {
                            // The shorter side gets empty legs until the counts match. For
                            // example, buy with 1 leg and sell with 3 gives buy new "Leg 2" and
                            // "Leg 3" nodes.
                            for (int j = buyStep.Legs.Count; j < sellStep.Legs.Count; j++)
                            {
                                buyStep.Legs.Add(new LoopSystemLeg());
                                AddToTree(LoopSide.Buy, string.Format("Leg {0}", buyStep.Legs.Count));
                            }
                        }
                        if (buyStep.Legs.Count > sellStep.Legs.Count)
                        {
                            for (int j = sellStep.Legs.Count; j < buyStep.Legs.Count; j++)
                            {
                                sellStep.Legs.Add(new LoopSystemLeg());
                                AddToTree(LoopSide.Sell, string.Format("Leg {0}", sellStep.Legs.Count));
                            }
                        }
                        // Stops are padded the same way; their nodes are appended after the step's
                        // legs.
                        if (buyStep.Stops.Count < sellStep.Stops.Count)
                        {
                            for (int j = buyStep.Stops.Count; j < sellStep.Stops.Count; j++)
                            {
                                buyStep.Stops.Add(new LoopSystemLeg());
                                AddToTree(LoopSide.Buy, string.Format("Stop {0}", buyStep.Stops.Count));
                            }
                        }
                        if (buyStep.Stops.Count > sellStep.Stops.Count)
                        {
                            for (int j = sellStep.Stops.Count; j < buyStep.Stops.Count; j++)
                            {
                                sellStep.Stops.Add(new LoopSystemLeg());
                                AddToTree(LoopSide.Sell, string.Format("Stop {0}", sellStep.Stops.Count));
                            }
                        }
                        i++;
                    }
                }
                // The step and leg controls reload from the changed working system.
                ResetInfo();
            }





        }

        /// <summary>
        /// A close attempted while DialogResult is None is cancelled and the result is set to
        /// Cancel, so callers never receive None.
        /// </summary>
        private void frmIxreTiaSetup_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.None)
            {
                e.Cancel = true;
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// The first key press in a box still showing the mask clears it and swallows that key, so
        /// the mask is never kept with a typed value appended to it.
        /// </summary>
        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (txtPassword.Text == filledPasswordText)
            {
                e.Handled = true;
                txtPassword.Text = "";
            }
        }

        private void frmIxreTiaSetup_Load(object sender, EventArgs e)
        {

        }
    }
}
