/*
 * Keeps one process-wide stack of EventHandler callbacks that run when the current AppDomain
 * unloads or the process exits. The single instance, built in the static constructor, subscribes
 * SingletonDomainUnload to both events. AddHandler pushes handlers under a shared lock, and
 * SingletonDomainUnload runs them under that same lock in stack order, so the handler added last
 * runs first.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace ab
{
    internal class ModuleUninitializer : Stack
    {
        private static readonly object @lock;

        internal static ModuleUninitializer _ModuleUninitializer;

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                Monitor.Enter(@lock, ref lockTaken);
                // Prepares the handler ahead of time so it can be called inside the constrained
                // region at unload.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            // The lock is created before the instance, so it exists by the time any subscribed
            // handler can take it.
            @lock = new object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler domainUnload = SingletonDomainUnload;
            AppDomain.CurrentDomain.DomainUnload += domainUnload;
            AppDomain.CurrentDomain.ProcessExit += domainUnload;
        }

        [PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                Monitor.Enter(@lock, ref lockTaken);
                IEnumerator enumerator = GetEnumerator();
                try
                {
                    // Stack enumeration goes from newest push to oldest; an exception from one
                    // handler skips the rest, while the finally blocks still release the lock.
                    while (enumerator.MoveNext())
                    {
                        EventHandler eventHandler = (EventHandler)enumerator.Current;
                        eventHandler(source, arguments);
                    }
                }
                finally
                {
                    IDisposable disposable;
                    if ((disposable = (enumerator as IDisposable)) != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }
    }
}
