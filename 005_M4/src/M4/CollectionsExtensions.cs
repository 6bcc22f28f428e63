/*
 * Extension helpers for dictionaries and sequences: a null-safe lookup, taking items from the end
 * with or without a filter, Contains with custom equality, and a null-or-empty test. ForEachAsync
 * starts a task per item and runs the result handlers under a shared semaphore.
 */
namespace M4
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    
    public static class CollectionsExtensions
    {
        /// <summary>
        /// The value stored under the key, or null when there is none.
        /// </summary>
        public static TValue GetValueOrNull<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) where TValue : class
        {
            // A null key returns null without calling TryGetValue.
            return key != null && dictionary.TryGetValue(key, out var value) ? value : null;
        }

        /// <summary>
        /// Count() enumerates the whole source and Skip enumerates it again. With 5 items and a
        /// count of 2, it skips 3 and yields the last 2; a count of 5 or more returns source
        /// itself.
        /// </summary>
        public static IEnumerable<T> TakeFromEnd<T>(this IEnumerable<T> source, int count)
        {
            int n = source.Count();
            if (count >= n) return source;
            return source.Skip(n - count);
        }
        /// <summary>
        /// Reverse buffers the whole source. Matches come out last-first, and enumeration is lazy,
        /// stopping once count matches have been yielded.
        /// </summary>
        public static IEnumerable<T> TakeFromEnd<T>(this IEnumerable<T> source, int count, Func<T, bool> predicate)
        {
            int returnedCount = 0;
            foreach (T item in source.Reverse())
            {
                if (returnedCount >= count)
                    break;
                if (predicate(item))
                {
                    returnedCount++;
                    yield return item;
                }
            }
        }
        /// <summary>
        /// For IList receivers this overload is picked over the IEnumerable one. It returns a
        /// filled list with the last matching item first and stops once it holds count items.
        /// </summary>
        public static IList<T> TakeFromEnd<T>(this IList<T> source, int count, Func<T, bool> predicate)
        {
            IList<T> taken = new List<T>();
            for (int i = source.Count - 1; i >= 0; i--)
            {
                T item = source[i];
                if (predicate(item)) taken.Add(item);
                if (taken.Count == count)
                    break;
            }
            return taken;
        }
        /// <summary>
        /// True when some item of the source equals value by the given comparison.
        /// </summary>
        public static bool Contains<T>(this IEnumerable<T> source, T value, Func<T, T, bool> equals)
        {
            return source.Any(item => equals(item, value));
        }
        public static bool IsNullOrEmpty<T>(this ICollection<T> source)
        {
            return source == null || source.Count == 0;
        }

        /// <summary>
        /// Every taskSelector call starts as WhenAll enumerates the query, with no limit on how
        /// many run. The semaphore, created anew for each call, lets at most five resultProcessor
        /// calls run at once. The returned task ends when all items finish and carries any
        /// failures.
        /// </summary>
        public static Task ForEachAsync<TSource, TResult>(
        this IEnumerable<TSource> source,
        Func<TSource, Task<TResult>> taskSelector,
        Action<TSource, TResult> resultProcessor)
        {
            SemaphoreSlim oneAtATime = new SemaphoreSlim(initialCount: 5, 10);
            return Task.WhenAll(
                from item in source
                select ProcessAsync(item, taskSelector, resultProcessor, oneAtATime));
        }

        private static async Task ProcessAsync<TSource, TResult>(
            TSource item,
            Func<TSource, Task<TResult>> taskSelector,
            Action<TSource, TResult> resultProcessor,SemaphoreSlim oneAtATime)
        {
            // The result is awaited before a slot is taken, so only the processor is throttled.
            TResult result = await taskSelector(item);
            await oneAtATime.WaitAsync();
            try
            {
                resultProcessor(item, result);
            }
            finally
            {
                // The slot is released in finally, so a processor that throws does not keep it.
                oneAtATime.Release();
            }
            
        }
    }
}
