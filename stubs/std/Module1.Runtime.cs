// Stand-in for the C and C++ runtime functions that 100's glue calls directly: operator new and delete, scalar and
// array (new, new[], delete, delete[]), memmove, and the exception_ptr copy and release. Like malloc and free in
// Module1.cs beside it, new and delete use the process heap (Marshal.AllocHGlobal / FreeHGlobal), so a block the glue
// takes for itself is real memory; freeing null does nothing. memmove copies for real, overlapping ranges included.
// No native exception is ever held, so the exception_ptr functions have nothing to copy or free.
// The CRT's managed exit lists: _atexit_m puts a function on the module's exit list and _exit_callback runs that
// list, last registered first, once; _app_exit_callback runs the application domain's list, on which nothing here
// registers (_atexit_m_appdomain is never called). __scrt_current_native_startup_state is the native start-up
// state that the module glue reads and resets; no native start-up runs here, so it stays uninitialized.
// 043's Module11s.cs declared new, new[], delete[] and memmove itself (extern imports of the in-image and VCRUNTIME140
// runtime, which do not load here); those imports are dropped, these stand-ins are kept once and every call binds
// here. The optional parameter more that new, new[], delete[] and memmove take is left from then.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    internal static void* @new(ulong size, int notImported = 0) { return (void*)Marshal.AllocHGlobal((IntPtr)(long)size); }
    internal static void* NewArray(ulong size, int notImported = 0) { return (void*)Marshal.AllocHGlobal((IntPtr)(long)size); }
    internal static void delete(void* p, ulong size) { if (p != null) Marshal.FreeHGlobal((IntPtr)p); }
    internal static void DeleteArray(void* p, int notImported = 0) { if (p != null) Marshal.FreeHGlobal((IntPtr)p); }
    internal static void* memmove(void* destination, void* source, ulong count, int notImported = 0)
    {
        Buffer.MemoryCopy(source, destination, count, count);
        return destination;
    }
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;
    static readonly List<IntPtr> ManagedExitList = new List<IntPtr>();
    internal static int _atexit_m(delegate*<void> function)
    {
        lock (ManagedExitList) ManagedExitList.Add((IntPtr)function);
        return 0;
    }
    internal static void _exit_callback()
    {
        IntPtr[] functions;
        lock (ManagedExitList)
        {
            functions = ManagedExitList.ToArray();
            ManagedExitList.Clear();
        }
        for (int i = functions.Length - 1; i >= 0; i--) ((delegate*<void>)functions[i])();
    }
    internal static void _app_exit_callback() { }
    internal static void __ExceptionPtrCopy(void* target, void* source) { }
    internal static void __ExceptionPtrDestroy(void* target) { }
}
