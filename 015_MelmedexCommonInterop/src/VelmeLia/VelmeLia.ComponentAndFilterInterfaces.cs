/*
 * Declares the COM interfaces, two enums and two structs through which managed code exchanges
 * component, collection, element filter, enumerator, event argument and mesh list data with native
 * code. Interfaces marked InterfaceIsIUnknown are called strictly by vtable slot in declaration
 * order. The dual ones also expose IDispatch with the listed DispIds for late-bound callers. In
 * either case, adding, removing or reordering members shifts slots and breaks callers. No member
 * has a managed body: because none sets PreserveSig, the runtime turns a failing HRESULT into an
 * exception and returns the native method's trailing out value as the managed result. The structs
 * carry raw addresses and an interface pointer in field order.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    /// <summary>
    /// This interface has a single member whose parameters cover the listed enum types and one
    /// struct type. The types and their order define that member's native signature.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.Guid("91c40865-5fe9-4b69-9252-6cf391cdcdae")]
    public interface IACMOENUMINTEROPDUMMY
    {
        /// <summary>
        /// Its 26 parameters are all passed by value. Their order and types fix the native stack
        /// layout, so none can be moved, removed or retyped without matching the native
        /// declaration.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Dummy1(global::Melmedex.Common.Interop.VelmeLia._eMethodElementOption eMethodElementOption, global::Melmedex.Common.Interop.VelmeLia._eInflation eInflation, global::Melmedex.Common.Interop.VelmeLia._eMeshingAlgorithm eMeshingAlgorithm, global::Melmedex.Common.Interop.VelmeLia._eMeshingMethod eMeshingMethod, global::Melmedex.Common.Interop.VelmeLia._eMethodData eMethodData, global::Melmedex.Common.Interop.VelmeLia._eMeshMatchData eMeshMatchData, global::Melmedex.Common.Interop.VelmeLia._eGapSizingData eGapSizingData, global::Melmedex.Common.Interop.VelmeLia._eContactSizingData eContactSizingData, global::Melmedex.Common.Interop.VelmeLia._eSizingData eSizingData, global::Melmedex.Common.Interop.VelmeLia._eSolidModelEntityType eSolidModelEntityType, global::Melmedex.Common.Interop.VelmeLia._eMeshStates eMeshStates, global::Melmedex.Common.Interop.VelmeLia._eAttributeId eAttributeId, global::Melmedex.Common.Interop.VelmeLia._eAnsNodeType eAnsNodeType, global::Melmedex.Common.Interop.VelmeLia._eAnsElementShape eAnsElementShape, global::Melmedex.Common.Interop.VelmeLia._eMeshChangedEvent eMeshChangedEvent, global::Melmedex.Common.Interop.VelmeLia._eMultiBodyOptions eMultiBodyOptions, global::Melmedex.Common.Interop.VelmeLia._eQueryFilters eQueryFilters, global::Melmedex.Common.Interop.VelmeLia._eCommitFilters eCommitFilters, global::Melmedex.Common.Interop.VelmeLia._eMergeData eMergeData, global::Melmedex.Common.Interop.VelmeLia._eAttributeOwner eAttributeOwner, global::Melmedex.Common.Interop.VelmeLia._sAttachedInfo sAttachInfo, global::Melmedex.Common.Interop.VelmeLia._eNamedReferenceCollSource eNamedReferenceCollSource, global::Melmedex.Common.Interop.VelmeLia._eWrapControl eWrapControl, global::Melmedex.Common.Interop.VelmeLia._eNameTransferType eNameTransferType, global::Melmedex.Common.Interop.VelmeLia._eNameTransferNameType eNameTransferNameType, global::Melmedex.Common.Interop.VelmeLia._eMeshingRegion eMeshingRegion);
    }

    /// <summary>
    /// This interface has one slot whose only parameter is a DSRefType passed by value.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.Guid("378c21f7-1b7c-455d-be7e-9769ef60435e")]
    public interface IANSSTDOBJECTDummy
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DummyMethod([global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.idlDSLibrary.DSRefType refType);
    }

    /// <summary>
    /// A vtable-only interface with paired setters and getters for an id, name, type and auxiliary
    /// type, entity lists, copying, comparison and an underlying IUnknown. Slot order follows
    /// declaration order exactly.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.Guid("513f69dd-3cd1-46c9-8026-bdca893c4587")]
    public interface IMimeLixonent
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetId([global::System.Runtime.InteropServices.In] int iId);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetId();

        /// <summary>
        /// The name is copied into a BSTR that is freed after the call, so the native side must
        /// copy it to keep it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetName([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bName);

        /// <summary>
        /// The runtime turns the returned BSTR into a managed string and frees the native BSTR, so
        /// the caller owns nothing native afterwards.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetName();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetType([global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.VelmeLia._eComponentType eType);

        /// <summary>
        /// Through a reference of this interface type, GetType() binds to this member and returns
        /// _eComponentType, not System.Type. To get the runtime type, call GetType on an
        /// object-typed reference.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        global::Melmedex.Common.Interop.VelmeLia._eComponentType GetType();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetAuxType([global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.VelmeLia._eAuxiliaryType eType);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        global::Melmedex.Common.Interop.VelmeLia._eAuxiliaryType GetAuxType();

        /// <summary>
        /// ref int passes the address of a single int. To hand over ulNumEntities values, pass a
        /// reference to the first element of an array holding at least that many. The address is
        /// only valid for the duration of the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetEntities([global::System.Runtime.InteropServices.In] int ulNumEntities, [global::System.Runtime.InteropServices.In] ref int pulEntities);

        /// <summary>
        /// EditorBrowsable(Never) only hides this from IntelliSense; the member is still callable.
        /// ppulEntities is a raw address passed by value, so any data comes back only through the
        /// memory at an address the caller supplies.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        void GetEntities(out int pulNumEntities, [global::System.Runtime.InteropServices.Out] nint ppulEntities);

        /// <summary>
        /// As with SetEntities, the reference should point at the first of ulNumEntities structs.
        /// Because the parameter is marked [In] only, a non-blittable struct is not copied back
        /// after the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetElemFaceEntities([global::System.Runtime.InteropServices.In] int ulNumEntities, [global::System.Runtime.InteropServices.In] ref global::Melmedex.Common.Interop.VelmeLia._sElementFaceComponent psEntities);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        void GetElemFaceEntities(out int pulNumEntities, [global::System.Runtime.InteropServices.Out] nint ppsEntities);

        /// <summary>
        /// The argument is passed as an interface pointer; a managed implementation is exposed to
        /// native code through a COM callable wrapper. The int result is whatever the native method
        /// reports.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int Compare([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.VelmeLia.IMimeLixonent piComponent);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Copy([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.VelmeLia.IMimeLixonent piComponent);

        /// <summary>
        /// The result arrives as a wrapped IUnknown. Casting it to a specific interface triggers a
        /// QueryInterface, which throws InvalidCastException if the object does not support that
        /// interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetUnderlyingComponent([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object ppiComp);

        /// <summary>
        /// A managed object passed here is given a COM callable wrapper, and the native side can
        /// hold it beyond the call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetUnderlyingComponent([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piComp);

        /// <summary>
        /// Save and Resume are hidden from IntelliSense but remain ordinary vtable slots, so they
        /// cannot be removed without shifting the slots after them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        void Save();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        void Resume();
    }

    /// <summary>
    /// Because this interface is dual, early-bound callers use the vtable after IDispatch's slots
    /// while late-bound callers use the DispIds 1 through 12. Both must stay in step with the
    /// native definition.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [global::System.Runtime.InteropServices.Guid("8cfdd478-138c-402c-ab75-b87700a25ae9")]
    public interface IMimeLixonentCollection
    {
        /// <summary>
        /// The property and its getter share DispId 1. Late-bound reads use that id with a
        /// property-get flag.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        int Count
        {
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Items are exposed as a get_Item method rather than a C# indexer, so callers write
        /// get_Item(n). lNum and lId are separate lookups with separate DispIds.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(2)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.VelmeLia.IMimeLixonent get_Item([global::System.Runtime.InteropServices.In] int lNum);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(3)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.VelmeLia.IMimeLixonent get_ItemById([global::System.Runtime.InteropServices.In] int lId);

        /// <summary>
        /// The argument is marshaled as an interface pointer, so a managed implementation of
        /// IMimeLixonent is passed through a COM callable wrapper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(4)]
        void Add([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.VelmeLia.IMimeLixonent piPair);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(5)]
        void Clear();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(6)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Melmedex.Common.Interop.VelmeLia.IMimeLixonent Create();

        /// <summary>
        /// Compare and Contains both return int rather than bool. Interpreting the value is left to
        /// the native implementation.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(7)]
        int Compare([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.VelmeLia.IMimeLixonentCollection piColl);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(8)]
        int Contains([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.VelmeLia.IMimeLixonent piPair);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(9)]
        void Copy([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.VelmeLia.IMimeLixonentCollection piColl);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(10)]
        void Remove([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.VelmeLia.IMimeLixonent piComp);

        /// <summary>
        /// These keep DispIds 11 and 12 even though they are hidden from IntelliSense, so
        /// late-bound callers can still reach them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(11)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        void Save();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(12)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        void Resume();
    }

    /// <summary>
    /// This vtable-only interface has a single slot, so native code can call into a managed
    /// implementation through it.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.Guid("ba2d1c3e-1e17-44f6-b2e2-5c6b5257b9af")]
    public interface IAnsElementFilter
    {
        /// <summary>
        /// In COM interface methods, bool is marshaled by default as a VARIANT_BOOL, in which true
        /// is -1 and false is 0, not as a 4-byte Win32 BOOL.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_AcceptById([global::System.Runtime.InteropServices.In] int elementId);
    }

    /// <summary>
    /// Follows the usual COM enumerator shape of Next, Skip, Reset and Clone. The DispIds are
    /// unused by the vtable-only calls this interface type allows.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.Guid("0fbfebb6-171f-4a48-ab20-1f5a8cf9452a")]
    public interface IAnsEnumReferenceColl
    {
        /// <summary>
        /// Because S_FALSE counts as success, running out of items does not throw. pcFetched is
        /// then lower than requested, for example 0 at the end, and callers should loop on
        /// pcFetched.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1)]
        void Next([global::System.Runtime.InteropServices.In] uint ulNum, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.VelmeLia.IAnsNamedReferenceColl pdVals, out uint pcFetched);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(2)]
        void Skip([global::System.Runtime.InteropServices.In] uint ulNum);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(3)]
        void Reset();

        /// <summary>
        /// The clone is returned as a separate wrapped enumerator whose position is managed
        /// independently of this one on the managed side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(4)]
        void Clone([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.VelmeLia.IAnsEnumReferenceColl ppEnumReferenceColl);
    }

    /// <summary>
    /// The getter and setter of Id share DispId 1. A late-bound caller tells them apart by the
    /// property-get or property-put invoke flag.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [global::System.Runtime.InteropServices.Guid("33a9937e-b6ee-489f-b3d4-f9fa0c9c3172")]
    public interface IAnsEventIDArg
    {
        [global::System.Runtime.InteropServices.DispId(1)]
        int Id
        {
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;

            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
    }

    /// <summary>
    /// Values run consecutively from 0 to 4, so each value is one choice, not a combinable flag.
    /// </summary>
    public enum AssemblyMeshResumeOption
    {
        AssemblyMeshResume_All = 0,
        AssemblyMeshResume_NeutralFileName = 1,
        AssemblyMeshResume_NeutralFileData = 2,
        AssemblyMeshResume_All_KeepTempFiles = 3,
        AssemblyMeshResume_Hydra = 4,
    }

    /// <summary>
    /// Apart from e_fUnknown at 0, every value is a distinct power of two, so values can be
    /// combined with bitwise OR. For example, e_fNode | e_fAttribute gives 2 + 8 = 10. Without a
    /// Flags attribute, ToString on that combination prints 10 rather than the names.
    /// </summary>
    public enum FilterType
    {
        e_fUnknown = 0,
        e_fReference = 1,
        e_fNode = 2,
        e_fElementNumber = 4,
        e_fAttribute = 8,
        e_ExteriorFaces = 16,
        e_ElementFilter = 32,
    }

    /// <summary>
    /// As a C# struct this uses sequential layout, so field order is memory order when marshaled,
    /// and reordering breaks the native reading of it. The interface field makes the struct
    /// non-blittable, so the marshaler copies it rather than pinning it.
    /// </summary>
    public struct DSNodeList
    {
        /// <summary>
        /// Each nint is only an address, so holding this struct does not keep the memory it points
        /// to alive. On a 64-bit process each nint field takes 8 bytes, and on a 32-bit process 4.
        /// </summary>
        public nint coordinates;
        /// <summary>
        /// This field is marshaled as an interface pointer, which the runtime wraps when reading
        /// the struct back from native memory.
        /// </summary>
        [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public global::Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper topoIds;
        public nint coordinatesOf3DNodesFrom2DSheets;
    }

    /// <summary>
    /// All 33 fields are pointer-sized nints, so the struct is blittable and can be pinned and
    /// passed without copying. It is 264 bytes in a 64-bit process and 132 in a 32-bit one. Field
    /// order is memory order, so fields must not be reordered or inserted.
    /// </summary>
    public struct DSElementList
    {
        /// <summary>
        /// Each field holds only an address. Nothing in the struct records array lengths or
        /// ownership, so both must be known from elsewhere before the memory is read or freed.
        /// </summary>
        public nint tetNodeIndices;
        public nint hexNodeIndices;
        public nint pyrNodeIndices;
        public nint wedNodeIndices;
        public nint triNodeIndices;
        public nint quadNodeIndices;
        public nint lineNodeIndices;
        public nint pointNodeIndices;
        public nint wedFromTriNodeIndices;
        public nint hexFromQuadNodeIndices;
        public nint tetTopoIds;
        public nint hexTopoIds;
        public nint pyrTopoIds;
        public nint wedTopoIds;
        public nint triTopoIds;
        public nint quadTopoIds;
        public nint lineTopoIds;
        public nint pointTopoIds;
        public nint linearTetNodeIndices;
        public nint linearHexNodeIndices;
        public nint linearPyrNodeIndices;
        public nint linearWedNodeIndices;
        public nint linearTriNodeIndices;
        public nint linearQuadNodeIndices;
        public nint linearLineNodeIndices;
        public nint linearTetTopoIds;
        public nint linearHexTopoIds;
        public nint linearPyrTopoIds;
        public nint linearWedTopoIds;
        public nint linearTriTopoIds;
        public nint linearQuadTopoIds;
        public nint linearLineTopoIds;
        public nint generalTopoIds;
    }
}
