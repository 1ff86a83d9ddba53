/*
 * Declares the COM interface, bound by IID over an IUnknown vtable, that hands out the
 * post-processing provider and application context as typed interfaces.
 */
namespace Melmedex.Common.Interop.AAPPostInterop
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("374356b0-30ef-47b9-9464-1258c621f2c5"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMechanicalApplicationInterop
    {
        IMechanicalPostProviderInterop PostProvider { [return: MarshalAs(UnmanagedType.Interface)] get; }
        IMechanicalApplicationContextInterop ApplicationContext { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
