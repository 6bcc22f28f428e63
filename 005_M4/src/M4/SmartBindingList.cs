using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace M4
{
    /// <summary>
    /// A BindingList whose change notifications can be held back while many rows change
    /// (SuspendUpdates), then sent as one reset (PerformUpdates, ResumeUpdates), and which can move
    /// an item and remove several at once. An item's notice that all its fields changed (a null or
    /// empty property name) is sent as that item's ItemChanged, not as a reset of the list.
    /// </summary>
    [Serializable]
    public class SmartBindingList<T> : BindingList<T>
    {
        private bool _changedWhileSuspended;
        // The item whose all-fields notice is being handled: the notice and the reset the base list
        // makes of it run on the thread that changed the item.
        [ThreadStatic]
        private static object _allFieldsItem;

        public SmartBindingList()
        {
        }

        public void SuspendUpdates()
        {
            RaiseListChangedEvents = false;
        }

        /// <summary>
        /// Sends one reset for the changes held back so far.
        /// </summary>
        public void PerformUpdates()
        {
            RaiseListChangedEvents = true;
            _changedWhileSuspended = false;
            ResetBindings();
        }

        /// <summary>
        /// Sends change notifications again; a reset is sent when changes were held back.
        /// </summary>
        public void ResumeUpdates()
        {
            RaiseListChangedEvents = true;
            if (_changedWhileSuspended)
            {
                _changedWhileSuspended = false;
                ResetBindings();
            }
        }

        public void Move(int oldIndex, int newIndex)
        {
            if (oldIndex == newIndex || oldIndex < 0 || oldIndex >= Count)
                return;
            var item = this[oldIndex];
            var raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            RemoveAt(oldIndex);
            Insert(Math.Max(0, Math.Min(newIndex, Count)), item);
            RaiseListChangedEvents = raise;
            if (raise)
                PerformUpdates();
        }

        public void RemoveRange(IEnumerable<T> items)
        {
            var raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            foreach (var item in new List<T>(items))
                Remove(item);
            RaiseListChangedEvents = raise;
            if (raise)
                PerformUpdates();
        }

        protected override void InsertItem(int index, T item)
        {
            Hook(item, true);
            base.InsertItem(index, item);
            MarkChanged();
        }

        protected override void RemoveItem(int index)
        {
            Hook(this[index], false);
            base.RemoveItem(index);
            MarkChanged();
        }

        protected override void SetItem(int index, T item)
        {
            Hook(this[index], false);
            Hook(item, true);
            base.SetItem(index, item);
            MarkChanged();
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
                Hook(item, false);
            base.ClearItems();
            MarkChanged();
        }

        /// <summary>
        /// The base list resets for an item's all-fields notice (see Item_PropertyChanged): that
        /// reset goes out as the item's ItemChanged.
        /// </summary>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            var index = e.ListChangedType == ListChangedType.Reset && _allFieldsItem is T item ? IndexOf(item) : -1;
            _allFieldsItem = null;
            base.OnListChanged(index < 0 ? e : new ListChangedEventArgs(ListChangedType.ItemChanged, index));
        }

        private void Hook(T item, bool hook)
        {
            if (item is INotifyPropertyChanged notifying)
            {
                if (hook)
                    notifying.PropertyChanged += Item_PropertyChanged;
                else
                    notifying.PropertyChanged -= Item_PropertyChanged;
            }
        }

        /// <summary>
        /// Hooked before the base list's own handler, which then resets for a null or empty name:
        /// OnListChanged knows the item that sent it.
        /// </summary>
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (RaiseListChangedEvents && string.IsNullOrEmpty(e.PropertyName))
                _allFieldsItem = sender;
        }

        private void MarkChanged()
        {
            if (!RaiseListChangedEvents)
                _changedWhileSuspended = true;
        }
    }
}
