/*
 * Edits one step of a LoopSystem and also defines the serializable classes a loop system is built
 * from. SetSystem must be called first: it stores the system, offers Buy and/or Sell according to
 * IsBuyLoop and IsSellLoop, and lists that side's steps as "Step1", "Step2", and so on. Picking a
 * step loads its message and its leg and stop counts, and sets _currentStep and _oppositeSideStep.
 * Confirm reads those two fields, grows or shrinks the steps' Legs and Stops lists to match the
 * counts, and reports each change through UpdateTreeView and the result through SaveSystem. The
 * data classes carry protobuf member numbers and Copy methods that build new nested lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace M4
{
    public partial class ctlStepSetup : UserControl
    {
        public ctlStepSetup()
        {
            InitializeComponent();

            // Replaces the item images set in InitializeComponent with the ones in imgLstBuySell;
            // this relies on the designer having added exactly the Buy and Sell items in that
            // order.
            cmbLoopType.Items[0].Image = imgLstBuySell.Images[0];
            cmbLoopType.Items[1].Image = imgLstBuySell.Images[1];
        }

        /// <summary>
        /// The system being edited; stays null until SetSystem is called, and while it is null the
        /// step list stays empty.
        /// </summary>
        LoopSystem _system;
        IxreTiaStep _currentStep;
        /// <summary>
        /// Same-index step on the other side, set only when the system is both a buy and a sell
        /// loop, so that Confirm gives both sides the same leg and stop counts.
        /// </summary>
        IxreTiaStep _oppositeSideStep;
        public void SetSystem(LoopSystem system)
        {
            _system = system;
            ResetStepsInfo();
        }

        /// <summary>
        /// A non-null Tag ("") marks a side as allowed; the second filter then hides any item whose
        /// Tag is null. The filter is opened to all items first so that both items are back in view
        /// before their tags are reassigned.
        /// </summary>
        private void ResetValues()
        {
           
            cmbLoopType.Filter = x => true;

            cmbLoopType.Items[0].Tag = (_system != null && _system.IsBuyLoop) ? "" : null;
            cmbLoopType.Items[1].Tag = (_system != null && _system.IsSellLoop) ? "" : null;
            cmbLoopType.Filter = x => x.Tag != null;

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
        /// Rebuilds the step list from the side now selected. For example, with Sell selected and
        /// three SellSteps it lists Step1 to Step3. It then calls ResetStepInfo with no index,
        /// which blanks the fields until a step is picked.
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
                int count = _system.BuySteps.Count;
                if (cmbLoopType.SelectedItem.Text == "Sell")
                {
                    count = _system.SellSteps.Count;
                }
                for (int i = 0; i < count; i++)
                {
                    cmbStep.Items.Add("Step" + (i + 1));
                }
            }
            ResetStepInfo();
        }
        /// <summary>
        /// An index of -1 clears the text box, both counts and both step references. Any other
        /// index is used as a position in BuySteps or SellSteps, and it matches the cmbStep
        /// position because the list was built one entry per step.
        /// </summary>
        private void ResetStepInfo(int index = -1)
        {
            string fulFillmentMessage = "";
            int numLegsCount = 0;
            int numStopsCount = 0;
            _currentStep = null;
            _oppositeSideStep = null;
            // A non-negative index can only come from cmbStep, which has entries only when _system
            // was non-null, so _system is not checked again here.
            if (index >= 0 && cmbLoopType.SelectedItem != null)
            {
                List<IxreTiaStep> steps = _system.BuySteps;
                if (cmbLoopType.SelectedItem.Text == "Sell")
                {
                    steps = _system.SellSteps;
                }
                _currentStep = steps[index];
                if (_currentStep != null)
                {
                    if (_system.IsBuyLoop && _system.IsSellLoop && _currentStep != null)
                    {
                        // The opposite list is indexed with the same index, so this needs at least
                        // index + 1 steps on that side, or the list indexer throws.
                        if (_currentStep.Side == LoopSide.Buy) { 
                            _oppositeSideStep = _system.SellSteps[index];
                        }
                        else
                        {
                            _oppositeSideStep = _system.BuySteps[index];
                        }
                    }

                    fulFillmentMessage = _currentStep.FulfillmentMessage;
                    numLegsCount = _currentStep.Legs.Count;
                    numStopsCount = _currentStep.Stops.Count;
                }
            }
            txtFullFilmentMessage.Text = fulFillmentMessage;
            numLegs.Value = numLegsCount;
            numStops.Value = numStopsCount;
        }

        private void btnChangeStepType_Click(object sender, EventArgs e)
        {
            cmbLoopType.ShowDropDown();
        }

        /// <summary>
        /// Passes false so that ResetValues does not run again; running it would set SelectedIndex
        /// back to 0 and undo the side the user just picked.
        /// </summary>
        private void cmbLoopType_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (cmbLoopType.SelectedItem != null)
            {
                btnChangeStepType.BackgroundImage =
                    (cmbLoopType.SelectedItem.Text == "Buy") ?
                    Properties.Resources._1A_Bgreen : Properties.Resources._1B_Sred;
            }

            ResetStepsInfo(false);
        }

        /// <summary>
        /// Zero legs is refused before anything changes. Only the current step gets the new
        /// fulfillment message, while both steps get the new counts. The event reports only the
        /// current step's result, since both steps are changed in the same way.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            if (numLegs.Value == 0)
            {
                Telerik.WinControls.RadMessageBox.Show("Step must have at least one leg!", "Warning", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Exclamation);
                return;
            }
            if (_currentStep != null)
            {
                _currentStep.FulfillmentMessage = txtFullFilmentMessage.Text;
                SaveSystemMessage message = SaveStep(_currentStep);
                if (_oppositeSideStep != null)
                {
                    SaveStep(_oppositeSideStep);
                }
                SaveSystem?.Invoke(message);
            }
        }

        /// <summary>
        /// Adds or removes entries at the end of each list, one at a time, until its count equals
        /// the spin editor value. Legs are done before stops, so the stop indices sent to
        /// UpdateTreeView use the final leg count. The result is StepCount if anything changed and
        /// Step otherwise.
        /// </summary>
        private SaveSystemMessage SaveStep(IxreTiaStep step)
        {
            SaveSystemMessage message = SaveSystemMessage.Step;
            while (step.Legs.Count != numLegs.Value)
            {
                if (step.Legs.Count > numLegs.Value)
                {
                    message = SaveSystemMessage.StepCount;
                    step.Legs.RemoveAt(step.Legs.Count - 1);
                    // After RemoveAt, Legs.Count is the index of the leg just removed. For
                    // example, going from 3 legs to 1 sends 2 and then 1.
                    UpdateTreeView(Operations.Delete, step.Side, cmbStep.SelectedIndex, step.Legs.Count, -1, null);

                }
                if (step.Legs.Count < numLegs.Value)
                {
                    message = SaveSystemMessage.StepCount;
                    step.Legs.Add(new LoopSystemLeg());
                    UpdateTreeView(Operations.Add, step.Side, cmbStep.SelectedIndex, -1, -1, "Leg " + step.Legs.Count);
                }
            }
            while (step.Stops.Count != numStops.Value)
            {
                if (step.Stops.Count > numStops.Value)
                {
                    message = SaveSystemMessage.StepCount;
                    step.Stops.RemoveAt(step.Stops.Count - 1);
                    // The index counts the legs ahead of the stop. For example, with 2 legs and 3
                    // stops cut down to 1 stop, it sends 4 and then 3.
                    UpdateTreeView(Operations.Delete, step.Side, cmbStep.SelectedIndex, step.Stops.Count + step.Legs.Count, -1, null);
                }
                if (step.Stops.Count < numStops.Value)
                {
                    message = SaveSystemMessage.StepCount;
                    step.Stops.Add(new LoopSystemLeg(true));
                    // The name uses the new count, so the stop appended as the third one is
                    // labelled "Stop 3".
                    UpdateTreeView(Operations.Add, step.Side, cmbStep.SelectedIndex, -1, -1, "Stop " + step.Stops.Count);
                }
            }

            return message;
        }

        private void cmbStep_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            ResetStepInfo(cmbStep.SelectedIndex);
        }
        /// <summary>
        /// Raised once per Confirm with a step selected. It carries StepCount if either step's
        /// lists were resized and Step otherwise.
        /// </summary>
        public event Action<SaveSystemMessage> SaveSystem;
        /// <summary>
        /// The arguments are the operation, the step's side, the selected step index, the node
        /// index (-1 when adding), a fixed -1, and the new node's text (null when deleting).
        /// </summary>
        public event Action<Operations, LoopSide, int, int, int, string> UpdateTreeView;
    }


    /// <summary>
    /// The ProtoMember numbers identify the fields in serialized data, so renumbering them would
    /// stop data saved earlier from reading back into the same fields.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract]
    public class LoopSystem
    {
        [ProtoBuf.ProtoMember(1)]
        public string Name;
        [ProtoBuf.ProtoMember(2)]
        public bool IsBuyLoop;
        [ProtoBuf.ProtoMember(3)]
        public bool IsSellLoop;
        [ProtoBuf.ProtoMember(4)]
        public List<IxreTiaStep> BuySteps = new List<IxreTiaStep>();
        [ProtoBuf.ProtoMember(5)]
        public List<IxreTiaStep> SellSteps = new List<IxreTiaStep>();

        /// <summary>
        /// Builds a new system whose step lists hold copies made by IxreTiaStep.Copy, so adding or
        /// removing steps or legs on the copy leaves this instance's lists unchanged.
        /// </summary>
        public LoopSystem Copy()
        {
            LoopSystem system = new LoopSystem();
            system.Name = Name;
            system.IsBuyLoop = IsBuyLoop;
            system.IsSellLoop = IsSellLoop;
            foreach (IxreTiaStep step in BuySteps)
            {
                system.BuySteps.Add(step.Copy());
            }
            foreach (IxreTiaStep step in SellSteps)
            {
                system.SellSteps.Add(step.Copy());
            }
            return system;
        }

    }


    [Serializable]
    [ProtoBuf.ProtoContract]
    public class IxreTiaStep
    {
        [ProtoBuf.ProtoMember(1)]
        public string FulfillmentMessage;
        [ProtoBuf.ProtoMember(2)]
        public List<LoopSystemLeg> Legs = new List<LoopSystemLeg>();
        [ProtoBuf.ProtoMember(3)]
        public List<LoopSystemLeg> Stops = new List<LoopSystemLeg>();
        [ProtoBuf.ProtoMember(6)]
        public LoopSide Side;

        public IxreTiaStep()
        {
        }
        public IxreTiaStep(LoopSide side)
        {
            Side = side;
        }

        public IxreTiaStep Copy()
        {
            IxreTiaStep step = new IxreTiaStep();
            step.FulfillmentMessage = FulfillmentMessage;
            step.Side = Side;
            foreach (var leg in Legs)
            {
                step.Legs.Add(leg.Copy());
            }
            foreach (var stop in Stops)
            {
                step.Stops.Add(stop.Copy());
            }
            return step;
        }

        /// <summary>
        /// Produces the side, a space, then the message, for example "Buy " followed by the text; a
        /// null message adds nothing after the space.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1}", Side, FulfillmentMessage);
        }
    }

    [Serializable]
    [ProtoBuf.ProtoContract]
    public class LoopSystemLeg
    {
        [ProtoBuf.ProtoMember(1)]
        public bool IsStopLoss { get; set; }
        [ProtoBuf.ProtoMember(2)]
        public string Description;
        [ProtoBuf.ProtoMember(3)]
        public List<LoopSystemLegCondition> Conditions = new List<LoopSystemLegCondition>();
        [ProtoBuf.ProtoMember(4)]
        public List<LegLinkInfo> ForwardLinks = new List<LegLinkInfo>();

        /// <summary>
        /// Backing fields let each setter clear the other level: setting one to true turns the
        /// other off, while setting one to false leaves the other as it is.
        /// </summary>
        bool _riskLevel1Enabled;
        [ProtoBuf.ProtoMember(6)]
        public bool RiskLevel1Enabled
        {
            get { return _riskLevel1Enabled; }
            set
            {
                _riskLevel1Enabled = value;
                if (value && RiskLevel2Enabled)
                {
                    RiskLevel2Enabled = false;
                }
            }
        }

        [ProtoBuf.ProtoMember(5)]
        public LoopSystemLegCondition RiskLevel1;

        bool _riskLevel2Enabled;
        [ProtoBuf.ProtoMember(8)]
        public bool RiskLevel2Enabled
        {
            get { return _riskLevel2Enabled; }
            set
            {
                // The field is set before the other setter runs, and that setter is given false,
                // which never calls back here, so the pair cannot recurse.
                _riskLevel2Enabled = value;
                if (value && RiskLevel1Enabled)
                {
                    RiskLevel1Enabled = false;
                }
            }
        }



        [ProtoBuf.ProtoMember(7)]
        public LoopSystemLegCondition RiskLevel2;

        [ProtoBuf.ProtoMember(9)]
        public string LegImage;
        [ProtoBuf.ProtoMember(10)]
        public int TradeSize;

        public LoopSystemLeg()
        {
            IsStopLoss = false;
        }
        public LoopSystemLeg(bool isStopLoss = false)
        {
            IsStopLoss = isStopLoss;
        }

        public LoopSystemLeg Copy()
        {
            LoopSystemLeg leg = new LoopSystemLeg();
            leg.IsStopLoss = IsStopLoss;
            leg.Description = Description;
            leg.LegImage = LegImage;
            leg.TradeSize = TradeSize;
            // Set in this order, if both flags were true then RiskLevel2Enabled would turn
            // RiskLevel1Enabled off, and only level 2 would be enabled on the copy.
            leg.RiskLevel1Enabled = RiskLevel1Enabled;
            leg.RiskLevel2Enabled = RiskLevel2Enabled;
            foreach (var condition in Conditions)
            {
                leg.Conditions.Add(condition.Copy());
            }
            foreach (var link in ForwardLinks)
            {
                leg.ForwardLinks.Add(link.Copy());
            }
            // Like Conditions, these condition objects are copied, not shared with the source
            // leg.
            leg.RiskLevel1 = RiskLevel1?.Copy();
            leg.RiskLevel2 = RiskLevel2?.Copy();
            return leg;
        }
    }

    [Serializable]
    [ProtoBuf.ProtoContract]
    public class LoopSystemLegCondition
    {
        [ProtoBuf.ProtoMember(1)]
        public ItemWrapper Formula;
        [ProtoBuf.ProtoMember(2)]
        public PriceField PriceField;
        [ProtoBuf.ProtoMember(6)]
        public TASDK.IndicatorType DefaultIndicator = TASDK.IndicatorType.NoDefault;
        [ProtoBuf.ProtoMember(3)]
        public int Interval;
        [ProtoBuf.ProtoMember(4)]
        public ManagerPeriodicity Periodicity;
        [ProtoBuf.ProtoMember(5)]
        public ConditionValidationBasis ValidationBasis;

        [ProtoBuf.ProtoMember(7)]
        public bool IsOffset;
        [ProtoBuf.ProtoMember(8)]
        public decimal OffsetValue;


        /// <summary>
        /// Builds a new condition and assigns each field's value to it, with Formula assigned as it
        /// is.
        /// </summary>
        public LoopSystemLegCondition Copy()
        {
            return new LoopSystemLegCondition() { Formula = Formula, PriceField = PriceField, Interval = Interval, Periodicity = Periodicity, ValidationBasis = ValidationBasis, DefaultIndicator = DefaultIndicator, IsOffset = IsOffset, OffsetValue = OffsetValue};
        }

        /// <summary>
        /// The formula name and the default indicator each appear only when present, and each ends
        /// with ", ". The basis reads "Closing" for Close and "Print" for every other
        /// ValidationBasis.
        /// </summary>
        public override string ToString()
        {
            string formula = Formula != null ? Formula.Name + ", " : "";
            string defInd = DefaultIndicator != TASDK.IndicatorType.NoDefault ? DefaultIndicator.ToString() + ", " : "";
            string basis = ValidationBasis == ConditionValidationBasis.Close ? "Closing" : "Print";
            return string.Format("{0}{1}{2}, {3},  {4}, {5}", formula, defInd,PriceField,Interval,Periodicity, basis);
        }
    }
}
