using System;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>
/// The start-up and shutdown state of this module that Module1's start-up glue reads by its native names. The
/// module here has no native or per-process initializers of its own (its native code is not in the repository),
/// so neither kind of initialization is ever owed.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>Whether the per-process initialization ran (cleared when the module exits).</summary>
    internal static bool bds;

    /// <summary>Whether the native initialization ran (cleared when the module exits).</summary>
    internal static bool bdy;

    /// <summary>Whether the native C runtime was started by this module, so the exit has to end it (_cexit).</summary>
    internal static bool bdv;

    /// <summary>Whether the module's start-up has completed.</summary>
    internal static bool bdq;

    /// <summary>The number of application domains that loaded the module; the last one out uninitializes it.</summary>
    internal static int bdt;

    /// <summary>Whether the module has per-process initializers: none here.</summary>
    internal static bool cie() => false;

    /// <summary>Whether the module has native initializers: none here.</summary>
    internal static bool cif() => false;

    /// <summary>
    /// Initializes the default application domain; the module has no per-process initializers to run in it.
    /// </summary>
    internal static void cii()
    {
    }

    /// <summary>
    /// Runs the stages of the module's start-up that this glue holds: the default application domain, then the
    /// registration for the unload events. Each stage sets its own load error message first.
    /// </summary>
    internal static void ciw(l.LanguageSupport* support)
    {
        InitializeAppDomain(support);
        RegisterUnloadEvents(support);
        bdq = true;
    }

    /// <summary>
    /// Uninitializes the module once the last application domain is gone: its exit callbacks run.
    /// </summary>
    internal static void ciz()
    {
        OnExitCallback(null);
    }

    /// <summary>
    /// Stores the lock object in a new handle (StoredHandle), which GetStoredValue reads back.
    /// </summary>
    internal static void cjm(object value)
    {
        StoredHandle = (void*)GCHandle.ToIntPtr(GCHandle.Alloc(value));
    }

    /// <summary>
    /// Releases the lock object's handle once the lock depth is back at zero.
    /// </summary>
    internal static void cjo()
    {
        if (StoredHandle != null)
        {
            GCHandle.FromIntPtr(new IntPtr(StoredHandle)).Free();
            StoredHandle = null;
        }
    }

    /// <summary>
    /// The module's static clean-up that RegisterExitCallback puts on the exit list: the static objects it would
    /// destroy belong to the native code, which is not here.
    /// </summary>
    internal static void bxf()
    {
    }

    /// <summary>
    /// Removes a class-factory entry of the ATL module at shutdown; no entry is registered here.
    /// </summary>
    internal static void bxm(ATL.gs* entry)
    {
    }

    /// <summary>Whether the module's unload handlers are registered (cleared by ResetUnregistered).</summary>
    internal static int UnloadRegistered;

    /// <summary>How many acquires of the module's lock object are outstanding (IncrementLockDepth, DecrementLockDepth).</summary>
    internal static int LockDepth;

    /// <summary>Whether the lock object is stored (StoredHandle, set by cjm and freed by cjo).</summary>
    internal static bool HasLockObject()
    {
        return GetStoredValue() != null;
    }

    /// <summary>Takes the module's lock (the object stored by cjm); the lock object must exist.</summary>
    internal static void EnterLock()
    {
        Monitor.Enter(((GCHandle)GetStoredValue()).Target);
    }

    /// <summary>Leaves the module's lock taken by EnterLock.</summary>
    internal static void ExitLock()
    {
        Monitor.Exit(((GCHandle)GetStoredValue()).Target);
    }
}
