/*
 * Declares a COM dual interface through which managed code reaches an external row-and-column
 * worksheet collection: column titles, row data, visible and selected rows, promote/create actions
 * over row sets, sorting, tags and attached images, comments and figures. Because it is marked
 * ComImport, it has no managed body. Each InternalCall member forwards to the COM object behind
 * the runtime callable wrapper. For a ComImport interface, the order of member declarations sets
 * the vtable slots, so reordering, inserting or removing members changes which native method each
 * call reaches.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The dual interface type lets clients call either through the vtable or by IDispatch using
    /// the DispId values below. The Guid must match the native interface's IID or the cast to this
    /// interface fails.
    /// </summary>
    [Guid("5c448057-d9bc-4dd3-9151-6057066ab68e"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IDSImportedPliesCollectionAuto : IDSExternalModelDataCollAuto, DSObjectsAuto.IDSWorksheetDataAuto
    {
        [DispId(0x4e20)]
        int NumberOfColumns { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e20)] get; }
        /// <summary>
        /// An indexed COM property read is written out as a get_ method taking the column index.
        /// The returned BSTR is marshaled into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        string get_ColumnTitle([In] int iCol);
        [DispId(0x4e21)]
        int NumberOfRows { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e21)] get; }
        /// <summary>
        /// The row object comes back as a COM interface pointer wrapped as IDSWorksheetRowDataAuto,
        /// not as a managed copy of the row.
        /// </summary>
        [DispId(0x4e22), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        DSObjectsAuto.IDSWorksheetRowDataAuto get_RowData([In] int iRow);
        AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_PromoteOrCreateOptionInEnvironment([In, MarshalAs(UnmanagedType.BStr)] string bsOption);
        int PrimaryPromoteOrCreateOptionIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        int NumberOfVisibleRows { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_VisibleToGlobalIndex([In] int visibleIndex);
        /// <summary>
        /// VisibleActiveRows and SelectedActiveRows can each be read or replaced as a whole integer
        /// collection. AddSelectedActiveRow and RemoveSelectedActiveRow below change the selection
        /// one row at a time.
        /// </summary>
        AnsCoreObjects.IAnsIntColl VisibleActiveRows { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        AnsCoreObjects.IAnsIntColl SelectedActiveRows { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        AnsCoreObjects.IAnsIDispColl Promote([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        AnsCoreObjects.IAnsIDispColl Create([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Check([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsIntColl piRows, [In] bool val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetColumnValue([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsIntColl piRows, [In] int column, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddSelectedActiveRow([In] int row);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveSelectedActiveRow([In] int row);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsIntColl pUnselectedRows);
        bool FilterFromGraphicsSelection { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
        /// <summary>
        /// Set-only property: the interface declares no getter, so the indices can be written here
        /// but not read back through it.
        /// </summary>
        AnsCoreObjects.IAnsIntColl VisibleGlobalIndices { [MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SignalRefreshed();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Sort([In] int iColumn, [In] int sortType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SortNext([In] int iColumn);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRefIdForSubDataDisplay([In] int iIndex);
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        /// <summary>
        /// Parent and Children are returned as late-bound IDispatch objects typed as object.
        /// Callers must cast them or use dynamic dispatch to reach their members.
        /// </summary>
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(7)]
        DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)][return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [DispId(0x2715), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2712)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)] get; }
        [DispId(0x7535)]
        object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7535)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7536)][return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        /// <summary>
        /// AddImage, AddComment and AddFigure each return the new item as an IDispatch object, not
        /// as a typed interface.
        /// </summary>
        [DispId(0x7531)][return: MarshalAs(UnmanagedType.IDispatch)][MethodImpl(MethodImplOptions.InternalCall)]
        object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7532)][return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [DispId(0x7533)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7533)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x7534)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7534)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x7537)]
        bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7537)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7537)][param: In] set; }
        [DispId(12)]
        AnsCoreObjects.IAnsBSTRVARIANTPairColl MaterialEnumsIdMap { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(13)]
        int NumberOfSections { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; }
        /// <summary>
        /// NumberOfSections and TotalNumberOfLayers are read-only counts with DispIds 13 and 14.
        /// Both continue the low DispId sequence used by Name, ID and the other members above.
        /// </summary>
        [DispId(14)]
        int TotalNumberOfLayers { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }
    }
}
