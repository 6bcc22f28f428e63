/*
 * Edits the named execution profiles held by an ExecutionProfileManager. Each profile holds
 * position and stop-loss order types, a confirmation flag and a size. The constructor fills the
 * profile drop-down with one item per template, showing its name and carrying the profile as its
 * value. Picking an item copies that profile into the editors through SetProfile, and saving
 * builds one from the editors through GetProfile. Only the Ok button calls the manager's Save.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using M4.Trading.Base.TemplatesManagement;
using M4.Trading.Base.Enums;

namespace M4.IxreTia.AutoTrading.Forms
{
    public partial class ExecutionProfileDialog : RadForm
    {
        private ExecutionProfileManager _profilesManager;

        public ExecutionProfileDialog(ExecutionProfileManager manager)
        {
            InitializeComponent();

            Icon = IconHelper.ProgramIcon;

            _profilesManager = manager;

            var profiles = _profilesManager.Templates.Select(t => new RadListDataItem(t.Name, t));

            cmbProfiles.Items.AddRange(profiles);

            // Both order-type lists hold the enum names in Enum.GetNames order, which is sorted by
            // underlying value; GetProfile and SetProfile treat a list index as the enum value
            // itself, so the mapping holds only while the enum's values run 0, 1, 2 and so on.
            string[] types = Enum.GetNames(typeof(OrderType));

            cmbPositionOrderType.Items.AddRange(types);
            cmbPositionOrderType.SelectedIndex = 0;
            cmbSLOrderType.Items.AddRange(types);
            cmbSLOrderType.SelectedIndex = 0;
        }

        #region UI Event Handlers

        private void btnSaveTemplate_Click(object sender, EventArgs e)
        {
            var profileName = txtProfileName.Text;

            if (string.IsNullOrWhiteSpace(profileName))
            {
                return;
            }

            // An update is chosen only when the selected item's name matches the typed name; for
            // example, with "A" selected, saving as "A" updates it, saving as "B" when "B" exists
            // is rejected, and saving as a new "C" adds a profile and leaves "A" as it was.
            var profile = cmbProfiles.SelectedItem?.Value as ExecutionProfile;
            var profileExist = _profilesManager.Get(profileName) != null;
            var updateProfile = profile != null && profile.Name == profileName;

            if (profileExist && !updateProfile)
            {
                RadMessageBox.Show(this, "Profile with name " + profileName + " already exist.", "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            var result = GetProfile();

            if (profileExist)
            {
                _profilesManager.Update(profileName, result);
                cmbProfiles.SelectedItem.Value = result;
            }
            else
            {
                _profilesManager.Add(profileName, result);
                var item = new RadListDataItem(profileName, result);
                cmbProfiles.Items.Add(item);
                // Selecting the new item raises SelectedIndexChanged, which loads the same values
                // back into the editors through SetProfile.
                cmbProfiles.SelectedItem = item;
            }
        }

        private void btnDeleteTemplate_Click(object sender, EventArgs e)
        {
            var profile = cmbProfiles.SelectedItem?.Value as ExecutionProfile;

            if (profile != null)
            {
                _profilesManager.Remove(profile.Name);
                cmbProfiles.Items.Remove(cmbProfiles.SelectedItem);

                if (cmbProfiles.Items.Count == 0)
                {
                    cmbProfiles.Items.Clear();
                }
            }
        }

        private void cmbProfiles_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // When no item is selected the value is null and the editors keep their current
            // values.
            var profile = cmbProfiles.SelectedItem?.Value as ExecutionProfile;

            if (profile != null)
            {
                SetProfile(profile);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            _profilesManager.Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// The name comes from the text box rather than the drop-down, and Size from the spin
        /// editor, which the designer limits to 1 through 100,000,000 with a default of 1000.
        /// </summary>
        private ExecutionProfile GetProfile()
        {
            return new ExecutionProfile()
            {
                Name = txtProfileName.Text,
                PositionOrderType = (OrderType)cmbPositionOrderType.SelectedIndex,
                StopLossOrderType = (OrderType)cmbSLOrderType.SelectedIndex,
                RequireConfirmation = chkRequireUserConfirmation.Checked,
                Size = numUnitValue.Value
            };
        }

        private void SetProfile(ExecutionProfile profile)
        {
            txtProfileName.Text = profile.Name;
            cmbPositionOrderType.SelectedIndex = (int)profile.PositionOrderType;
            cmbSLOrderType.SelectedIndex = (int)profile.StopLossOrderType;
            chkRequireUserConfirmation.Checked = profile.RequireConfirmation;
            numUnitValue.Value = profile.Size;
        }

        #endregion
    }
}
