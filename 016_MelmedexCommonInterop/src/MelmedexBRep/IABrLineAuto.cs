/*
 * Dual COM interface that gives a line's direction, start point and end point as coordinate
 * objects instead of raw arrays. Late-bound clients reach them by DispIds 1 to 3, and each getter
 * returns a COM interface pointer.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("27d24d8a-4f16-4d9f-8646-b21f07fef1db")]
public interface IABrLineAuto
{
    [DispId(1)]
    IAnsXYZ Direction { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(2)]
    IAnsXYZ StartPoint { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(3)]
    IAnsXYZ EndPoint { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
};
