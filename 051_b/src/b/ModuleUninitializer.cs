/*
 * Keeps a process-wide stack of cleanup delegates and runs them when the application domain
 * unloads or the process exits. The static constructor builds the shared lock and then the single
 * instance, whose private constructor subscribes one handler to both events. AddHandler and the
 * unload routine take the same lock, so registrations through AddHandler are serialized with a
 * running unload.
 */
#pragma warning disable 0105
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Threading;

namespace b
{
    internal class ModuleUninitializer : Stack
    {
        /// <summary>
        /// Created in the static constructor before the instance, so it already exists for the
        /// first AddHandler call.
        /// </summary>
        private static object @lock;

        internal static ModuleUninitializer _ModuleUninitializer;

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;
            // Marks the try as a constrained execution region, so the finally that releases the
            // lock is prepared ahead of time.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // lockTaken becomes true only once the lock is held, so the finally exits the
                // monitor only in that case.
                Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
                // Prepares the handler in advance, so it can run inside the constrained region at
                // unload.
                RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(ModuleUninitializer.@lock);
                }
            }
            return;
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            ModuleUninitializer.@lock = new object();
            ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
            return;
        }

        [SecuritySafeCritical]
        private ModuleUninitializer() : base()
        {
            EventHandler unloadHandler = new EventHandler(this.SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += unloadHandler;
            AppDomain.CurrentDomain.ProcessExit += unloadHandler;
            return;
        }

        [PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            IEnumerator enumerator;
            IDisposable disposable;
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
                // Stack enumeration starts at the top, so handlers run newest first: after
                // AddHandler(A) and then AddHandler(B), B runs before A. A handler that throws
                // ends the loop, but the finally blocks still dispose the enumerator and release
                // the lock.
                enumerator = this.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        ((EventHandler)enumerator.Current)(source, arguments);
                    }
                }
                finally
                {
                    disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(ModuleUninitializer.@lock);
                }
            }
            return;
        }
    }
}
