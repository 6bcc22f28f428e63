// Stand-in helper, not part of M4: the event thread of a feed or broker stand-in (its client's,
// session's, engine's or stream's callback thread). Answers are raised one after another on one
// background thread, each a short moment (a network round trip) after it was queued, so that 005's
// code sees them arrive after its request call has returned, as from a server.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace LocalBarFiles
{
    public class EventQueue
    {
        private const int LatencyMs = 20;
        private readonly BlockingCollection<Tuple<DateTime, Action>> _items = new BlockingCollection<Tuple<DateTime, Action>>();

        public EventQueue(string threadName)
        {
            new Thread(Run) { IsBackground = true, Name = threadName }.Start();
        }

        public void Post(Action action)
        {
            lock (_items)
                if (!_items.IsAddingCompleted)
                    _items.Add(Tuple.Create(DateTime.UtcNow.AddMilliseconds(LatencyMs), action));
        }

        /// <summary>Raises what is queued, then ends the thread.</summary>
        public void Close()
        {
            lock (_items) _items.CompleteAdding();
        }

        private void Run()
        {
            foreach (var item in _items.GetConsumingEnumerable())
            {
                var wait = item.Item1 - DateTime.UtcNow;
                if (wait > TimeSpan.Zero) Thread.Sleep(wait);
                try
                {
                    item.Item2();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }
    }
}
