using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;

namespace M4.Tests
{
    /// <summary>
    /// The test's thread as the program's UI thread: what the program's awaits post back runs here
    /// while a test waits (Mono's WinForms context, which the controls the program creates would put
    /// back, posts to the first UI thread, which need not be this one). Dispose puts back what was there.
    /// </summary>
    internal sealed class ThisThread : SynchronizationContext, IDisposable
    {
        private readonly SynchronizationContext _previous = Current;
        private readonly ConcurrentQueue<Action> _posted = new ConcurrentQueue<Action>();

        /// <param name="formsMayReplace">Whether the controls the program creates may put Windows Forms'
        /// context back (a modal dialog's loop then runs what is posted to it).</param>
        public static ThisThread Install(bool formsMayReplace = false)
        {
            WindowsFormsSynchronizationContext.AutoInstall = formsMayReplace;
            var context = new ThisThread();
            SetSynchronizationContext(context);
            return context;
        }

        public override void Post(SendOrPostCallback d, object state) => _posted.Enqueue(() => d(state));

        /// <summary>Runs what was posted to this thread's context, when it is one of these.</summary>
        public static void RunPosted()
        {
            if (Current is ThisThread context)
                while (context._posted.TryDequeue(out var action)) action();
        }

        /// <summary>Lets the program run (its messages, and what it posted here) until done() holds
        /// or the seconds pass; then done() must hold.</summary>
        public static void Until(Func<bool> done, int seconds = 30)
        {
            for (var end = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < end; Thread.Sleep(10))
            {
                Application.DoEvents();
                RunPosted();
            }
            Xunit.Assert.True(done());
        }

        public void Dispose()
        {
            WindowsFormsSynchronizationContext.AutoInstall = true;
            SetSynchronizationContext(_previous);
        }
    }
}
