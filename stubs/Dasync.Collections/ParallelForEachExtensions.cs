// Stand-in for Dasync.Collections (not served here): runs an async action over a collection with bounded parallelism.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Dasync.Collections
{
    public static class ParallelForEachExtensions
    {
        // At most maxDegreeOfParallelism actions run at once (0: one per processor); failures are rethrown together once all have ended.
        public static async Task ParallelForEachAsync<T>(this IEnumerable<T> collection, Func<T, Task> asyncItemAction, int maxDegreeOfParallelism = 0)
        {
            if (maxDegreeOfParallelism <= 0)
                maxDegreeOfParallelism = Environment.ProcessorCount;
            using (var gate = new SemaphoreSlim(maxDegreeOfParallelism))
            {
                var running = new List<Task>();
                foreach (var item in collection)
                {
                    await gate.WaitAsync().ConfigureAwait(false);
                    running.Add(Run(item, asyncItemAction, gate));
                }
                var all = Task.WhenAll(running);
                try
                {
                    await all.ConfigureAwait(false);
                }
                catch when (all.Exception != null)
                {
                    throw all.Exception;
                }
            }
        }

        private static async Task Run<T>(T item, Func<T, Task> asyncItemAction, SemaphoreSlim gate)
        {
            try
            {
                await asyncItemAction(item).ConfigureAwait(false);
            }
            finally
            {
                gate.Release();
            }
        }
    }
}
