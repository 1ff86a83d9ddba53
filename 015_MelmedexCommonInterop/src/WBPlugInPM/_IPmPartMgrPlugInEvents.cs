/*
 * Declares a dual COM interface with one parameterless OnCancel call, reached either by DispId 1
 * or by its single vtable slot.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPlugInPM {
    [ComImport, GuidAttribute("1d5e7a7c-e996-4d94-b424-967daace8c6b"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface _IPmPartMgrPlugInEvents {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnCancel();
    }
}
