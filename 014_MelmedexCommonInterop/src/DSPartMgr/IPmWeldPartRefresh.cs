/*
 * Declares a COM interface that takes a part manager and then edits a part's maps: clearing them,
 * adding topology entities with byte keys, pairing topology and reference ids, and moving a B-rep
 * between parts.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("B060CBDA-7760-4157-B9D5-E8186A420C4F")]
    public interface IPmWeldPartRefresh
    {
        [DispId(1)]
        void SetPartManager([In, MarshalAs(UnmanagedType.Interface)] IPmPartMgr piPartMgr);

        [DispId(2)]
        void SetPartInternalConstruct([In, MarshalAs(UnmanagedType.Interface)] IPmPart piPart, [In] bool bIsInternalConstruct);

        [DispId(11)]
        void ClearCADMap([In, MarshalAs(UnmanagedType.Interface)] IPmPart piPart);

        [DispId(12)]
        void ClearTopoId2ReferenceIdMap([In, MarshalAs(UnmanagedType.Interface)] IPmPart piPart);

        [DispId(21)]
        uint AddTopologicalEntity([In, MarshalAs(UnmanagedType.Interface)] IPmPart piPart, [In] uint uiTopoId, [In] uint uiKeySize, [In, MarshalAs(UnmanagedType.LPArray)] byte[] pKey);

        /// <summary>
        /// SizeParamIndex 2 names uiKeySize, the zero-based third parameter, as the element count
        /// of pKey.
        /// </summary>
        [DispId(22)]
        void AddToCadMap([In, MarshalAs(UnmanagedType.Interface)] IPmPart piPart, [In] uint uiTopoId, [In] uint uiKeySize, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] byte[] pKey);

        [DispId(23)]
        void AddRefTopoPair([In, MarshalAs(UnmanagedType.Interface)] IPmPart piPart, [In] uint uiTopoId, [In] uint uiRefId, [In] epmRefType eRefType);

        [DispId(30)]
        void ReplaceBRep([MarshalAs(UnmanagedType.Interface)] IPmPart piTargetPart, [MarshalAs(UnmanagedType.Interface)] IPmPart piCurrentBRepOwner);
    }
}
