/*
 * Shows and updates a small progress window for a long operation. CreateVisualizer sets it up from
 * the run's ProgressWorkerParams, shows it without blocking and hands itself back as the
 * visualizer. After that the worker calls the title, action, range, value and Complete methods
 * from its own thread, and Run passes each one to the UI thread. The worker also polls
 * CancelReqested, which the Cancel button raises.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4.AsyncOperations.Controls
{
    /// <summary>
    /// The progress window of a long run: its title, the current action, a progress bar and,
    /// when allowed, a Cancel button. It is made on the UI thread and updated from the worker's
    /// thread; it places itself at the anchor control, parent form or location the run asks for.
    /// </summary>
    public class ProgressDialog : RadForm, IProgressVisualizer
    {
        private readonly Label lblAction;
        private readonly ProgressBar pbProgress;
        private readonly Button btnCancel;
        /// <summary>
        /// The Cancel click writes this on the UI thread and the worker reads it through
        /// CancelReqested, and volatile lets the worker see the write without a lock.
        /// </summary>
        private volatile bool _cancelRequested;

        public ProgressDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            ControlBox = false;
            ClientSize = new Size(320, 86);
            // Manual start position keeps the Location computed in CreateVisualizer instead of
            // letting Windows place the form.
            StartPosition = FormStartPosition.Manual;
            lblAction = new Label { Location = new Point(10, 8), Size = new Size(300, 18), AutoEllipsis = true };
            pbProgress = new ProgressBar { Location = new Point(10, 30), Size = new Size(300, 18) };
            btnCancel = new Button { Location = new Point(235, 54), Size = new Size(75, 24), Text = "Cancel" };
            // Disabling the button makes a repeat click impossible, and the flag is never reset
            // once raised.
            btnCancel.Click += (s, e) => { _cancelRequested = true; btnCancel.Enabled = false; };
            Controls.Add(lblAction);
            Controls.Add(pbProgress);
            Controls.Add(btnCancel);
        }

        public bool CancelReqested => _cancelRequested;

        /// <summary>
        /// Shows the window as the run asks and returns it as the run's visualizer.
        /// </summary>
        public IProgressVisualizer CreateVisualizer(ProgressWorkerParams workerParams)
        {
            // A null argument falls back to default parameters, so the steps below never
            // dereference null.
            workerParams = workerParams ?? new ProgressWorkerParams();
            btnCancel.Visible = workerParams.AllowCancel;
            // Modal only keeps the window on top; it is still shown with Show, so this call
            // returns at once.
            TopMost = workerParams.Modal;
            Location = GetLocation(workerParams);
            var owner = workerParams.Parent ?? workerParams.ControlAnchor?.FindForm();
            if (owner != null)
                Show(owner);
            else
                Show();
            return this;
        }

        public void SetProgressTitle(string title)
        {
            Run(() => Text = title);
        }

        public void SetProgressAction(string action)
        {
            Run(() => lblAction.Text = action);
        }

        public void InitProgress(int minimum, int maximum)
        {
            Run(() =>
            {
                // Min and Max accept the bounds in either order, so InitProgress(100, 0) gives the
                // range 0 to 100.
                pbProgress.Minimum = Math.Min(minimum, maximum);
                pbProgress.Maximum = Math.Max(minimum, maximum);
            });
        }

        public void ReportProgress(int value)
        {
            // The value is clamped into the current range, so 150 on a 0 to 100 bar shows 100
            // instead of being rejected by the ProgressBar.
            Run(() => pbProgress.Value = Math.Max(pbProgress.Minimum, Math.Min(pbProgress.Maximum, value)));
        }

        public void Complete()
        {
            // Closing a window shown with Show also disposes it, so later calls are dropped by the
            // IsDisposed check in Run.
            Run(Close);
        }

        private Point GetLocation(ProgressWorkerParams workerParams)
        {
            // An explicit Location wins, but (0,0) counts as unset and falls through to anchoring.
            if (workerParams.Location != Point.Empty)
                return workerParams.Location;
            // An anchor control takes priority over the parent form, and with neither the window
            // is centred on the primary screen's working area.
            var anchor = workerParams.ControlAnchor ?? workerParams.Parent;
            if (anchor == null)
                return new Point((Screen.PrimaryScreen.WorkingArea.Width - Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2);
            var bounds = anchor.RectangleToScreen(anchor.ClientRectangle);
            int x, y;
            switch (workerParams.Alignment)
            {
                case ContentAlignment.TopLeft: x = bounds.Left; y = bounds.Top; break;
                // For example, with an anchor at Left 100 and Width 500 and a window 300 wide, x =
                // 100 + (500 - 300) / 2 = 200, centred across the anchor.
                case ContentAlignment.TopCenter: x = bounds.Left + (bounds.Width - Width) / 2; y = bounds.Top; break;
                case ContentAlignment.TopRight: x = bounds.Right - Width; y = bounds.Top; break;
                case ContentAlignment.MiddleLeft: x = bounds.Left; y = bounds.Top + (bounds.Height - Height) / 2; break;
                case ContentAlignment.MiddleRight: x = bounds.Right - Width; y = bounds.Top + (bounds.Height - Height) / 2; break;
                case ContentAlignment.BottomLeft: x = bounds.Left; y = bounds.Bottom - Height; break;
                case ContentAlignment.BottomCenter: x = bounds.Left + (bounds.Width - Width) / 2; y = bounds.Bottom - Height; break;
                case ContentAlignment.BottomRight: x = bounds.Right - Width; y = bounds.Bottom - Height; break;
                // MiddleCenter, and any value not listed above, centres the window on the anchor
                // both ways.
                default: x = bounds.Left + (bounds.Width - Width) / 2; y = bounds.Top + (bounds.Height - Height) / 2; break;
            }
            return new Point(x, y);
        }

        private void Run(Action action)
        {
            if (IsDisposed)
                return;
            // BeginInvoke queues the action on the UI thread without waiting, so the worker never
            // blocks on the window; on the UI thread the action runs directly.
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }
    }
}
