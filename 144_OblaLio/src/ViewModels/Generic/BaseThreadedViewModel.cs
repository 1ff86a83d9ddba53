/*
 * Base for view models whose notifications must run on the UI dispatcher taken from the context at
 * construction. Notify marshals the base notification onto that dispatcher, and Show and Hide are
 * raised with any handler exception discarded.
 */
using RalvoLio.ViewModels.Generic;
using System;
using System.Windows.Threading;

namespace OblaLio.ViewModels.Generic
{
    class BaseThreadedViewModel : BaseViewModel, IBaseThreadedViewModel
    {
        public BaseThreadedViewModel(IThreadedUIContext context) : base()
        {
            Thread = context.Thread;
        }

        /// <summary>
        /// Runs the delegate synchronously when already on the dispatcher's thread; otherwise
        /// queues it with BeginInvoke and returns before it runs.
        /// </summary>
        protected void InvokeOnThread(Delegate method, params object[] param)
        {
            if (Thread.CheckAccess())
                method.DynamicInvoke(param);
            else
                Thread.BeginInvoke(method, param);
        }

        /// <summary>
        /// Hides rather than overrides the base method, so calls through a BaseViewModel reference
        /// skip the marshalling.
        /// </summary>
        public new void Notify(string name)
        {
            InvokeOnThread(new Action<string>(text => base.Notify(text)), name);
        }

        public Dispatcher Thread { get; private set; }

        public event EventHandler Show;

        protected void NotifyShow()
        {
            try
            {
                if (Show != null)
                    Show(this, new EventArgs());
            }
            catch (Exception)
            {
            }
        }

        public event EventHandler Hide;
        protected void NotifyHide()
        {
            try
            {
                if (Hide != null)
                    Hide(this, new EventArgs());
            }
            catch (Exception)
            {
            }
        }
    }
}
