/// <summary>
/// The start-up and shutdown state of this module that Module1's start-up glue (IsInitializationRequired,
/// ReadStartupState, Initialize, Cleanup, DomainUnload, ExitCallback, the lock members) reads by its native names. The
/// module here has no native or per-process initializers of its own (its native code is not in the repository), so
/// neither kind of initialization is ever owed.
/// </summary>
internal partial class Module1
{
    /// <summary>Whether the per-process initialization ran (cleared when the module exits).</summary>
    internal static bool mg;

    /// <summary>Whether the native initialization ran (cleared when the module exits).</summary>
    internal static bool mm;

    /// <summary>Whether the module's start-up has completed (ReadStartupState).</summary>
    internal static bool me;

    /// <summary>Whether the native C runtime was started by this module, so the exit has to end it (_cexit).</summary>
    internal static bool mj;

    /// <summary>The number of application domains that loaded the module; the last one out uninitializes it.</summary>
    internal static int mh;

    /// <summary>Whether the module has per-process initializers: none here.</summary>
    internal static bool st()
    {
        return false;
    }

    /// <summary>Whether the module has native initializers: none here.</summary>
    internal static bool su()
    {
        return false;
    }

    /// <summary>
    /// Initializes the default application domain; the module has no per-process initializers to run in it.
    /// </summary>
    internal static void sx()
    {
    }

    /// <summary>
    /// Runs the stages of the module's start-up that this glue holds: the default application domain, then the
    /// registration for the unload events. Each stage sets its own load error message first. The module is then
    /// initialized, so that DomainUnload tears it down.
    /// </summary>
    internal static unsafe void tl(c.LanguageSupport* support)
    {
        InitializeDefaultDomain(support);
        RegisterUnloadHandler(support);
        initializedFlag = 1;
        me = true;
    }

    /// <summary>
    /// Uninitializes the module once the last application domain is gone: its exit callbacks run.
    /// </summary>
    internal static unsafe void to()
    {
        ExitCallback(null);
    }

    /// <summary>The lock object, or null when none is stored.</summary>
    internal static object ub()
    {
        System.ValueType handle = GetLockHandle();
        if (handle == null)
        {
            return null;
        }
        return ((System.Runtime.InteropServices.GCHandle)handle).Target;
    }

    /// <summary>
    /// Stores the lock object in a new handle (lockHandle), which GetLockHandle reads back.
    /// </summary>
    internal static unsafe void SetLockObject(object value)
    {
        lockHandle = (void*)System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(value));
    }

    /// <summary>
    /// Releases the lock object's handle once its reference count is back at zero.
    /// </summary>
    internal static unsafe void uc()
    {
        if (lockHandle != null)
        {
            System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(lockHandle)).Free();
            lockHandle = null;
        }
    }

    internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException)
    {
        throw new b.ModuleLoadException(errorMessage, innerException);
    }
}
