/*
 * Exposes a single read-write BSTR property, Jobname, on an IUnknown-based interface, giving two
 * vtable slots with the getter first. The setter's string is [In] only and is not copied back.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [Guid("28917ee3-7ee4-4e1c-9122-c06bce95d5db")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IJobManagement
    {
        string Jobname
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
