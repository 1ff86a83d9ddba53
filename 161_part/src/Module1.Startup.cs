/// <summary>
/// The start-up and shutdown state of this module that Module1's start-up glue (NeedsInitialization, Initialize,
/// Cleanup, DomainUnload, ExitNativeCallback, InitializeCrtModes, the lock members) reads and no file of the part
/// holds, written as 129's and 128's. The module here has no native or per-process initializers of its own (its native
/// code is not in the repository), so neither kind of initialization is ever owed.
/// </summary>
internal partial class Module1 {
    /// <summary>Whether the default application domain's initialization ran (cleared when the module exits).</summary>
    internal static bool defaultDomainInitialized;

    /// <summary>Whether the native initialization ran (cleared when the module exits).</summary>
    internal static bool nativeInitialized;

    /// <summary>Whether the native C runtime was started by this module, so the exit has to end it (_cexit).</summary>
    internal static bool ownsNativeStartup;

    /// <summary>Whether the module's start-up has completed (IsInitializationStarted).</summary>
    internal static bool initializationStarted;

    /// <summary>The number of application domains that loaded the module; the last one out uninitializes it.</summary>
    internal static int moduleCount;

    /// <summary>Whether the module has per-process initializers to run in the default domain: none here.</summary>
    internal static bool IsDefaultDomain() {
        return false;
    }

    /// <summary>Whether the module has native initializers: none here.</summary>
    internal static bool IsNativeInitRequired() {
        return false;
    }

    /// <summary>
    /// Initializes the default application domain; the module has no per-process initializers to run in it.
    /// </summary>
    internal static void InitializeDefaultAppDomainCore() {
    }

    /// <summary>
    /// Sets up the C runtime's state for the module; no native C runtime is started here.
    /// </summary>
    internal static void InitializeCrtState() {
    }

    /// <summary>
    /// Runs the stages of the module's start-up that this glue holds: the default application domain, then the
    /// registration for the unload events. Each stage sets its own load error message first. The module is then
    /// initialized, so that DomainUnload tears it down.
    /// </summary>
    internal static unsafe void InitializeCore(b.LanguageSupport* self) {
        InitializeDefaultAppDomain(self);
        RegisterUnloadEvents(self);
        moduleInitialized = 1;
        initializationStarted = true;
    }

    /// <summary>
    /// Uninitializes the module once the last application domain is gone: its exit callbacks run.
    /// </summary>
    internal static unsafe void UninitializeDefaultDomain() {
        ExitNativeCallback(null);
    }

    /// <summary>Runs the application domain's exit list.</summary>
    internal static void RunAppExitCallbacks() {
        _app_exit_callback();
    }

    internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException) {
        throw new b.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>The module whose metadata tokens ResolveMethodPointer resolves: this one.</summary>
    internal static System.ModuleHandle GetThisModuleHandle() {
        return typeof(Module1).Module.ModuleHandle;
    }

    /// <summary>
    /// Stores the lock object in a new handle (lockHandle), which GetLockHandle reads back.
    /// </summary>
    internal static unsafe void SetLock(object value) {
        lockHandle = (void*)System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(value));
    }

    /// <summary>The lock object, or null when none is stored.</summary>
    internal static object GetLock() {
        System.ValueType handle = GetLockHandle();
        if (handle == null) {
            return null;
        }
        return ((System.Runtime.InteropServices.GCHandle)handle).Target;
    }

    /// <summary>
    /// Releases the lock object's handle once its reference count is back at zero.
    /// </summary>
    internal static unsafe void DestroyLock() {
        if (lockHandle != null) {
            System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(lockHandle)).Free();
            lockHandle = null;
        }
    }
}
