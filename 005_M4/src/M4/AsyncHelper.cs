using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

namespace M4
{
    /// <summary>
    /// Runs work off the calling thread and hands results back to the thread (synchronization
    /// context) that created the AsyncOperation, e.g. the UI thread.
    /// </summary>
    public static class AsyncHelper
    {
        /// <summary>
        /// An operation bound to the calling thread's context; Send and Post run on that thread.
        /// </summary>
        public static AsyncOperation CreateOperation()
        {
            return AsyncOperationManager.CreateOperation(null);
        }

        /// <summary>
        /// Runs the action on the operation's thread and waits for it.
        /// </summary>
        public static void Send(AsyncOperation asyncOp, Action action)
        {
            asyncOp.SynchronizationContext.Send(_ => action(), null);
        }

        /// <summary>
        /// Queues the action on the operation's thread and returns at once.
        /// </summary>
        public static void Post(this AsyncOperation asyncOp, Action action)
        {
            asyncOp.Post(_ => action(), null);
        }

        /// <summary>
        /// Runs the work on a pool thread. The work gets an operation of the calling thread;
        /// completed, if given, is posted to the calling thread when the work returns.
        /// </summary>
        public static void RunAsync(Action<AsyncOperation> work, Action completed = null)
        {
            var asyncOp = CreateOperation();
            Task.Run(() => Run(asyncOp, work, completed));
        }

        /// <summary>
        /// As RunAsync, but on a new single threaded apartment thread (for forms and COM objects).
        /// </summary>
        public static void RunAsyncSTA(Action<AsyncOperation> work, Action completed = null)
        {
            var asyncOp = CreateOperation();
            var thread = new Thread(() => Run(asyncOp, work, completed)) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        private static void Run(AsyncOperation asyncOp, Action<AsyncOperation> work, Action completed)
        {
            work(asyncOp);
            if (completed != null)
            {
                Post(asyncOp, completed);
            }
        }
    }
}
