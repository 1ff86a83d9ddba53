/*
 * Declares an IUnknown-based COM interface that a part manager uses to rebuild a weld part's data.
 * The caller attaches a manager, can clear a part's CAD and topology-to-reference maps, then
 * refills them by adding topological entities, CAD map keys and reference pairs. It can also move
 * a BRep between parts and set body mass properties. An IUnknown interface is called through
 * vtable slots in declaration order, so reordering members breaks calls into the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
    using integer = System.Int32;

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("ecebf069-c57d-4770-a265-d3aa5f7d45ae")]
    public interface IPmWeldPartRefresh
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPartManager([MarshalAs(UnmanagedType.Interface), In] IPmPartMgr piPartMgr);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPartInternalConstruct([MarshalAs(UnmanagedType.Interface), In] IPmPart piPart, [In] bool bIsInternalConstruct);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearCADMap([MarshalAs(UnmanagedType.Interface), In] IPmPart piPart);

        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearTopoId2ReferenceIdMap([MarshalAs(UnmanagedType.Interface), In] IPmPart piPart);

        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint AddTopologicalEntity([MarshalAs(UnmanagedType.Interface), In] IPmPart piPart,
                                    [In] uint uiTopoId, [In] uint uiKeySize, [MarshalAs(UnmanagedType.LPArray), In] byte[] pKey);

        /// <summary>
        /// SizeParamIndex=2 is zero-based and names uiKeySize as the length of pKey, so pass the
        /// key's byte count there.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddToCadMap([MarshalAs(UnmanagedType.Interface), In] IPmPart piPart, 
                                    [In] uint uiTopoId, [In] uint uiKeySize, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=2), In] byte[] pKey);

        /// <summary>
        /// eRefType records which kind of reference uiRefId is, for the pair it forms with
        /// uiTopoId.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddRefTopoPair([MarshalAs(UnmanagedType.Interface), In] IPmPart piPart, 
                                    [In] uint uiTopoId, [In] uint uiRefId, [In] epmRefType eRefType);

        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReplaceBRep([MarshalAs(UnmanagedType.Interface)]IPmPart piTargetPart, [MarshalAs(UnmanagedType.Interface)]IPmPart piCurrentBRepOwner);

        /// <summary>
        /// The SizeConst values give the array lengths the call expects: 3 for dCentroid, 6 for
        /// dIntertia and 9 for dPrincipalAxes. Pass arrays of exactly these lengths.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBodyMassProperties([MarshalAs(UnmanagedType.Interface), In]IPmPart piPart,
                                   [In] uint uiBodyRefId,
                                   [In] double dMass,
                                   [MarshalAs(UnmanagedType.LPArray, SizeConst = 3), In]double[] dCentroid,
                                   [MarshalAs(UnmanagedType.LPArray, SizeConst = 6), In]double[] dIntertia,
                                   [MarshalAs(UnmanagedType.LPArray, SizeConst = 9), In]double[] dPrincipalAxes);
    }
}
