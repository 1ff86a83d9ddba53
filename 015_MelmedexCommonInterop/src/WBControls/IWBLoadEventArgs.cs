/*
 * Declares a dual COM interface with a set-only Storage property, which passes an object across as
 * a raw IUnknown pointer. Its OpenAnsMultiplatformStream method takes a name as a BSTR and returns
 * an IDispatch object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
    [ComImport]
    [Guid("BE887299-A5BF-4C0A-8492-9339969AC009")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBLoadEventArgs
    {
        [DispId(1)]
        object Storage
        {
            [DispId(1)][MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object OpenAnsMultiplatformStream([In, MarshalAs(UnmanagedType.BStr)] string bsName);
    }
}
