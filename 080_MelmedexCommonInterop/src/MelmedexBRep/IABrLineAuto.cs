/*
 * Gives COM clients a line's direction, start point and end point through a dual interface, so
 * they can bind by vtable or by dispatch ID. Each getter is forwarded by the runtime to the native
 * object and returns an IAnsXYZ interface pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MelmedexBRep
{

    // Summary:
    //     Access to direction, start and end point
    [Guid("658d26ba-bfae-4ba6-84ea-38c07c6266a4")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrLineAuto
    {
        [DispId(1)]
        IAnsXYZ Direction
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2)]
        IAnsXYZ StartPoint
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Late-bound callers find members by DispIds 1 to 3, not by name, so these numbers must
        /// stay matched to the native type library.
        /// </summary>
        [DispId(3)]
        IAnsXYZ EndPoint
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
