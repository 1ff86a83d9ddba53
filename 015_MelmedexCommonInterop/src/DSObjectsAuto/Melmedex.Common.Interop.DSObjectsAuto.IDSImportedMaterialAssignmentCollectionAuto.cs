/*
 * Declares a COM interface through which managed code reaches a worksheet-style collection object
 * implemented outside the runtime. No member has a managed body: each accessor and method is
 * marked InternalCall, and ComImport routes the call to the COM object behind the wrapper. Callers
 * read column titles and row objects by integer index, read and set row selection and visibility
 * through integer collection objects, and call sort, check, promote and create operations. The
 * later members handle naming, state, tags, images, comments, figures and suppression. Strings
 * cross the boundary as BSTRs, values as VARIANTs, and objects as COM interface pointers.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    /// <summary>
    /// Dual means the object can be called through vtable slots or late-bound through IDispatch by
    /// the dispatch identifiers below. For a ComImport interface, the order in which members are
    /// declared sets their vtable slots, so inserting, removing or reordering a member shifts every
    /// later slot and sends calls to the wrong function.
    /// </summary>
    [Guid("51e7d15f-b686-4481-9701-51ba49d1e068"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IDSImportedMaterialAssignmentCollectionAuto : IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {
        /// <summary>
        /// Column count; together with get_ColumnTitle it lets a caller walk the column headings by
        /// integer index.
        /// </summary>
        [DispId(0x4e20)]
        int NumberOfColumns { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e20)] get; }
        /// <summary>
        /// This is a get_ method rather than a property because a C# interface cannot declare a
        /// property that takes an argument. The COM side returns a BSTR, which the marshaler turns
        /// into a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string get_ColumnTitle([In] int iCol);
        [DispId(0x4e21)]
        int NumberOfRows { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e21)] get; }
        /// <summary>
        /// Returns the row object as a COM interface pointer, which the runtime wraps before
        /// handing it to managed code.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x4e22), MethodImpl(MethodImplOptions.InternalCall)]
        IDSWorksheetRowDataAuto get_RowData([In] int iRow);
        /// <summary>
        /// The options come back as a COM string collection object rather than a managed array.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions { [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_PromoteOrCreateOptionInEnvironment([In, MarshalAs(UnmanagedType.BStr)] string bsOption);
        int PrimaryPromoteOrCreateOptionIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        int NumberOfVisibleRows { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Takes one int and returns one int; it is a method for the same reason as
        /// get_ColumnTitle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_VisibleToGlobalIndex([In] int visibleIndex);
        /// <summary>
        /// Both accessors pass the row list as an IAnsIntColl interface pointer, so the COM
        /// collection object itself crosses the boundary instead of a managed array.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows { [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows { [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Promote and Create share one signature: a collection of row indices plus two ints,
        /// returning a collection of IDispatch objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Check([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] bool val);
        /// <summary>
        /// The value is marshaled as a VARIANT (UnmanagedType.Struct), so any managed value the
        /// marshaler can convert to a VARIANT may be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetColumnValue([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int column, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddSelectedActiveRow([In] int row);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveSelectedActiveRow([In] int row);
        /// <summary>
        /// These two parameters carry no In attribute, but by-value parameters default to In, so
        /// both collections are still passed into the call only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);
        bool FilterFromGraphicsSelection { [MethodImpl(MethodImplOptions.InternalCall)]
        get; [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In] set; }
        /// <summary>
        /// This property has only a setter, so the index list can be written through this interface
        /// but not read back.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices { [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SignalRefreshed();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Sort([In] int iColumn, [In] int sortType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SortNext([In] int iColumn);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRefIdForSubDataDisplay([In] int iIndex);
        /// <summary>
        /// Name is read-write and crosses as a BSTR in both directions; its getter and setter share
        /// dispatch identifier 1.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        /// <summary>
        /// get_Tag and set_Tag share dispatch identifier 0x2716, which makes them the read and
        /// write halves of one indexed property. The index is unsigned, matching the type of
        /// TagCount.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2712)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)] get; }
        [DispId(0x7535)]
        object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7535)]
        [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// AddImage, AddComment and AddFigure each return a managed object marshaled from an
        /// IDispatch pointer, so callers cast it or bind to it late to use it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x7536), MethodImpl(MethodImplOptions.InternalCall)]
        object AddImage();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7531)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [DispId(0x7532), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [DispId(0x7533)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7533)]
        [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x7534)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7534)]
        [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The same dispatch identifier on both accessors makes Suppressed a single read-write
        /// dispatch property.
        /// </summary>
        [DispId(0x7537)]
        bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7537)]
        get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7537)]
        [param: In] set; }
    }
}
