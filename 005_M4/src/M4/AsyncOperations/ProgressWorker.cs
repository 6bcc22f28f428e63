/*
 * Runs caller-supplied work with a progress visualizer. In the first delegate given to
 * AsyncHelper, a new progress service and visualizer are created and the visualizer is passed to
 * the work. The second delegate completes that visualizer and then calls an optional completion
 * handler. The two entry points differ only in using AsyncHelper.RunAsync or RunAsyncSTA, and
 * ProgressWorkerParams carries the display options through to the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace M4.AsyncOperations
{
    public static class ProgressWorker
    {
        #region public Methods

        public static void Run(ProgressWorkerParams workerParams, Action<IProgressVisualizer> work)
        {
            // Same as the three-argument form but with no completion handler. Passing null is fine
            // because the completion step uses ?.Invoke.
            Run(workerParams, work, null);
        }

        public static void Run(ProgressWorkerParams workerParams, Action<IProgressVisualizer> work, Action completeHandler)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            // Captured by both delegates: the work delegate assigns it and the completion delegate
            // reads it. Completion therefore depends on the work delegate having created the
            // visualizer first.
            IProgressVisualizer visualizer = null;

            AsyncHelper.RunAsync(
                operation =>
                {
                    // A new service, and so a new dialog, is built on every call, so visualizers
                    // from separate runs never share a dialog.
                    visualizer = new DefaultProgressService().CreateVisualizer(workerParams);
                    work(visualizer);
                },
                () =>
                {
                    visualizer.Complete();
                    completeHandler?.Invoke();
                });

            // This is for running forms outside of the UI.
            Application.DoEvents();
        }

        /// <summary>
        /// Runs work on a single threaded application. 
        /// This means progress visualizer will run on its separate thread.
        /// </summary>
        public static void RunSTA(ProgressWorkerParams workerParams, Action<IProgressVisualizer> work, Action completeHandler)
        {
            if (work == null)
            {
                throw new ArgumentNullException(nameof(work));
            }

            IProgressVisualizer visualizer = null;

            AsyncHelper.RunAsyncSTA(
                operation =>
                {
                    visualizer = new DefaultProgressService().CreateVisualizer(workerParams);
                    work(visualizer);
                },
                () =>
                {                    
                    // Completes the visualizer before the caller's handler runs, so the handler
                    // sees progress already finished.
                    visualizer.Complete();
                    completeHandler?.Invoke();
                });

            // This is for running forms outside of the UI.
            Application.DoEvents();
        }

        #endregion public Methods
    }

    public class ProgressWorkerParams
    {
        #region public Properties

        public bool Modal { get; set; }

        public bool AllowCancel { get; set; }

        public ContentAlignment Alignment { get; set; }

        public Control ControlAnchor { get; set; }

        public Form Parent { get; set; }

        public Point Location { get; set; }
        
        /// <summary>
        /// The defaults are modal, cancellable and MiddleCenter alignment, with no anchor control,
        /// no parent form and Point.Empty as the location. Callers set only the properties they
        /// need to change.
        /// </summary>
        public ProgressWorkerParams()
        {
            Modal = true;
            AllowCancel = true;
            Alignment = ContentAlignment.MiddleCenter;
            ControlAnchor = null;
            Parent = null;
            Location = Point.Empty;
        }

        #endregion public Properties
    }
}
