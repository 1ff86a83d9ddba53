/*
 * Declares a one-method COM interface, reached through IUnknown, whose getFeatureSeqNum hands the
 * native int back directly as the call result.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.agmGeomObjects
{
    [ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("90E36F42-643F-4B4C-A12E-AAC35E8C0DCD")]
	public interface IAGMGE_FAttribute
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        int getFeatureSeqNum();
    }
}
