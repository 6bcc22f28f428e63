using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using M4;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.Forms
{
    public partial class frmRemoveWatchSymbol : frmSymbol
    {
        public frmRemoveWatchSymbol()
        {
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;
        }

        
        private void btnDeletAllSymbols_Click(object sender, EventArgs e)
        {
            var symbol = Symbol;
            Symbol = symbol + ",ALL";
            DialogResult = DialogResult.OK;
            Close();
        }
        
        private void frmRemoveWatchSymbol_Load(object sender, EventArgs e)
        {

        }

        private string _mod = "";

        protected override void cmdOK_Click(object sender, EventArgs e)
        {
            Symbol = txtSymbol.Text + _mod;
            if (cmbGroups.Visible)
            {
                if (cmbGroups.SelectedIndex < 0 && radioAllFromGroup.IsChecked)
                {
                    RadMessageBox.Show("You need to select group!", "Warning", MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Exclamation);
                    return;
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void radioSymbol_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            _mod = "";
        }

        private void radioAllFromGroup_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            _mod = ",ALLGR";
        }

        private void radioAllSymbols_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            _mod = ",ALL";
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmRemoveWatchSymbol));
            visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            radioSymbol = new Telerik.WinControls.UI.RadRadioButton();
            radioAllFromGroup = new Telerik.WinControls.UI.RadRadioButton();
            radioAllSymbols = new Telerik.WinControls.UI.RadRadioButton();
            ((ISupportInitialize)(cmbGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioAllFromGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radioAllSymbols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // radioSymbol
            // 
            radioSymbol.CheckState = CheckState.Checked;
            radioSymbol.Location = new System.Drawing.Point(344, 19);
            radioSymbol.Name = "radioSymbol";
            radioSymbol.Size = new System.Drawing.Size(104, 18);
            radioSymbol.TabIndex = 35;
            radioSymbol.Text = "Remove Symbol";
            radioSymbol.ThemeName = "VisualStudio2012Dark";
            radioSymbol.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            radioSymbol.ToggleStateChanged += new StateChangedEventHandler(radioSymbol_ToggleStateChanged);
            // 
            // radioAllFromGroup
            // 
            radioAllFromGroup.Location = new System.Drawing.Point(344, 43);
            radioAllFromGroup.Name = "radioAllFromGroup";
            radioAllFromGroup.Size = new System.Drawing.Size(143, 18);
            radioAllFromGroup.TabIndex = 36;
            radioAllFromGroup.TabStop = false;
            radioAllFromGroup.Text = "Remove All From Group";
            radioAllFromGroup.ThemeName = "VisualStudio2012Dark";
            radioAllFromGroup.ToggleStateChanged += new StateChangedEventHandler(radioAllFromGroup_ToggleStateChanged);
            // 
            // radioAllSymbols
            // 
            radioAllSymbols.Location = new System.Drawing.Point(344, 67);
            radioAllSymbols.Name = "radioAllSymbols";
            radioAllSymbols.Size = new System.Drawing.Size(125, 18);
            radioAllSymbols.TabIndex = 37;
            radioAllSymbols.TabStop = false;
            radioAllSymbols.Text = "Remove All Symbols";
            radioAllSymbols.ThemeName = "VisualStudio2012Dark";
            radioAllSymbols.ToggleStateChanged += new StateChangedEventHandler(radioAllSymbols_ToggleStateChanged);
            // 
            // frmRemoveWatchSymbol
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = cmdCancel;
            ClientSize = new System.Drawing.Size(496, 127);
            Controls.Add(radioAllSymbols);
            Controls.Add(radioAllFromGroup);
            Controls.Add(radioSymbol);
            Name = "frmRemoveWatchSymbol";
            RootElement.ApplyShapeToControl = true;
            Text = "Remove Symbol";
            Load += new EventHandler(frmRemoveWatchSymbol_Load);
            Controls.SetChildIndex(cmbGroups, 0);
            Controls.SetChildIndex(radioSymbol, 0);
            Controls.SetChildIndex(radioAllFromGroup, 0);
            Controls.SetChildIndex(radioAllSymbols, 0);
            ((ISupportInitialize)(cmbGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioAllFromGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radioAllSymbols)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
