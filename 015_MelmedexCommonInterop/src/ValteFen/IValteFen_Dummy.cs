/*
 * Declares an IUnknown-based COM interface with one method, DUMMY1, whose only parameter is the
 * kParameterCreationType enum from the ValteFen_Retired namespace.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.ValteFen_Retired;

namespace Melmedex.Common.Interop.ValteFen;

[ComImport]
[Guid("f526959e-776a-4ccc-8e11-5fa97e041d21")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IVALTEFEN_DUMMY
{
#pragma warning disable S100 // Methods and properties should be named in camel case
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DUMMY1(kParameterCreationType ekParameterCreationType);
#pragma warning restore S100 // Methods and properties should be named in camel case
}
