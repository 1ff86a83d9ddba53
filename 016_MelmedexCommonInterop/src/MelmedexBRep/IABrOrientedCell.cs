/*
 * Dual COM interface that pairs a cell with an unsigned sense value. Both can be written, and the
 * cell crosses the boundary as an IDispatch object in both directions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("ad0b2b0f-322f-43f3-8549-981e3c90acfd")]
public interface IABrOrientedCell
{
    [DispId(1)]
    Object Cell { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][param: In][param: MarshalAs(UnmanagedType.IDispatch)]set; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][return: MarshalAs(UnmanagedType.IDispatch)]get; }

    [DispId(2)]
    UInt32 Sense { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)][param: In]set; [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)]get; }
};
