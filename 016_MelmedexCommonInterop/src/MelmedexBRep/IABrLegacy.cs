/*
 * Declares a vtable-only COM interface with a single unsigned 32-bit property that can be both
 * read and written.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("951fbe53-12ec-4120-b60e-00502170b4c0")]
public interface IABrLegacy
{
    [DispId(1)]
    UInt32 LegacyImp{[MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][param: In]set; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)]get;}
};
