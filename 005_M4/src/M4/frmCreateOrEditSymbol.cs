/*
 * A modal dialog that edits an instrument's details and returns them as one of three symbol types.
 * Each Get method fills the controls from the symbol passed in, if any, and shows the form with
 * ShowDialog. When the dialog ends with OK, the method builds a new object from the controls;
 * otherwise it returns null. cmdOK_Click decides whether the dialog may close: it keeps the form
 * open when the name is blank, or when the name counts as an expression and NCalc reports an
 * error. The controls hold the state between filling, editing and reading back.
 */
using CommonObjects;
using NCalc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace M4
{
    public class frmCreateOrEditSymbol : RadForm
    {
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        internal RadButton cmdCancel;
        internal RadButton cmdOK;
        /// <summary>
        /// The designer sets this box to CharacterCasing.Upper, so typed names and expressions are
        /// upper-cased before cmdOK_Click checks them.
        /// </summary>
        private RadTextBox txtName;
        private RadTextBox txtDescription;
        private RadSpinEditor numDecimals;
        private RadLabel radLabel1;
        private RadLabel radLabel2;
        private RadLabel radLabel3;
        private RadLabel lblTickSize;
        private CustomUI.CustomNumericUpDown numTickSize;
        private RadLabel lblPipSize;
        private RadSpinEditor numPipSize;
        private RadLabel lblPipFraction;
        private RadSpinEditor numPipFraction;
        private RadLabel lblEntry;
        private RadSpinEditor numEntry;
        private RadLabel lblQuantity;
        private RadSpinEditor numQuantity;
        private RadLabel lbCurrency;
        private RadDropDownList cmbCurrency;
        private RadLabel radLabel4;
        private RadSpinEditor numMultiplier;
        private RadLabel radLabel5;
        private RadTextBox txtSTrader;
        private RadLabel radLabel6;
        private RadLabel radLabel7;
        private RadTextBox txtCustodian;
        private RadLabel radLabel8;
        private RadTextBox txtEchange;
        private RadLabel radLabel9;
        private RadLabel radLabel10;
        private RadTextBox txtISIN;
        private RadLabel radLabel11;
        private RadTextBox txtCUSIP;

        /// <summary>
        /// InitializeComponent must run first because it creates every control that the lines below
        /// change.
        /// </summary>
        public frmCreateOrEditSymbol() 
        {
            InitializeComponent();


            //Title Style
            (FormElement.TitleBar.TitlePrimitive as VisualElement).ForeColor = System.Drawing.Color.White;

            Icon = IconHelper.ProgramIcon;
            // Widening these ranges to the full decimal span replaces the designer limits, so
            // loaded quantities and entries, including negative ones, are not bounded by those
            // limits.
            numQuantity.Minimum = decimal.MinValue;
            numQuantity.Maximum = decimal.MaxValue;
            numEntry.Minimum = decimal.MinValue;
            numEntry.Maximum = decimal.MaxValue;

        }

        /// <summary>
        /// Uses the reduced layout: the quantity, currency and entry rows are hidden. The numeric
        /// fields of the returned PortfolioSymbol are the spin editors' Text strings, not their
        /// Value numbers. When canEditName is false, the name box is disabled so an existing symbol
        /// keeps its name.
        /// </summary>
        public PortfolioSymbol GetSymbol(PortfolioSymbol symbol = null, bool canEditName = true)
        {
            // cmdOK and cmdCancel are anchored to the bottom edge, so shrinking the form moves
            // them up with it.
            Height = 410;

            lblQuantity.Visible = false;
            numQuantity.Visible = false;

            lbCurrency.Visible = false;
            cmbCurrency.Visible = false;

            numEntry.Visible = false;
            lblEntry.Visible = false;
            numEntry.Visible = false;

            lblQuantity.Visible = false;
            numQuantity.Visible = false;

            if (symbol != null)
            {
                // ToManagerSymbol supplies typed numbers for the spin editors, because the
                // PortfolioSymbol itself takes these fields as text.
                ManagerSymbol managerSymbol = symbol.ToManagerSymbol();
                txtName.Text = symbol.Name;
                txtName.Enabled = canEditName;
                txtDescription.Text = symbol.Description;
                numDecimals.Value = managerSymbol.Decimals;
                // When the cast yields null, the ?? gives the editor's own Minimum instead of
                // zero.
                numTickSize.Value = (decimal?)managerSymbol.TickSize ?? numTickSize.Minimum;
                numPipSize.Value = (decimal?)managerSymbol.PipSize ?? numPipSize.Minimum;
                numPipFraction.Value = (decimal?)managerSymbol.PipFraction ?? numPipFraction.Minimum;
                txtSTrader.Text = symbol.STraderName;
            }

            // Any close other than OK yields null, so callers treat null as cancelled.
            if (!ShowDialog().IsOk())
            {
                return null;
            }

            return new PortfolioSymbol
            {
                Name = txtName.Text,
                Description = txtDescription.Text,
                Decimals = numDecimals.Text,
                TickSize = numTickSize.Text,
                PipSize = numPipSize.Text,
                PipFraction = numPipFraction.Text,
                STraderName = txtSTrader.Text,

            };

        }

        /// <summary>
        /// Uses the full layout, which adds entry, quantity, multiplier, currency, custodian,
        /// exchange, ISIN and CUSIP. Decimals, tick size and pip fields are still returned as text.
        /// </summary>
        public PortfolioAdvisorSymbol GetAdvisorSymbol(PortfolioAdvisorSymbol symbol = null, bool canEditName = true)
        {

            // Dropdown item i is the name of typeList[i]. This lets FindIndex below map a currency
            // to SelectedIndex, and lets Enum.Parse map the chosen text back to the enum.
            List<CurrencyType> typeList = ((CurrencyType[])Enum.GetValues(typeof(CurrencyType))).Cast<CurrencyType>().ToList();
            foreach (var t in typeList)
                this.cmbCurrency.Items.Add(t.ToString());
            // Selecting the first currency means SelectedItem is set even when no symbol is
            // passed.
            cmbCurrency.SelectedIndex = 0;

            if (symbol != null)
            {

                ManagerSymbol managerSymbol = symbol.ToManagerSymbol();

                txtName.Text = symbol.Name;
                txtName.Enabled = canEditName;
                txtDescription.Text = symbol.Description;
                numDecimals.Value = managerSymbol.Decimals;
                numTickSize.Value = (decimal?)managerSymbol.TickSize ?? numTickSize.Minimum;
                numPipSize.Value = (decimal?)managerSymbol.PipSize ?? numPipSize.Minimum;
                numPipFraction.Value = (decimal?)managerSymbol.PipFraction ?? numPipFraction.Minimum;
                // Convert.ToDecimal(double) throws OverflowException for NaN, infinity or values
                // beyond the decimal range.
                numEntry.Value = Convert.ToDecimal(symbol.Entry);
                // A stored multiplier of 0 is shown as 1, which matches the editor's Minimum of 1.
                // For example, 0 becomes 1 and 5 stays 5.
                numMultiplier.Value = Convert.ToDecimal(symbol.Multiplier == 0 ? 1 : symbol.Multiplier);
                // FindIndex returns -1 when the currency is not in typeList; that case falls back
                // to the first item.
                this.cmbCurrency.SelectedIndex = typeList.FindIndex(x => x == symbol.Currency) == -1 ? 0 : typeList.FindIndex(x => x == symbol.Currency);
                numQuantity.Value = Convert.ToDecimal(symbol.Quantity);

                txtSTrader.Text = symbol.STraderName;
                txtCustodian.Text = symbol.CustodianName;
                txtEchange.Text = symbol.Exchange;
                txtISIN.Text = symbol.ISIN;
                txtCUSIP.Text = symbol.CUSIP;

            }

            if (!ShowDialog().IsOk())
            {
                return null;
            }

            // Entry, Quantity and Multiplier are read through Value and converted to double.
            // Currency is parsed from the selected item's text, which is an enum name added above.
            return new PortfolioAdvisorSymbol
            {
                Name = txtName.Text,
                Description = txtDescription.Text,
                Decimals = numDecimals.Text,
                TickSize = numTickSize.Text,
                PipSize = numPipSize.Text,
                PipFraction = numPipFraction.Text,
                Entry = Convert.ToDouble(numEntry.Value),
                Quantity = Convert.ToDouble(numQuantity.Value),
                Multiplier = Convert.ToDouble(numMultiplier.Value),
                Currency = (CurrencyType)Enum.Parse(typeof(CurrencyType), this.cmbCurrency.SelectedItem.Text.ToString()),
                STraderName = txtSTrader.Text,
                CustodianName = txtCustodian.Text,
                Exchange = txtEchange.Text,
                ISIN = txtISIN.Text,
                CUSIP = txtCUSIP.Text,
            };
        }

        /// <summary>
        /// Same full form as GetAdvisorSymbol, but it reads the ManagerSymbol's numeric fields
        /// directly, with no conversion step, and returns typed numbers instead of text.
        /// </summary>
        public ManagerSymbol GetManagerSymbol(ManagerSymbol symbol = null, bool canEditName = true)
        {

            List<CurrencyType> typeList = ((CurrencyType[])Enum.GetValues(typeof(CurrencyType))).Cast<CurrencyType>().ToList();
            foreach (var t in typeList)
                this.cmbCurrency.Items.Add(t.ToString());
            cmbCurrency.SelectedIndex = 0;

            if (symbol != null)
            {
                

                txtName.Text = symbol.Name;
                txtName.Enabled = canEditName;
                txtDescription.Text = symbol.Description;
                numDecimals.Value = symbol.Decimals;
                numTickSize.Value = (decimal?)symbol.TickSize ?? numTickSize.Minimum;
                numPipSize.Value = (decimal?)symbol.PipSize ?? numPipSize.Minimum;
                numPipFraction.Value = (decimal?)symbol.PipFraction ?? numPipFraction.Minimum;
                numEntry.Value = Convert.ToDecimal(symbol.Entry);
                numMultiplier.Value = Convert.ToDecimal(symbol.Multiplier == 0 ? 1 : symbol.Multiplier);
                this.cmbCurrency.SelectedIndex = typeList.FindIndex(x => x == symbol.Currency) == -1 ? 0 : typeList.FindIndex(x => x == symbol.Currency);
                numQuantity.Value = Convert.ToDecimal(symbol.Quantity);

                txtSTrader.Text = symbol.StraderName;
                txtCustodian.Text = symbol.CustodianName;
                txtEchange.Text = symbol.Exchange;
                txtISIN.Text = symbol.ISIN;
                txtCUSIP.Text = symbol.CUSIP;

            }

            if (!ShowDialog().IsOk())
            {
                return null;
            }

            return new ManagerSymbol
            {
                Name = txtName.Text,
                Description = txtDescription.Text,
                Decimals = Convert.ToInt32(numDecimals.Text),
                TickSize = Convert.ToDouble(numTickSize.Text),
                PipSize = Convert.ToInt32(numPipSize.Text),
                PipFraction = Convert.ToInt32(numPipFraction.Text),
                Entry = Convert.ToDouble(numEntry.Value),
                Quantity = Convert.ToDouble(numQuantity.Value),
                Multiplier = Convert.ToDouble(numMultiplier.Value),
                Currency = (CurrencyType)Enum.Parse(typeof(CurrencyType), this.cmbCurrency.SelectedItem.Text.ToString()),
                StraderName = txtSTrader.Text,
                CustodianName = txtCustodian.Text,
                Exchange = txtEchange.Text,
                ISIN = txtISIN.Text,
                CUSIP = txtCUSIP.Text,
            };

        }


        /// <summary>
        /// cmdOK's own DialogResult is OK, so resetting DialogResult to None in the branches below
        /// is what keeps ShowDialog from returning.
        /// </summary>
        protected virtual void cmdOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                RadMessageBox.Show("Symbol Name can't be empty!","Warning",MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                this.DialogResult = DialogResult.None;
                return;
            }

            // Only names that CommonUtils classifies as expressions are parsed by NCalc; plain
            // names skip this check.
            if (CommonUtils.IsTextIsExpression(txtName.Text))
            {
                var expression = new Expression(txtName.Text);

                // HasErrors reports a parse failure, and Error carries the message shown to the
                // user.
                if(expression.HasErrors())
                {
                    RadMessageBox.Show("Expression error: "+expression.Error, "Warning", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            // Reached only when both checks pass; the Get method then reads the controls.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Sets Cancel so the calling Get method returns null.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// components holds designer-registered non-control components; the base call disposes the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);

        }


        /// <summary>
        /// BeginInit and EndInit bracket the property assignments so each control applies them
        /// together. AcceptButton routes Enter through cmdOK_Click's checks, and CancelButton maps
        /// Escape to Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.cmdCancel = new Telerik.WinControls.UI.RadButton();
            this.cmdOK = new Telerik.WinControls.UI.RadButton();
            this.txtName = new Telerik.WinControls.UI.RadTextBox();
            this.txtDescription = new Telerik.WinControls.UI.RadTextBox();
            this.numDecimals = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.lblTickSize = new Telerik.WinControls.UI.RadLabel();
            this.lblPipSize = new Telerik.WinControls.UI.RadLabel();
            this.numPipSize = new Telerik.WinControls.UI.RadSpinEditor();
            this.lblPipFraction = new Telerik.WinControls.UI.RadLabel();
            this.numPipFraction = new Telerik.WinControls.UI.RadSpinEditor();
            this.lblEntry = new Telerik.WinControls.UI.RadLabel();
            this.numEntry = new Telerik.WinControls.UI.RadSpinEditor();
            this.numTickSize = new CustomUI.CustomNumericUpDown();
            this.lblQuantity = new Telerik.WinControls.UI.RadLabel();
            this.numQuantity = new Telerik.WinControls.UI.RadSpinEditor();
            this.lbCurrency = new Telerik.WinControls.UI.RadLabel();
            this.cmbCurrency = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.numMultiplier = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.txtSTrader = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.txtCustodian = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.txtEchange = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.txtISIN = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
            this.txtCUSIP = new Telerik.WinControls.UI.RadTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecimals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTickSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPipSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPipSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPipFraction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPipFraction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEntry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEntry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTickSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMultiplier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSTrader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustodian)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEchange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtISIN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCUSIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(276, 450);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(63, 23);
            this.cmdCancel.TabIndex = 9;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.ThemeName = "VisualStudio2012Dark";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(12, 450);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(63, 23);
            this.cmdOK.TabIndex = 8;
            this.cmdOK.Text = "&OK";
            this.cmdOK.ThemeName = "VisualStudio2012Dark";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // txtName
            // 
            this.txtName.AutoSize = false;
            this.txtName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtName.Location = new System.Drawing.Point(214, 17);
            this.txtName.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtName.Multiline = true;
            this.txtName.Name = "txtName";
            this.txtName.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtName.Size = new System.Drawing.Size(125, 24);
            this.txtName.TabIndex = 10;
            this.txtName.ThemeName = "VisualStudio2012Dark";
            // 
            // txtDescription
            // 
            this.txtDescription.AutoSize = false;
            this.txtDescription.Location = new System.Drawing.Point(85, 96);
            this.txtDescription.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtDescription.Size = new System.Drawing.Size(254, 24);
            this.txtDescription.TabIndex = 11;
            this.txtDescription.ThemeName = "VisualStudio2012Dark";
            // 
            // numDecimals
            // 
            this.numDecimals.Location = new System.Drawing.Point(85, 208);
            this.numDecimals.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numDecimals.MinimumSize = new System.Drawing.Size(0, 24);
            this.numDecimals.Name = "numDecimals";
            this.numDecimals.NullableValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numDecimals.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.numDecimals.Size = new System.Drawing.Size(254, 24);
            this.numDecimals.TabIndex = 12;
            this.numDecimals.TabStop = false;
            this.numDecimals.ThemeName = "VisualStudio2012Dark";
            this.numDecimals.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(12, 18);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(36, 18);
            this.radLabel1.TabIndex = 13;
            this.radLabel1.Text = "Name";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(14, 96);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(63, 18);
            this.radLabel2.TabIndex = 14;
            this.radLabel2.Text = "Description";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(12, 204);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(51, 18);
            this.radLabel3.TabIndex = 14;
            this.radLabel3.Text = "Decimals";
            this.radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // lblTickSize
            // 
            this.lblTickSize.Location = new System.Drawing.Point(12, 238);
            this.lblTickSize.Name = "lblTickSize";
            this.lblTickSize.Size = new System.Drawing.Size(49, 18);
            this.lblTickSize.TabIndex = 16;
            this.lblTickSize.Text = "Tick Size";
            this.lblTickSize.ThemeName = "VisualStudio2012Dark";
            // 
            // lblPipSize
            // 
            this.lblPipSize.Location = new System.Drawing.Point(12, 268);
            this.lblPipSize.Name = "lblPipSize";
            this.lblPipSize.Size = new System.Drawing.Size(45, 18);
            this.lblPipSize.TabIndex = 16;
            this.lblPipSize.Text = "Pip Size";
            this.lblPipSize.ThemeName = "VisualStudio2012Dark";
            // 
            // numPipSize
            // 
            this.numPipSize.Location = new System.Drawing.Point(85, 268);
            this.numPipSize.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numPipSize.MinimumSize = new System.Drawing.Size(0, 24);
            this.numPipSize.Name = "numPipSize";
            this.numPipSize.NullableValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numPipSize.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.numPipSize.Size = new System.Drawing.Size(254, 24);
            this.numPipSize.TabIndex = 15;
            this.numPipSize.TabStop = false;
            this.numPipSize.ThemeName = "VisualStudio2012Dark";
            this.numPipSize.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // lblPipFraction
            // 
            this.lblPipFraction.Location = new System.Drawing.Point(12, 298);
            this.lblPipFraction.Name = "lblPipFraction";
            this.lblPipFraction.Size = new System.Drawing.Size(65, 18);
            this.lblPipFraction.TabIndex = 16;
            this.lblPipFraction.Text = "Pip Fraction";
            this.lblPipFraction.ThemeName = "VisualStudio2012Dark";
            // 
            // numPipFraction
            // 
            this.numPipFraction.Location = new System.Drawing.Point(85, 298);
            this.numPipFraction.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numPipFraction.MinimumSize = new System.Drawing.Size(0, 24);
            this.numPipFraction.Name = "numPipFraction";
            this.numPipFraction.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPipFraction.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.numPipFraction.Size = new System.Drawing.Size(254, 24);
            this.numPipFraction.TabIndex = 15;
            this.numPipFraction.TabStop = false;
            this.numPipFraction.ThemeName = "VisualStudio2012Dark";
            this.numPipFraction.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblEntry
            // 
            this.lblEntry.Location = new System.Drawing.Point(12, 328);
            this.lblEntry.Name = "lblEntry";
            this.lblEntry.Size = new System.Drawing.Size(32, 18);
            this.lblEntry.TabIndex = 17;
            this.lblEntry.Text = "Entry";
            this.lblEntry.ThemeName = "VisualStudio2012Dark";
            // 
            // numEntry
            // 
            this.numEntry.DecimalPlaces = 10;
            this.numEntry.Location = new System.Drawing.Point(85, 328);
            this.numEntry.Maximum = new decimal(new int[] {
            -469762049,
            -590869294,
            5421010,
            0});
            this.numEntry.MinimumSize = new System.Drawing.Size(0, 24);
            this.numEntry.Name = "numEntry";
            this.numEntry.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numEntry.RootElement.AccessibleDescription = "0.000100";
            this.numEntry.RootElement.AccessibleName = "0.000100";
            this.numEntry.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.numEntry.RootElement.UseDefaultDisabledPaint = false;
            this.numEntry.Size = new System.Drawing.Size(254, 24);
            this.numEntry.TabIndex = 15;
            this.numEntry.TabStop = false;
            this.numEntry.ThemeName = "VisualStudio2012Dark";
            this.numEntry.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // numTickSize
            // 
            this.numTickSize.DecimalPlaces = 10;
            this.numTickSize.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numTickSize.Location = new System.Drawing.Point(85, 238);
            this.numTickSize.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numTickSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            655360});
            this.numTickSize.MinimumSize = new System.Drawing.Size(0, 24);
            this.numTickSize.Name = "numTickSize";
            this.numTickSize.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.numTickSize.RootElement.AccessibleDescription = "0.000100";
            this.numTickSize.RootElement.AccessibleName = "0.000100";
            this.numTickSize.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.numTickSize.RootElement.UseDefaultDisabledPaint = false;
            this.numTickSize.Size = new System.Drawing.Size(254, 24);
            this.numTickSize.TabIndex = 15;
            this.numTickSize.TabStop = false;
            this.numTickSize.ThemeName = "VisualStudio2012Dark";
            this.numTickSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            // 
            // lblQuantity
            // 
            this.lblQuantity.Location = new System.Drawing.Point(12, 358);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(49, 18);
            this.lblQuantity.TabIndex = 18;
            this.lblQuantity.Text = "Quantity";
            this.lblQuantity.ThemeName = "VisualStudio2012Dark";
            // 
            // numQuantity
            // 
            this.numQuantity.Location = new System.Drawing.Point(85, 358);
            this.numQuantity.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.numQuantity.MinimumSize = new System.Drawing.Size(0, 24);
            this.numQuantity.Name = "numQuantity";
            this.numQuantity.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.numQuantity.Size = new System.Drawing.Size(254, 24);
            this.numQuantity.TabIndex = 17;
            this.numQuantity.TabStop = false;
            this.numQuantity.ThemeName = "VisualStudio2012Dark";
            // 
            // lbCurrency
            // 
            this.lbCurrency.Location = new System.Drawing.Point(14, 418);
            this.lbCurrency.Name = "lbCurrency";
            this.lbCurrency.Size = new System.Drawing.Size(51, 18);
            this.lbCurrency.TabIndex = 20;
            this.lbCurrency.Text = "Currency";
            this.lbCurrency.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbCurrency
            // 
            this.cmbCurrency.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbCurrency.Location = new System.Drawing.Point(85, 418);
            this.cmbCurrency.Name = "cmbCurrency";
            this.cmbCurrency.NullText = "Select Instance Connector";
            this.cmbCurrency.Size = new System.Drawing.Size(254, 24);
            this.cmbCurrency.TabIndex = 21;
            this.cmbCurrency.Text = "Select Currency";
            this.cmbCurrency.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(14, 388);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(54, 18);
            this.radLabel4.TabIndex = 23;
            this.radLabel4.Text = "Multiplier";
            this.radLabel4.ThemeName = "VisualStudio2012Dark";
            // 
            // numMultiplier
            // 
            this.numMultiplier.Location = new System.Drawing.Point(85, 388);
            this.numMultiplier.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.numMultiplier.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMultiplier.MinimumSize = new System.Drawing.Size(0, 24);
            this.numMultiplier.Name = "numMultiplier";
            this.numMultiplier.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMultiplier.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.numMultiplier.Size = new System.Drawing.Size(254, 24);
            this.numMultiplier.TabIndex = 22;
            this.numMultiplier.TabStop = false;
            this.numMultiplier.ThemeName = "VisualStudio2012Dark";
            this.numMultiplier.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(233, -2);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(37, 13);
            this.radLabel5.TabIndex = 14;
            this.radLabel5.Text = "<html><span style=\"font-size: 6pt\">DataFeed</span></html>";
            this.radLabel5.ThemeName = "VisualStudio2012Dark";
            // 
            // txtSTrader
            // 
            this.txtSTrader.AutoSize = false;
            this.txtSTrader.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSTrader.Location = new System.Drawing.Point(85, 17);
            this.txtSTrader.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtSTrader.Multiline = true;
            this.txtSTrader.Name = "txtSTrader";
            this.txtSTrader.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtSTrader.Size = new System.Drawing.Size(123, 24);
            this.txtSTrader.TabIndex = 11;
            this.txtSTrader.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel6
            // 
            this.radLabel6.Location = new System.Drawing.Point(85, -2);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(34, 13);
            this.radLabel6.TabIndex = 15;
            this.radLabel6.Text = "<html><span style=\"font-size: 6pt\">S-Trader</span></html>";
            this.radLabel6.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel7
            // 
            this.radLabel7.Location = new System.Drawing.Point(85, 47);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(69, 13);
            this.radLabel7.TabIndex = 17;
            this.radLabel7.Text = "<html><span style=\"font-size: 6pt\">Custodian Symbol</span></html>";
            this.radLabel7.ThemeName = "VisualStudio2012Dark";
            // 
            // txtCustodian
            // 
            this.txtCustodian.AutoSize = false;
            this.txtCustodian.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCustodian.Location = new System.Drawing.Point(85, 67);
            this.txtCustodian.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtCustodian.Multiline = true;
            this.txtCustodian.Name = "txtCustodian";
            this.txtCustodian.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtCustodian.Size = new System.Drawing.Size(254, 24);
            this.txtCustodian.TabIndex = 16;
            this.txtCustodian.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel8
            // 
            this.radLabel8.Location = new System.Drawing.Point(14, 126);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(54, 18);
            this.radLabel8.TabIndex = 25;
            this.radLabel8.Text = "Exchange";
            this.radLabel8.ThemeName = "VisualStudio2012Dark";
            // 
            // txtEchange
            // 
            this.txtEchange.AutoSize = false;
            this.txtEchange.Location = new System.Drawing.Point(85, 126);
            this.txtEchange.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtEchange.Multiline = true;
            this.txtEchange.Name = "txtEchange";
            this.txtEchange.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtEchange.Size = new System.Drawing.Size(254, 24);
            this.txtEchange.TabIndex = 24;
            this.txtEchange.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel9
            // 
            this.radLabel9.Location = new System.Drawing.Point(14, 160);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.Size = new System.Drawing.Size(51, 32);
            this.radLabel9.TabIndex = 26;
            this.radLabel9.Text = "<html>Security <br />identifiers</html>";
            this.radLabel9.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel10
            // 
            this.radLabel10.Location = new System.Drawing.Point(85, 156);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.Size = new System.Drawing.Size(18, 13);
            this.radLabel10.TabIndex = 30;
            this.radLabel10.Text = "<html><span style=\"font-size: 6pt\">ISIN</span></html>";
            this.radLabel10.ThemeName = "VisualStudio2012Dark";
            // 
            // txtISIN
            // 
            this.txtISIN.AutoSize = false;
            this.txtISIN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtISIN.Location = new System.Drawing.Point(85, 175);
            this.txtISIN.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtISIN.Multiline = true;
            this.txtISIN.Name = "txtISIN";
            this.txtISIN.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtISIN.Size = new System.Drawing.Size(123, 24);
            this.txtISIN.TabIndex = 28;
            this.txtISIN.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel11
            // 
            this.radLabel11.Location = new System.Drawing.Point(233, 156);
            this.radLabel11.Name = "radLabel11";
            this.radLabel11.Size = new System.Drawing.Size(48, 13);
            this.radLabel11.TabIndex = 29;
            this.radLabel11.Text = "<html><span style=\"font-size: 6pt\">NSIN(CUSIP)</span></html>";
            this.radLabel11.ThemeName = "VisualStudio2012Dark";
            // 
            // txtCUSIP
            // 
            this.txtCUSIP.AutoSize = false;
            this.txtCUSIP.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCUSIP.Location = new System.Drawing.Point(214, 175);
            this.txtCUSIP.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtCUSIP.Multiline = true;
            this.txtCUSIP.Name = "txtCUSIP";
            this.txtCUSIP.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtCUSIP.Size = new System.Drawing.Size(125, 24);
            this.txtCUSIP.TabIndex = 27;
            this.txtCUSIP.ThemeName = "VisualStudio2012Dark";
            // 
            // frmCreateOrEditSymbol
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(351, 485);
            this.Controls.Add(this.radLabel10);
            this.Controls.Add(this.txtISIN);
            this.Controls.Add(this.radLabel11);
            this.Controls.Add(this.txtCUSIP);
            this.Controls.Add(this.radLabel9);
            this.Controls.Add(this.radLabel8);
            this.Controls.Add(this.txtEchange);
            this.Controls.Add(this.radLabel7);
            this.Controls.Add(this.txtCustodian);
            this.Controls.Add(this.radLabel6);
            this.Controls.Add(this.txtSTrader);
            this.Controls.Add(this.radLabel5);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.numMultiplier);
            this.Controls.Add(this.cmbCurrency);
            this.Controls.Add(this.lbCurrency);
            this.Controls.Add(this.lblQuantity);
            this.Controls.Add(this.numQuantity);
            this.Controls.Add(this.lblPipFraction);
            this.Controls.Add(this.lblPipSize);
            this.Controls.Add(this.numPipFraction);
            this.Controls.Add(this.lblEntry);
            this.Controls.Add(this.numEntry);
            this.Controls.Add(this.lblTickSize);
            this.Controls.Add(this.numPipSize);
            this.Controls.Add(this.numTickSize);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.numDecimals);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCreateOrEditSymbol";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Symbol Info";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDecimals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTickSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPipSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPipSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPipFraction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPipFraction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEntry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEntry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTickSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMultiplier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSTrader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustodian)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEchange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtISIN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCUSIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
