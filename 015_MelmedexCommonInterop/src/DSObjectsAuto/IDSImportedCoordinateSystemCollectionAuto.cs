/*
 * Gives .NET code typed access to a native COM object that exposes a worksheet-like table of rows
 * and columns. Through it a caller can read column titles, rows, and the visible and selected row
 * sets, and run row operations such as promote, create, check, set value and sort. No logic runs
 * here: the members are InternalCall stubs that the runtime forwards to the underlying COM object.
 * A caller gets an instance by casting a COM object to this interface, and the cast works only if
 * that object answers QueryInterface for the GUID below.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must match the native interface's IID. Being dual, the interface is called
    /// early-bound through the vtable, while the DispId values serve late-bound IDispatch callers.
    /// Members take vtable slots in declaration order after the IDispatch methods, so inserting,
    /// removing or reordering any member shifts every later slot and sends calls to the wrong
    /// native method.
    /// </summary>
    [ComImport, Guid("bccb348c-ad9e-4a76-8fc5-ad6f6997910b"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSImportedCoordinateSystemCollectionAuto : IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {
        /// <summary>
        /// No member sets PreserveSig, so a failing HRESULT is thrown as an exception, and each
        /// declared return type is the native out-retval value rather than the HRESULT.
        /// </summary>
        [DispId(0x4e20)]
        int NumberOfColumns { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e20)] get; }
        /// <summary>
        /// The indexed value is declared as a get_ method because C# cannot declare a named
        /// parameterized property; the BSTR result becomes a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ColumnTitle([In] int iCol);
        [DispId(0x4e21)]
        int NumberOfRows { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e21)] get; }
        /// <summary>
        /// Returns one row as an interface pointer for the given row index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSWorksheetRowDataAuto get_RowData([In] int iRow);
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_PromoteOrCreateOptionInEnvironment([In, MarshalAs(UnmanagedType.BStr)] string bsOption);
        int PrimaryPromoteOrCreateOptionIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        int NumberOfVisibleRows { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Converts an index counted among visible rows into another int index; the shown code does
        /// not state which range either index must fall in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_VisibleToGlobalIndex([In] int visibleIndex);
        /// <summary>
        /// Both the get and the set pass the collection as a COM interface pointer, so assigning
        /// null passes a null pointer to the native side.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// Promote and Create take the same arguments, a row collection plus two ints, and both
        /// return a collection of dispatch objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);
        /// <summary>
        /// In COM interop a bool parameter marshals by default as VARIANT_BOOL, where true is -1
        /// and false is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Check([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] bool val);
        /// <summary>
        /// UnmanagedType.Struct marshals vtVal as a VARIANT, so an int, double, string or bool can
        /// each be passed, and each arrives with its own variant type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetColumnValue([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int column, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddSelectedActiveRow([In] int row);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveSelectedActiveRow([In] int row);
        /// <summary>
        /// Both collections are passed in one call, unlike AddSelectedActiveRow and
        /// RemoveSelectedActiveRow, which each take a single row.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);
        bool FilterFromGraphicsSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        /// <summary>
        /// The property is write-only, so its value cannot be read back through this interface.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SignalRefreshed();
        /// <summary>
        /// sortType is a plain int, so any value a caller passes reaches the native side unchecked
        /// by this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Sort([In] int iColumn, [In] int sortType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SortNext([In] int iColumn);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRefIdForSubDataDisplay([In] int iIndex);
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        /// <summary>
        /// get_Tag and set_Tag share DispId 0x2716 because, under IDispatch, a property's get and
        /// put use one DISPID and are told apart by the invoke flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// The string to look up crosses as a BSTR, and the bool result marshals as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2712)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2712)] get; }
        [DispId(0x7535)]
        object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7535)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7536)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7531)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7532)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [DispId(0x7533)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7533)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x7534)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7534)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The getter and setter both carry DispId 0x7537, so late-bound callers reach them as a
        /// single property.
        /// </summary>
        [DispId(0x7537)]
        bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7537)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7537)] [param: In] set; }
    }
}
