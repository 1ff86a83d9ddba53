/*
 * Declares the COM interface, matched by its IID over an IUnknown vtable, that looks up a native
 * simulation entity by integer id and returns it untyped.
 */
namespace Melmedex.Common.Interop.AAPPostInterop
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("ce842ab3-6e5a-45d0-908a-c9d3d632e966"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMechanicalApplicationContextInterop
    {
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetSimEntityById([In, MarshalAs(UnmanagedType.I4)] int simId);
    }
}
