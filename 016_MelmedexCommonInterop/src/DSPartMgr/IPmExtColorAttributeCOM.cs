/*
 * Declares a read-only dual COM view of a color attribute: a BSTR name, an IAnsUINTColl of
 * topology ids from the AnsCoreObjects interop, and the color either as three bytes from one
 * GetColor call or as separate Red, Green and Blue properties. Being dual, it can be called
 * through the vtable in member order or late-bound by DispId. No setters are declared, so managed
 * code cannot change it through this interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.DSPartMgr
{
    [ComImport]
    [Guid("6d700cbc-beec-4596-a890-ec1a82436f9d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmExtColorAttributeCOM
    {
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The id collection comes back as an IAnsUINTColl interface reference, whose members are
        /// declared in the AnsCoreObjects interop.
        /// </summary>
        [DispId(2)]
        IAnsUINTColl TopoIds
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// GetColor returns all three channels, each 0 to 255, in one crossing through out bytes,
        /// while the separate properties each cost their own call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        void GetColor(out byte pucRed, out byte pucGreen, out byte pucBlue);

        [DispId(4)]
        byte Red
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        byte Green
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(5)]
            get;
        }

        [DispId(6)]
        byte Blue
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(6)]
            get;
        }
    }
}
