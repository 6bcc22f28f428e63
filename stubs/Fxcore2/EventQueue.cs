// Stand-in helper, part of the fxcore2 (FXCM ForexConnect) stand-in: the session's event thread.
// Answers are raised one after another on one background thread, each a short moment (a network
// round trip) after it was queued, so that 005's code sees them arrive after its request call has
// returned, as from a server.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace fxcore2
{
    internal class EventQueue
    {
        private const int LatencyMs = 20;
        private readonly BlockingCollection<Tuple<DateTime, Action>> _items = new BlockingCollection<Tuple<DateTime, Action>>();

        public EventQueue()
        {
            new Thread(Run) { IsBackground = true, Name = "fxcore2 events" }.Start();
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
