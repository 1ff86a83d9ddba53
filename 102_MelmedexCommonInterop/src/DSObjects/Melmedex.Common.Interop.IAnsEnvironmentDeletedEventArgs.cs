/*
 * Exposes a read-only integer Value carried by an environment-deleted event's arguments, through
 * an IUnknown-based COM interface.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("ca0bf7b4-4a14-4fd8-8ab1-7e283acba4c3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnvironmentDeletedEventArgs
    {
        [DispId(1)]
        int Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
    }
}
