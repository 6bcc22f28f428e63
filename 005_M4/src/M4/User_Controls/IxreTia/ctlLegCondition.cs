/*
 * Edits one LoopSystemLegCondition in a single row: price field, bar interval, periodicity, an
 * offset toggle with its value, an indicator picker and a validation basis.
 * LoadConditionIntoControls fills the controls from a condition, or clears them on null, and
 * GetCondition builds a fresh condition from the current control state. ValidateCondition checks
 * the same controls before a caller reads them. The chosen indicator lives only in
 * btnSelectIndicator.Tag, either as an ItemWrapper formula or as an IndicatorType, depending on
 * DefaultIndicator. Dropdown indices are cast straight to and from enums, so item order must match
 * enum order.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonObjects;
using M4.Chart.ChartTools.TSIndicators.Forms;
using Telerik.WinControls.UI;
using TASDK;

#endregion

namespace M4.User_Controls.IxreTia
{
    public class ctlLegCondition : UserControl
    {
        /// <summary>
        /// Picks both the dialog the indicator button opens and the Tag type GetCondition accepts.
        /// Set it before the user picks an indicator.
        /// </summary>
        public bool DefaultIndicator = false;

        /// <summary>
        /// Derived from whether the validation basis is visible. Setting it to true hides the
        /// validation basis and the offset controls and also unchecks the offset.
        /// </summary>
        public bool IsRiskLevel
        {
            get { return !cmbValidationBasis.Visible; }
            set
            {
                cmbValidationBasis.Visible = !value;
                chbIsOffset.Checked = false;
                chbIsOffset.Visible = !value;
                numOffset.Visible = !value;
                // Columns 3 and 4 hold chbIsOffset and numOffset. Collapsing them to 0 frees their
                // space, and 60 and 70 restore the designer widths.
                tlpMain.ColumnStyles[3].Width = value ? 0 : 60;
                tlpMain.ColumnStyles[4].Width = value ? 0 : 70;
            }
        }

        public ctlLegCondition()
        {
            InitializeComponent();
        }

        public ctlLegCondition(LoopSystemLegCondition condition)
        {
            InitializeComponent();
            LoadConditionIntoControls(condition);
        }

        public ctlLegCondition(LoopSystemLegCondition condition, List<ItemWrapper> formulas)
        {
            InitializeComponent();
            LoadFormulas(formulas);
            LoadConditionIntoControls(condition);
        }

        /// <summary>
        /// If Tag holds an ItemWrapper, it is swapped for the list entry with the same Name, so Tag
        /// points to that list's object. Nothing changes when there is no Tag or no entry matches.
        /// </summary>
        public void LoadFormulas(List<ItemWrapper> formulas)
        {
            var tag = btnSelectIndicator.Tag as ItemWrapper;
            if (tag != null)
            {
                var formula = formulas.FirstOrDefault(f => f.Name == tag.Name);
                if (formula != null)
                {
                    btnSelectIndicator.Tag = formula;
                }
            }
        }

        /// <summary>
        /// A Tag of the other mode's type is ignored. A dropdown with no selection (index -1)
        /// leaves that field at the new condition's default. OffsetValue is copied even when the
        /// offset is unchecked.
        /// </summary>
        public LoopSystemLegCondition GetCondition()
        {
            var condition = new LoopSystemLegCondition();
            if (!DefaultIndicator && btnSelectIndicator.Tag is ItemWrapper)
            {
                condition.Formula = (ItemWrapper)btnSelectIndicator.Tag;
            }
            if (DefaultIndicator && btnSelectIndicator.Tag is IndicatorType)
            {
                condition.DefaultIndicator = (IndicatorType)btnSelectIndicator.Tag;
            }
            condition.IsOffset = chbIsOffset.Checked;
            condition.OffsetValue = numOffset.Value;
            condition.Interval = (int)numBarInterval.Value;
            if(cmbPeriodicity.SelectedIndex >= 0)
                condition.Periodicity = (ManagerPeriodicity) cmbPeriodicity.SelectedIndex;
            if(cmbPriceField.SelectedIndex >= 0)
                condition.PriceField = (PriceField) cmbPriceField.SelectedIndex;
            if(cmbValidationBasis.SelectedIndex >= 0)
                condition.ValidationBasis = (ConditionValidationBasis) cmbValidationBasis.SelectedIndex;
            return condition;
        }

        /// <summary>
        /// Formula takes precedence over DefaultIndicator. If neither is set, the Tag and label
        /// keep whatever they held before. Setting chbIsOffset.Checked can raise CheckStateChanged,
        /// which re-enables or disables the dependent controls.
        /// </summary>
        public void LoadConditionIntoControls(LoopSystemLegCondition condition)
        {
            if (condition != null)
            {
                if (condition.Formula != null)
                {
                    btnSelectIndicator.Tag = condition.Formula;
                    lblIndicatorName.Text = condition.Formula.Name;
                }
                else if(condition.DefaultIndicator != IndicatorType.W_NONE)
                {
                    btnSelectIndicator.Tag = condition.DefaultIndicator;
                    lblIndicatorName.Text = condition.DefaultIndicator.ToString();
                }
                btnSelectIndicator.ButtonElement.ToolTipText = lblIndicatorName.Text;
                chbIsOffset.Checked = condition.IsOffset;
                numOffset.Value = condition.OffsetValue;
                numBarInterval.Value = condition.Interval;
                cmbPeriodicity.SelectedIndex = (int)condition.Periodicity;
                cmbPriceField.SelectedIndex = (int)condition.PriceField;
                cmbValidationBasis.SelectedIndex = (int)condition.ValidationBasis;
            }
            else
            {
                ResetControl();
            }
        }

        /// <summary>
        /// After a reset the interval is 0 and no indicator is set, so ValidateCondition fails
        /// until the user fills them in.
        /// </summary>
        public void ResetControl()
        {
            btnSelectIndicator.Tag = null;
            lblIndicatorName.Text = "";
            btnSelectIndicator.ButtonElement.ToolTipText = lblIndicatorName.Text;
            
            TelerikUtils.ResetDropDownListSelectedItem(cmbPeriodicity);
            TelerikUtils.ResetDropDownListSelectedItem(cmbPriceField);
            TelerikUtils.ResetDropDownListSelectedItem(cmbValidationBasis);
            chbIsOffset.Checked = false;
            numOffset.Value = 0;
            numBarInterval.Value = 0;
        }

        /// <summary>
        /// Widens the popup to fit the longest item text plus 5 pixels. For example, 7 items at
        /// ItemHeight 20 give 7*19 = 133, so with a DropDownHeight of 100 the scrollbar width is
        /// added too.
        /// </summary>
        void cmb_PopupOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            RadDropDownListElement cmb = sender as RadDropDownListElement;
            if (cmb != null)
            {
                float fItemWidth = 0;
                for (int index = 0; index < cmb.Items.Count(); index++)
                {
                    fItemWidth = Math.Max(fItemWidth, TextRenderer.MeasureText(cmb.Items[index].Text, cmb.Font).Width);
                }

                //add the scrollbar width when the list needs scrolling
                if (cmb.Items.Count*(cmb.ItemHeight - 1) > cmb.DropDownHeight)
                {
                    fItemWidth += cmb.ListElement.VScrollBar.Size.Width;
                }

                cmb.Popup.Width = (int)fItemWidth + 5;
            }
        }

        /// <summary>
        /// Every check runs and each failure overwrites the name, so the string names the last
        /// failing input. With no indicator and an interval of 0 but all dropdowns set, the result
        /// is (false, "Interval"). A checked offset excuses the indicator and the validation basis,
        /// and risk level also excuses the validation basis.
        /// </summary>
        public Tuple<bool, string> ValidateCondition()
        {
            bool bValid = true;
            string sInvalidInput = "";
            if (btnSelectIndicator.Tag == null && !chbIsOffset.Checked)
            {
                bValid = false;
                sInvalidInput = "Indicator";
            }
            if (numBarInterval.Value <= 0)
            {
                bValid = false;
                sInvalidInput = "Interval";
            }
            if (cmbPeriodicity.SelectedIndex < 0)
            {
                bValid = false;
                sInvalidInput = "Periodicity";
            }
            if (cmbPriceField.SelectedIndex < 0)
            {
                bValid = false;
                sInvalidInput = "Price Field";
            }
            if (cmbValidationBasis.SelectedIndex < 0 && !IsRiskLevel && !chbIsOffset.Checked)
            {
                bValid = false;
                sInvalidInput = "Validation Basis";
            }
            return new Tuple<bool, string>(bValid, sInvalidInput);
        }
    
        /// <summary>
        /// numOffset starts disabled in the designer, which matches the unchecked state.
        /// </summary>
        private void chbIsOffset_CheckStateChanged(object sender, EventArgs e)
        {
            btnSelectIndicator.Enabled = !chbIsOffset.Checked;
            cmbValidationBasis.Enabled = !chbIsOffset.Checked;
            numOffset.Enabled = chbIsOffset.Checked;
        }

        /// <summary>
        /// If the dialog returns null or W_NONE, the previous selection stays. The tooltip is
        /// refreshed from the label either way.
        /// </summary>
        private void btnSelectIndicator_Click(object sender, EventArgs e)
        {
            if (!DefaultIndicator)
            {
                var indicator = new frmCustomIndicators(frmMain.GInstance, null, null, null, false).GetFormula();
                if (indicator != null)
                {
                    lblIndicatorName.Text = indicator.Name;
                    btnSelectIndicator.Tag = indicator;
                }
            }
            else
            {
                var indicator = new InsertIndicatorDialog(null, false).GetFormula();
                if (indicator != IndicatorType.W_NONE)
                {
                    lblIndicatorName.Text = indicator.ToString();
                    btnSelectIndicator.Tag = indicator;
                }
            }
            btnSelectIndicator.ButtonElement.ToolTipText = lblIndicatorName.Text;
        }

        /// <summary>
        /// The components container holds toolTip1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The order of the items in cmbPriceField, cmbPeriodicity and cmbValidationBasis sets the
        /// indices that are cast to PriceField, ManagerPeriodicity and ConditionValidationBasis.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem6 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem7 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem8 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem9 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem10 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem11 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem12 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem13 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem14 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem15 = new Telerik.WinControls.UI.RadListDataItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlLegCondition));
            this.cmbPriceField = new Telerik.WinControls.UI.RadDropDownList();
            this.numBarInterval = new Telerik.WinControls.UI.RadSpinEditor();
            this.cmbPeriodicity = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbValidationBasis = new Telerik.WinControls.UI.RadDropDownList();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.numOffset = new Telerik.WinControls.UI.RadSpinEditor();
            this.chbIsOffset = new Telerik.WinControls.UI.RadCheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblIndicatorName = new Telerik.WinControls.UI.RadLabel();
            this.btnSelectIndicator = new Telerik.WinControls.UI.RadButton();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cmbPriceField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBarInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPeriodicity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValidationBasis)).BeginInit();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbIsOffset)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblIndicatorName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectIndicator)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbPriceField
            // 
            this.cmbPriceField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbPriceField.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Text = "Open";
            radListDataItem2.Text = "High";
            radListDataItem3.Text = "Low";
            radListDataItem4.Text = "Close";
            radListDataItem5.Text = "(High+Low)/2";
            radListDataItem6.Text = "(Open+Close)/2";
            radListDataItem7.Text = "(Open + High + Low + Close)/4";
            this.cmbPriceField.Items.Add(radListDataItem1);
            this.cmbPriceField.Items.Add(radListDataItem2);
            this.cmbPriceField.Items.Add(radListDataItem3);
            this.cmbPriceField.Items.Add(radListDataItem4);
            this.cmbPriceField.Items.Add(radListDataItem5);
            this.cmbPriceField.Items.Add(radListDataItem6);
            this.cmbPriceField.Items.Add(radListDataItem7);
            this.cmbPriceField.Location = new System.Drawing.Point(3, 3);
            this.cmbPriceField.MinimumSize = new System.Drawing.Size(0, 24);
            this.cmbPriceField.Name = "cmbPriceField";
            this.cmbPriceField.NullText = "Price Field";
            this.cmbPriceField.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.cmbPriceField.Size = new System.Drawing.Size(109, 25);
            this.cmbPriceField.TabIndex = 5;
            this.cmbPriceField.ThemeName = "VisualStudio2012Dark";
            this.cmbPriceField.PopupOpening += new System.ComponentModel.CancelEventHandler(this.cmb_PopupOpening);
            // 
            // numBarInterval
            // 
            this.numBarInterval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numBarInterval.Location = new System.Drawing.Point(118, 3);
            this.numBarInterval.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numBarInterval.MinimumSize = new System.Drawing.Size(0, 24);
            this.numBarInterval.Name = "numBarInterval";
            this.numBarInterval.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.numBarInterval.Size = new System.Drawing.Size(44, 25);
            this.numBarInterval.TabIndex = 7;
            this.numBarInterval.TabStop = false;
            this.numBarInterval.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbPeriodicity
            // 
            this.cmbPeriodicity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbPeriodicity.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem8.Text = "Tick";
            radListDataItem9.Text = "Second";
            radListDataItem10.Text = "Minutely";
            radListDataItem11.Text = "Hourly";
            radListDataItem12.Text = "Daily";
            radListDataItem13.Text = "Weekly";
            this.cmbPeriodicity.Items.Add(radListDataItem8);
            this.cmbPeriodicity.Items.Add(radListDataItem9);
            this.cmbPeriodicity.Items.Add(radListDataItem10);
            this.cmbPeriodicity.Items.Add(radListDataItem11);
            this.cmbPeriodicity.Items.Add(radListDataItem12);
            this.cmbPeriodicity.Items.Add(radListDataItem13);
            this.cmbPeriodicity.Location = new System.Drawing.Point(168, 3);
            this.cmbPeriodicity.MinimumSize = new System.Drawing.Size(0, 24);
            this.cmbPeriodicity.Name = "cmbPeriodicity";
            this.cmbPeriodicity.NullText = "Periodicity";
            this.cmbPeriodicity.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.cmbPeriodicity.Size = new System.Drawing.Size(109, 24);
            this.cmbPeriodicity.TabIndex = 4;
            this.cmbPeriodicity.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbValidationBasis
            // 
            this.cmbValidationBasis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbValidationBasis.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem14.Text = "Print";
            radListDataItem15.Text = "Close";
            this.cmbValidationBasis.Items.Add(radListDataItem14);
            this.cmbValidationBasis.Items.Add(radListDataItem15);
            this.cmbValidationBasis.Location = new System.Drawing.Point(453, 3);
            this.cmbValidationBasis.MinimumSize = new System.Drawing.Size(0, 24);
            this.cmbValidationBasis.Name = "cmbValidationBasis";
            this.cmbValidationBasis.NullText = "Validation Basis";
            this.cmbValidationBasis.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.cmbValidationBasis.Size = new System.Drawing.Size(77, 24);
            this.cmbValidationBasis.TabIndex = 8;
            this.cmbValidationBasis.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 7;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99986F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00014F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tlpMain.Controls.Add(this.numOffset, 4, 0);
            this.tlpMain.Controls.Add(this.cmbPriceField, 0, 0);
            this.tlpMain.Controls.Add(this.cmbValidationBasis, 6, 0);
            this.tlpMain.Controls.Add(this.cmbPeriodicity, 2, 0);
            this.tlpMain.Controls.Add(this.numBarInterval, 1, 0);
            this.tlpMain.Controls.Add(this.chbIsOffset, 3, 0);
            this.tlpMain.Controls.Add(this.panel1, 5, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(533, 31);
            this.tlpMain.TabIndex = 9;
            // 
            // numOffset
            // 
            this.numOffset.DecimalPlaces = 5;
            this.numOffset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numOffset.Enabled = false;
            this.numOffset.Location = new System.Drawing.Point(343, 3);
            this.numOffset.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numOffset.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.numOffset.MinimumSize = new System.Drawing.Size(0, 24);
            this.numOffset.Name = "numOffset";
            this.numOffset.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.numOffset.Size = new System.Drawing.Size(64, 24);
            this.numOffset.TabIndex = 9;
            this.numOffset.TabStop = false;
            this.numOffset.ThemeName = "VisualStudio2012Dark";
            // 
            // chbIsOffset
            // 
            this.chbIsOffset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbIsOffset.Location = new System.Drawing.Point(283, 3);
            this.chbIsOffset.MinimumSize = new System.Drawing.Size(0, 24);
            this.chbIsOffset.Name = "chbIsOffset";
            this.chbIsOffset.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.chbIsOffset.Size = new System.Drawing.Size(58, 24);
            this.chbIsOffset.TabIndex = 10;
            this.chbIsOffset.Text = "Offset?";
            this.chbIsOffset.ThemeName = "VisualStudio2012Dark";
            this.chbIsOffset.CheckStateChanged += new System.EventHandler(this.chbIsOffset_CheckStateChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblIndicatorName);
            this.panel1.Controls.Add(this.btnSelectIndicator);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(410, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(40, 31);
            this.panel1.TabIndex = 11;
            // 
            // lblIndicatorName
            // 
            this.lblIndicatorName.Location = new System.Drawing.Point(32, 4);
            this.lblIndicatorName.Name = "lblIndicatorName";
            this.lblIndicatorName.Size = new System.Drawing.Size(18, 18);
            this.lblIndicatorName.TabIndex = 20;
            this.lblIndicatorName.Text = "lbl";
            this.lblIndicatorName.Visible = false;
            // 
            // btnSelectIndicator
            // 
            this.btnSelectIndicator.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectIndicator.Image")));
            this.btnSelectIndicator.Location = new System.Drawing.Point(3, 2);
            this.btnSelectIndicator.Name = "btnSelectIndicator";
            this.btnSelectIndicator.Size = new System.Drawing.Size(26, 26);
            this.btnSelectIndicator.TabIndex = 19;
            this.btnSelectIndicator.ThemeName = "VisualStudio2012Dark";
            this.btnSelectIndicator.Click += new System.EventHandler(this.btnSelectIndicator_Click);
            // 
            // ctlLegCondition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tlpMain);
            this.Name = "ctlLegCondition";
            this.Size = new System.Drawing.Size(533, 31);
            ((System.ComponentModel.ISupportInitialize)(this.cmbPriceField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBarInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPeriodicity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValidationBasis)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbIsOffset)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblIndicatorName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectIndicator)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadDropDownList cmbPriceField;
        private Telerik.WinControls.UI.RadSpinEditor numBarInterval;
        private Telerik.WinControls.UI.RadDropDownList cmbPeriodicity;
        private Telerik.WinControls.UI.RadDropDownList cmbValidationBasis;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private Telerik.WinControls.UI.RadSpinEditor numOffset;
        private Telerik.WinControls.UI.RadCheckBox chbIsOffset;
        private Telerik.WinControls.UI.RadButton btnSelectIndicator;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Hidden in the designer. Its Text is kept as the indicator name that feeds the button
        /// tooltip.
        /// </summary>
        private Telerik.WinControls.UI.RadLabel lblIndicatorName;
    }
}
