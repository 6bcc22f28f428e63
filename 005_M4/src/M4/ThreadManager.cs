/*
 * Runs work either on background threads, which are tracked with a start time and a time limit, or
 * on thread pool tasks, which are not tracked. One shared instance starts a timer when it is
 * built. Every second the timer aborts tracked threads past their limit and drops dead entries.
 * Callers and the timer callback share the list, so every access to it locks it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace M4
{
    public class ThreadManager : IDisposable
    {
        public static ThreadManager Manager { get; } = new ThreadManager();

        private Timer _timer;

        class ThreadItem
        {
            public Thread Thread { get; }
            public DateTime StartTime { get; }
            public TimeSpan MaxRunningTime { get; }

            public ThreadItem(Thread thread, DateTime startTime, TimeSpan maxRunningTime)
            {
                Thread = thread;
                StartTime = startTime;
                MaxRunningTime = maxRunningTime;
            }
        }
        private readonly List<ThreadItem> _threads = new List<ThreadItem>();

        private ThreadManager() //singleton
        {
            _timer = new Timer(OnTimerElapsed);
            _timer.Change(0, 1000);
        }

        public Thread StartNewBackgroundThread(ThreadStart threadStart, TimeSpan maxRunningTime = new TimeSpan())
        {
            var newThread = new Thread(threadStart)
            {
                IsBackground = true
            };
            // The default parameter value equals TimeSpan.Zero, so omitting the limit also reaches
            // this branch.
            if (maxRunningTime == TimeSpan.Zero)
            {
                maxRunningTime = TimeSpan.FromMinutes(5); //default 5 minutes
            }
            // The entry is registered before Start so the timer sees it from the first moment. If
            // Start throws, the entry is removed, but the unstarted thread is still returned.
            var th = new ThreadItem(newThread, DateTime.Now, maxRunningTime);
            lock (_threads)
            {
                _threads.Add(th);
            }
            try
            {
                newThread.Start();
            }
            catch (Exception)
            {
                lock (_threads)
                {
                    _threads.Remove(th);
                }
            }
            return newThread;
        }

        public void AddToPool(Action action)
        {
            // Queues the action on the thread pool with no time limit or tracking. The task is
            // discarded, so its exceptions are never observed here.
            Task.Run(() =>
            {
                action();
            }).ConfigureAwait(false);
        }

        private void OnTimerElapsed(object state)
        {
            DateTime now = DateTime.Now;
            lock (_threads)
            {
                //search over-count threads
                for (var i = 0; i < _threads.Count; i++)
                {
                    var t = _threads[i];
                    // Example: a thread started 301 seconds ago with the five-minute default
                    // exceeds its limit and is aborted on this tick.
                    if (now - t.StartTime > t.MaxRunningTime)
                    {
                        t.Thread.Abort();
                    }
                }
            }
            lock (_threads)
            {
                // An aborted thread may still be alive at this point, so it is removed on a later
                // tick, after it has ended.
                _threads.RemoveAll(t => !t.Thread.IsAlive);
            }
        }

        /// <summary>
        /// Disposes the timer first so no new checks get scheduled, then aborts every tracked
        /// thread while leaving the entries in the list.
        /// </summary>
        public void Dispose()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
            lock (_threads)
            {
                for (var i = 0; i < _threads.Count; i++)
                {
                    _threads[i].Thread.Abort();
                }
            }
        }
    }
}
