/*
 * Declares two COM interfaces used from managed code: the synchronizer hands out a lock object
 * through acquirePostLock, and that lock object offers blocking, non-blocking and ownership-check
 * operations.
 */
namespace Melmedex.Common.Interop.WBPostMesh
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Member order fixes the vtable slots after IUnknown's three methods, so reordering or
    /// inserting members would call the wrong native function.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0ff4330f-4c6c-46bb-8f7a-d9b4e4b380fd")]
    public interface IWBPostLock
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void lock_mutex();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void unlock_mutex();
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool owns_lock();
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool try_lock_mutex();
    }

    [ComImport, Guid("38316df5-fb39-452c-9a75-9828939fc7ae"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBPostSynchronizer
    {
        /// <summary>
        /// The returned native pointer is wrapped as an IWBPostLock.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBPostLock acquirePostLock(WBPostSynchronizerAcquireLockTag acquireLockTag);
    }
}
