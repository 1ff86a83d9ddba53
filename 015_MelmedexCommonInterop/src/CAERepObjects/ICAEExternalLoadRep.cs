/*
 * Binds to a native IUnknown-based COM object with a single call that takes an integer unit-system
 * argument and returns nothing, so any failure surfaces only as a COM exception from the runtime.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects;

[ComImport()]
[Guid("b7acf115-3784-40ff-94d4-e54f5e9bb370")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICAEExternalLoadRep
{
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void fillFromLoadVariation([In()] int UnitSystem);
}
