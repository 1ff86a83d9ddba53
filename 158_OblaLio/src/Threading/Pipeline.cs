/*
 * Runs a producer enumeration on a thread-pool thread and hands its items to one consumer
 * enumeration through a ring of bufferLength slots, so the producer can run up to bufferLength
 * items ahead. Each slot pairs a produced and a consumed AutoResetEvent: the producer waits for a
 * slot to be consumed before filling it, and the consumer waits for it to be produced before
 * reading it. After the last item, the producer marks the next slot finished. Both sides share the
 * owners count, and whichever releases last disposes the slots.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace OblaLio.Threading
{
    internal class Pipeline<T> : IEnumerable<T>
    {
        private readonly ItemPackage<T>[] buffer;
        private int producerIndex;
        private int consumerIndex;
        private volatile bool cancelled;
        /// <summary>
        /// Two releases are expected: one from the producer thread and one from the consumer's
        /// finally block.
        /// </summary>
        private int owners = 2;

        public Pipeline(IEnumerable<T> producer, int bufferLength)
        {
            buffer = new ItemPackage<T>[bufferLength];
            for (int b = 0; b < bufferLength; b++)
                buffer[b] = new ItemPackage<T>();
            // The producer starts at construction, before anyone enumerates.
            ThreadPool.QueueUserWorkItem(
                a =>
                {
                    foreach (T item in producer)
                    {
                        ItemPackage<T> package = buffer[producerIndex];
                        package.WaitForConsumed();
                        // A consumer that stopped early has marked every slot consumed, so this
                        // wait ends and the loop exits.
                        if (cancelled) break;
                        package.Produce(item);
                        IncrementIndex(ref producerIndex);
                    }
                    if (!cancelled)
                    {
                        ItemPackage<T> package = buffer[producerIndex];
                        package.WaitForConsumed();
                        package.Finish();
                    }
                    ReleaseBuffer();
                });
        }

        private void ReleaseBuffer()
        {
            // The producer and the consumer each release once; the last one out disposes the slots.
            if (Interlocked.Decrement(ref owners) == 0)
                foreach (ItemPackage<T> package in buffer)
                    package.Dispose();
        }

        private void IncrementIndex(ref int index)
        {
            // Wraps around the ring, e.g. with bufferLength 3, index 2 becomes 0.
            index = (index + 1)%buffer.Length;
        }

        public IEnumerator<T> GetEnumerator()
        {
            try
            {
                while (true)
                {
                    ItemPackage<T> package = buffer[consumerIndex];
                    package.WaitForProduced();
                    // The producer never writes past a finish mark, so enumeration ends here.
                    if (package.IsFinished) break;
                    yield return package.Consume();
                    IncrementIndex(ref consumerIndex);
                }
            }
            finally
            {
                // Slots are disposed once both the producer and this enumeration are done, so the
                // pipeline supports one enumeration.
                cancelled = true;
                // Runs on a normal end or when the enumerator is disposed early; marking every
                // slot consumed wakes a producer blocked on any of them.
                foreach (ItemPackage<T> package in buffer)
                    package.Consume();
                ReleaseBuffer();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    internal class ItemPackage<T> : Disposable
    {
        private T item;
        private readonly AutoResetEvent produced;
        private readonly AutoResetEvent consumed;

        private bool finished;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    Disposable.Dispose(produced);
                    Disposable.Dispose(consumed);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public ItemPackage()
        {
            produced = new AutoResetEvent(false);
            // Each slot starts empty and free: the producer's first wait passes at once, and the
            // consumer's first wait blocks.
            consumed = new AutoResetEvent(true);
        }

        public void Finish()
        {
            finished = true;
            produced.Set();
        }

        public bool IsFinished => finished;

        public void Produce(T item)
        {
            this.item = item;
            produced.Set();
        }

        public void WaitForProduced()
        {
            DisposableLock.StartTryingToAcquireLock();
            try { produced.WaitOne(); }
            finally { DisposableLock.DoneTryingToAcquireLock(); }
        }

        public T Consume()
        {
            // The item is read before consumed is set, so the producer cannot overwrite it first.
            T result = item;
            consumed.Set();
            return result;
        }

        public void WaitForConsumed()
        {
            DisposableLock.StartTryingToAcquireLock();
            try { consumed.WaitOne(); }
            finally { DisposableLock.DoneTryingToAcquireLock(); }
        }
    }
}
