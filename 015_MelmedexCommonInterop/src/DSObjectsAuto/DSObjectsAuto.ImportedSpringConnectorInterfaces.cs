/*
 * Declares two dual COM interfaces through which managed code reaches a native collection of
 * imported spring connectors laid out as a worksheet, and the per-row objects that collection
 * hands out. The collection interface exposes column and row counts, visible and selected row
 * index sets, sorting, tags, and calls that take a collection of row indices. get_RowData returns
 * a worksheet row object, which a caller can cast to the row interface declared below. Every
 * member goes straight to the native object through the runtime's COM wrapper, so member order,
 * signatures and marshaling attributes must match the native interface definitions exactly.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// ComImport with this Guid makes the runtime treat the interface as the existing COM interface
    /// with that IID. InterfaceIsDual allows calls either through the vtable or through IDispatch
    /// by DispId. The runtime builds the vtable only from the members declared here, in declaration
    /// order, so inserting, removing or reordering a member shifts every later slot.
    /// </summary>
    [ComImport]
    [Guid("6d9f5144-ce2c-4738-ba55-6b05fc4acfae")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSImportedSpringConnectorCollectionAuto : IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {
        [DispId(20000)]
        int NumberOfColumns { [MethodImpl(MethodImplOptions.InternalCall), DispId(20000)] get; }

        /// <summary>
        /// ColumnTitle is a parameterised COM property, so it appears as a get_ method because C#
        /// cannot declare named indexed properties. The BSTR result is converted to a managed
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ColumnTitle([In] int iCol);

        [DispId(20001)]
        int NumberOfRows { [MethodImpl(MethodImplOptions.InternalCall), DispId(20001)] get; }

        /// <summary>
        /// The hex DispId 0x4e22 is 20002, continuing the 20000 and 20001 used by NumberOfColumns
        /// and NumberOfRows, so late-bound callers reach these three by consecutive numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x4e22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSWorksheetRowDataAuto get_RowData([In] int iRow);

        /// <summary>
        /// Members without a DispId, like this one, are still bound by their vtable slot. A
        /// late-bound caller uses whatever dispatch id the native type information assigns.
        /// </summary>
        IAnsBSTRColl PromoteOrCreateOptions { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_PromoteOrCreateOptionInEnvironment([In, MarshalAs(UnmanagedType.BStr)] string bsOption);

        int PrimaryPromoteOrCreateOptionIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        int NumberOfVisibleRows { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_VisibleToGlobalIndex([In] int visibleIndex);

        /// <summary>
        /// The setters of VisibleActiveRows and SelectedActiveRows pass the collection to the
        /// native object as a COM interface pointer.
        /// </summary>
        IAnsIntColl VisibleActiveRows { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        IAnsIntColl SelectedActiveRows { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        /// <summary>
        /// Promote and Create share one signature, a collection of row indices plus two ints. Each
        /// returns a dispatch collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsIDispColl Promote([In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int item, [In] int parent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsIDispColl Create([In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int item, [In] int parent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Check([In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] bool val);
        /// <summary>
        /// vtVal is marshaled as a VARIANT, so its managed type decides the VARIANT type the native
        /// side sees; for example, an int becomes VT_I4 and a string becomes VT_BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetColumnValue([In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int column, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddSelectedActiveRow([In] int row);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveSelectedActiveRow([In] int row);
        /// <summary>
        /// These parameters have no [In] attribute, but by-value interface parameters default to
        /// in, so they marshal the same way as the attributed ones above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] IAnsIntColl pUnselectedRows);

        /// <summary>
        /// A bool with no MarshalAs attribute on a COM interface member is marshaled as
        /// VARIANT_BOOL, so true crosses the boundary as -1.
        /// </summary>
        bool FilterFromGraphicsSelection { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// VisibleGlobalIndices has only a setter, so indices can be pushed to the native object
        /// but cannot be read back through this interface.
        /// </summary>
        IAnsIntColl VisibleGlobalIndices { [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SignalRefreshed();
        /// <summary>
        /// Sort takes an explicit int sort type, while SortNext takes only the column.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Sort([In] int iColumn, [In] int sortType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SortNext([In] int iColumn);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRefIdForSubDataDisplay([In] int iIndex);

        /// <summary>
        /// From here on the DispIds leave the 20000 range. Any base-interface slots the native
        /// vtable expects at this point must be restated here in matching order, because inherited
        /// members do not occupy slots in this interface.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(7)]
        eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 as the get and put halves of one indexed Tag
        /// property. Its index is unsigned, like TagCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(10002)] get; }

        [DispId(30005)]
        object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(30005)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// AddImage, AddComment and AddFigure return IDispatch typed as object, so managed callers
        /// must cast the result to an interface or use dynamic.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30006)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30001)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30002)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();

        [DispId(30003)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(30003)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(30004)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(30004)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(30007)]
        bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(30007)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(30007)] [param: In] set; }

        /// <summary>
        /// The row interface also declares a CellSelected with the same three-int signature, but
        /// without a DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void ActiveNonlinearCell([In] int rowId, [In] int colId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void CellSelected([In] int iMatrixType, [In] int rowId, [In] int colId);
    }

    /// <summary>
    /// Casting a row returned by get_RowData to this interface makes the runtime QueryInterface for
    /// this Guid. The cast throws InvalidCastException if the native row does not support it.
    /// </summary>
    [ComImport]
    [Guid("374c28c3-ab35-46f5-8f4c-3b37481e98e3")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSImportedSpringConnectorWorksheetRowDataAuto : IDSWorksheetRowDataAuto
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_DataAsString([In] int iColumn);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_CanPromoteOrCreate([In] int item, [In] int parent);
        /// <summary>
        /// get_Promoted returns IDispatch typed as object, so the result needs a cast before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object get_Promoted([In] int item);

        /// <summary>
        /// IsChecked takes no argument, whereas GetIsCheckedForEnvironment takes an unsigned
        /// environment id.
        /// </summary>
        bool IsChecked { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        uint get_Type([In] int iCol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsValid([In] int iCol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl get_EditColumnStrings([In] int iCol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint get_EditColumnStringType([In] int iCol, [In, MarshalAs(UnmanagedType.BStr)] string bsOption);
        /// <summary>
        /// get_EditColumnValue and GetValue return VARIANTs, so the managed type depends on what
        /// the native side returns; for example, VT_R8 arrives as a double and VT_BSTR as a string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object get_EditColumnValue([In] int iCol, [In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetValue([In] int iCol);
        /// <summary>
        /// SetValue takes the same VARIANT form as the collection's SetColumnValue but addresses
        /// one column of this row.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValue([In] int iCol, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);

        int Color { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        int NumberOfSubsets { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        IAnsIntColl AffectedProtos { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetIsCheckedForEnvironment([In] uint envId);

        /// <summary>
        /// This ID has no DispId and is separate from the collection's ID, which uses DispId 2.
        /// </summary>
        int ID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        int Row { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Category is marshaled as the underlying integer of the DSImportedConnectorCategory enum,
        /// so the enum's values must match the native ones.
        /// </summary>
        DSImportedConnectorCategory Category { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// get_MatrixEntry returns a double, and the cell predicates below return bools marshaled
        /// as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double get_MatrixEntry([In] int iMatrixType, [In] int iRow, [In] int iCol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsCellNonlinear([In] int iMatrixType, [In] int rowId, [In] int colId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsCellValid([In] int iMatrixType, [In] int rowId, [In] int colId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CellSelected([In] int iMatrixType, [In] int rowId, [In] int colId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_HasMatrixData([In] int iMatrixType);
    }
}
