/*
 * Declares one COM vtable call, QMorph, that takes three objects as IUnknown pointers and returns
 * nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher
{
    [ComImport()]
    [Guid("87bb017c-9cd1-49d2-b67d-55b4d32be1a0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSAnsQMorph
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void QMorph([MarshalAs(UnmanagedType.IUnknown)] object pbrep, [MarshalAs(UnmanagedType.IUnknown)] object pOriginalMesh, [MarshalAs(UnmanagedType.IUnknown)] object progressIndicator);
    }
}
