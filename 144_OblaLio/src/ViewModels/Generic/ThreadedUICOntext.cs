/*
 * Holds a WPF Dispatcher exposed through the Thread property, which raises a change notification
 * when set. Disposing shuts that dispatcher down and then clears the property.
 */
using System.Threading;
using System.Windows.Threading;
using RalvoLio.ViewModels.Generic;

namespace OblaLio.ViewModels.Generic
{
    /// <summary>Context for running states on dedicated threads.</summary>
    internal class ThreadedUIContext : BaseViewModel, IThreadedUIContext
    {
        private Dispatcher _Thread;

        /// <summary>
        /// Meant to run on a new thread: it signals the AutoResetEvent passed as param, then
        /// Dispatcher.Run pumps messages on that thread until shutdown.
        /// </summary>
        private void InitializeNewThread(object param)
        {
            var wait = param as AutoResetEvent;
            var dispatcher = Dispatcher.CurrentDispatcher;
            wait.Set();
            Dispatcher.Run();
        }

        private void dispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
        }

        /// <summary>Gets the thread to perform a UI operation on.</summary>
        public Dispatcher Thread
        {
            get => _Thread;
            private set
            {
                if (_Thread != value)
                {
                    _Thread = value;
                    Notify(nameof(Thread));
                }
            }
        }

        /// <summary>
        /// InvokeShutdown ends the dispatcher's Run loop. Setting Thread to null afterwards raises
        /// the change notification.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Thread.InvokeShutdown();
                Thread = null;
            }
            base.Dispose(disposing);
        }
    }

}
