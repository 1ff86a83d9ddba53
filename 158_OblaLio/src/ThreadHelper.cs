using System;
using System.Diagnostics;
using System.Threading;

namespace OblaLio
{
    /// <summary>
    /// Thread helpers: which thread is the main (UI) thread, running work on a background thread or
    /// on the main thread, and the locks the program takes.
    /// </summary>
    public static class ThreadHelper
    {
        [ThreadStatic]
        private static bool isMainThread;

        private static IThreadMarshall marshall;

        /// <summary>
        /// True on the thread that set it, which the program does on its main thread at start.
        /// </summary>
        public static bool IsMainThread
        {
            get { return isMainThread; }
            set { isMainThread = value; }
        }

        /// <summary>
        /// Sets what carries work over to the main thread.
        /// </summary>
        public static void RegisterMarshall(IThreadMarshall threadMarshall)
        {
            marshall = threadMarshall;
        }

        /// <summary>
        /// Runs the action on the main thread: at once when called there or when no marshall is
        /// registered, otherwise through the registered marshall.
        /// </summary>
        public static void MarshallToMainThread(Action action)
        {
            IThreadMarshall current = marshall;
            if (isMainThread || current == null)
                action();
            else
                current.MarshallToMainThread(action);
        }

        /// <summary>
        /// Runs the task on a new background thread, which does not keep the process alive.
        /// </summary>
        public static Thread StartBackgroundThread(Task task)
        {
            var thread = new Thread(() => task());
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        public static void StartBackgroundThread(System.Threading.Tasks.Task task)
        {
            task.Start();
        }

        /// <summary>
        /// The current thread's name and managed id, for diagnostics.
        /// </summary>
        public static string DebugThreadString()
        {
            Thread thread = Thread.CurrentThread;
            return string.Format("{0} [{1}]{2}", thread.Name ?? "<unnamed>", thread.ManagedThreadId, isMainThread ? " main" : string.Empty);
        }

        /// <summary>
        /// The call stack of the caller, for diagnostics.
        /// </summary>
        public static string CallstackString()
        {
            return new StackTrace(1, true).ToString();
        }

        /// <summary>
        /// The locking the program does on plain objects.
        /// </summary>
        public static class Monitor
        {
            public static object CreateLock()
            {
                return new object();
            }

            public static void Enter(object obj)
            {
                System.Threading.Monitor.Enter(obj);
            }

            public static void Exit(object obj)
            {
                System.Threading.Monitor.Exit(obj);
            }
        }

        /// <summary>
        /// The locking the program does on reader/writer locks; a timeout of -1 waits for ever.
        /// </summary>
        public static class ReaderWriterLock
        {
            public static void AcquireReaderLock(System.Threading.ReaderWriterLock readerWriterLock, int millisecondsTimeout)
            {
                readerWriterLock.AcquireReaderLock(millisecondsTimeout);
            }

            public static void AcquireWriterLock(System.Threading.ReaderWriterLock readerWriterLock, int millisecondsTimeout)
            {
                readerWriterLock.AcquireWriterLock(millisecondsTimeout);
            }

            public static LockCookie UpgradeToWriterLock(System.Threading.ReaderWriterLock readerWriterLock, int millisecondsTimeout)
            {
                return readerWriterLock.UpgradeToWriterLock(millisecondsTimeout);
            }
        }
    }
}
