/*
 * Keeps a stack of EventHandler callbacks and runs them all when the app domain unloads or the
 * process exits. One shared instance is built by the static constructor, after the lock object,
 * and its constructor hooks SingletonDomainUnload to both events. AddHandler and
 * SingletonDomainUnload each hold the shared lock, so no handler can be added while the list is
 * being run.
 */
using System.Runtime.CompilerServices;

namespace f
{
    internal class ModuleUninitializer : System.Collections.Stack
    {
        private static object @lock;
        internal static ModuleUninitializer _ModuleUninitializer;

        [System.Security.SecuritySafeCritical]
        internal void AddHandler(System.EventHandler handler)
        {
            bool cleanupNeeded = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                // The ref flag turns true only once the lock is held, so the finally block
                // releases it only when it was taken.
                System.Threading.Monitor.Enter(ModuleUninitializer.@lock, ref cleanupNeeded);
                // Prepares the delegate ahead of time so it can run later inside a constrained
                // region.
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally
            {
                if (cleanupNeeded)
                {
                    System.Threading.Monitor.Exit(ModuleUninitializer.@lock);
                }
            }
        }

        [System.Security.SecurityCritical]
        static ModuleUninitializer()
        {
            // The lock must exist before the instance is created, because AddHandler and the
            // unload handler both lock on it.
            ModuleUninitializer.@lock = new object();
            ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
        }

        [System.Security.SecuritySafeCritical]
        private ModuleUninitializer()
        {
            System.EventHandler handler = this.SingletonDomainUnload;
            System.AppDomain.CurrentDomain.DomainUnload += handler;
            System.AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [System.Runtime.ConstrainedExecution.PrePrepareMethod]
        [System.Security.SecurityCritical]
        private void SingletonDomainUnload(object source, System.EventArgs arguments)
        {
            System.Collections.IEnumerator enumerator;
            System.IDisposable disposable;
            bool cleanupNeeded = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(ModuleUninitializer.@lock, ref cleanupNeeded);
                enumerator = this.GetEnumerator();
                try
                {
                    // A Stack enumerates newest first, so handlers run in reverse order of
                    // registration; they are not popped, and an exception from one skips all later
                    // ones.
                    while (enumerator.MoveNext())
                    {
                        ((System.EventHandler)enumerator.Current).Invoke(source, arguments);
                    }
                }
                finally
                {
                    disposable = enumerator as System.IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (cleanupNeeded)
                {
                    System.Threading.Monitor.Exit(ModuleUninitializer.@lock);
                }
            }
        }
    }
}
