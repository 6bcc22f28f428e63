using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace M4
{
    /// <summary>
    /// A BindingList whose change notifications can be held back while many rows change
    /// (SuspendUpdates), then sent as one reset (PerformUpdates, ResumeUpdates), and which can move
    /// an item and remove several at once.
    /// </summary>
    [Serializable]
    public class SmartBindingList<T> : BindingList<T>
    {
        private bool _changedWhileSuspended;

        public SmartBindingList()
        {
        }

        public SmartBindingList(IList<T> list) : base(list)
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
            base.InsertItem(index, item);
            MarkChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            MarkChanged();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            MarkChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            MarkChanged();
        }

        private void MarkChanged()
        {
            if (!RaiseListChangedEvents)
                _changedWhileSuspended = true;
        }
    }
}
