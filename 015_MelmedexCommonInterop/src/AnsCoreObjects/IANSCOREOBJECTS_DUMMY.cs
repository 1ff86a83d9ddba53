/*
 * This IUnknown-only COM interface has one method that takes an AnsDock and a LegendColors value,
 * so both enum types appear in its signature.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("6dcfacb3-d810-4b43-ba2c-70400cc4dc77")]
[ComImport()]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IANSCOREOBJECTS_DUMMY
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DUMMY1(AnsDock eAnsDock, LegendColors eLegendColors);
}
