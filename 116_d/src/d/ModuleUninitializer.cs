/*
 * Keeps a process-wide stack of cleanup handlers and runs them when the application domain unloads
 * or the process exits. The static constructor creates the single instance, and its constructor
 * subscribes one method to both events. AddHandler pushes handlers under a shared lock, and the
 * unload method enumerates them under that same lock, so registration and teardown do not
 * interleave. Stack enumeration runs handlers in reverse order of registration.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

#pragma warning disable 0436
#pragma warning disable 0294
#pragma warning disable 0402
#pragma warning disable 0237

namespace d
{
    // Singleton that runs the registered handlers when the
    // application domain unloads or the process exits.
    class ModuleUninitializer : System.Collections.Stack
    {
        /// <summary>
        /// The single instance, assigned only by the static constructor.
        /// </summary>
        internal static ModuleUninitializer _ModuleUninitializer;
        /// <summary>
        /// Shared by AddHandler and SingletonDomainUnload to guard the stack.
        /// </summary>
        private static Object @lock = new Object();

        [SecuritySafeCritical]
        internal void AddHandler(System.EventHandler handler)
        {
            bool lockTaken = false;
            // Sets up a constrained region so the finally block releases the lock even under
            // runtime failures.
            RuntimeHelpers.PrepareConstrainedRegions();
            try // Monitor.Enter could fail to take the lock
            {
                Monitor.Enter(@lock, ref lockTaken);
                // Prepares the handler ahead of time so it can later run inside the constrained
                // teardown region.
                RuntimeHelpers.PrepareDelegate(handler);
                // Last pushed runs first: a handler added after another is invoked before it.
                this.Push(handler);
            }
            finally
            {
                if (lockTaken) 
                    System.Threading.Monitor.Exit(@lock);
            }
        }

        // Static constructor that creates the singleton.
        [SecurityCritical]
        static ModuleUninitializer()
        {
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            // The same delegate serves both events, so teardown runs from whichever of them fires.
            System.EventHandler handler = new 
                System.EventHandler(this.SingletonDomainUnload);
            System.AppDomain.CurrentDomain.DomainUnload += handler;
            System.AppDomain.CurrentDomain.ProcessExit += handler;
        }

        /// <summary>
        /// PrePrepareMethod lets this method be prepared in advance for use in a constrained
        /// region.
        /// </summary>
        [PrePrepareMethod, SecurityCritical]
        private void SingletonDomainUnload(object source,
            System.EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try // Monitor.Enter could fail to take the lock
            {
                Monitor.Enter(@lock, ref lockTaken);
                System.Collections.IEnumerator enumerator = this.GetEnumerator();
                try
                {
                    // Each handler gets the event's source and arguments; an exception from one
                    // ends the loop, and the remaining handlers do not run.
                    while (enumerator.MoveNext())
                    {
                        ((System.EventHandler)enumerator.Current)(source, arguments);
                    }
                }
                finally
                {
                    if (enumerator is System.IDisposable)
                    {
                        ((System.IDisposable)enumerator).Dispose();
                    }
                }
            }
            finally
            {
                if (lockTaken) 
                    System.Threading.Monitor.Exit(@lock);
            }
        }
    }
}
