/*
 * Edits a chart selection in one of three exclusive modes: a fixed bar count, bars since a date,
 * or all bars. The constructor maps the incoming selection onto the radio buttons and their
 * inputs. OnToggleStateChanged keeps only the active mode's input enabled. btnOk_Click writes the
 * chosen mode back into Selection before closing with an OK result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using M4.JALVANEX.Base.Helpers;

// ReSharper disable LocalizableElement

namespace M4.JALVANEX.Baskets.Forms
{

    public class JALVANEXSelectionDialog : Telerik.WinControls.UI.RadForm
    {

        public JALVANEXChartSelection Selection { get; set; }

        public JALVANEXSelectionDialog( JALVANEXChartSelection chartSelection = null )
        {
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;
            // A null argument falls back to JALVANEXChartSelection.Default, so Selection is set
            // before either button can be pressed.
            if( chartSelection == null ) chartSelection = JALVANEXChartSelection.Default;
            Selection = chartSelection;
            // A BarsCount of int.MaxValue means "no count limit". The count check runs first, so a
            // selection with a real count opens in Bar Count mode even if StartDate is also set.
            if( chartSelection.BarsCount != int.MaxValue )
            {
                chkBarsCount.IsChecked = true;
                // Clamped to the spinner's 1..100000 range. For example, 500000 shows as 100000
                // and is saved that way if OK is pressed.
                numBarsCount.Value = Math.Max( numBarsCount.Minimum, Math.Min( numBarsCount.Maximum, chartSelection.BarsCount ) );
            }
            else
            {
                // UnixStart is the "no start date" sentinel.
                if( chartSelection.StartDate != DateTimeExt.UnixStart )
                {
                    chkBarsSince.IsChecked = true;
                    dtBarsSince.Value = chartSelection.StartDate;
                }
                else
                {
                    chkAllBars.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// All three radio buttons share this handler, and each input is enabled only while its own
        /// mode is checked, so All Bars disables both inputs. The designer's starting state, with
        /// the spinner enabled and the date picker disabled, matches the default Bar Count choice.
        /// </summary>
        void OnToggleStateChanged( object sender, Telerik.WinControls.UI.StateChangedEventArgs args )
        {
            numBarsCount.Enabled = chkBarsCount.CheckState == CheckState.Checked;
            dtBarsSince.Enabled = chkBarsSince.CheckState == CheckState.Checked;
        }

        private void btnOk_Click( object sender, EventArgs e )
        {
            // Both fields are always rewritten so the unchosen mode falls back to its sentinel.
            // This edits the caller's object in place, and Cancel leaves it untouched.
            Selection.BarsCount = chkBarsCount.IsChecked ? (int) numBarsCount.Value : int.MaxValue;
            Selection.StartDate = chkBarsSince.IsChecked ? dtBarsSince.Value : DateTimeExt.UnixStart;
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the borderless, topmost, themed layout. Enter maps to Ok and Escape to Cancel.
        /// Cancel closes with DialogResult.Cancel without running btnOk_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JALVANEXSelectionDialog));
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.chkBarsCount = new Telerik.WinControls.UI.RadRadioButton();
            this.chkBarsSince = new Telerik.WinControls.UI.RadRadioButton();
            this.chkAllBars = new Telerik.WinControls.UI.RadRadioButton();
            this.numBarsCount = new Telerik.WinControls.UI.RadSpinEditor();
            this.dtBarsSince = new Telerik.WinControls.UI.RadDateTimePicker();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.chkBarsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBarsSince)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllBars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBarsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBarsSince)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // chkBarsCount
            // 
            this.chkBarsCount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBarsCount.Location = new System.Drawing.Point(12, 12);
            this.chkBarsCount.Name = "chkBarsCount";
            this.chkBarsCount.Size = new System.Drawing.Size(68, 18);
            this.chkBarsCount.TabIndex = 0;
            this.chkBarsCount.Text = "Bar Count";
            this.chkBarsCount.ThemeName = "VisualStudio2012Dark";
            this.chkBarsCount.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chkBarsCount.ToggleStateChanged += this.OnToggleStateChanged;
            // 
            // chkBarsSince
            // 
            this.chkBarsSince.Location = new System.Drawing.Point(12, 49);
            this.chkBarsSince.Name = "chkBarsSince";
            this.chkBarsSince.Size = new System.Drawing.Size(76, 18);
            this.chkBarsSince.TabIndex = 1;
            this.chkBarsSince.TabStop = false;
            this.chkBarsSince.Text = "Bars Since";
            this.chkBarsSince.ThemeName = "VisualStudio2012Dark";
            this.chkBarsSince.ToggleStateChanged += this.OnToggleStateChanged;
            // 
            // chkAllBars
            // 
            this.chkAllBars.Location = new System.Drawing.Point(12, 86);
            this.chkAllBars.Name = "chkAllBars";
            this.chkAllBars.Size = new System.Drawing.Size(195, 18);
            this.chkAllBars.TabIndex = 1;
            this.chkAllBars.TabStop = false;
            this.chkAllBars.Text = "All Bars (This can take a lot of time)";
            this.chkAllBars.ThemeName = "VisualStudio2012Dark";
            this.chkAllBars.ToggleStateChanged += this.OnToggleStateChanged;
            // 
            // numBarsCount
            // 
            this.numBarsCount.Location = new System.Drawing.Point(109, 9);
            this.numBarsCount.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numBarsCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numBarsCount.Name = "numBarsCount";
            this.numBarsCount.NullableValue = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numBarsCount.Size = new System.Drawing.Size(159, 24);
            this.numBarsCount.TabIndex = 2;
            this.numBarsCount.TabStop = false;
            this.numBarsCount.ThemeName = "VisualStudio2012Dark";
            this.numBarsCount.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            // 
            // dtBarsSince
            // 
            this.dtBarsSince.CustomFormat = "MM/dd/yyyy hh:mm ttt";
            this.dtBarsSince.Enabled = false;
            this.dtBarsSince.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtBarsSince.Location = new System.Drawing.Point(109, 46);
            this.dtBarsSince.Name = "dtBarsSince";
            this.dtBarsSince.Size = new System.Drawing.Size(159, 24);
            this.dtBarsSince.TabIndex = 3;
            this.dtBarsSince.TabStop = false;
            this.dtBarsSince.Text = "11-17-2016 12:00 AM";
            this.dtBarsSince.ThemeName = "VisualStudio2012Dark";
            this.dtBarsSince.Value = new System.DateTime(2016, 11, 17, 0, 0, 0, 0);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(193, 122);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ThemeName = "VisualStudio2012Dark";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(109, 122);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "Ok";
            this.btnOk.ThemeName = "VisualStudio2012Dark";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // JALVANEXSelectionDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(280, 158);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dtBarsSince);
            this.Controls.Add(this.numBarsCount);
            this.Controls.Add(this.chkBarsSince);
            this.Controls.Add(this.chkAllBars);
            this.Controls.Add(this.chkBarsCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JALVANEXSelectionDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "JALVANEX Selection Dialog";
            this.ThemeName = "VisualStudio2012Dark";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.chkBarsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBarsSince)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllBars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBarsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtBarsSince)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private Telerik.WinControls.UI.RadRadioButton chkBarsCount;
        private Telerik.WinControls.UI.RadRadioButton chkBarsSince;
        private Telerik.WinControls.UI.RadRadioButton chkAllBars;
        private Telerik.WinControls.UI.RadSpinEditor numBarsCount;
        private Telerik.WinControls.UI.RadDateTimePicker dtBarsSince;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnOk;
    }

}
