/*
 * Declares managed views of two COM interfaces so .NET code can call a native part-management
 * component; neither type has a managed implementation, and every call is forwarded by the
 * runtime's COM interop layer. The collection interface is dual, reachable both through its vtable
 * and through IDispatch. The second interface is vtable-only, so its declaration order is the
 * binary contract. Parts pass between them only as IPmPart arguments, and no state is kept on the
 * managed side.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the native interface's IID, or casting a COM object to this type fails
    /// at QueryInterface.
    /// </summary>
    [Guid("29954E44-672C-4819-B2DC-7FE01840368F")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IPmPartColl : IEnumerable
    {
        [DispId(1)]
        uint Count {[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]get;}
        [DispId(0)]
        IPmPart this[[In] uint uiNum] {[MethodImpl(MethodImplOptions.InternalCall), DispId(0)][return: MarshalAs(UnmanagedType.Interface)]get;}
        /// <summary>
        /// DispId -4 is the standard new-enumerator id; the custom marshaler wraps the returned
        /// native enumerator as an IEnumerator, so foreach works over the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IPmPart piPart);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] IPmPart piPart);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void AddColl([In, MarshalAs(UnmanagedType.Interface)] IPmPartColl piParts);
    }

    /// <summary>
    /// Because this interface is IUnknown-only, calls bind by vtable slot in declared order, and
    /// the DispId attributes play no part in that binding.
    /// </summary>
    [Guid("31EF1E19-EDEE-4D31-AF73-AD29240C3FBF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IPmPartIUO
    {
        /// <summary>
        /// Reordering, inserting or removing any member here shifts every later slot and calls the
        /// wrong native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddRefTopoPair([In] uint uiTopoId, [In] uint uiRefId, [In] epmRefType eRefType);
        /// <summary>
        /// The size goes in by reference, and the marshaler reads its value after the call to
        /// decide how many bytes to copy into the returned array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRefKeyFromTopoId([In] uint uiTopoId, [In, Out] ref uint puiRefKeySize, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] out byte[] pRef);
        /// <summary>
        /// The key comes back as a raw pointer with no array marshaling, so the caller must read
        /// that memory itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void GetRefKeyFromRefId([In] uint uiRefId, out uint puiRefKeySize, [Out] IntPtr ppbRef);
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        string GetSeqNumFromTopoId([In] ulong ulTopoId);
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        string GetSeqNumFromRefId([In] ulong ulRefId);
        /// <summary>
        /// uiKeySize is declared as the array's size parameter, so it should match pKey.Length.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddToCadMap([In] uint uiTopoId, [In] uint uiKeySize, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] byte[] pKey);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void PromotePart();
        [DispId(0x10)]
        int IsPersistent {[MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]get;[MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)][param: In]set;}
        [DispId(0x11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        epmRefType VerifyReferenceOnBody([In] uint uiRefId, [In, Out] ref uint puiBodyRefId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)][return: MarshalAs(UnmanagedType.BStr)]
        string GetReferenceStringFromReferenceId([In] uint uiRefId);
        [DispId(0x13)]
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl GetReferenceKeyFromReferenceId([In] uint uiRefId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        void TransferCADMapToAssocMap();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        void UpdatePartRefKeys([MarshalAs(UnmanagedType.Interface)] IPmPart piPartNew, [MarshalAs(UnmanagedType.BStr)] string bsPrefixForRefKeys);
        /// <summary>
        /// With no SizeParamIndex, the array is marshaled at its managed length, and uiKeySize is
        /// passed as a separate plain value.
        /// </summary>
        [DispId(0x16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint AddTopologicalEntity([In] uint uiTopoId, [In] uint uiKeySize, [In, MarshalAs(UnmanagedType.LPArray)] byte[] pKey);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        void ReplaceBRepIdForInstancedPart([In] uint uiNewBRepId, [In] int bReleaseOldBRep);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        void ClearCADMap();
    }
}
