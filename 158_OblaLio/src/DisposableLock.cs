/*
 * Scoped lock holders for using blocks: a constructor acquires and Dispose releases.
 * DisposableLock wraps Monitor on a padlock object, either blocking or waiting up to a delay and
 * throwing LockTimeoutException when the delay runs out; a thread-static counter is raised while a
 * constructor waits, readable through TryingToAcquireLock. DisposableReaderWriterLock does the
 * same for a read or write lock on a ReaderWriterLockSlim and keeps a process-wide count of write
 * locks waited for or held, exposed as IsWriteLockActive.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace OblaLio
{
    public class DisposableLock : Disposable
    {
        /// <summary>
        /// Each thread has its own counter starting at zero, so TryingToAcquireLock reports only on
        /// the calling thread. Nested waits stack: two give 2, and Start and Done calls must pair
        /// up.
        /// </summary>
        [ThreadStatic]
        private static int lockCounter;

        public static void StartTryingToAcquireLock()
        {
            lockCounter++;
        }

        public static void DoneTryingToAcquireLock()
        {
            lockCounter--;
        }

        public static bool TryingToAcquireLock
        {
            get
            {
                return lockCounter > 0;
            }
        }

        /// <summary>
        /// Waits without limit. The counter is lowered in finally even if Monitor.Enter throws,
        /// such as ArgumentNullException for a null padlock, and padlock is stored only once
        /// acquired, so Dispose never exits a monitor this instance does not hold.
        /// </summary>
        public DisposableLock(object padlock)
        {
            StartTryingToAcquireLock();
            try
            {
                Monitor.Enter(padlock);
            }
            finally
            {
                DoneTryingToAcquireLock();
            }
            this.padlock = padlock;
        }

        /// <summary>
        /// Passing a null name makes a timeout message leave the lock name out.
        /// </summary>
        public DisposableLock(object padlock, int delayInMs)
            : this(padlock, null, delayInMs)
        { }

        /// <summary>
        /// On timeout padlock stays null, so nothing can be released, and the exception names the
        /// lock only when lockName is non-empty. TimeSpan.Zero makes a single attempt.
        /// </summary>
        public DisposableLock(object padlock, string lockName, TimeSpan delay)
        {
            StartTryingToAcquireLock();
            bool result;
            try
            {
                result = Monitor.TryEnter(padlock, delay);
            }
            finally
            {
                DoneTryingToAcquireLock();
            }
            if (result)
            {
                this.padlock = padlock;
                return;
            }

            this.padlock = null;
            // Takes the instance, which the caller never receives, off finalization.
            GC.SuppressFinalize(this);
            if (String.IsNullOrEmpty(lockName))
                throw new LockTimeoutException(delay);

            throw new LockTimeoutException(lockName, delay);
        }

        public DisposableLock(object padlock, string lockName, int delayInMs)
        {
            StartTryingToAcquireLock();
            bool result;
            try
            {
                // A delay of 0 makes a single attempt and Timeout.Infinite (-1) waits forever.
                result = Monitor.TryEnter(padlock, delayInMs);
            }
            finally
            {
                DoneTryingToAcquireLock();
            }
            if (result)
            {
                this.padlock = padlock;
                return;
            }

            this.padlock = null;
            GC.SuppressFinalize(this);
            if (String.IsNullOrEmpty(lockName))
                throw new LockTimeoutException(delayInMs);
            else
                throw new LockTimeoutException(lockName, delayInMs);
        }

        /// <summary>
        /// When called from Dispose(), a failing Monitor.Exit propagates, e.g.
        /// SynchronizationLockException on a thread that does not own the monitor; the finalizer
        /// path swallows it. padlock is cleared afterwards, so a second call returns at once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (padlock == null)
                    return;
                if (disposing)
                    Monitor.Exit(padlock);
                else
                {
                    try
                    {
                        Monitor.Exit(padlock);
                    }
                    catch (Exception)
                    {
                    }
                }
                padlock = null;
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private object padlock;
    }

    public class DisposableReaderWriterLock : Disposable
    {
        /// <summary>
        /// Waits without limit. The write count rises before waiting, so IsWriteLockActive also
        /// reads true while a writer is still queued. Exceptions other than LockRecursionException
        /// propagate, and a LockType other than Read or Write acquires nothing, which Dispose then
        /// ignores.
        /// </summary>
        public DisposableReaderWriterLock(ReaderWriterLockSlim readerWriterLock, string lockName, LockType lockType)
        {
            this.readerWriterLock = readerWriterLock;
            this.lockName = lockName;
            this.lockType = lockType;
            try
            {
                switch (lockType)
                {
                    case LockType.Read:
                        readerWriterLock.EnterReadLock();
                        break;
                    case LockType.Write:
                        Interlocked.Increment(ref writeLockCount);
                        readerWriterLock.EnterWriteLock();
                        break;
                }                
            }
            catch (LockRecursionException)
            {
                // On recursion nothing is held, so Dispose does nothing. The count is lowered only
                // for a write lock, whose increment happened.
                this.readerWriterLock = null;
                if (lockType != LockType.Write)
                    return;

                Interlocked.Decrement(ref writeLockCount);                   
            }
        }

        /// <summary>
        /// The field is set only on success, and the write count stays raised only when the write
        /// lock was entered. Unlike the blocking constructor, LockRecursionException is rethrown,
        /// after the count is lowered. A timeout of 0 makes a single attempt.
        /// </summary>
        public DisposableReaderWriterLock(ReaderWriterLockSlim readerWriterLock, string lockName, LockType lockType, int timeout)
        {           
            this.readerWriterLock = null;
            this.lockName = lockName;
            this.lockType = lockType;
            switch (lockType)
            {
                case LockType.Read:
                    if (readerWriterLock.TryEnterReadLock(timeout))
                        this.readerWriterLock = readerWriterLock;
                    break;
                case LockType.Write:
                    Interlocked.Increment(ref writeLockCount);
                    bool entered;
                    try
                    {
                        entered = readerWriterLock.TryEnterWriteLock(timeout);
                    }
                    catch (LockRecursionException)
                    {
                        Interlocked.Decrement(ref writeLockCount);
                        throw;
                    }
                    if (entered)
                    {
                        this.readerWriterLock = readerWriterLock;
                    }
                    else
                    {
                        Interlocked.Decrement(ref writeLockCount); 
                    }  
                    break;
            }
            // Also reached for a LockType other than Read or Write, which then throws a timeout
            // exception.
            if (this.readerWriterLock == null)
            {
                GC.SuppressFinalize(this);
                if (string.IsNullOrEmpty(lockName))
                    throw new LockTimeoutException(timeout);
                else
                    throw new LockTimeoutException(lockName, timeout);
            }
            
        }

        protected override void Dispose(bool disposing)
        {
			try
			{
                // The finalizer thread never owns the lock, so it cannot release it.
                if (readerWriterLock == null || !disposing)
                    return;
                switch (lockType)
                {
                    case LockType.Read:
                        readerWriterLock.ExitReadLock();
                        break;
                    case LockType.Write:
                        readerWriterLock.ExitWriteLock(); 
                        // The count drops only after the write lock is released.
                        Interlocked.Decrement(ref writeLockCount); 
                        break;
                }
			}
			finally
			{
				base.Dispose(disposing);
			}


        }

        [Conditional("DEBUG")]
        void TraceEnter()
        {
            if ( traceLocks )
                Debug.WriteLine("Acquired lock " + readerWriterLock + "\n" + Environment.StackTrace);
        }

        [Conditional("DEBUG")]
        void TraceExit()
        {
            if ( traceLocks )
                Debug.WriteLine("Released lock " + readerWriterLock + "\n" + Environment.StackTrace);
        }


        readonly ReaderWriterLockSlim readerWriterLock;
        readonly string lockName;
        readonly LockType lockType;
        /// <summary>
        /// One count shared by every instance and every ReaderWriterLockSlim, changed only through
        /// Interlocked.
        /// </summary>
        static int writeLockCount;
        static bool traceLocks;

        public static bool IsWriteLockActive
        {
            get
            {
                // CompareExchange with 0 and 0 is an atomic read: it swaps only when the value is
                // already 0, so the value never changes, and it returns the current count.
                return Interlocked.CompareExchange(ref writeLockCount, 0, 0) > 0;
            }
        }
    }

    /// <summary>
    /// new LockTimeoutException("cache", 500) gives "Cannot acquire lock "cache" with the specified
    /// delay of 500 ms"; the TimeSpan forms print TimeSpan's own text, e.g. 00:00:02.
    /// </summary>
    public class LockTimeoutException : Exception
    {
        public LockTimeoutException(int delayInMs)
            : this(string.Format("Cannot acquire lock with the specified delay of {0} ms", delayInMs))
        { }

        public LockTimeoutException(string message)
            : base(message)
        { }

        public LockTimeoutException(TimeSpan timeSpan)
            : this(string.Format("Cannot acquire lock with the specified delay of {0}", timeSpan))
        { }

        public LockTimeoutException(string lockName, int delayInMs)
            : this(string.Format("Cannot acquire lock \"{0}\" with the specified delay of {1} ms", lockName, delayInMs))
        { }

        public LockTimeoutException(string lockName, TimeSpan timeSpan)
            : this(string.Format("Cannot acquire lock \"{0}\" with the specified delay of {1}", lockName, timeSpan))
        { }
    }
}
