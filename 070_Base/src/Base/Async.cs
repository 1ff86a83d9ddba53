/*
 * Converts the items of a sequence in parallel on a background task and hands each item with its
 * result to the caller as soon as it is ready, so pairs come out in completion order, not source
 * order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace Base {
    public static class Async {
        public static IEnumerable<KeyValuePair<TSource, TResult>> Convert<TSource, TResult>(IEnumerable<TSource> source, Func<TSource,TResult> convert) {
            BlockingCollection<KeyValuePair<TSource, TResult>> done = new BlockingCollection<KeyValuePair<TSource, TResult>>();
            // Work starts at this call, before any enumeration begins, because Convert itself is
            // not an iterator and only Consume is.
            Task task = Task.Factory.StartNew(() => {
                try {
                    Parallel.ForEach(source, item => done.Add(new KeyValuePair<TSource, TResult>(item, convert(item))));
                } finally {
                    // Without this in a finally, a throwing conversion would leave the consuming
                    // loop blocked forever.
                    done.CompleteAdding();
                }
            });
            return Consume(done, task);
        }

        // A conversion that threw makes the enumeration throw (wrapped in an AggregateException)
        // once the pairs added before it have been read.
        static IEnumerable<KeyValuePair<TSource, TResult>> Consume<TSource, TResult>(BlockingCollection<KeyValuePair<TSource, TResult>> done, Task task) {
            foreach (var pair in done.GetConsumingEnumerable())
                yield return pair;
            task.Wait();
        }
    }

    static class AsyncTest {
        public static void Example() {
            foreach(var kv in Async.Convert(new []{"banana", "apple", "orange"}, word => word.ToUpper())) {
            }
        }
    }
}
