/*
 * A modal dialog for creating or editing a portfolio symbol. The constructor fills an instrument
 * drop-down with RIC strings, which it gets by XML-deserializing an instrument list from the
 * formulas service for the current user database. GetSymbol and GetAdvisorSymbol prefill the
 * controls from an optional existing symbol, show the dialog, and build a fresh symbol from the
 * control texts only when the dialog ends with OK. cmdOK_Click validates the name first and, on
 * failure, keeps the dialog open by resetting DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonObjects;
using NCalc;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    public class frmCreateOrEditSymbolCustom : RadForm
    {
        public frmCreateOrEditSymbolCustom()
        {
            InitializeComponent();
            // The designer creates this drop-down hidden, so it becomes visible only after
            // InitializeComponent has run.
            this.cmbInstruments.Visible = true;
            ((Telerik.WinControls.Primitives.TextPrimitive)(this.FormElement.TitleBar as Telerik.WinControls.UI.RadTitleBarElement).TitlePrimitive).ForeColor = System.Drawing.Color.White;

            this.Icon = IconHelper.ProgramIcon;

            using (M4.FormulasService.Service service = new M4.FormulasService.Service())
            {
                // The service returns the serialized list as bytes. Only each instrument's RIC is
                // kept as item text, so later selection is matched by that string alone.
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(service.GetInstruments(M4.frmMain.GInstance.UserDataBaseName)))
                {
                    ms.Position = 0;
                    System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<M4.M4Components.ImportDialog.Instrument>));
                    List<M4.M4Components.ImportDialog.Instrument> instruments = (List<M4.M4Components.ImportDialog.Instrument>)x.Deserialize(ms);

                    foreach (var instrument in instruments)
                    {
                        this.cmbInstruments.Items.Add(instrument.RIC);
                    }
                }
            }
        }

        /// <summary>
        /// Date labels change only when startDate is non-blank; LastDate is then shown as given,
        /// even if null. Otherwise both labels keep their designer text.
        /// </summary>
        public PortfolioSymbol GetSymbol(PortfolioSymbol symbol = null, bool canEditName = true, string startDate = null, string LastDate = null)
        {
            if (symbol != null)
            {
                var gloSymbol = symbol.ToManagerSymbol();

                txtName.Text = symbol.Name;
                txtName.Enabled = canEditName;
                txtDescription.Text = symbol.Description;

                numDecimals.Value = gloSymbol.Decimals;
                // A symbol with no tick size, pip size or pip fraction shows the control's Minimum
                // instead, and that value is what gets returned on OK.
                this.numTickSize.Value = (decimal?)gloSymbol.TickSize ?? this.numTickSize.Minimum;
                this.numPipSize.Value = gloSymbol.PipSize ?? numPipSize.Minimum;
                this.numPipFraction.Value = gloSymbol.PipFraction ?? numPipFraction.Minimum;

                if (!string.IsNullOrWhiteSpace(symbol.STraderName))
                {
                    // IndexOf gives -1 when the stored name is not among the loaded RICs, so an
                    // unknown name leaves no item selected.
                    this.cmbInstruments.SelectedIndex = this.cmbInstruments.Items.IndexOf(symbol.STraderName);
                }
            }

            if (!string.IsNullOrWhiteSpace(startDate))
            {
                this.lblFirstDateValue.Text = startDate;
                this.lblLastDateValue.Text = LastDate;
            }

            // Cancel or closing the window returns null without reading any control.
            if (!ShowDialog().IsOk())
                return null;

            // Numeric fields are copied from the editors' Text, so the returned symbol carries the
            // displayed strings rather than decimals. STraderName is null when no instrument is
            // selected.
            var retSym = new PortfolioSymbol()
            {
                Name = txtName.Text,
                Description = txtDescription.Text,
                Decimals = this.numDecimals.Text,
                TickSize = this.numTickSize.Text,
                PipSize = this.numPipSize.Text,
                PipFraction = this.numPipFraction.Text,
                STraderName = this.cmbInstruments.SelectedItem?.Text

            };

            return retSym;
        }

        /// <summary>
        /// Works like GetSymbol but adds the custodian, exchange, ISIN and CUSIP fields. It never
        /// touches the date labels.
        /// </summary>
        public PortfolioAdvisorSymbol GetAdvisorSymbol(PortfolioAdvisorSymbol symbol = null, bool canEditName = true)
        {
            if (symbol != null)
            {
                var gloSymbol = symbol.ToManagerSymbol();

                txtName.Text = symbol.Name;
                txtName.Enabled = canEditName;
                txtDescription.Text = symbol.Description;

                numDecimals.Value = gloSymbol.Decimals;
                this.numTickSize.Value = (decimal?)gloSymbol.TickSize ?? this.numTickSize.Minimum;
                this.numPipSize.Value = gloSymbol.PipSize ?? numPipSize.Minimum;
                this.numPipFraction.Value = gloSymbol.PipFraction ?? numPipFraction.Minimum;

                if (!string.IsNullOrWhiteSpace(symbol.STraderName))
                {
                    this.cmbInstruments.SelectedIndex = this.cmbInstruments.Items.IndexOf(symbol.STraderName);
                }

                txtCustodian.Text = symbol.CustodianName;
                txtEchange.Text = symbol.Exchange;
                txtISIN.Text = symbol.ISIN;
                txtCUSIP.Text = symbol.CUSIP;
            }

            if (!ShowDialog().IsOk())
                return null;

            var retSym = new PortfolioAdvisorSymbol()
            {
                Name = txtName.Text,
                Description = txtDescription.Text,
                Decimals = this.numDecimals.Text,
                TickSize = this.numTickSize.Text,
                PipSize = this.numPipSize.Text,
                PipFraction = this.numPipFraction.Text,
                STraderName = this.cmbInstruments.SelectedItem?.Text,
                CustodianName = txtCustodian.Text,
                Exchange = txtEchange.Text,
                ISIN = txtISIN.Text,
                CUSIP = txtCUSIP.Text
            };

            return retSym;
        }

        /// <summary>
        /// cmdOK already carries DialogResult.OK and is the AcceptButton, so Enter or a click would
        /// close the form. Setting DialogResult to None is what keeps it open after a failed check.
        /// </summary>
        protected virtual void cmdOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                RadMessageBox.Show("Symbol Name can't be empty!", "Warning", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                DialogResult = DialogResult.None;
                return;
            }

            // Only names that CommonUtils classifies as expressions are parsed with NCalc. A plain
            // symbol name passes after the empty check alone.
            if (CommonUtils.IsTextIsExpression(txtName.Text))
            {
                Expression exp = new Expression(txtName.Text);

                if (exp.HasErrors())
                {
                    RadMessageBox.Show("Expression error: " + exp.Error, "Warning", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                    DialogResult = DialogResult.None;
                    return;
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// components is only disposed when the designer has created it; the child controls are
        /// released by the base class.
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
        /// Designer layout. Name, custodian, ISIN and CUSIP boxes force upper case, and the
        /// decimals and pip editors are capped at 15.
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
            this.lblFirstDate = new Telerik.WinControls.UI.RadLabel();
            this.numTickSize = new CustomUI.CustomNumericUpDown();
            this.lblLastDate = new Telerik.WinControls.UI.RadLabel();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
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
            this.lblFirstDateValue = new Telerik.WinControls.UI.RadLabel();
            this.lblLastDateValue = new Telerik.WinControls.UI.RadLabel();
            this.cmbInstruments = new Telerik.WinControls.UI.RadDropDownList();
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
            ((System.ComponentModel.ISupportInitialize)(this.lblFirstDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTickSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.lblFirstDateValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastDateValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(276, 385);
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
            this.cmdOK.Location = new System.Drawing.Point(12, 385);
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
            // lblFirstDate
            // 
            this.lblFirstDate.Location = new System.Drawing.Point(12, 328);
            this.lblFirstDate.Name = "lblFirstDate";
            this.lblFirstDate.Size = new System.Drawing.Size(52, 18);
            this.lblFirstDate.TabIndex = 17;
            this.lblFirstDate.Text = "First date";
            this.lblFirstDate.ThemeName = "VisualStudio2012Dark";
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
            // lblLastDate
            // 
            this.lblLastDate.Location = new System.Drawing.Point(12, 358);
            this.lblLastDate.Name = "lblLastDate";
            this.lblLastDate.Size = new System.Drawing.Size(51, 18);
            this.lblLastDate.TabIndex = 18;
            this.lblLastDate.Text = "Last date";
            this.lblLastDate.ThemeName = "VisualStudio2012Dark";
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
            // lblFirstDateValue
            // 
            this.lblFirstDateValue.Location = new System.Drawing.Point(85, 328);
            this.lblFirstDateValue.Name = "lblFirstDateValue";
            this.lblFirstDateValue.Size = new System.Drawing.Size(50, 18);
            this.lblFirstDateValue.TabIndex = 18;
            this.lblFirstDateValue.Text = "Not data";
            this.lblFirstDateValue.ThemeName = "VisualStudio2012Dark";
            // 
            // lblLastDateValue
            // 
            this.lblLastDateValue.Location = new System.Drawing.Point(85, 358);
            this.lblLastDateValue.Name = "lblLastDateValue";
            this.lblLastDateValue.Size = new System.Drawing.Size(50, 18);
            this.lblLastDateValue.TabIndex = 31;
            this.lblLastDateValue.Text = "Not data";
            this.lblLastDateValue.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbInstruments
            // 
            this.cmbInstruments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbInstruments.AutoSize = false;
            this.cmbInstruments.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbInstruments.Location = new System.Drawing.Point(84, 17);
            this.cmbInstruments.Name = "cmbInstruments";
            this.cmbInstruments.Size = new System.Drawing.Size(124, 24);
            this.cmbInstruments.TabIndex = 23;
            this.cmbInstruments.ThemeName = "VisualStudio2012Dark";
            this.cmbInstruments.Visible = false;
            // 
            // frmCreateOrEditSymbolCustom
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(351, 420);
            this.Controls.Add(this.cmbInstruments);
            this.Controls.Add(this.lblLastDateValue);
            this.Controls.Add(this.lblFirstDateValue);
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
            this.Controls.Add(this.radLabel5);
            this.Controls.Add(this.lblLastDate);
            this.Controls.Add(this.lblPipFraction);
            this.Controls.Add(this.lblPipSize);
            this.Controls.Add(this.numPipFraction);
            this.Controls.Add(this.lblFirstDate);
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
            this.Name = "frmCreateOrEditSymbolCustom";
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
            ((System.ComponentModel.ISupportInitialize)(this.lblFirstDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTickSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.lblFirstDateValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblLastDateValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;

        /// <summary>
        /// Never assigned in this class, so Dispose guards against null.
        /// </summary>
        private global::System.ComponentModel.IContainer components;
        internal RadButton cmdCancel;
        internal RadButton cmdOK;
        private RadTextBox txtName;
        private RadTextBox txtDescription;
        private RadSpinEditor numDecimals;
        private RadLabel radLabel1;
        private RadLabel radLabel2;
        private RadLabel radLabel3;
        private RadLabel lblTickSize;
        private RadLabel lblPipSize;
        private RadLabel lblPipFraction;
        private RadLabel lblFirstDate;
        private RadLabel lblLastDate;
        private RadLabel radLabel5;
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
        private RadLabel lblFirstDateValue;
        private RadLabel lblLastDateValue;
        /// <summary>
        /// Items are plain RIC strings added by the constructor; the selected item's Text becomes
        /// STraderName.
        /// </summary>
        private RadDropDownList cmbInstruments;
        private RadSpinEditor numPipSize;
        private RadSpinEditor numPipFraction;
        /// <summary>
        /// Unlike the other numeric fields, this one is a custom editor with 10 decimal places and
        /// a fractional minimum and increment, so small tick sizes can be entered.
        /// </summary>
        private CustomUI.CustomNumericUpDown numTickSize;
    }
}
