/*
 * Edits the caller's dictionary of named OrdersATEP profiles: a sorted name list on the left, a
 * name box and unit spinner on top, and one OrdersControl per TypeOfOrders value below. Selecting
 * a name loads it into the editors through ShowProfile. SaveProfile builds a fresh profile from
 * the editors, replaces the selected entry and rewrites the whole file. DeleteProfile removes the
 * entry and rewrites the file too. Each write raises the static NameChanged event, so subscribers
 * hear about it whichever dialog instance did the writing.
 */
using M4.M4Components.Auto_Trade_Execution_Profiles_Dialog.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Auto_Trade_Execution_Profiles_Dialog
{
    /// <summary>
    /// Edits the named order templates (ATEP) the loop systems send on their signals: per profile
    /// a unit and one group of orders for each signal type. The profiles are kept in the caller's
    /// dictionary and saved to orders.xml in the IxreTia folder; NameChanged tells the watches.
    /// </summary>
    public class AutoTradeExecutionProfilesDialog : RadForm
    {
        /// <summary>
        /// Order types in this set get a green group with Start true; every other enum value gets a
        /// red group with Start false.
        /// </summary>
        private static readonly TypeOfOrders[] BuyTypes = { TypeOfOrders.BuyLong, TypeOfOrders.StopShort, TypeOfOrders.ExitShort };

        /// <summary>
        /// The caller's own dictionary, not a copy, so every save or delete changes the caller's
        /// data as soon as it happens.
        /// </summary>
        private readonly Dictionary<string, OrdersATEP> _profiles;
        /// <summary>
        /// Holds one editor per enum value, filled in the constructor. Both ShowProfile and
        /// SaveProfile walk this map, so every saved profile holds one group for each order type.
        /// </summary>
        private readonly Dictionary<TypeOfOrders, OrdersControl> _orders = new Dictionary<TypeOfOrders, OrdersControl>();
        private readonly ListBox lstProfiles = new ListBox { Dock = DockStyle.Left, Width = 160 };
        private readonly RadTextBox txtName = new RadTextBox { Width = 200, NullText = "Profile name" };
        /// <summary>
        /// The spinner keeps Unit between 1 and 100000000. ShowProfile also maps a stored unit of
        /// zero or less to 1.
        /// </summary>
        private readonly RadSpinEditor numUnit = new RadSpinEditor { Width = 100, Minimum = 1, Maximum = 100000000, Value = 1 };
        private readonly RadButton btnNew = new RadButton { Text = "New" };
        private readonly RadButton btnDelete = new RadButton { Text = "Delete" };
        private readonly RadButton btnSave = new RadButton { Text = "Save" };

        /// <summary>
        /// Raised after the profiles were saved or one was deleted.
        /// </summary>
        public static event Action NameChanged;

        /// <summary>
        /// names is the loop systems' window the dialog is opened from (null from the menus);
        /// ordersOfInset are the profiles by name, edited in place.
        /// </summary>
        public AutoTradeExecutionProfilesDialog(Control names, Dictionary<string, OrdersATEP> ordersOfInset, string feedKey = "")
        {
            _profiles = ordersOfInset ?? new Dictionary<string, OrdersATEP>();
            Text = "AutoTrading Execution Profiles";
            ClientSize = new Size(760, 640);
            Icon = IconHelper.ProgramIcon;

            var tools = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            tools.Controls.AddRange(new Control[] { new RadLabel { Text = "Name" }, txtName, new RadLabel { Text = "Unit" }, numUnit, btnNew, btnDelete, btnSave });
            var groups = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            // Enum.GetValues returns the values in ascending numeric order, which fixes the
            // top-to-bottom order of the order groups.
            foreach (TypeOfOrders type in Enum.GetValues(typeof(TypeOfOrders)))
            {
                var buy = BuyTypes.Contains(type);
                var control = new OrdersControl { Title = type.ToString(), Color = buy ? Color.LimeGreen : Color.Red, Start = buy };
                _orders.Add(type, control);
                groups.Controls.Add(control);
            }
            // WinForms docks from the last control in the collection back to the first. The list
            // therefore takes the left edge first, the tool strip spans the top of the remaining
            // area, and the groups fill what is left.
            Controls.AddRange(new Control[] { groups, tools, lstProfiles });

            lstProfiles.SelectedIndexChanged += (s, e) => ShowProfile(lstProfiles.SelectedItem as string);
            // Clearing the selection first means SaveProfile later sees no selected name, so it
            // adds a new entry instead of replacing one.
            btnNew.Click += (s, e) => { lstProfiles.ClearSelected(); ShowProfile(null); };
            btnSave.Click += (s, e) => SaveProfile();
            btnDelete.Click += (s, e) => DeleteProfile();
            // Fills the list with nothing selected.
            RefreshNames(null);
        }

        private void RefreshNames(string selected)
        {
            lstProfiles.Items.Clear();
            // Names are sorted with the default string comparer, so the list order is independent
            // of the dictionary's own order.
            lstProfiles.Items.AddRange(_profiles.Keys.OrderBy(k => k).ToArray());
            // Setting SelectedItem raises SelectedIndexChanged when the selection changes, and
            // that event reloads the editors through ShowProfile.
            lstProfiles.SelectedItem = selected;
        }

        /// <summary>
        /// Null (New) clears the editors and gives every group its default three orders.
        /// </summary>
        private void ShowProfile(string name)
        {
            // Null is mapped to the empty key because TryGetValue throws on a null key. An unknown
            // name leaves profile null.
            _profiles.TryGetValue(name ?? string.Empty, out var profile);
            // For an unknown name the given name is kept in the box; for null the box is emptied.
            txtName.Text = profile?.Name ?? name ?? string.Empty;
            numUnit.Value = profile != null && profile.Unit > 0 ? profile.Unit : 1;
            foreach (var item in _orders)
            {
                // With no profile, or no group for this type, group is null and the editor is
                // reset below.
                var group = profile?.GroupOfOrders.FirstOrDefault(g => g.TypeOfOrders == item.Key);
                item.Value.Confirmation = group?.Confirmation ?? false;
                // A group with no orders is treated the same as a missing group, and its editor
                // gets the default orders.
                if (group?.Orders != null && group.Orders.Count > 0)
                    item.Value.setOrders(group.Orders);
                else
                    item.Value.setOrdersByDefault();
            }
        }

        /// <summary>
        /// Saves the edited profile under its name; a renamed profile replaces the selected one.
        /// </summary>
        private void SaveProfile()
        {
            // Surrounding spaces are dropped, so "  A  " is stored and looked up as "A".
            var name = txtName.Text.Trim();
            if (string.IsNullOrEmpty(name))
            {
                RadMessageBox.Show(this, "Profile name is empty.", "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            var selected = lstProfiles.SelectedItem as string;
            // Saving under the selected name is allowed. Renaming onto another existing name is
            // refused: with A selected and B already present, typing B stops here and nothing
            // changes.
            if (name != selected && _profiles.ContainsKey(name))
            {
                RadMessageBox.Show(this, "Profile with name " + name + " already exist.", "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            // Account, SubAccount, Profile and Group are not edited here. They are copied from the
            // profile being replaced, or left empty for a new one.
            _profiles.TryGetValue(selected ?? string.Empty, out var old);
            var profile = new OrdersATEP
            {
                Name = name,
                Unit = numUnit.Value,
                Account = old?.Account ?? string.Empty,
                SubAccount = old?.SubAccount ?? string.Empty,
                Profile = old?.Profile ?? string.Empty,
                Group = old?.Group ?? string.Empty
            };
            foreach (var item in _orders)
            {
                // A null from any editor ends the save before the dictionary is touched, so a
                // partly built profile is never stored.
                var orders = item.Value.getOrders();
                if (orders == null)
                {
                    RadMessageBox.Show(this, "Symbol of " + item.Key + " orders is empty.", "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }
                profile.GroupOfOrders.Add(new GroupOfOrders(item.Value.Confirmation, item.Key, orders));
            }

            // The old key is removed first so that a rename replaces the entry instead of
            // duplicating it: renaming A to B leaves only B.
            if (selected != null)
                _profiles.Remove(selected);
            _profiles[name] = profile;
            // The file is rewritten from the whole dictionary, not just from this profile.
            Save();
            RefreshNames(name);
        }

        private void DeleteProfile()
        {
            // Save runs only when Remove really deleted an entry, so a name that is already gone
            // causes no write.
            if (lstProfiles.SelectedItem is string name && _profiles.Remove(name))
            {
                Save();
                RefreshNames(null);
                ShowProfile(null);
            }
        }

        /// <summary>
        /// Writes every profile to orders.xml (root "items"), as the watches read it.
        /// </summary>
        private void Save()
        {
            Directory.CreateDirectory(PathConstants.IxreTia);
            // Each entry pairs the key with its profile. After SaveProfile, the key always equals
            // the profile's Name.
            var items = _profiles.Select(p => new ListOfOrdersATEP { Name = p.Key, Orders = p.Value }).ToArray();
            // Without this root override, XmlSerializer would write the array under its default
            // array element name instead of items.
            var serializer = new XmlSerializer(typeof(ListOfOrdersATEP[]), new XmlRootAttribute { ElementName = "items" });
            // FileMode.Create truncates an existing file, so profiles removed from the dictionary
            // also disappear from the file.
            using (var stream = new FileStream(Path.Combine(PathConstants.IxreTia, "orders.xml"), FileMode.Create))
                serializer.Serialize(stream, items);
            // Raised after the using block has closed the stream, so handlers that read the file
            // see the finished write.
            NameChanged?.Invoke();
        }
    }
}
