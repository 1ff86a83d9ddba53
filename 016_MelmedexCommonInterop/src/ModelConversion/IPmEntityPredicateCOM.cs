/*
 * COM predicate that answers, for an unsigned part id or body reference id, whether that part or
 * body is included.
 */
namespace Melmedex.Common.Interop.ModelConversion;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;



[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("be33db2f-9008-4717-b6a1-439287674873")]
public interface IPmEntityPredicateCOM
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool GetHasPart([In]uint iPartId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    bool GetHasBody([In]uint iBodyRefId);

}
