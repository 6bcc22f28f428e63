/*
 * Modal dialog that builds a DataColumnSelection from a formula group, a formula, a periodicity, a
 * bar interval and two display check boxes. A caller invokes GetDataColumnSelection, which seeds
 * the inputs, shows the dialog and returns m_selection once it closes. The OK handler fills
 * m_selection, while any other close nulls it in FormClosing. Groups come from the
 * GroupRelationManager held by frmCustomIndicators. Each group change rebuilds the formula list
 * from frmMain.GInstance.AllFormulas, filtered by that group's formula names.
 */
using Modulus.TradeScript;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using M4.JALVANEX.Baskets;
using M4.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    public class frmDataMAddFormulaColumn : RadForm
    {
        private GroupRelationManager _groupManager;

        private IContainer components = null;
        /// <summary>
        /// This is the dialog's result. It is kept only when the form closes with DialogResult.OK
        /// and is set to null otherwise.
        /// </summary>
        private DataColumnSelection m_selection = new DataColumnSelection();

        internal RadButton cmdCancel;
        public CutomUI.Line _Line1_1;
        internal RadLabel RadLabel4;
        internal RadSpinEditor numInterval;
        internal RadLabel RadLabel3;
        internal RadDropDownList cboPeriodicity;
        internal RadButton cmdOK;
        private RadDropDownList cmbIndicator;
        internal RadLabel RadLabel1;
        private RadDropDownList cmbGroups;
        internal RadLabel lblGroupName;
        internal RadLabel radLabel2;
        private RadCheckBox chbShowResult;
        private RadCheckBox chbShowReverseResult;

        public frmDataMAddFormulaColumn()
        {
            InitializeComponent();
            ((RadTitleBarElement) FormElement.TitleBar).TitlePrimitive.ForeColor = System.Drawing.Color.White;
            Icon = IconHelper.ProgramIcon;
            _groupManager = frmCustomIndicators.GroupRelationManager;
            // LoadGroups sets the selected index, which raises SelectedIndexChanged. That handler
            // is wired in InitializeComponent, so the formula list is filled here as well.
            LoadGroups();
        }

        private void frmSelectChart_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This covers the Cancel button, Esc and the title-bar close. In each case
            // GetDataColumnSelection returns null.
            if (DialogResult != DialogResult.OK)
            {
                m_selection = null;
            }
        }

        private async void cmdOK_Click(object sender, EventArgs e)
        {
            // The leading "Custom study/indicator" item has no Tag, so leaving it selected ends in
            // the error message.
            if (cmbIndicator.SelectedItem.Tag is ItemWrapper)
            {
                var allValid = true;

                // The interval must be an integer. Text that is not numeric or that contains a
                // decimal separator resets to "1", and the dialog stays open so the user presses
                // OK again.
                if (!Utils.IsNumeric(numInterval.Text) || numInterval.Text.Contains(".") || numInterval.Text.Contains(","))
                {
                    numInterval.Text = "1";
                    allValid = false;
                }

                if (allValid)
                {
                    m_selection.ShowResult = chbShowResult.Checked;
                    m_selection.ShowReverseResult = chbShowReverseResult.Checked;

                    m_selection.Formula = (ItemWrapper) cmbIndicator.SelectedItem.Tag;
                    m_selection.Interval = int.Parse(numInterval.Text);

                    // MaxBars is computed from the script only when the formula wraps a
                    // RelativeStrengthFormula. Otherwise it keeps its current value, which is 0
                    // for a fresh selection.
                    var w = m_selection.Formula.GetWrappedObject<RelativeStrengthFormula>();
                    if (w != null)
                    {
                        var maxBars = Script.GetMaxBars(await w.GetFormula());
                        // The await lets the form close while the formula loads. A close other
                        // than OK has already nulled m_selection, so nothing more is written.
                        if (m_selection == null)
                        {
                            return;
                        }
                        m_selection.MaxBars = maxBars;
                    }

                    m_selection.Periodicity = cboPeriodicity.Text.GetPeriodicityFromComboboxValue();

                    // FormClosing then sees OK and leaves m_selection in place.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            else
            {
                RadMessageBox.Show("You must select formula.", "", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is Cancel, so the form closes and FormClosing still
            // replaces this fresh object with null.
            m_selection = new DataColumnSelection();
            DialogResult = DialogResult.Cancel;
        }

        private void cmbGroups_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            LoadFormulas();
        }

        public DataColumnSelection GetDataColumnSelection()
        {
            // The interval is taken from the saved setting, and a value of 0 becomes 15.
            numInterval.Text = Settings.Default.Interval.ToString();

            if (numInterval.Value == 0)
            {
                numInterval.Value = 15;
            }

            // Index 0 is the untagged placeholder, so the user has to pick a real formula before
            // OK is accepted.
            cmbIndicator.SelectedIndex = 0;
            cboPeriodicity.SelectedIndex = 0;

            ShowDialog();

            return m_selection;
        }

        private void LoadGroups()
        {
            cmbGroups.Items.Clear();
            // Setting SelectedIndex afterwards triggers LoadFormulas through the selection-changed
            // handler.
            cmbGroups.Items.AddRange(_groupManager.GetGroupsNames());
            cmbGroups.SelectedIndex = 0;
        }

        private void LoadFormulas()
        {
            cmbIndicator.Items.Clear();
            // The placeholder is always item 0, even when the group matches no formulas.
            cmbIndicator.Items.Add("Custom study/indicator");

            var all = frmMain.GInstance.AllFormulas;
            if (all != null && all.Count > 0)
            {
                var groupName = cmbGroups.SelectedItem.Text;
                var groupFormulaNames = _groupManager.Get(groupName);

                if (groupFormulaNames != null && groupFormulaNames.Count > 0)
                {
                    // Items are listed in AllFormulas order rather than in the group's order, and
                    // each one carries its wrapper in Tag for the OK handler.
                    foreach (var itemWrapper in all)
                    {
                        if (groupFormulaNames.Contains(itemWrapper.Name))
                        {
                            cmbIndicator.Items.Add(new RadListDataItem()
                            {
                                Text = itemWrapper.Name,
                                Tag = itemWrapper
                            });
                        }
                    }
                }
            }

            cmbIndicator.SelectedIndex = 0;
        }

        private void chbShowReverseResult_CheckStateChanging(object sender, CheckStateChangingEventArgs args)
        {
            // This cancels unchecking Reverse Result while Result is already unchecked, so at
            // least one of the two boxes stays checked.
            if (!chbShowResult.Checked && chbShowReverseResult.Checked)
                args.Cancel = true;
        }

        private void chbShowResult_CheckStateChanging(object sender, CheckStateChangingEventArgs args)
        {
            // This mirrors the rule above and blocks unchecking Result while Reverse Result is
            // unchecked.
            if (!chbShowReverseResult.Checked && chbShowResult.Checked)
                args.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem6 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem7 = new Telerik.WinControls.UI.RadListDataItem();
            this.cmdCancel = new Telerik.WinControls.UI.RadButton();
            this._Line1_1 = new CutomUI.Line();
            this.RadLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.numInterval = new Telerik.WinControls.UI.RadSpinEditor();
            this.RadLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.cboPeriodicity = new Telerik.WinControls.UI.RadDropDownList();
            this.cmdOK = new Telerik.WinControls.UI.RadButton();
            this.cmbIndicator = new Telerik.WinControls.UI.RadDropDownList();
            this.RadLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.cmbGroups = new Telerik.WinControls.UI.RadDropDownList();
            this.lblGroupName = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.chbShowResult = new Telerik.WinControls.UI.RadCheckBox();
            this.chbShowReverseResult = new Telerik.WinControls.UI.RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPeriodicity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGroupName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbShowResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbShowReverseResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(268, 179);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(71, 23);
            this.cmdCancel.TabIndex = 39;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.ThemeName = "VisualStudio2012Dark";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // _Line1_1
            // 
            this._Line1_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._Line1_1.BackColor = System.Drawing.SystemColors.Window;
            this._Line1_1.BorderColor = System.Drawing.SystemColors.ControlText;
            this._Line1_1.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this._Line1_1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this._Line1_1.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this._Line1_1.Location = new System.Drawing.Point(-25, 164);
            this._Line1_1.Name = "_Line1_1";
            this._Line1_1.Size = new System.Drawing.Size(2000, 2);
            this._Line1_1.TabIndex = 43;
            this._Line1_1.TabStop = false;
            // 
            // RadLabel4
            // 
            this.RadLabel4.Location = new System.Drawing.Point(12, 109);
            this.RadLabel4.Name = "RadLabel4";
            this.RadLabel4.Size = new System.Drawing.Size(63, 18);
            this.RadLabel4.TabIndex = 42;
            this.RadLabel4.Text = "Bar Interval";
            this.RadLabel4.ThemeName = "VisualStudio2012Dark";
            // 
            // numInterval
            // 
            this.numInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numInterval.Location = new System.Drawing.Point(82, 106);
            this.numInterval.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numInterval.MinimumSize = new System.Drawing.Size(0, 24);
            this.numInterval.Name = "numInterval";
            // 
            // 
            // 
            this.numInterval.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.numInterval.Size = new System.Drawing.Size(257, 24);
            this.numInterval.TabIndex = 35;
            this.numInterval.TabStop = false;
            this.numInterval.ThemeName = "VisualStudio2012Dark";
            // 
            // RadLabel3
            // 
            this.RadLabel3.Location = new System.Drawing.Point(12, 80);
            this.RadLabel3.Name = "RadLabel3";
            this.RadLabel3.Size = new System.Drawing.Size(58, 18);
            this.RadLabel3.TabIndex = 41;
            this.RadLabel3.Text = "Periodicity";
            this.RadLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // cboPeriodicity
            // 
            this.cboPeriodicity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboPeriodicity.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Text = "Tick";
            radListDataItem2.Text = "Second";
            radListDataItem3.Text = "Minute";
            radListDataItem4.Text = "Hour";
            radListDataItem5.Text = "Day";
            radListDataItem6.Text = "Week";
            this.cboPeriodicity.Items.Add(radListDataItem1);
            this.cboPeriodicity.Items.Add(radListDataItem2);
            this.cboPeriodicity.Items.Add(radListDataItem3);
            this.cboPeriodicity.Items.Add(radListDataItem4);
            this.cboPeriodicity.Items.Add(radListDataItem5);
            this.cboPeriodicity.Items.Add(radListDataItem6);
            this.cboPeriodicity.Location = new System.Drawing.Point(82, 77);
            this.cboPeriodicity.Name = "cboPeriodicity";
            this.cboPeriodicity.Size = new System.Drawing.Size(257, 24);
            this.cboPeriodicity.TabIndex = 34;
            this.cboPeriodicity.ThemeName = "VisualStudio2012Dark";
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Location = new System.Drawing.Point(191, 179);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(71, 23);
            this.cmdOK.TabIndex = 37;
            this.cmdOK.Text = "&OK";
            this.cmdOK.ThemeName = "VisualStudio2012Dark";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmbIndicator
            // 
            this.cmbIndicator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbIndicator.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem7.Text = "Custom study/indicator";
            this.cmbIndicator.Items.Add(radListDataItem7);
            this.cmbIndicator.Location = new System.Drawing.Point(82, 44);
            this.cmbIndicator.Name = "cmbIndicator";
            this.cmbIndicator.Size = new System.Drawing.Size(257, 24);
            this.cmbIndicator.TabIndex = 44;
            this.cmbIndicator.ThemeName = "VisualStudio2012Dark";
            // 
            // RadLabel1
            // 
            this.RadLabel1.Location = new System.Drawing.Point(12, 47);
            this.RadLabel1.Name = "RadLabel1";
            this.RadLabel1.Size = new System.Drawing.Size(47, 18);
            this.RadLabel1.TabIndex = 38;
            this.RadLabel1.Text = "Formula";
            this.RadLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbGroups
            // 
            this.cmbGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbGroups.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbGroups.Location = new System.Drawing.Point(82, 14);
            this.cmbGroups.Name = "cmbGroups";
            this.cmbGroups.Size = new System.Drawing.Size(257, 24);
            this.cmbGroups.TabIndex = 46;
            this.cmbGroups.ThemeName = "VisualStudio2012Dark";
            this.cmbGroups.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbGroups_SelectedIndexChanged);
            // 
            // lblGroupName
            // 
            this.lblGroupName.Location = new System.Drawing.Point(12, 17);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(38, 18);
            this.lblGroupName.TabIndex = 45;
            this.lblGroupName.Text = "Group";
            this.lblGroupName.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(12, 133);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(33, 18);
            this.radLabel2.TabIndex = 47;
            this.radLabel2.Text = "Show";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // chbShowResult
            // 
            this.chbShowResult.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbShowResult.Location = new System.Drawing.Point(82, 137);
            this.chbShowResult.Name = "chbShowResult";
            this.chbShowResult.Size = new System.Drawing.Size(54, 18);
            this.chbShowResult.TabIndex = 48;
            this.chbShowResult.Text = "Result";
            this.chbShowResult.ThemeName = "VisualStudio2012Dark";
            this.chbShowResult.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chbShowResult.CheckStateChanging += new Telerik.WinControls.UI.CheckStateChangingEventHandler(this.chbShowResult_CheckStateChanging);
            // 
            // chbShowReverseResult
            // 
            this.chbShowReverseResult.Location = new System.Drawing.Point(139, 137);
            this.chbShowReverseResult.Name = "chbShowReverseResult";
            this.chbShowReverseResult.Size = new System.Drawing.Size(95, 18);
            this.chbShowReverseResult.TabIndex = 49;
            this.chbShowReverseResult.Text = "Reverse Result";
            this.chbShowReverseResult.ThemeName = "VisualStudio2012Dark";
            this.chbShowReverseResult.CheckStateChanging += new Telerik.WinControls.UI.CheckStateChangingEventHandler(this.chbShowReverseResult_CheckStateChanging);
            // 
            // frmDataMAddFormulaColumn
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(351, 213);
            this.Controls.Add(this.chbShowReverseResult);
            this.Controls.Add(this.chbShowResult);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.cmbGroups);
            this.Controls.Add(this.lblGroupName);
            this.Controls.Add(this.cmbIndicator);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this._Line1_1);
            this.Controls.Add(this.RadLabel4);
            this.Controls.Add(this.numInterval);
            this.Controls.Add(this.RadLabel3);
            this.Controls.Add(this.cboPeriodicity);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.RadLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataMAddFormulaColumn";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Formula Selection";
            this.ThemeName = "VisualStudio2012Dark";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSelectChart_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPeriodicity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGroupName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbShowResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbShowReverseResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
