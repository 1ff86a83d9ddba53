/*
 * Declares an IUnknown-based COM interface with a read-only flag, a read-write flag and a getter
 * that returns an IAnsDelegate object.
 */
namespace Melmedex.Common.Interop.SimulationUIHandlers
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Callers reach members only by vtable slot, so the declaration order here, with get before
    /// set, must match the native interface.
    /// </summary>
    [ComImport, Guid("be5fb890-26f4-4c4c-86a0-fd1c62623940"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimulationWB2APIQuery
    {
        bool AllowStateEvents { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        bool AreAllStateEventsSynchronous { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAllowStateEventsChange { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
