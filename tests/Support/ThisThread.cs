using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>Answers the next dialog of type T the program opens, as the user would, once answer
        /// finds what it needs in it (what the program posts to this thread runs meanwhile); a caption
        /// names one of Windows Forms' own boxes (message box, file picker). After 20 s the user gives
        /// up, and closes the dialog answer found nothing in.</summary>
        public static void Answer<T>(Func<T, bool> answer, string caption = null) where T : Form
        {
            var end = DateTime.Now.AddSeconds(20);
            var timer = new System.Windows.Forms.Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                RunPosted();
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (caption == null || f.Text == caption && f.GetType().Assembly == typeof(Form).Assembly));
                var answered = dialog != null && answer(dialog);
                if (!answered && DateTime.Now < end) return;
                timer.Dispose();
                if (!answered) dialog?.Close();
            };
            timer.Start();
        }

        /// <summary>Answers the next dialog of type T the program opens, as the user would.</summary>
        public static void Answer<T>(Action<T> answer, string caption = null) where T : Form =>
            Answer<T>(dialog => { answer(dialog); return true; }, caption);

        /// <summary>Runs open while a <see cref="User"/> answers the windows it opens; returns the messages shown.</summary>
        public static List<string> Answering(Action open, Action<Form> use = null)
        {
            using (var user = new User(use))
            {
                open();
                if (user.Failure != null)
                    throw new Exception("The dialog's user failed", user.Failure);
                return user.Messages;
            }
        }

        public void Dispose()
        {
            WindowsFormsSynchronizationContext.AutoInstall = true;
            SetSynchronizationContext(_previous);
        }
    }

    /// <summary>
    /// The user at the screen: a message box (Mono's, its text in msgbox_text) is read and answered
    /// with its first button; each other modal window is handed to use, from its own loop, then closed
    /// unless use has given it a DialogResult.
    /// </summary>
    internal sealed class User : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public Exception Failure { get; private set; }
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 20 };

        public User(Action<Form> use = null)
        {
            var handed = new HashSet<Form>();
            _timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    var text = Behind.Field<string>(form, "msgbox_text");
                    if (text != null)
                    {
                        Messages.Add(text);
                        Behind.Field<Button[]>(form, "buttons")[0].PerformClick();
                    }
                    else if (use != null && handed.Add(form))
                        form.BeginInvoke((Action)(() =>
                        {
                            try { use(form); }
                            catch (Exception ex) { Failure = ex; }
                            if (form.DialogResult == DialogResult.None) form.Close();
                        }));
                }
            };
            _timer.Start();
        }

        public void Dispose() => _timer.Dispose();
    }
}
