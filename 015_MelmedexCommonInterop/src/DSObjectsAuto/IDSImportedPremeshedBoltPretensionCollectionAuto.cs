/*
 * Declares the managed view of a native dual COM interface so .NET code can drive a worksheet-like
 * collection object. It covers column and row counts and titles, row data, visible and selected
 * row sets, promote, create, check and sort operations, and tag, image, comment and figure
 * members. Every member is marked InternalCall and has no managed body, so the runtime forwards
 * each call to the COM object. Row sets travel both ways as IAnsIntColl interface pointers.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID the runtime asks the COM object for when code casts to this
    /// type. InterfaceIsDual lets calls go through the vtable, while the DispId values also serve
    /// late-bound IDispatch callers.
    /// </summary>
    [Guid("96c2a73d-5136-410c-8451-74e1ed4638e5"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSImportedPremeshedBoltPretensionCollectionAuto : IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {
        /// <summary>
        /// The runtime maps members to vtable slots in declaration order. Inserting, removing or
        /// reordering members shifts every later slot and sends calls to the wrong native method.
        /// </summary>
        [DispId(0x4e20)]
        int NumberOfColumns { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e20)] get; }
        /// <summary>
        /// This is a get_ method rather than a property because C# cannot declare a named property
        /// that takes an argument. The title comes back as a BSTR and is converted to a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ColumnTitle([In] int iCol);
        [DispId(0x4e21)]
        int NumberOfRows { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e21)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSWorksheetRowDataAuto get_RowData([In] int iRow);
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The bool return has no MarshalAs, so it uses the COM interface default, VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_PromoteOrCreateOptionInEnvironment([MarshalAs(UnmanagedType.BStr), In] string bsOption);
        int PrimaryPromoteOrCreateOptionIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        int NumberOfVisibleRows { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_VisibleToGlobalIndex([In] int visibleIndex);
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Promote and Create share one signature: the rows to act on as an IAnsIntColl plus two
        /// ints. Each returns its results as an IDispatch collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Check([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] bool val);
        /// <summary>
        /// UnmanagedType.Struct marshals vtVal as a VARIANT, so a boxed int, double or string all
        /// pass through the same parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetColumnValue([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int column, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddSelectedActiveRow([In] int row);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveSelectedActiveRow([In] int row);
        /// <summary>
        /// There is no In attribute here, but interface pointers default to in-only, so both
        /// collections pass the same way as piRows above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);
        bool FilterFromGraphicsSelection { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Only a setter is declared, so managed code can write this collection but cannot read it
        /// back through this interface.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices { [param: MarshalAs(UnmanagedType.Interface), In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SignalRefreshed();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Sort([In] int iColumn, [In] int sortType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SortNext([In] int iColumn);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRefIdForSubDataDisplay([In] int iIndex);
        /// <summary>
        /// A ComImport interface gets no vtable slots from the interfaces it lists, so members from
        /// here on must also be declared in this interface, in slot order.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(3)]
        int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(4)]
        object Parent { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        object Children { [DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2716 because IDispatch gives a property's get and put
        /// one DISPID and tells them apart by invoke flags. index is unsigned, matching TagCount's
        /// uint.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        string get_Tag([In] uint index);
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2713), MethodImpl(MethodImplOptions.InternalCall)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2714), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [DispId(0x2715), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2712)]
        uint TagCount { [DispId(0x2712), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Images, Comments and Figures return bare IDispatch objects, so callers must cast them or
        /// use late binding to reach their members.
        /// </summary>
        [DispId(0x753d)]
        object Images { [DispId(0x753d), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x753e), MethodImpl(MethodImplOptions.InternalCall)]
        object AddImage();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7531)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [DispId(0x7532), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [DispId(0x7533)]
        object Comments { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0x7533), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x7534)]
        object Figures { [DispId(0x7534), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x7535)]
        bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7535)] get; [DispId(0x7535), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
