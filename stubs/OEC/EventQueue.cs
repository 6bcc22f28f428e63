// Stand-in helper, part of the OEC API stand-in: the client's event thread. Answers are raised one
// after another on one background thread, each a short moment (a network round trip) after it was
// queued, so that 005's code sees them arrive after its request call has returned, as from a server.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace OEC.API
{
    internal class EventQueue
    {
        private const int LatencyMs = 20;
        private readonly BlockingCollection<Tuple<DateTime, Action>> _items = new BlockingCollection<Tuple<DateTime, Action>>();

        public EventQueue()
        {
            new Thread(Run) { IsBackground = true, Name = "OEC events" }.Start();
        }

        public void Post(Action action)
        {
            _items.Add(Tuple.Create(DateTime.UtcNow.AddMilliseconds(LatencyMs), action));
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
