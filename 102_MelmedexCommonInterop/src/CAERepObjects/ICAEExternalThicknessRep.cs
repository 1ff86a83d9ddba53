/*
 * An IUnknown-based COM interface that fills thickness data from a load variation, and sets or
 * reads a double value keyed by a BSTR node id string.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("f0646161-9e6f-42e2-8e43-5261cf723f92")]
    public interface ICAEExternalThicknessRep
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        void fillFromLoadVariation([In] int UnitSystem);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void set_ThicknessValue([MarshalAs(UnmanagedType.BStr), In] string bsNodeId, [In] double dVal);

        /// <summary>
        /// The getter shares DispId 2 with the setter but takes its own vtable slot after it, so
        /// the two declarations must keep this order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        double get_ThicknessValue([MarshalAs(UnmanagedType.BStr), In] string bsNodeId);

    }
}
