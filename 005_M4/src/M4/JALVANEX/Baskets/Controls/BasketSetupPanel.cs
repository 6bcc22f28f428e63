/*
 * A WinForms panel that shows baskets in a grouped list view and passes user actions to three
 * managers: basket add, edit and delete go to BasketManager, group changes to
 * GroupRelationManager, and chart and scheduler actions to JALVANEXChartManager. Each list row's
 * Text is the basket name and its Tag is the ItemWrapper, and rows are matched by that text
 * throughout. The list groups mirror GroupRelationManager.GetAll, and RefreshGroups must run
 * before rows are placed because rows are assigned to groups by name. The selected row sets
 * _selectedBasket, which drives the preview and the delete, scheduler and add-to-existing-chart
 * actions.
 */
using M4.Properties;
using M4.JALVANEX.Base;
using M4.JALVANEX.Base.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace M4.JALVANEX.Baskets.Controls
{
    public partial class BasketSetupPanel : CustomUi.Components.M4Component
    {
        /// <summary>
        /// Taken from the basket manager in the constructor; the Designer's Dispose unsubscribes
        /// GroupRelationsUpdated from this same instance.
        /// </summary>
        GroupRelationManager _groupRelationManager;
        BasketManager _basketManager;
        JALVANEXChartManager _jalvanexManager;
        /// <summary>
        /// Null when nothing is selected. OnBasketChanged replaces it when the selected basket is
        /// renamed.
        /// </summary>
        ItemWrapper _selectedBasket = null;

        /// <summary>
        /// Optional watch view; ReloadPreview only feeds it when it is non-null.
        /// </summary>
        public BasketPreviewWatch WatchPreview { get; set; }

        public BasketSetupPanel(JALVANEXChartManager chartManager, BasketManager basketManager)
        {
            // Must run first so every control referenced below exists.
            InitializeComponent();
            
            _jalvanexManager = chartManager;
            _basketManager = basketManager;
            _groupRelationManager = _basketManager.GroupRelationManager;

            AutoScrollChange();
            // Groups are built before LoadBaskets because UpdateListItem places each row into a
            // group found by its name.
            RefreshGroups();
            _groupRelationManager.GroupRelationsUpdated += OnGroupRelationsUpdated;
            mnuAddGroup.Click += mnuAddGroup_Click;
            mnuDeleteGroup.Click += mnuDeleteGroup_Click;
            mnuEditGroup.Click += mnuEditGroup_Click;

            lvBaskets.ListViewElement.DragDropService.PreviewDragDrop += DragDropService_PreviewDragDrop;
            lvBaskets.ListViewElement.DragDropService.Starting += DragDropService_Starting;
            lvBaskets.ListViewElement.DragDropService.PreviewDragStart += DragDropService_PreviewDragStart;

            LoadBaskets();
            // Subscribed after the initial load, so later add, rename and delete notifications
            // update single rows.
            _basketManager.BasketChanged += OnBasketChanged;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The list is not touched here; rows change only in the BasketChanged and
            // GroupRelationsUpdated handlers.
            _basketManager.AddNew();
        }

        /// <summary>
        /// Finds the row by the current name or by lastName, so a rename reuses the old row. For
        /// example, renaming "A" to "B" matches the row titled "A" and retitles it "B". A row is
        /// created only when neither name matches.
        /// </summary>
        private void UpdateListItem(ItemWrapper basketItem, string lastName = null)
        {
            if (basketItem == null) return;
            var validListItem = lvBaskets.Items.FirstOrDefault(i => i.Text == basketItem.Name || i.Text == lastName);
            if (validListItem == null)
            {
                validListItem = new ListViewDataItem();
                lvBaskets.Items.Add(validListItem);
            }
            string groupName = _groupRelationManager.GetGroupName(basketItem.Name);
            if (groupName != null)
            {
                validListItem.Group = lvBaskets.Groups.FirstOrDefault(g => g.Text == groupName);
            }
            else
            {
                // A basket with no recorded group is registered under "Default" in the manager;
                // the fallback below puts the row itself into the Default group.
                _groupRelationManager.Add("Default", basketItem.Name, true);
            }
            // Also covers a group name the manager knows but the list has no header for yet.
            if (validListItem.Group == null)
            {
                validListItem.Group = GetDefaultGroup();
            }

            validListItem.Text = basketItem.Name;
            validListItem.Tag = basketItem;

            // Orange check for password-protected baskets, green otherwise.
            validListItem.Image = basketItem.HasPassword ? Resources.CHECKORANGE_18X18 : Resources.CHECKGREEN_18X18;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (_selectedBasket == null) { return; }

            var selectedValue = _selectedBasket.Name;
            // The edit is passed the row's Tag rather than _selectedBasket. It silently does
            // nothing if no row carries the selected name.
            var selectedItem = lvBaskets.Items.FirstOrDefault(i => i.Text == selectedValue);
            if (selectedItem == null) { return; }

            _basketManager.Edit(selectedItem.Tag as ItemWrapper);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            _basketManager.Delete(_selectedBasket);
        }

        private void clpPreview_Expanded(object sender, EventArgs e)
        {
            AutoScrollChange();
        }

        private void clpPreview__Collapsed(object sender, EventArgs e)
        {
            AutoScrollChange();
        }

        private void AutoScrollChange()
        {
            // Toggling AutoScroll off and on makes the panel re-evaluate its scroll range against
            // the new minimum size. This matters after the preview panel expands or collapses.
            scrollablePanel.AutoScrollMinSize = tlpMain.PreferredSize;
            scrollablePanel.AutoScroll = false;
            scrollablePanel.AutoScroll = true;
        }

        protected override Point ScrollToControl(Control activeControl)
        {
            // Returning an empty point prevents the panel from
            // scrolling to the active control when the panel loses and regains focus
            return Point.Empty;
        }

        private void mnuEditGroup_Click(object sender, EventArgs e)
        {
            // Tag is set only by LvBaskets_ItemMouseDown, after a right-click on a group other
            // than "Default". Edit returns the name that becomes the header text.
            var listItemGroup = mnuEditGroup.Tag as ListViewDataItemGroup;
            if (listItemGroup == null)
            {
                return;
            }
            listItemGroup.Text = _groupRelationManager.Edit(listItemGroup.Text);
        }

        private void mnuDeleteGroup_Click(object sender, EventArgs e)
        {
            // Reads mnuEditGroup.Tag, which LvBaskets_ItemMouseDown sets to the same group as
            // mnuDeleteGroup.Tag.
            var listItemGroup = mnuEditGroup.Tag as ListViewDataItemGroup;
            if (listItemGroup == null)
            {
                return;
            }
            var groupName = listItemGroup.Text;
            _groupRelationManager.Delete(groupName);
            var defaultGroup = GetDefaultGroup();
            // Copies the item list first, so the loop does not walk a collection that changes as
            // each item's Group is reassigned to Default.
            foreach (var item in listItemGroup.Items.ToList())
            {
                item.Group = defaultGroup;
            }
            lvBaskets.Groups.Remove(listItemGroup);
        }

        private void mnuAddGroup_Click(object sender, EventArgs e)
        {
            _groupRelationManager.AddNew();
        }

        private void DragDropService_PreviewDragDrop(object sender, RadDropEventArgs e)
        {
            if (e.HitTarget == null) { return; }
            // Marks the drop handled so the list view's own drop behaviour does not also move the
            // item.
            e.Handled = true;
            var targetData = lvBaskets.ListViewElement.ViewElement.GetItemAt(e.DropLocation);
            // A hit on a basket row overrides the location lookup with that row's data.
            if (e.HitTarget is SimpleListViewVisualItem)
            {
                targetData = ((SimpleListViewVisualItem)e.HitTarget).Data;
            }

            var groupVisualItem = e.DragInstance as SimpleListViewGroupVisualItem;
            var visualItem = e.DragInstance as SimpleListViewVisualItem;
            if (visualItem != null)
            {
                //move the item to another group
                ListViewDataItemGroup targetGroup;
                if (targetData != null)
                {
                    // The drop target may be a group header itself or a row, in which case the
                    // row's group is used.
                    targetGroup = targetData as ListViewDataItemGroup ?? targetData.Group;
                }
                else
                {
                    // Dropping on empty space targets the last group.
                    targetGroup = lvBaskets.Groups.LastOrDefault();
                }
                var movingItem = visualItem.Data;
                var oldGroupName = movingItem.Group.Text;
                // Nothing changes when the row is dropped inside its own group or when there are
                // no groups. Otherwise the relation is moved before the row is regrouped.
                if (targetGroup != null && oldGroupName != targetGroup.Text)
                {
                    _groupRelationManager.Delete(oldGroupName, movingItem.Text, false);
                    _groupRelationManager.Add(targetGroup.Text, movingItem.Text, true);
                    movingItem.Group = targetGroup;
                }
            }
            else if (groupVisualItem != null)
            {
                //move the group item
                ListViewDataItemGroup targtItemGroup;
                if (targetData != null)
                {
                    targtItemGroup = targetData as ListViewDataItemGroup ?? targetData.Group;
                }
                else
                {
                    targtItemGroup = lvBaskets.Groups.LastOrDefault();
                }
                // The dragged header is located by its text.
                var matchingGroup = lvBaskets.Groups.FirstOrDefault(g => g.Text == groupVisualItem.Text);

                if (targtItemGroup != null && groupVisualItem.Text != targtItemGroup.Text && matchingGroup != null)
                {
                    // Reorders by removing the dragged group and inserting it at the target's
                    // former index, then sends the full order to Sort. With [Default, G1, G2],
                    // dragging G2 onto Default gives targetIndex 0 and [G2, Default, G1].
                    int targetIndex = lvBaskets.Groups.IndexOf(targtItemGroup);
                    lvBaskets.Groups.Remove(matchingGroup);
                    lvBaskets.Groups.Insert(targetIndex, matchingGroup);
                    var groupNames = lvBaskets.Groups.Select(g => g.Text);
                    _groupRelationManager.Sort(groupNames);
                }
            }
        }

        private void DragDropService_PreviewDragStart(object sender, PreviewDragStartEventArgs e)
        {
            // Only group headers are forced draggable here; row drags keep the list view's default
            // start behaviour.
            var visualItem = e.DragInstance as SimpleListViewGroupVisualItem;
            if (visualItem == null)
            {
                return;
            }
            //enable group moving
            e.CanStart = true;
        }

        private void DragDropService_Starting(object sender, RadServiceStartingEventArgs e)
        {
        }

        private void LvBaskets_MouseClick(object sender, MouseEventArgs e)
        {
            // Edit and Delete are hidden, so a right-click on blank space offers only Add Group.
            mnuDeleteGroup.Visibility = ElementVisibility.Collapsed;
            mnuEditGroup.Visibility = ElementVisibility.Collapsed;
            if (e.Button == MouseButtons.Right)
            {
                var location = Control.MousePosition;
                groupsMenu.Show(location);
            }
        }

        private void LvBaskets_ItemMouseDown(object sender, ListViewItemMouseEventArgs e)
        {
            mnuDeleteGroup.Visibility = ElementVisibility.Collapsed;
            mnuEditGroup.Visibility = ElementVisibility.Collapsed;
            if (e.OriginalEventArgs.Button == MouseButtons.Right)
            {
                var location = Control.MousePosition;
                if (e.Item is ListViewDataItemGroup)
                {
                    // The "Default" group never gets Edit or Delete in its menu, and no group Tag
                    // is set for it.
                    if (e.Item.Text != "Default")
                    {
                        mnuDeleteGroup.Tag = e.Item;
                        mnuEditGroup.Tag = e.Item;
                        mnuDeleteGroup.Visibility = ElementVisibility.Visible;
                        mnuEditGroup.Visibility = ElementVisibility.Visible;
                    }
                    groupsMenu.Show(location);
                    return;
                }
                // A right-click on a basket row opens the chart menu instead of the groups menu.
                if (e.Item != null)
                {
                    mnuJALVANEX.Show(location);
                }
            }
        }

        private void LvBaskets_SelectedItemChanged(object sender, EventArgs e)
        {
            // Clearing the selection sets null, and ReloadPreview then empties the preview.
            _selectedBasket = lvBaskets.SelectedItem?.Tag as ItemWrapper;
            ReloadPreview();
        }

        private void mnuJALVANEX_DropDownOpened(object sender, EventArgs e)
        {
            // Removes whatever the submenu held, including the Designer's blank placeholder item,
            // before refilling it. The rebuild runs on every open, so it reflects the charts open
            // at that moment.
            mnuAddToExistingJALVANEX.Items.Clear();
            // Null when the panel is not hosted in a ToolWindow; that null is passed straight to
            // the chart manager.
            var _parentDock = (base.Parent as ToolWindow)?.DockManager;
            // Each menu item's Tag holds its chart, which JALVANEXChartItem_Click reads back. The chart
            // is either the window's first control or that control's Tag.
            var openedCharts = _jalvanexManager.GetOpenedCharts(_parentDock).Select(d => new RadMenuItem(d.Text, d.Controls[0] as JALVANEXChart ?? d.Controls[0].Tag as JALVANEXChart));

            // openedCharts is a lazy query, so Count() and the foreach each enumerate it. The menu
            // items that get the click handler come from the foreach pass.
            if (openedCharts != null && openedCharts.Count() > 0)
            {
                foreach (var item in openedCharts)
                {
                    item.Click += JALVANEXChartItem_Click;
                    mnuAddToExistingJALVANEX.Items.Add(item);
                }
            }
        }

        private void mnuAddToNewJALVANEX_Click(object sender, EventArgs e)
        {
            var parentDock = (base.Parent as ToolWindow)?.DockManager;
            // Uses the list's selected row rather than _selectedBasket, and may pass null when
            // nothing is selected.
            _jalvanexManager.Add(lvBaskets.SelectedItem?.Tag as ItemWrapper, parentDock, null);
        }

        private void JALVANEXChartItem_Click(object sender, EventArgs e)
        {
            // The chart was stored in the menu item's Tag when the submenu was built.
            JALVANEXChart chart = ((sender as RadItem).Tag as JALVANEXChart);
            _jalvanexManager.AddToExistingJALVANEX(chart, _selectedBasket);
        }

        private void btnTaskToScheduler_Click(object sender, EventArgs e)
        {
            _jalvanexManager.TaskToScheduler(_selectedBasket);
        }

        private void LoadBaskets()
        {
            // May be called off the UI thread; it re-posts itself to the UI thread and returns.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(LoadBaskets));
                return;
            }
            // The selected name is saved before the rows are rewritten and restored afterwards by
            // name.
            string selectedBasketName = string.Empty;
            if (lvBaskets.SelectedItem != null)
            {
                selectedBasketName = lvBaskets.SelectedItem.Text;
            }

            lvBaskets.BeginUpdate();

            var taskValues = _basketManager.GetBaskets();
            // Rows are added or updated here but never removed; only OnBasketChanged removes rows.
            foreach (var taskInfo in taskValues.Values)
            {
                UpdateListItem(taskInfo);
            }
            lvBaskets.EndUpdate();

            if (!string.IsNullOrWhiteSpace(selectedBasketName))
            {
                var selectedListItem = lvBaskets.Items.FirstOrDefault(i => i.Text == selectedBasketName);
                if (selectedListItem != null)
                {
                    lvBaskets.SelectedItem = selectedListItem;
                }
            }
        }

        public void ReloadPreview()
        {
            List<CommonObjects.StructuredSymbol> benchmarks = null;
            List<CommonObjects.StructuredSymbol> constituents = null;

            // When nothing is selected, basketItem may be null. The structure control then
            // receives null lists for both nodes.
            var basketItem = _basketManager.GetBasketItem(_selectedBasket);
            if (basketItem != null)
            {
                benchmarks = basketItem.Benchmarks;
                constituents = basketItem.Constituents;
            }
            ctlBasketStructure.UpdateBenchmarksNodes(benchmarks);
            ctlBasketStructure.UpdateBasketConstituentsNodes(constituents);

            if (WatchPreview != null)
            {
                // Loads are bracketed by Begin/EndLoadSymbols; constituents are loaded before
                // benchmarks, each with a title built from the basket name.
                WatchPreview.BeginLoadSymbols();
                if (basketItem != null)
                {
                    WatchPreview.SelectedFeedKey = basketItem.FeedName;
                    WatchPreview.LoadSymbols(constituents, basketItem.BasketName + " - Constituents | ", true);
                    WatchPreview.LoadSymbols(benchmarks, basketItem.BasketName + " - Benchmarks", false);
                }
                WatchPreview.EndLoadSymbols();
            }
        }

        private void OnGroupRelationsUpdated()
        {
            // Groups are refreshed before the rows so that UpdateListItem can find each row's
            // group.
            RefreshGroups();
            LoadBaskets();
        }

        private void OnBasketChanged(ItemWrapper basketItem, string lastName)
        {
            // A null basket means deletion; lastName identifies the row to drop.
            if (basketItem == null)
            {
                var removedItem = lvBaskets.Items.FirstOrDefault(x => x.Text == lastName);
                if (removedItem != null)
                {
                    lvBaskets.Items.Remove(removedItem);
                }
            }
            else
            {
                UpdateListItem(basketItem, lastName);
                // If the changed basket was the selected one (matched by its old name), the new
                // wrapper replaces it and the preview is rebuilt.
                if (_selectedBasket != null && _selectedBasket.Name == lastName)
                {
                    _selectedBasket = basketItem;
                    ReloadPreview();
                }
            }
        }

        private void RefreshGroups()
        {
            // Re-posts itself to the UI thread when called from another thread.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(RefreshGroups));
                return;
            }

            // Two passes: first remove list groups the manager no longer has, then append the
            // missing ones in the manager's key order. With list [Default, Old] and manager
            // {Default, New}, the result is [Default, New].
            lvBaskets.Groups.BeginUpdate();
            var groups = _groupRelationManager.GetAll();

            if (groups != null)
            {
                //Delete empty Groups
                for (int i = 0; i < lvBaskets.Groups.Count; i++)
                {
                    ListViewDataItemGroup litem = lvBaskets.Groups[i];
                    if (!groups.ContainsKey(litem.Text))
                    {
                        lvBaskets.Groups.RemoveAt(i);
                        // Steps back after RemoveAt so the group that shifted into slot i is not
                        // skipped.
                        i--;
                    }
                }
                //Add new Groups
                foreach (var group in groups.Keys)
                {
                    var existGroup = false;
                    for (int i = 0; i < lvBaskets.Groups.Count; i++)
                    {
                        if (lvBaskets.Groups[i].Text == group)
                        {
                            existGroup = true;
                            break;
                        }
                    }
                    if (!existGroup)
                    {
                        lvBaskets.Groups.Add(new ListViewDataItemGroup(group));
                    }
                }
            }
            else
            {
                // A null result from GetAll removes every group header.
                lvBaskets.Groups.Clear();
            }
            lvBaskets.Groups.EndUpdate();
        }

        private ListViewDataItemGroup GetDefaultGroup()
        {
            // Returns null when no group named "Default" is present.
            return lvBaskets.Groups.FirstOrDefault(g => g.Text == "Default");
        }
    }
}
