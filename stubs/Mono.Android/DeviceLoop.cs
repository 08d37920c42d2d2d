// Stand-in for the Android device's main thread (its looper): one queue of work and timers, run by whichever thread drives it.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
    public static class DeviceLoop
    {
        private class Item
        {
            public DateTime Due;
            public Action Action;
        }

        private static readonly object gate = new object();
        private static readonly List<Item> items = new List<Item>();
        private static readonly SynchronizationContext context = new LoopContext();

        public static Thread Thread { get; private set; }

        // True once the last activity has finished.
        public static bool Ended { get; internal set; }

        public static bool InBackground { get; internal set; }

        // Gets what a piece of work throws; without it the exception goes on to the caller.
        public static Action<Exception> Crashed { get; set; }

        public static void Post(Action action, TimeSpan delay = default)
        {
            lock (gate)
            {
                var item = new Item { Due = DateTime.UtcNow + delay, Action = action };
                var i = items.Count;
                while (i > 0 && items[i - 1].Due > item.Due)
                    i--;
                items.Insert(i, item);
                Monitor.PulseAll(gate);
            }
        }

        // Makes the calling thread the main thread, with the loop's SynchronizationContext.
        public static void Attach()
        {
            Thread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(context);
        }

        // Runs the next piece of work that is due, waiting up to the timeout for one; false when none ran.
        public static bool RunOne(TimeSpan timeout)
        {
            Item item;
            var end = DateTime.UtcNow + timeout;
            lock (gate)
            {
                while (true)
                {
                    var now = DateTime.UtcNow;
                    if (items.Count > 0 && items[0].Due <= now)
                    {
                        item = items[0];
                        items.RemoveAt(0);
                        break;
                    }
                    var until = items.Count > 0 && items[0].Due < end ? items[0].Due : end;
                    if (until <= now)
                        return false;
                    Monitor.Wait(gate, until - now);
                }
            }
            try
            {
                item.Action();
            }
            catch (Exception ex) when (Crashed != null)
            {
                Crashed(ex);
            }
            return true;
        }

        private class LoopContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                DeviceLoop.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (Thread.CurrentThread == DeviceLoop.Thread)
                {
                    d(state);
                    return;
                }
                using (var done = new ManualResetEventSlim())
                {
                    DeviceLoop.Post(() =>
                    {
                        try
                        {
                            d(state);
                        }
                        finally
                        {
                            done.Set();
                        }
                    });
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
