/*
 * Saves, deletes and applies execution groups and allocation profiles. Each kind has a live list
 * (_groups, _profiles) and an archived list (_groupssArchived, _profilessArchived). Live lists are
 * pushed through _instance.UpdateAccountsProfilesGroups. Archived lists are written as XML to a
 * file under _pathProfiles, or serialized to bytes and sent to Service, depending on the
 * ddlInformation index. Whether a save or delete touches the live or archived list follows what is
 * selected in the manager control (SelectedItem or SelectedArchivedItem); with nothing selected, a
 * save adds a new live entry. After each change AddData is handed both lists again, and
 * WriteTradeCells copies a selected profile's amounts into the instrument grid once per selection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using M4.Common;
using M4.Data_Feed.InteractiveBroker;
using M4.FormulasService;
using M4.Trading.Forms.Helpers;
using M4.User_Controls;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.Trading.Forms
{
    public partial class ExecutionGroupsAndProfilesDialog : RadForm
    {
        /// <summary>
        /// Re-runs ValidateBtnSave on every change to the name box, so the save button state always
        /// follows the current text.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            this.ValidateBtnSave();
        }

        /// <summary>
        /// Only accounts whose Select flag is true go into the saved entry. The page name of the
        /// current tab ("Groups" or "Profiles") decides which kind of entry is built; any other
        /// page name saves nothing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            List<ExecutionGroupsAndProfilesDialog.Account> list = this._results.Where<ExecutionGroupsAndProfilesDialog.Account>(t =>
            {
                return t.Select == true;
            }).ToList<ExecutionGroupsAndProfilesDialog.Account>();
            // A save needs at least one ticked account; with none, the user is only warned and
            // neither list changes.
            if (list == null || list.Count == 0)
            {
                RadMessageBox.Show("The group or profile must contain at least one account.");
            }
            else if (this.rpwTabs.SelectedPage.Name == "Groups")
            {
                // The live group container may not exist before the first group is saved, so it is
                // created empty here and later Add calls have a list to work on.
                if (this._groups == null)
                {
                    this._groups = new ListOfGroups();
                    this._groups.Group = new List<ListOfGroupsGroup>();
                }
                // The new group is built before the branch below, so the same entity is used
                // whether it replaces a live entry, replaces an archived entry or is added as new.
                ListOfGroupsGroup entity = new ListOfGroupsGroup();
                entity.ListOfAccts = new ListOfGroupsGroupListOfAccts();
                entity.ListOfAccts.varName = "list";
                entity.ListOfAccts.String = new List<string>();
                // defaultMethod stores the display text of the chosen method item, and the name is
                // stored trimmed.
                entity.defaultMethod = this.cmbMethod.SelectedItem.Text;
                entity.name = this.txtName.Text.Trim();
                foreach (ExecutionGroupsAndProfilesDialog.Account account in list)
                    entity.ListOfAccts.String.Add(account.Number);

                // Three cases follow: a live group is selected (edit in the live list), an
                // archived group is selected (edit in the archived list), or nothing is selected
                // (add a new live group).
                if (this.gpaManagerGroups.SelectedItem() != "")
                {
                    // Editing a live group: the name must not already exist in the archived list,
                    // so no name ends up in both lists.
                    if (this._groupssArchived.Group.FirstOrDefault<ListOfGroupsGroup>(t => t.name == this.txtName.Text) != null)
                    {
                        RadMessageBox.Show("a group with this name already exists");
                        return;
                    }
                    // Matching is by the text in the name box, not by the selected item. An entry
                    // with that name is replaced; if the name was changed, the old entry stays and
                    // the new one is added beside it.
                    ListOfGroupsGroup listOfGroupsGroup = this._groups.Group.FirstOrDefault<ListOfGroupsGroup>(t => t.name == this.txtName.Text);
                    if (listOfGroupsGroup != null)
                        this._groups.Group.Remove(listOfGroupsGroup);
                    this._groups.Group.Add(entity);
                    // The whole live list is pushed, then the manager control is refilled from
                    // both lists so its display matches the data.
                    this._instance.UpdateAccountsProfilesGroups<ListOfGroups>(this._groups);
                    this.gpaManagerGroups.AddData(this._groups, this._groupssArchived);
                }
                else if (this.gpaManagerGroups.SelectedArchivedItem() != "")
                {
                    // Editing an archived group: the name must not already be used by a live
                    // group.
                    if (this._groups.Group.FirstOrDefault<ListOfGroupsGroup>(t => t.name == this.txtName.Text) != null)
                    {
                        RadMessageBox.Show("a group with this name already exists");
                        return;
                    }
                    ListOfGroupsGroup listOfGroupsGroup = this._groupssArchived.Group.FirstOrDefault<ListOfGroupsGroup>(t => t.name == this.txtName.Text);
                    if (listOfGroupsGroup != null)
                        this._groupssArchived.Group.Remove(listOfGroupsGroup);
                    this._groupssArchived.Group.Add(entity);
                    // Index 0 overwrites groups.xml in _pathProfiles (FileMode.Create truncates
                    // any existing file). Index 1 sends the archive to the service. Any other
                    // index leaves the change in memory only.
                    if (this.ddlInformation.SelectedItem.Index == 0)
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ListOfGroups));
                        using (FileStream fileStream = new FileStream(Path.Combine(this._pathProfiles, "groups.xml"), FileMode.Create))
                            serializer.Serialize(fileStream, this._groupssArchived);
                    }
                    else if (this.ddlInformation.SelectedItem.Index == 1)
                    {
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            try
                            {
                                XmlSerializer serializer = new XmlSerializer(typeof(ListOfGroups));
                                serializer.Serialize(memoryStream, this._groupssArchived);
                            }
                            catch (Exception ex)
                            {
                            }
                            // Serializing leaves the stream position at its end, so it is rewound;
                            // otherwise the Read below would copy nothing.
                            memoryStream.Position = 0L;

                            // The buffer is sized to the full stream length, and one Read of a
                            // MemoryStream fills it.
                            byte[] payload = new byte[memoryStream.Length];
                            memoryStream.Read(payload, 0, (int)memoryStream.Length);
                            using (Service service = new Service())
                            {
                                // The third argument is false for groups and true for profiles. A
                                // non-empty return string is treated as an error and shown; an
                                // empty string means the save went through.
                                string errorMessage = service.SaveIBGroupsOrProfiles(frmMain.GInstance.UserDataBaseName, payload, false);
                                if (errorMessage != "")
                                    RadMessageBox.Show(errorMessage, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                            }
                        }
                    }
                }
                else
                {
                    // A new group's name must be free in both the live and the archived list.
                    if (this._groups.Group.FirstOrDefault<ListOfGroupsGroup>(t => t.name == this.txtName.Text) != null || this._groupssArchived.Group.FirstOrDefault<ListOfGroupsGroup>(t => t.name == this.txtName.Text) != null)
                    {
                        RadMessageBox.Show("a group with this name already exists");
                        return;
                    }
                    this._groups.Group.Add(entity);
                    this._instance.UpdateAccountsProfilesGroups<ListOfGroups>(this._groups);
                    this.gpaManagerGroups.AddData(this._groups, this._groupssArchived);
                }
                // The name box is cleared after any group save that did not return early. The
                // profile paths never clear it.
                this.txtName.Text = string.Empty;
            }
            else if (this.rpwTabs.SelectedPage.Name == "Profiles")
            {
                // AllMergeAccounts supplies the profiles chosen for merging. The merge path runs
                // only when that list is non-empty and the merge box is ticked; otherwise a normal
                // profile is built from the ticked accounts.
                List<ListOfAllocationProfilesAllocationProfile> allAllocationProfiles = this.gpaManagerProfiles.AllMergeAccounts();
                if (allAllocationProfiles.Count > 0 && this.chkbxMerge.Checked)
                {
                    if (allAllocationProfiles.Any<ListOfAllocationProfilesAllocationProfile>(x => x.type != (byte)3))
                    {
                        RadMessageBox.Show("The chosen profiles cannot be merged due to non-Unit format", "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                    else if (allAllocationProfiles.Any<ListOfAllocationProfilesAllocationProfile>(x => x.name == this.txtName.Text))
                    {
                        RadMessageBox.Show("The name should be unique", "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                    else
                    {
                        // A merged profile is always stored as type 3, the same type every source
                        // profile had to have.
                        ListOfAllocationProfilesAllocationProfile profilesAllocationProfile = new ListOfAllocationProfilesAllocationProfile();
                        profilesAllocationProfile.type = (byte)3;
                        profilesAllocationProfile.name = this.txtName.Text.Trim();
                        profilesAllocationProfile.ListOfAllocations = new ListOfAllocationProfilesAllocationProfileListOfAllocations();
                        profilesAllocationProfile.ListOfAllocations.Allocation = new List<ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation>();
                        List<SameAccount> sameAccountList = new List<SameAccount>();
                        // index is one past the current profile's position in the list, so the
                        // inner loop scans only the later profiles for the same account.
                        int index = 0;
                        foreach (ListOfAllocationProfilesAllocationProfile allAllocationProfile in allAllocationProfiles)
                        {
                            ++index;
                            using (List<ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation>.Enumerator enumerator = allAllocationProfile.ListOfAllocations.Allocation.GetEnumerator())
                            {
                                while (enumerator.MoveNext())
                                {
                                    ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation account = enumerator.Current;
                                    // For each allocation, matching allocations in later profiles
                                    // are collected and removed from those profiles. They are then
                                    // not added a second time when the outer loop reaches them.
                                    // Example: P1 {A:10, B:5}, P2 {A:20}. At P1/A the loop
                                    // collects P2:20 and removes it from P2, then adds P1:10. B
                                    // has no match and is added directly. P2 is then empty. The
                                    // removals change the lists returned by AllMergeAccounts.
                                    sameAccountList.Clear();
                                    for (int i = index; i < allAllocationProfiles.Count; ++i)
                                    {
                                        ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation same = allAllocationProfiles[i].ListOfAllocations.Allocation.FirstOrDefault<ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation>(x => x.acct == account.acct);
                                        if (same != null)
                                        {
                                            sameAccountList.Add(new SameAccount()
                                            {
                                                Profile = allAllocationProfiles[i].name,
                                                Account = same.amount
                                            });
                                            allAllocationProfiles[i].ListOfAllocations.Allocation.Remove(same);
                                        }
                                    }
                                    // The current profile's own amount is added last, so the
                                    // dialog lists every profile that holds this account.
                                    if (sameAccountList.Count > 0)
                                    {
                                        sameAccountList.Add(new SameAccount()
                                        {
                                            Profile = allAllocationProfile.name,
                                            Account = account.amount
                                        });
                                        // SameAccounts shows the competing amounts for one
                                        // account. The account goes into the merged profile only
                                        // if the dialog returns OK with a value above zero;
                                        // otherwise it is left out. The existing allocation object
                                        // is updated and reused, not copied.
                                        using (SameAccounts sameAccounts = new SameAccounts(sameAccountList, account.acct))
                                        {
                                            if (sameAccounts.ShowDialog().IsOk() && sameAccounts.Value > 0M)
                                            {
                                                account.amount = sameAccounts.Value;
                                                profilesAllocationProfile.ListOfAllocations.Allocation.Add(account);
                                            }
                                        }
                                    }
                                    else
                                        profilesAllocationProfile.ListOfAllocations.Allocation.Add(account);
                                }
                            }
                        }
                        // The merged profile is appended to the live list, which is then pushed
                        // and redisplayed the same way as a normal save.
                        this._profiles.AllocationProfile.Add(profilesAllocationProfile);
                        this._instance.UpdateAccountsProfilesGroups<ListOfAllocationProfiles>(this._profiles);
                        this.gpaManagerProfiles.AddData(this._profiles, this._profilessArchived);
                    }
                }
                else
                {
                    // In percent mode the ticked accounts' percentages must add up to exactly 100
                    // (for example 60 + 40), and no single account may be 0.
                    if (this.procentCheckbox.Checked)
                    {
                        double? procentTotal = new double?(0.0);
                        list.ForEach(account =>
                        {
                            procentTotal = procentTotal + account.Procent;
                        });
                        if (procentTotal != 100.0)
                        {
                            RadMessageBox.Show("The Allocation total must be equal to %100");
                            return;
                        }
                        if (list.FirstOrDefault<ExecutionGroupsAndProfilesDialog.Account>(account =>
                        {
                            return account.Procent == 0.0;
                        }) != null)
                        {
                            RadMessageBox.Show("account value must be greater than 0");
                            return;
                        }
                    }
                    else if (this.radioCheckbox.Checked && list.FirstOrDefault<ExecutionGroupsAndProfilesDialog.Account>(account =>
                   {
                       return account.Ratio == 0.0;
                   }) != null || this.amountCheckbox.Checked && list.FirstOrDefault<ExecutionGroupsAndProfilesDialog.Account>(account =>
                   {
                       return account.Amount == 0.0;
                   }) != null || this.unitsCheckbox.Checked && list.FirstOrDefault<ExecutionGroupsAndProfilesDialog.Account>(account =>
                   {
                       return account.Units == 0.0;
                   }) != null)
                    {
                        RadMessageBox.Show("account value must be greater than 0");
                        return;
                    }
                    // The live profile container is created on first use, as for groups.
                    if (this._profiles == null)
                    {
                        this._profiles = new ListOfAllocationProfiles();
                        this._profiles.AllocationProfile = new List<ListOfAllocationProfilesAllocationProfile>();
                    }
                    ListOfAllocationProfilesAllocationProfile entity = new ListOfAllocationProfilesAllocationProfile();
                    // Type codes: percent gives 1, ratio 2, amount 4, and anything else 3 (units).
                    // The order of the tests means percent wins if several boxes are ticked.
                    entity.type = this.procentCheckbox.Checked ? (byte)1 : (this.radioCheckbox.Checked ? (byte)2 : (this.amountCheckbox.Checked ? (byte)4 : (byte)3));
                    entity.name = this.txtName.Text.Trim();
                    entity.ListOfAllocations = new ListOfAllocationProfilesAllocationProfileListOfAllocations();
                    entity.ListOfAllocations.Allocation = new List<ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation>();
                    entity.ListOfAllocations.varName = "listOfAllocations";
                    foreach (ExecutionGroupsAndProfilesDialog.Account account in list)
                    {
                        List<ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation> allocation = entity.ListOfAllocations.Allocation;
                        string number = account.Number;
                        // Percent and ratio go through Convert.ToByte, so they are rounded to a
                        // whole number (33.4 becomes 33), and a value above 255 throws
                        // OverflowException. Amount and units are converted to decimal and keep
                        // their fractions.
                        decimal allocationAmount = this.procentCheckbox.Checked ? (decimal)Convert.ToByte((object)account.Procent) : (!this.radioCheckbox.Checked ? (!this.amountCheckbox.Checked ? Convert.ToDecimal((object)account.Units) : Convert.ToDecimal((object)account.Amount)) : (decimal)Convert.ToByte((object)account.Ratio));
                        ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation allocationProfileListOfAllocationsAllocation = new ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation(number, allocationAmount);
                        allocation.Add(allocationProfileListOfAllocationsAllocation);
                    }
                    // The rest of the profile save mirrors the group save: replace in the live
                    // list, replace in the archived list, or add a new entry after checking both
                    // lists for the name.
                    if (this.gpaManagerProfiles.SelectedItem() != "")
                    {
                        // Editing a live profile: the name must not already exist among archived
                        // profiles.
                        if (this._profilessArchived.AllocationProfile.FirstOrDefault<ListOfAllocationProfilesAllocationProfile>(t => t.name == this.txtName.Text) != null)
                        {
                            RadMessageBox.Show("a profile with this name already exists");
                            return;
                        }
                        // As with groups, the entry is replaced by the typed name, so a renamed
                        // profile is added beside the old one.
                        ListOfAllocationProfilesAllocationProfile allocationProfile = this._profiles.AllocationProfile.FirstOrDefault<ListOfAllocationProfilesAllocationProfile>(t => t.name == this.txtName.Text);
                        if (allocationProfile != null)
                            this._profiles.AllocationProfile.Remove(allocationProfile);
                        this._profiles.AllocationProfile.Add(entity);
                        this._instance.UpdateAccountsProfilesGroups<ListOfAllocationProfiles>(this._profiles);
                        this.gpaManagerProfiles.AddData(this._profiles, this._profilessArchived);
                    }
                    else
                    {
                        if (this.gpaManagerProfiles.SelectedArchivedItem() != "")
                        {
                            // Editing an archived profile: the name must not already be used by a
                            // live profile.
                            if (this._profiles.AllocationProfile.FirstOrDefault<ListOfAllocationProfilesAllocationProfile>(t => t.name == this.txtName.Text) != null)
                            {
                                RadMessageBox.Show("a profile with this name already exists");
                                return;
                            }
                            ListOfAllocationProfilesAllocationProfile allocationProfile = this._profilessArchived.AllocationProfile.FirstOrDefault<ListOfAllocationProfilesAllocationProfile>(t => t.name == this.txtName.Text);
                            if (allocationProfile != null)
                                this._profilessArchived.AllocationProfile.Remove(allocationProfile);
                            this._profilessArchived.AllocationProfile.Add(entity);
                            // Archived profiles go to profiles.xml (index 0) or to the service
                            // with the profile flag true (index 1); any other index keeps the
                            // change in memory only.
                            if (this.ddlInformation.SelectedItem.Index == 0)
                            {
                                XmlSerializer serializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                                using (FileStream fileStream = new FileStream(Path.Combine(this._pathProfiles, "profiles.xml"), FileMode.Create))
                                    serializer.Serialize(fileStream, this._profilessArchived);
                            }
                            else if (this.ddlInformation.SelectedItem.Index == 1)
                            {
                                using (MemoryStream memoryStream = new MemoryStream())
                                {
                                    try
                                    {
                                        XmlSerializer serializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                                        serializer.Serialize(memoryStream, this._profilessArchived);
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                    // The stream is rewound after serializing so the full XML can
                                    // be copied into the payload.
                                    memoryStream.Position = 0L;
                                 
                                    byte[] payload = new byte[memoryStream.Length];
                                    memoryStream.Read(payload, 0, (int)memoryStream.Length);
                                    using (Service service = new Service())
                                    {
                                        string errorMessage = service.SaveIBGroupsOrProfiles(frmMain.GInstance.UserDataBaseName, payload, true);
                                        if (errorMessage != "")
                                            RadMessageBox.Show(errorMessage, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A new profile's name must be free in both lists before it is added
                            // to the live list.
                            if (this._profiles.AllocationProfile.FirstOrDefault<ListOfAllocationProfilesAllocationProfile>(t => t.name == this.txtName.Text) != null || this._profilessArchived.AllocationProfile.FirstOrDefault<ListOfAllocationProfilesAllocationProfile>(t => t.name == this.txtName.Text) != null)
                            {
                                RadMessageBox.Show("a profile with this name already exists");
                                return;
                            }
                            this._profiles.AllocationProfile.Add(entity);
                            this._instance.UpdateAccountsProfilesGroups<ListOfAllocationProfiles>(this._profiles);
                            this.gpaManagerProfiles.AddData(this._profiles, this._profilessArchived);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The delete button hands all the work to DeleteData, which acts on the current tab and
        /// selection.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            this.DeleteData();
        }

        /// <summary>
        /// A selected live entry is removed and the live list is pushed. Otherwise a selected
        /// archived entry is removed and the archive is saved the same way as in btnSave_Click.
        /// With nothing selected, or on another tab, nothing happens. No confirmation is asked.
        /// </summary>
        private void DeleteData()
        {
            if (this.rpwTabs.SelectedPage.Name == "Groups")
            {
                if (this.gpaManagerGroups.SelectedItem() != "")
                {
                    // The entry is found by the selected name. If Find returns null, Remove finds
                    // nothing to remove and the list stays as it was.
                    this._groups.Group.Remove(this._groups.Group.Find(n => n.name == this.gpaManagerGroups.SelectedItem()));
                    this._instance.UpdateAccountsProfilesGroups<ListOfGroups>(this._groups);
                    this.gpaManagerGroups.AddData(this._groups, this._groupssArchived);
                }
                else
                {
                    // With no archived selection either, there is nothing to delete and the method
                    // returns.
                    if (!(this.gpaManagerGroups.SelectedArchivedItem() != ""))
                        return;
                    this._groupssArchived.Group.Remove(this._groupssArchived.Group.Find(n => n.name == this.gpaManagerGroups.SelectedArchivedItem()));
                    // After the archived entry is removed in memory, index 0 rewrites groups.xml
                    // and index 1 sends the reduced archive to the service.
                    if (this.ddlInformation.SelectedItem.Index == 0)
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ListOfGroups));
                        using (FileStream fileStream = new FileStream(Path.Combine(this._pathProfiles, "groups.xml"), FileMode.Create))
                            serializer.Serialize(fileStream, this._groupssArchived);
                    }
                    else if (this.ddlInformation.SelectedItem.Index == 1)
                    {
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            try
                            {
                                XmlSerializer serializer = new XmlSerializer(typeof(ListOfGroups));
                                serializer.Serialize(memoryStream, this._groupssArchived);
                            }
                            catch (Exception ex)
                            {
                            }
                            memoryStream.Position = 0L;
                            
                            byte[] payload = new byte[memoryStream.Length];
                            memoryStream.Read(payload, 0, (int)memoryStream.Length);
                            using (Service service = new Service())
                            {
                                // false marks the payload as groups for the service, as in the
                                // group save.
                                string errorMessage = service.SaveIBGroupsOrProfiles(frmMain.GInstance.UserDataBaseName, payload, false);
                                if (errorMessage != "")
                                    RadMessageBox.Show(errorMessage, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                            }
                        }
                    }
                    // The manager is refreshed after an archived delete whatever the
                    // ddlInformation index, so the display matches the in-memory lists even when
                    // nothing was persisted.
                    this.gpaManagerGroups.AddData(this._groups, this._groupssArchived);
                }
            }
            else
            {
                // Any tab other than Groups or Profiles leaves all data as it is.
                if (this.rpwTabs.SelectedPage.Name != "Profiles")
                    return;
                if (this.gpaManagerProfiles.SelectedItem() != "")
                {
                    // Removes the selected live profile, pushes the live list and refreshes the
                    // manager control.
                    this._profiles.AllocationProfile.Remove(this._profiles.AllocationProfile.Find(n => n.name == this.gpaManagerProfiles.SelectedItem()));
                    this._instance.UpdateAccountsProfilesGroups<ListOfAllocationProfiles>(this._profiles);
                    this.gpaManagerProfiles.AddData(this._profiles, this._profilessArchived);
                }
                else
                {
                    if (!(this.gpaManagerProfiles.SelectedArchivedItem() != ""))
                        return;
                    this._profilessArchived.AllocationProfile.Remove(this._profilessArchived.AllocationProfile.Find(n => n.name == this.gpaManagerProfiles.SelectedArchivedItem()));
                    // The archived profile list is persisted like the group archive, but to
                    // profiles.xml or with the service flag true.
                    if (this.ddlInformation.SelectedItem.Index == 0)
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                        using (FileStream fileStream = new FileStream(Path.Combine(this._pathProfiles, "profiles.xml"), FileMode.Create))
                            serializer.Serialize(fileStream, this._profilessArchived);
                    }
                    else if (this.ddlInformation.SelectedItem.Index == 1)
                    {
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            try
                            {
                                XmlSerializer serializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                                serializer.Serialize(memoryStream, this._profilessArchived);
                            }
                            catch (Exception ex)
                            {
                            }
                            memoryStream.Position = 0L;
                          
                            byte[] payload = new byte[memoryStream.Length];
                            memoryStream.Read(payload, 0, (int)memoryStream.Length);
                            using (Service service = new Service())
                            {
                                string errorMessage = service.SaveIBGroupsOrProfiles(frmMain.GInstance.UserDataBaseName, payload, true);
                                if (errorMessage != "")
                                    RadMessageBox.Show(errorMessage, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                            }
                        }
                    }
                    // Refreshes the profile manager from both lists after an archived profile is
                    // deleted.
                    this.gpaManagerProfiles.AddData(this._profiles, this._profilessArchived);
                }
            }
        }

        /// <summary>
        /// Copies the selected profile's allocation amounts into the grid column named by index. It
        /// changes only rows whose first cell is checked, matching each row's account number in
        /// cell 2 to an allocation. It acts only while _selectProfile.Select is set and then clears
        /// it, so each profile selection fills the grid once. A live selection takes precedence
        /// over an archived one.
        /// </summary>
        private void WriteTradeCells(string index)
        {
            if (this.gpaManagerProfiles.SelectedItem() != "" && this._selectProfile.Select)
            {
                // Cell 0 holds each row's check state and is cast to bool to keep only ticked
                // rows.
                using (IEnumerator<GridViewRowInfo> enumerator = this.grdInstruments.Rows.Where<GridViewRowInfo>(t => (bool)t.Cells[0].Value).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        GridViewRowInfo row = enumerator.Current;
                        // The selected profile is looked up again for each row. A row whose
                        // account has no allocation in that profile keeps its current value.
                        ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation found = this._profiles.AllocationProfile.Find(n => n.name == this.gpaManagerProfiles.SelectedItem()).ListOfAllocations.Allocation.Find(n => n.acct == (string)row.Cells[2].Value);
                        if (found != null)
                            row.Cells[index].Value = found.amount;
                    }
                }
                // Clearing the flag stops later calls from overwriting values the user has since
                // edited, until another profile is selected.
                this._selectProfile.Select = false;
            }
            else
            {
                // The archived path runs only when an archived profile is selected and the
                // selection flag is still set.
                if (!(this.gpaManagerProfiles.SelectedArchivedItem() != "") || !this._selectProfile.Select)
                    return;
                using (IEnumerator<GridViewRowInfo> enumerator = this.grdInstruments.Rows.Where<GridViewRowInfo>(t => (bool)t.Cells[0].Value).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        GridViewRowInfo row = enumerator.Current;
                        // Same lookup as the live branch, but in the archived profile list by the
                        // archived selection's name.
                        ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation found = this._profilessArchived.AllocationProfile.Find(n => n.name == this.gpaManagerProfiles.SelectedArchivedItem()).ListOfAllocations.Allocation.Find(n => n.acct == (string)row.Cells[2].Value);
                        if (found != null)
                            row.Cells[index].Value = found.amount;
                    }
                }
                // The flag is cleared here too, so the archived profile is applied only once per
                // selection.
                this._selectProfile.Select = false;
            }
        }
    }
}
