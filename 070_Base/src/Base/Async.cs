using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace Base {
    public static class Async {
        public static IEnumerable<KeyValuePair<TSource, TResult>> Convert<TSource, TResult>(IEnumerable<TSource> source, Func<TSource,TResult> convert) {
            BlockingCollection<KeyValuePair<TSource, TResult>> done = new BlockingCollection<KeyValuePair<TSource, TResult>>();
            Task.Factory.StartNew(() => {
                // Pairs are added as each conversion finishes, so their order can differ from the
                // source order.
                Parallel.ForEach(source, item => done.Add(new KeyValuePair<TSource, TResult>(item, convert(item))));
                // Marks the end, letting the consuming loop finish after the last pair.
                done.CompleteAdding();
            });
            // Enumeration blocks until the next pair is ready.
            return done.GetConsumingEnumerable();
        }
    }

    static class AsyncTest {
        public static void Example() {
            foreach(var kv in Async.Convert(new []{"banana", "apple", "orange"}, word => word.ToUpper())) {
            }
        }
    }
}
