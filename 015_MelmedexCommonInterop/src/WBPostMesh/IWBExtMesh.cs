/*
 * Declares an IUnknown-based COM interface for reading one external mesh. It returns nodes as ids
 * plus coordinates, and elements per type index with shape, nodes per element and connectivity. It
 * also exposes named integer and float arrays, which are listed by name and then fetched one name
 * at a time. Every result comes back through ref parameters, and a failing HRESULT throws a
 * COMException.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPostMesh {
    [ComImport, Guid("07b30496-18ae-4479-ad44-6ba99d0d8aed"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBExtMesh
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void getNodes([MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppNodeIds, [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsSharedArrays.ISharedDoubleArray ppNodeCoords);

        /// <summary>
        /// Only elemTypeIdx is an input. The shape code, the node count per element and both shared
        /// arrays come back through the ref parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void getElementForType(int elemTypeIdx, ref int elemShape, ref int numNodesPerElement, [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppElemIds, [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppElemConnectivity);

        /// <summary>
        /// The count comes back through the ref parameter rather than as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void getNumberOfElementTypes(ref int nElemTypes);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void GetIntArrayNames([MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pIntArrayNames);

        /// <summary>
        /// Looks up one array by a name passed as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void GetIntArrayData([MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsSharedArrays.ISharedIntArray ppIntArrayData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void GetFloatArrayNames([MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pFloatArrayNames);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void GetFloatArrayData([MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray ppFloatArrayData);
    }
}
