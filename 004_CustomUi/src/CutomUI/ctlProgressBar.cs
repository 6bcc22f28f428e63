using System;
using System.Drawing;
using System.Windows.Forms;

namespace CutomUI
{
    /// <summary>
    /// A titled progress bar for long runs (scheduled events, relative strength, scanners,
    /// downloads): the run sets its number of steps, advances one step at a time and shows what it
    /// is doing as text under the bar. The calls may come from any thread.
    /// </summary>
    public class ctlProgressBar : UserControl, M4.IProgressBar
    {
        private readonly Label lblTitle;
        private readonly ProgressBar pbProgress;
        private readonly Label lblText;
        private int _stepsCount;
        private int _step;
        private bool _doNotCenter;

        public ctlProgressBar()
        {
            lblTitle = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20, TextAlign = ContentAlignment.MiddleCenter };
            pbProgress = new ProgressBar { Dock = DockStyle.Top, Height = 20, Minimum = 0, Maximum = 100 };
            lblText = new Label { Dock = DockStyle.Fill, AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, AutoEllipsis = true };
            Controls.Add(lblText);
            Controls.Add(pbProgress);
            Controls.Add(lblTitle);
            Size = new Size(200, 75);
        }

        /// <summary>
        /// The name of the run, shown above the bar.
        /// </summary>
        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        /// <summary>
        /// When set, the title and text are aligned to the left instead of centred.
        /// </summary>
        public bool DoNotCenter
        {
            get { return _doNotCenter; }
            set
            {
                _doNotCenter = value;
                lblTitle.TextAlign = lblText.TextAlign = value ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
            }
        }

        /// <summary>
        /// The percentage shown by the bar, 0 to 100.
        /// </summary>
        public int ProgressValue
        {
            get { return pbProgress.Value; }
            set { pbProgress.Value = Math.Max(pbProgress.Minimum, Math.Min(pbProgress.Maximum, value)); }
        }

        public void SetStepsCount(int count)
        {
            Run(() =>
            {
                _stepsCount = Math.Max(count, 0);
                _step = 0;
                ShowStep();
            });
        }

        /// <summary>
        /// Adds steps to the run's total, for work found while it runs.
        /// </summary>
        public void AddStepsCount(int count)
        {
            Run(() =>
            {
                _stepsCount += count;
                ShowStep();
            });
        }

        public void GoToNextStep()
        {
            IncrementStepsProgress(1);
        }

        /// <summary>
        /// Counts several steps as done at once.
        /// </summary>
        public void IncrementStepsProgress(int count)
        {
            Run(() =>
            {
                _step = Math.Min(_step + count, _stepsCount);
                ShowStep();
            });
        }

        public void SetText(string text)
        {
            Run(() => lblText.Text = text);
        }

        public void Reset()
        {
            Run(() =>
            {
                _stepsCount = 0;
                _step = 0;
                lblText.Text = string.Empty;
                ShowStep();
            });
        }

        private void ShowStep()
        {
            ProgressValue = _stepsCount > 0 ? (int)(_step * 100L / _stepsCount) : 0;
        }

        private void Run(Action action)
        {
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }
    }
}
