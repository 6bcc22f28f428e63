/*
 * Shows a waiting bar in a host control until the component reports that it has loaded, and then
 * puts itself into that host. InitComponent stores the host and hides the host's children behind
 * the bar. OnComponentLoaded raises OnLoaded and then calls EndLoadData, which removes the bars,
 * shows the children again and adds this control to the host.
 */
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace CustomUi.Components
{
    public partial class M4Component : UserControl, ILoadSupported
    {
        /// <summary>
        /// Host control, set by InitComponent and cleared by EndLoadData, so a second EndLoadData
        /// call does nothing.
        /// </summary>
        private Control _futureParent;
        private bool _isLoaded;
        public event LoadComponentHandler OnLoaded;
        public bool IsLoaded
        {
            get { return _isLoaded; }
        }

        public void InitComponent(Control parent)
        {
            _futureParent = parent;
            StartLoadData();
        }


        protected void OnInitialize()
        {
        }

        // Hides the parent's children behind a spinning waiting bar until EndLoadData.
        private void StartLoadData()
        {
            if (_futureParent == null) return;
            Control parent = _futureParent;
            parent.SuspendLayout();
            foreach (Control child in parent.Controls) child.Visible = false;
            RadWaitingBar bar = new RadWaitingBar { Dock = DockStyle.Fill, WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.SegmentedRing };
            parent.Controls.Add(bar);
            bar.StartWaiting();
            parent.ResumeLayout(true);
        }

        public void OnComponentLoaded()
        {
            // OnLoaded handlers run before EndLoadData, so at that point the component is not yet
            // in the host and IsLoaded is still false.
            if (IsLoaded) return;
            if (OnLoaded != null) OnLoaded(this);
            EndLoadData();
            _isLoaded = true;
        }

        public void EndLoadData()
        {
            if (_futureParent == null) return;
            Control parent = _futureParent;
            _futureParent = null;
            parent.SuspendLayout();
            for (int i = 0; i < parent.Controls.Count; i++)
            {
                Control child = parent.Controls[i];
                RadWaitingBar bar = child as RadWaitingBar;
                if (bar != null)
                {
                    bar.StopWaiting();
                    parent.Controls.RemoveAt(i);
                    bar.Dispose();
                    // Steps back after RemoveAt so that the child which shifted into index i is
                    // not skipped.
                    i--;
                    continue;
                }
                child.Visible = true;
            }
            // The component joins the host only here, so if InitComponent never ran it is never
            // added.
            parent.Controls.Add(this);
            parent.ResumeLayout(false);
            parent.PerformLayout();
        }
    }
}
