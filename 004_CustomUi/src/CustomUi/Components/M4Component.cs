using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace CustomUi.Components
{
    public partial class M4Component : UserControl, ILoadSupported
    {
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
            Control c = _futureParent;
            c.SuspendLayout();
            foreach (Control cc in c.Controls) cc.Visible = false;
            RadWaitingBar bar = new RadWaitingBar { Dock = DockStyle.Fill, WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.SegmentedRing };
            c.Controls.Add(bar);
            bar.StartWaiting();
            c.ResumeLayout(true);
        }

        public void OnComponentLoaded()
        {
            // Later calls do nothing, so OnLoaded fires and the parent is rebuilt at most once.
            if (IsLoaded) return;
            if (OnLoaded != null) OnLoaded(this);
            EndLoadData();
            _isLoaded = true;
        }

        public void EndLoadData()
        {
            // Clearing the parent first makes a second call a no-op.
            if (_futureParent == null) return;
            Control c = _futureParent;
            _futureParent = null;
            c.SuspendLayout();
            for (int i = 0; i < c.Controls.Count; i++)
            {
                Control cc = c.Controls[i];
                RadWaitingBar bar = cc as RadWaitingBar;
                if (bar != null)
                {
                    bar.StopWaiting();
                    // Stepping the index back after removal keeps the control that shifted into
                    // this slot from being skipped.
                    c.Controls.RemoveAt(i);
                    bar.Dispose();
                    i--;
                    continue;
                }
                // Every other child of the parent is made visible.
                cc.Visible = true;
            }
            c.Controls.Add(this);
            // Layout runs once after all changes instead of on each removal and add.
            c.ResumeLayout(false);
            c.PerformLayout();
        }
    }
}
